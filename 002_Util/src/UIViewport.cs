using UnityEngine;

/// <summary>
/// Attaching this script to a camera will make it use the screen area between the topLeft and bottomRight
/// transforms as the viewport rectangle, effectively cutting its contents to that area. It's something like a virtual monitor.
/// You can use it to display contents of one panel only inside a parent panel that has a mask
/// on it (picture-in-picture).
/// </summary>

[ExecuteInEditMode]
[RequireComponent(typeof(Camera))]
[AddComponentMenu("NGUI/UI/Viewport Camera")]
public class UIViewport : MonoBehaviour
{
	public Camera sourceCamera;
	public Transform topLeft;
	public Transform bottomRight;
	public float fullSize = 1f;

	Camera mCam;

	void Start()
	{
		mCam = camera;
		if (sourceCamera == null) sourceCamera = Camera.main;
	}

	void LateUpdate()
	{
		if (topLeft != null && bottomRight != null)
		{
			Vector3 tl = sourceCamera.WorldToScreenPoint(topLeft.position);
			Vector3 br = sourceCamera.WorldToScreenPoint(bottomRight.position);

			// Screen points become 0..1 viewport fractions, and the bottom-right y is the rect's
			// bottom. For example, tl (100,500) and br (300,200) on a 1000x1000 screen give x 0.1,
			// y 0.2, w 0.2, h 0.3.
			Rect rect = new Rect(tl.x / Screen.width, br.y / Screen.height, (br.x - tl.x) / Screen.width, (tl.y - br.y) / Screen.height);
			// Ortho size follows rect height, so h 0.3 gives 0.3 * fullSize.
			float size = fullSize * rect.height;

			if (rect != mCam.rect) mCam.rect = rect;
			if (mCam.orthographicSize != size) mCam.orthographicSize = size;
		}
	}
}
