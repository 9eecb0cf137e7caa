// Stand-in for NGUI's UISlider: keeps a value from 0 to 1 and calls onValueChange when it changes. As NGUI's, a
// press or drag on the slider's own collider sets the value to where the touch is along the collider (from its
// left or bottom edge, by direction), on the slider's plane as the touching camera sees it.
using UnityEngine;

public class UISlider : MonoBehaviour
{
	public enum Direction
	{
		Horizontal,
		Vertical,
	}

	public delegate void OnValueChange(float val);

	public Transform foreground;
	public Transform thumb;
	public Direction direction = Direction.Horizontal;
	public OnValueChange onValueChange;

	[HideInInspector, SerializeField] float rawValue = 1f;

	public float sliderValue
	{
		get { return rawValue; }
		set
		{
			float val = Mathf.Clamp01(value);
			if (rawValue != val)
			{
				rawValue = val;
				if (onValueChange != null) onValueChange(val);
			}
		}
	}

	void OnPress(bool pressed)
	{
		if (enabled && pressed) UpdateDrag();
	}

	void OnDrag(Vector2 delta)
	{
		if (enabled) UpdateDrag();
	}

	void UpdateDrag()
	{
		BoxCollider col = GetComponent<Collider>() as BoxCollider;
		if (col == null || UICamera.currentCamera == null || UICamera.currentTouch == null) return;
		UICamera.currentTouch.clickNotification = UICamera.ClickNotification.None;

		Ray ray = UICamera.currentCamera.ScreenPointToRay(Input.touchPosition);
		Plane plane = new Plane(transform.rotation * Vector3.back, transform.position);
		float dist;
		if (!plane.Raycast(ray, out dist)) return;

		Vector3 dir = transform.InverseTransformPoint(ray.GetPoint(dist)) - (col.center - col.size * 0.5f);
		sliderValue = (direction == Direction.Horizontal) ? dir.x / col.size.x : dir.y / col.size.y;
	}
}
