// Stand-in for NGUI's UICamera: the camera that delivers touch messages (OnClick, OnPress, OnDrag...) to objects.
// There is no touch input here; a test or start program delivers them with UICamera.Notify (and says where the
// finger is with Input.touching).
using System.Collections.Generic;
using UnityEngine;

public class UICamera : MonoBehaviour
{
	public enum ClickNotification
	{
		None,
		Always,
	}

	/// <summary>
	/// The touch being delivered.
	/// </summary>
	public class MouseOrTouch
	{
		public ClickNotification clickNotification = ClickNotification.Always;
	}

	static List<UICamera> mList = new List<UICamera>();

	static public Vector2 lastTouchPosition = Vector2.zero;
	static public RaycastHit lastHit;
	static public Camera currentCamera = null;
	static public MouseOrTouch currentTouch = null;

	public bool allowMultiTouch = true;

	/// <summary>
	/// Camera of the first enabled UICamera.
	/// </summary>
	static public Camera mainCamera
	{
		get { return (mList.Count > 0) ? mList[0].GetComponent<Camera>() : null; }
	}

	void OnEnable() { mList.Add(this); }
	void OnDisable() { mList.Remove(this); }

	/// <summary>
	/// Casts a ray from the screen position through each UI camera; the first hit is kept in lastHit. While a
	/// finger is on an object (Input.touching), the ray hits that object's collider, as a ray hits only an enabled
	/// collider of an active object.
	/// </summary>
	static public bool Raycast(Vector3 inPos, out RaycastHit hit)
	{
		if (Input.touching != null)
		{
			Collider col = Input.touching.activeInHierarchy ? Input.touching.GetComponent<Collider>() : null;
			hit = new RaycastHit { collider = col != null && col.enabled ? col : null };
			lastHit = hit;
			return hit.collider != null;
		}
		foreach (UICamera uiCam in mList)
		{
			Camera cam = uiCam.GetComponent<Camera>();
			if (cam == null) continue;
			if (Physics.Raycast(cam.ScreenPointToRay(inPos), out hit, float.PositiveInfinity, cam.cullingMask))
			{
				currentCamera = cam;
				lastHit = hit;
				return true;
			}
		}
		hit = lastHit;
		return false;
	}

	/// <summary>
	/// Delivers a touch message to the object: every component of it that has a method named funcName
	/// gets it, e.g. Notify(go, "OnClick", null), Notify(go, "OnPress", true), Notify(go, "OnDrag", delta).
	/// </summary>
	static public void Notify(GameObject go, string funcName, object obj)
	{
		if (go == null) return;
		MouseOrTouch previous = currentTouch;
		currentTouch = new MouseOrTouch();
		if (currentCamera == null) currentCamera = mainCamera;
		go.SendMessage(funcName, obj, SendMessageOptions.DontRequireReceiver);
		currentTouch = previous;
	}
}
