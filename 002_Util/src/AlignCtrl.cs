/*
 * Keeps another object placed beside or centered on this object's widget bounds, in the editor as
 * well as in play mode. Each LateUpdate measures both objects relative to their parents with
 * NGUIMath.CalculateRelativeWidgetBounds. It realigns when repositionNow is set or when either
 * measurement differs from the pair saved by the last alignment, and the public Align() remeasures
 * and aligns on demand. The private Align moves only the target's local x and/or y, correcting for
 * the target widget's pivot or, without a UIWidget, for the offset between its position and its
 * bounds center.
 */
using UnityEngine;

[ExecuteInEditMode]
public class AlignCtrl : BaseBehaviour {

	[SerializeField]
	public bool	repositionNow;

	[SerializeField]
	private bool	usePivotPoint;

	[SerializeField]
	public	AlignX alignX;
	[SerializeField]
	public	float gapX;

	[SerializeField]
	public	AlignY alignY;
	[SerializeField]
	public	float gapY;

	[SerializeField]
	public	bool runOnlyOnce;

	[SerializeField]
	private	GameObject targetObj;

	/// <summary>
	/// Bounds used by the last alignment. LateUpdate compares fresh measurements against these, so
	/// the target moves only when something changed.
	/// </summary>
	private	Bounds m_thisBound		= new Bounds(Vector3.zero,Vector3.zero);
	private	Bounds m_targetBound	= new Bounds(Vector3.zero,Vector3.zero);
	public	enum AlignX
	{
		None=0,
		Left,
		Center,
		Right,
	}
	
	public	enum AlignY
	{
		None=0,
		Top,
		Center,
		Bottom,
	}

	void LateUpdate ()
	{
		// Skips a missing or inactive target, and a target that is this object itself.
		if (targetObj == null || targetObj == gameObject || targetObj.activeSelf == false)
			return;

		Bounds	thisBound	= NGUIMath.CalculateRelativeWidgetBounds(transform.parent,transform,true);
		Bounds	targetBound	= NGUIMath.CalculateRelativeWidgetBounds(targetObj.transform.parent,targetObj.transform,true);

		// A target with zero-size bounds is left where it is.
		if(targetBound.size == Vector3.zero)
			return;

		if(repositionNow)
		{
			// After this call the saved bounds equal the fresh ones, so the change check below
			// does not align a second time.
			Align(thisBound, targetBound);
			repositionNow	= false;
		}

		if(m_thisBound != thisBound || m_targetBound != targetBound)
		{
			Align(thisBound,targetBound);
		}
	}

	public void Align()
	{
		// Requires targetObj to be assigned; the inactive and zero-size checks from LateUpdate are
		// not made here.
		Bounds	thisBound	= NGUIMath.CalculateRelativeWidgetBounds(transform.parent,transform,true);
		Bounds	targetBound	= NGUIMath.CalculateRelativeWidgetBounds(targetObj.transform.parent,targetObj.transform,true);

		Align(thisBound,targetBound);
	}

	private	void Align(Bounds thisBound, Bounds targetBound)
	{

		UIWidget	uiWidget	= targetObj.GetComponent<UIWidget>();

		if(alignX != AlignX.None)
		{
			// Side factor: -1 puts the target against this object's left side, +1 against its
			// right, and 0 (Center) centers it.
			int		IntX	= 0;
			if(alignX == AlignX.Left)
			{
				IntX	= -1;
			}
			else if(alignX == AlignX.Right)
			{
				IntX	= 1;
			}

			// Offset of the target's transform from its bounds center, used only when the target
			// has no UIWidget.
			float	gapBetweenColiderAndObject	= targetObj.transform.localPosition.x - targetBound.center.x;
			
			// Edge or center of this object, pushed outward by gapX. Example: center 0, width 100,
			// gapX 10 and Right give 0 + (50 + 10) * 1 = 60.
			float	finalValue	= thisBound.center.x + (thisBound.size.x/2 + gapX) * IntX;
			if(uiWidget != null)
			{
				if(usePivotPoint)
				{

				}
				else if(uiWidget.pivot == UIWidget.Pivot.BottomLeft || uiWidget.pivot == UIWidget.Pivot.Left || uiWidget.pivot == UIWidget.Pivot.TopLeft )
				{
					// Left pivots sit on the widget's left edge. For Right nothing is added, so
					// the left edge lands on 60. For Left a full target width is subtracted, and
					// for Center half a width.
					finalValue	+= (-1 + IntX) * targetBound.size.x / 2;
				}
				else if(uiWidget.pivot == UIWidget.Pivot.Bottom || uiWidget.pivot == UIWidget.Pivot.Center || uiWidget.pivot == UIWidget.Pivot.Top)
				{
					finalValue	+=  IntX * targetBound.size.x / 2;
				}
				else
				{
					finalValue	+= (1 + IntX) * targetBound.size.x / 2;
				}

			}
			else
			{
				// Without a widget, the bounds center is placed half a width beyond the edge, then
				// shifted by the transform-to-center offset so the bounds land there.
				finalValue	+= IntX * targetBound.size.x / 2 + gapBetweenColiderAndObject;
			}

			Vector3	vPos	= targetObj.transform.localPosition;
			vPos.x	= finalValue;
			targetObj.transform.localPosition	= vPos;
		}

		// Same calculation on y, with Top as +1, Bottom as -1, and bottom/top pivots in the roles
		// of left/right.
		if(alignY != AlignY.None)
		{
			int		IntY	= 0;
			if(alignY == AlignY.Bottom)
			{
				IntY	= -1;
			}
			else if(alignY == AlignY.Top)
			{
				IntY	= 1;
			}

			float	gapBetweenColiderAndObject	= targetObj.transform.localPosition.y - targetBound.center.y;
			
			float	finalValue	= thisBound.center.y + (thisBound.size.y/2 + gapY) * IntY;
			if(uiWidget != null)
			{
				if(usePivotPoint)
				{

				}
				else if(uiWidget.pivot == UIWidget.Pivot.BottomLeft || uiWidget.pivot == UIWidget.Pivot.Bottom || uiWidget.pivot == UIWidget.Pivot.BottomRight)
				{
					finalValue	+= (-1 + IntY) * targetBound.size.y / 2;
				}
				else if(uiWidget.pivot == UIWidget.Pivot.Left || uiWidget.pivot == UIWidget.Pivot.Center || uiWidget.pivot == UIWidget.Pivot.Right)
				{
					finalValue	+= IntY * targetBound.size.y / 2;
				}
				else
				{
					finalValue	+= (1 + IntY) * targetBound.size.y / 2;
				}
			}
			else
			{
				finalValue	+= IntY * targetBound.size.y / 2 + gapBetweenColiderAndObject;
			}

			Vector3	vPos	= targetObj.transform.localPosition;
			vPos.y	= finalValue;
			targetObj.transform.localPosition	= vPos;
		}

		m_thisBound		= thisBound;
		m_targetBound	= targetBound;

		// A one-shot alignment disables the component only in play mode; in the editor it keeps
		// tracking.
		if(runOnlyOnce && Application.isPlaying)
			enabled	= false;
	}
}
