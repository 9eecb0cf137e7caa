// Stand-in for NGUI's UIAnchor: keeps its object at a side or corner of the screen seen by uiCamera (or of
// panelContainer's clipped area when it clips), moved by pixelOffset. With runOnlyOnce it places the
// object once and then disables itself.
using UnityEngine;

public class UIAnchor : MonoBehaviour
{
	public enum Side
	{
		BottomLeft,
		Left,
		TopLeft,
		Top,
		TopRight,
		Right,
		BottomRight,
		Bottom,
		Center,
	}

	/// <summary>
	/// Camera used by anchors that have none.
	/// </summary>
	static public Camera defaultUICamera;

	public Camera uiCamera;
	public UIPanel panelContainer;
	public Side side = Side.Center;
	public bool runOnlyOnce = false;
	public Vector2 pixelOffset = Vector2.zero;

	public void Start()
	{
		Update();
	}

	void Update()
	{
		// Side as fractions of the area: 0 left/bottom, 0.5 middle, 1 right/top.
		float fx = (side == Side.BottomLeft || side == Side.Left || side == Side.TopLeft) ? 0f :
			(side == Side.TopRight || side == Side.Right || side == Side.BottomRight) ? 1f : 0.5f;
		float fy = (side == Side.BottomLeft || side == Side.Bottom || side == Side.BottomRight) ? 0f :
			(side == Side.TopLeft || side == Side.Top || side == Side.TopRight) ? 1f : 0.5f;

		Vector3 pos;
		if (panelContainer != null && panelContainer.clipping != UIDrawCall.Clipping.None)
		{
			Vector4 cr = panelContainer.clipRange;
			Vector3 local = new Vector3(cr.x + (fx - 0.5f) * cr.z + pixelOffset.x, cr.y + (fy - 0.5f) * cr.w + pixelOffset.y, 0f);
			pos = panelContainer.cachedTransform.TransformPoint(local);
		}
		else
		{
			Camera cam = (uiCamera != null) ? uiCamera : defaultUICamera;
			if (cam == null) return;
			Rect rect = cam.pixelRect;
			Vector3 screen = new Vector3(rect.x + rect.width * fx + pixelOffset.x, rect.y + rect.height * fy + pixelOffset.y, 0f);
			pos = cam.ScreenToWorldPoint(screen);
		}

		pos.z = transform.position.z;
		transform.position = pos;
		if (runOnlyOnce) enabled = false;
	}
}
