// Stand-in for NGUI's UIStretch: scales its object to the size of the screen seen by uiCamera,
// horizontally, vertically or both, times relativeSize.
using UnityEngine;

public class UIStretch : MonoBehaviour
{
	public enum Style
	{
		None,
		Horizontal,
		Vertical,
		Both,
	}

	/// <summary>
	/// Camera used by stretches that have none.
	/// </summary>
	static public Camera defaultUICamera;

	public Camera uiCamera;
	public Style style = Style.None;
	public Vector2 relativeSize = Vector2.one;

	void Update()
	{
		Camera cam = (uiCamera != null) ? uiCamera : defaultUICamera;
		if (cam == null || style == Style.None) return;

		// Screen size in the units of the object's parent.
		Rect rect = cam.pixelRect;
		Vector3 worldSize = cam.ScreenToWorldPoint(new Vector3(rect.xMax, rect.yMax, 0f)) - cam.ScreenToWorldPoint(new Vector3(rect.xMin, rect.yMin, 0f));
		Vector3 parentScale = (transform.parent != null) ? transform.parent.lossyScale : Vector3.one;

		Vector3 scale = transform.localScale;
		if (style == Style.Horizontal || style == Style.Both) scale.x = worldSize.x / parentScale.x * relativeSize.x;
		if (style == Style.Vertical || style == Style.Both) scale.y = worldSize.y / parentScale.y * relativeSize.y;
		transform.localScale = scale;
	}
}
