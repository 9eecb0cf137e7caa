// Stand-in for NGUI's UIPanel: the root of a group of widgets, with an alpha for all of them and an
// optional clipping rectangle (clipRange: center x, y and size z, w in the panel's local space).
// Nothing is drawn.
using UnityEngine;

public class UIPanel : MonoBehaviour
{
	/// <summary>
	/// Set for devices whose dynamic fonts need their labels rebuilt; read by the renderer, which is not rebuilt.
	/// </summary>
	static public bool FixDynamicFontBug = false;

	[HideInInspector, SerializeField] float mAlpha = 1f;
	[HideInInspector, SerializeField] UIDrawCall.Clipping mClipping = UIDrawCall.Clipping.None;
	[HideInInspector, SerializeField] Vector4 mClipRange = Vector4.zero;
	[HideInInspector, SerializeField] Vector2 mClipSoftness = Vector2.zero;

	Transform mTrans;
	GameObject mGo;

	public GameObject cachedGameObject { get { if (mGo == null) mGo = gameObject; return mGo; } }
	public Transform cachedTransform { get { if (mTrans == null) mTrans = transform; return mTrans; } }

	public float alpha
	{
		get { return mAlpha; }
		set { mAlpha = Mathf.Clamp01(value); }
	}

	public UIDrawCall.Clipping clipping
	{
		get { return mClipping; }
		set { mClipping = value; }
	}

	public Vector4 clipRange
	{
		get { return mClipRange; }
		set { mClipRange = value; }
	}

	public Vector2 clipSoftness
	{
		get { return mClipSoftness; }
		set { mClipSoftness = value; }
	}
}
