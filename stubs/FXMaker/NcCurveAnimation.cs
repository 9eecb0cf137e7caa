// Stand-in for the FX library's NcCurveAnimation component: an effect part animated along curves that starts
// after m_fDelayTime seconds and runs for m_fDurationTime seconds. The curves drive rendering only and are not
// rebuilt; callers read the two timings to know how long an effect lasts.
using UnityEngine;

public class NcCurveAnimation : MonoBehaviour
{
	public float m_fDelayTime;
	public float m_fDurationTime;
}
