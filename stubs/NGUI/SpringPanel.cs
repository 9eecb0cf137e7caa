// Stand-in for NGUI's SpringPanel: moves a panel to `target` (local position) in the frame loop, faster the
// higher `strength`, shifting its clipRange the other way like a drag; at the target it stops, disables
// itself and calls onFinished.
using UnityEngine;

public class SpringPanel : MonoBehaviour
{
	public delegate void OnFinished();

	public Vector3 target = Vector3.zero;
	public float strength = 10f;
	public OnFinished onFinished;

	UIPanel mPanel;
	UIDraggablePanel mDrag;
	float mLastRealTime;

	void OnEnable()
	{
		mLastRealTime = Time.realtimeSinceStartup;
	}

	void Update()
	{
		float realTime = Time.realtimeSinceStartup;
		float delta = realTime - mLastRealTime;
		mLastRealTime = realTime;

		if (mPanel == null) mPanel = GetComponent<UIPanel>();
		if (mDrag == null) mDrag = GetComponent<UIDraggablePanel>();

		Vector3 before = transform.localPosition;
		Vector3 after = Vector3.Lerp(before, target, 1f - Mathf.Exp(-strength * delta));
		bool arrived = (after - target).sqrMagnitude < 0.01f;
		if (arrived) after = target;

		Vector3 offset = after - before;
		if (mDrag != null) mDrag.MoveRelative(offset);
		else
		{
			transform.localPosition = after;
			if (mPanel != null)
			{
				Vector4 cr = mPanel.clipRange;
				cr.x -= offset.x;
				cr.y -= offset.y;
				mPanel.clipRange = cr;
			}
		}

		if (arrived)
		{
			enabled = false;
			if (onFinished != null) onFinished();
		}
	}

	/// <summary>
	/// Adds (or re-uses) the spring on the object and starts it towards pos.
	/// </summary>
	static public SpringPanel Begin(GameObject go, Vector3 pos, float strength)
	{
		SpringPanel sp = go.GetComponent<SpringPanel>();
		if (sp == null) sp = go.AddComponent<SpringPanel>();
		sp.target = pos;
		sp.strength = strength;
		sp.onFinished = null;
		sp.enabled = true;
		return sp;
	}
}
