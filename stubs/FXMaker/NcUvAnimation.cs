// Stand-in for the FX library's NcUvAnimation component: scrolls the texture coordinates of its renderer's
// material while enabled. Rendering is not rebuilt; callers only switch the component on and off.
using UnityEngine;

public class NcUvAnimation : MonoBehaviour
{
}
