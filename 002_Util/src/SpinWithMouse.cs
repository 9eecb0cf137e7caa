using UnityEngine;

/// <summary>
/// Simple example script that rotates the object that it's attached to when you drag the mouse.
/// </summary>

[AddComponentMenu("NGUI/Examples/Spin With Mouse")]
public class SpinWithMouse : MonoBehaviour
{
	public Transform target;
	public float speed = 1f;

	Transform mTrans;

	void Start () { mTrans = transform; }

	/// <summary>
	/// Setting the notification to None stops a drag from also counting as a click.
	/// </summary>
	void OnDrag (Vector2 delta)
	{
		UICamera.currentTouch.clickNotification = UICamera.ClickNotification.None;
		if (target != null)
		{
			// A 10-pixel drag to the right at speed 1 turns the object -5 degrees around the up
			// axis.
			target.Rotate(Vector3.up, -0.5f * delta.x * speed);
		}
		else
		{
			mTrans.Rotate(Vector3.up, -0.5f * delta.x * speed);
		}
	}
	
	/// <summary>
	/// Same rotation as OnDrag, for callers that send drags from other UI. This path leaves click
	/// notification unchanged.
	/// </summary>
	public void OnDragFromUI(Vector2 delta)
	{
		if (target != null)
		{
			target.Rotate(Vector3.up, -0.5f * delta.x * speed);
		}
		else
		{
			mTrans.Rotate(Vector3.up, -0.5f * delta.x * speed);
		}
	}
}
