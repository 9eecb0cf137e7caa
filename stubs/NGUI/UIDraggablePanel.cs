// Stand-in for NGUI's UIDraggablePanel: scrolls the content of a clipped panel. Scrolling moves the panel's
// transform and shifts its clipRange the other way, so the clipped area stays in place while the content
// moves. Dragging comes from UIDragPanelContents (Press/Drag); scroll bars, when set, follow and drive it.
using UnityEngine;

public class UIDraggablePanel : MonoBehaviour
{
	public delegate void OnDragFinished();

	/// <summary>
	/// Axes the content may move along (0: fixed).
	/// </summary>
	public Vector3 scale = Vector3.one;
	public float momentumAmount = 35f;

	/// <summary>
	/// World-space movement of the last drag step.
	/// </summary>
	public Vector3 currentMomentum = Vector3.zero;

	public OnDragFinished onDragStart;
	public OnDragFinished onDragFinished;

	[HideInInspector, SerializeField] UIScrollBar mHorizontal;
	[HideInInspector, SerializeField] UIScrollBar mVertical;

	UIPanel mPanel;
	bool mIgnoreCallbacks = false;

	public UIPanel panel
	{
		get
		{
			if (mPanel == null) mPanel = GetComponent<UIPanel>();
			return mPanel;
		}
	}

	public UIScrollBar horizontalScrollBar
	{
		get { return mHorizontal; }
		set { SetScrollBar(ref mHorizontal, value); }
	}

	public UIScrollBar verticalScrollBar
	{
		get { return mVertical; }
		set { SetScrollBar(ref mVertical, value); }
	}

	void SetScrollBar(ref UIScrollBar field, UIScrollBar value)
	{
		if (field != null) field.onChange -= OnScrollBar;
		field = value;
		if (field != null) field.onChange += OnScrollBar;
	}

	void Start()
	{
		SetScrollBar(ref mHorizontal, mHorizontal);
		SetScrollBar(ref mVertical, mVertical);
	}

	/// <summary>
	/// Widget bounds of the content in the panel's space.
	/// </summary>
	Bounds bounds
	{
		get { return NGUIMath.CalculateRelativeWidgetBounds(panel.cachedTransform, panel.cachedTransform); }
	}

	/// <summary>
	/// Size of the clipped area, less the soft edges.
	/// </summary>
	Vector2 viewSize
	{
		get
		{
			Vector4 cr = panel.clipRange;
			Vector2 size = new Vector2(cr.z, cr.w);
			if (panel.clipping == UIDrawCall.Clipping.SoftClip) size -= panel.clipSoftness * 2f;
			return size;
		}
	}

	public bool shouldMoveHorizontally
	{
		get { return panel != null && bounds.size.x > viewSize.x; }
	}

	public bool shouldMoveVertically
	{
		get { return panel != null && bounds.size.y > viewSize.y; }
	}

	/// <summary>
	/// Moves the content by the offset, in the panel's local units.
	/// </summary>
	public void MoveRelative(Vector3 relative)
	{
		panel.cachedTransform.localPosition += relative;
		Vector4 cr = panel.clipRange;
		cr.x -= relative.x;
		cr.y -= relative.y;
		panel.clipRange = cr;
		UpdateScrollbars();
	}

	/// <summary>
	/// Scrolls so the clipped area sits at the given fraction of the content: x 0 left .. 1 right,
	/// y 0 top .. 1 bottom. Only axes with a non-zero scale move.
	/// </summary>
	public void SetDragAmount(float x, float y, bool updateScrollbars)
	{
		if (panel == null) return;
		Bounds b = bounds;
		Vector4 cr = panel.clipRange;
		Vector2 half = viewSize * 0.5f;

		Vector3 offset = Vector3.zero;
		if (scale.x != 0f) offset.x = cr.x - Mathf.Lerp(b.min.x + half.x, b.max.x - half.x, x);
		if (scale.y != 0f) offset.y = cr.y - Mathf.Lerp(b.max.y - half.y, b.min.y + half.y, y);

		mIgnoreCallbacks = !updateScrollbars;
		MoveRelative(offset);
		mIgnoreCallbacks = false;
	}

	/// <summary>
	/// Scrolls back to the top left of the content.
	/// </summary>
	public void ResetPosition()
	{
		currentMomentum = Vector3.zero;
		SetDragAmount(0f, 0f, true);
	}

	/// <summary>
	/// Puts the scroll bars at the content's current scroll position.
	/// </summary>
	void UpdateScrollbars()
	{
		if (mIgnoreCallbacks || panel == null) return;
		Bounds b = bounds;
		Vector4 cr = panel.clipRange;
		Vector2 half = viewSize * 0.5f;

		mIgnoreCallbacks = true;
		if (mHorizontal != null && b.size.x > half.x * 2f)
		{
			mHorizontal.scrollValue = (cr.x - half.x - b.min.x) / (b.size.x - half.x * 2f);
		}
		if (mVertical != null && b.size.y > half.y * 2f)
		{
			mVertical.scrollValue = (b.max.y - half.y - cr.y) / (b.size.y - half.y * 2f);
		}
		mIgnoreCallbacks = false;
	}

	void OnScrollBar(UIScrollBar sb)
	{
		if (mIgnoreCallbacks) return;
		mIgnoreCallbacks = true;
		float x = (mHorizontal != null) ? mHorizontal.scrollValue : 0f;
		float y = (mVertical != null) ? mVertical.scrollValue : 0f;
		SetDragAmount(x, y, false);
		mIgnoreCallbacks = false;
	}

	/// <summary>
	/// A press on the content starts a drag; its release ends it.
	/// </summary>
	public void Press(bool pressed)
	{
		if (!enabled) return;
		if (pressed)
		{
			currentMomentum = Vector3.zero;
			if (onDragStart != null) onDragStart();
		}
		else if (onDragFinished != null) onDragFinished();
	}

	/// <summary>
	/// Moves the content by a drag of `delta` screen pixels (one pixel is one unit of the panel's parent).
	/// </summary>
	public void Drag(Vector2 delta)
	{
		if (!enabled) return;
		Vector3 offset = new Vector3(delta.x * scale.x, delta.y * scale.y, 0f);
		MoveRelative(offset);

		Transform parent = panel.cachedTransform.parent;
		currentMomentum = (parent != null) ? parent.TransformPoint(offset) - parent.TransformPoint(Vector3.zero) : offset;
	}
}
