using UnityEngine;

/// <summary>
/// Attaching this script will center the parent draggable panel on the closest child game object, aligned by the chosen pivot.
/// </summary>

public class UIArrangeOnChild : MonoBehaviour
{
	public enum Pivot {
		CENTER,
		TOP,
		BOTTOM,
		LEFT,
		RIGHT,
	}

	/// <summary>
	/// item size. for item offset
	/// </summary>
	public float itemSize;

	/// <summary>
	/// Pivot point.
	/// </summary>

	public Pivot pivot;

	/// <summary>
	/// Optional callback to execute after the move spring has finished snapping to its target.
	/// </summary>

	public SpringPanel.OnFinished onFinished;

	public float springStrength = 30f;

	UIDraggablePanel mDrag;
	GameObject mCenteredObject;

	/// <summary>
	/// What object the draggable panel snapped itself to on drag's end.
	/// </summary>

	public GameObject centeredObject { get { return mCenteredObject; } }

	void OnEnable () { Recenter(); }
	void OnDragFinished () { if (enabled) Recenter(); }

	/// <summary>
	/// Snap the draggable panel to the closest child.
	/// </summary>

	public void Recenter ()
	{
        if (mDrag == null)
		{
            mDrag = NGUITools.FindInParents<UIDraggablePanel>(gameObject);

			if (mDrag == null)
			{
				Debug.LogWarning(GetType() + " requires " + typeof(UIDraggablePanel) + " on a parent object in order to work", this);
				enabled = false;
				return;
			}
            // The hooks are wired only once, when the panel is first found; any earlier callback
            // on these three is replaced.
            mDrag.onDragFinished = OnDragFinished;
            if (mDrag.horizontalScrollBar != null)
                mDrag.horizontalScrollBar.onDragFinished = OnDragFinished;
            if (mDrag.verticalScrollBar != null)
                mDrag.verticalScrollBar.onDragFinished = OnDragFinished;
		}

		if (mDrag.panel == null) return;

		Vector4 offsetScale = mDrag.panel.clipRange;
		Transform panelTrans = mDrag.panel.cachedTransform;
		Vector3 panelCenter = panelTrans.localPosition;

		if (pivot == Pivot.LEFT)
		{
			// Moves the reference point from the panel centre to half an item inside the left clip
			// edge, so the nearest item lines up with that edge.
			panelCenter += new Vector3 ((-mDrag.panel.clipRange.z + itemSize) * 0.5f, 0f);
		}
		else if (pivot == Pivot.RIGHT)
		{
			panelCenter += new Vector3 ((mDrag.panel.clipRange.z - itemSize) * 0.5f, 0f);
		}
		else if (pivot == Pivot.TOP)
		{					
			panelCenter += new Vector3 (0f, (mDrag.panel.clipRange.w - itemSize) * 0.5f);
		}
		else if (pivot == Pivot.BOTTOM)
		{							
			panelCenter += new Vector3 (0f, (-mDrag.panel.clipRange.w + itemSize) * 0.5f);
		}

		panelCenter.x += offsetScale.x;
		panelCenter.y += offsetScale.y;

		panelCenter = panelTrans.parent.TransformPoint(panelCenter);

		// Adjust the position by the momentum
		Vector3 before = panelCenter - mDrag.currentMomentum * (mDrag.momentumAmount * 0.1f);
		// The momentum is cleared so the panel does not keep drifting against the spring.
		mDrag.currentMomentum = Vector3.zero;

		float min = float.MaxValue;
		Transform closest = null;
		Transform trans = transform;

		// Only direct children are candidates; grandchildren are never considered.
		for (int i = 0, imax = trans.childCount; i < imax; ++i)
		{
			Transform t = trans.GetChild(i);
			float sqrDist = Vector3.SqrMagnitude(t.position - before);

			if (sqrDist < min)
			{
				min = sqrDist;
				closest = t;
			}
		}

		if (closest != null)
		{
			mCenteredObject = closest.gameObject;
			Vector3 after		= panelTrans.InverseTransformPoint(closest.position); 
            Vector3 center      = panelTrans.InverseTransformPoint(panelCenter);
            Vector3 dragCenter = after - center;

			// Axes the panel cannot scroll on are left alone.
			if (mDrag.scale.x == 0f) dragCenter.x = 0f;
			if (mDrag.scale.y == 0f) dragCenter.y = 0f;
			if (mDrag.scale.z == 0f) dragCenter.z = 0f;

			SpringPanel sp = SpringPanel.Begin(mDrag.gameObject, panelTrans.localPosition - dragCenter, springStrength);
			sp.onFinished = this.onFinished;
		}
		else mCenteredObject = null;
	}
}
