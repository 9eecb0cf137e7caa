/*
 * Lays out a set of objects in a row or column that starts at the first active one, measured in
 * this object's local space. LateUpdate gathers bounds for each usable entry of targetObjs,
 * skipping null, inactive and self entries. It calls Align when repositionNow is set, when the
 * count changes, or when any bounds differs from the list saved by the last Align. Align leaves
 * the first object in place and steps each later one past the previous one by its size plus the
 * gap, correcting for the widget pivot. With centering enabled it sets flags that Update consumes
 * to center this object.
 */
using UnityEngine;
using System.Collections.Generic;

[ExecuteInEditMode]
public class AlignGroupCtrl : BaseBehaviour
{

	[SerializeField]
	private bool	repositionNow;

	[SerializeField]
	private	AlignX alignX;
	[SerializeField]
	private	float gapX;

	[SerializeField]
	private	AlignY alignY;
	[SerializeField]
	private	float gapY;

	[SerializeField]
	private bool	runOnlyOnce;

	[SerializeField]
	public	GameObject[]	targetObjs;

	[SerializeField]
	private bool	centerOnX;
	[SerializeField]
	private bool	centerOnY;

	private bool	needCenterX;
	private bool	needCenterY;

	private	List<Bounds>	m_targetBounds	= new List<Bounds>();
	/// <summary>
	/// Active targets found by the latest LateUpdate; index i matches index i of the bounds list
	/// passed to Align.
	/// </summary>
	private	List<GameObject>	m_targetObjs	= new List<GameObject>();

	enum AlignX
	{
		None=0,
		Left,
		Center,
		Right,
	};

	enum AlignY
	{
		None=0,
		Top,
		Center,
		Bottom,
	};

	void LateUpdate()
	{
		if(targetObjs == null || targetObjs.Length == 0)
			return;

		List<Bounds>	listTargetBounds	= new List<Bounds>();
		m_targetObjs.Clear();

		for(int i=0; i<targetObjs.Length; i++)
		{
			if(targetObjs[i] == null || targetObjs[i].activeSelf == false || targetObjs[i] == gameObject)
				continue;

			// Measured relative to this object rather than to each target's parent, so all entries
			// share one space.
			listTargetBounds.Add(NGUIMath.CalculateRelativeWidgetBounds(transform,targetObjs[i].transform,true));
			m_targetObjs.Add(targetObjs[i]);
		}

		if (listTargetBounds.Count == 0)
			return;

		if (repositionNow)
		{
			Align(listTargetBounds);
			repositionNow = false;

			return;
		}

		// Adding, removing, activating or deactivating a target changes the count and forces a
		// layout.
		if(m_targetBounds == null || listTargetBounds.Count != m_targetBounds.Count)
		{
			Align(listTargetBounds);
			return;
		}

		for(int i=0; i<listTargetBounds.Count; i++)
		{
			if(m_targetBounds[i] != listTargetBounds[i])
			{
				Align(listTargetBounds);
				return;
			}
		}
	}

	void Update()
	{
		// Runs in the Update after the LateUpdate that set the flags, and clears them so centering
		// happens once per alignment.
		if(needCenterX || needCenterY)
		{
			CenterPosition(gameObject, needCenterX, needCenterY);

			needCenterX	= false;
			needCenterY	= false;
		}
	}

	void Align(List<Bounds> targetBounds)
	{
		// dirX/dirY hold the running outer edge of the last placed object. With Center (factor 0)
		// they stay at the first object's center, so every later object is centered on it.
		float	dirX	= 0f;
		int		IntX	= 0;
		if(alignX == AlignX.Left)
		{
			IntX	= -1;
		}
		else if(alignX == AlignX.Right)
		{
			IntX	= 1;
		}

		float	dirY	= 0f;
		int		IntY	= 0;
		if(alignY == AlignY.Bottom)
		{
			IntY	= -1;
		}
		else if(alignY == AlignY.Top)
		{
			IntY	= 1;
		}

		for(int i=0; i<targetBounds.Count; i++)
		{
			// The first object is the anchor and is never moved.
			if(i == 0)
			{
				// Example: first center 0, width 40, Right gives dirX = 20, its right edge.
				dirX	= targetBounds[i].center.x + targetBounds[i].size.x / 2 * IntX;
				dirY	= targetBounds[i].center.y + targetBounds[i].size.y / 2 * IntY;

				continue;
			}

			UIWidget	uiWidget	= m_targetObjs[i].GetComponent<UIWidget>();

			if(alignX != AlignX.None)
			{
				float	gapBetweenColiderAndObject	= m_targetObjs[i].transform.localPosition.x - targetBounds[i].center.x;

				// Example continued: gapX 5 and a 30-wide center-pivot widget give 20 + 5 + 15 =
				// 40, so it spans 25..55, and dirX then becomes 20 + 35 = 55.
				float	finalValue	= dirX + gapX * IntX;
				if(uiWidget != null)
				{
					// Same pivot corrections as AlignCtrl: left pivots add (-1 + IntX)
					// half-widths, center pivots IntX half-widths, and right pivots (1 + IntX)
					// half-widths.
					if(uiWidget.pivot == UIWidget.Pivot.BottomLeft || uiWidget.pivot == UIWidget.Pivot.Left || uiWidget.pivot == UIWidget.Pivot.TopLeft )
				   {
						finalValue	+= (-1 + IntX) * targetBounds[i].size.x / 2;
					}
					else if(uiWidget.pivot == UIWidget.Pivot.Bottom || uiWidget.pivot == UIWidget.Pivot.Center || uiWidget.pivot == UIWidget.Pivot.Top)
					{
						finalValue	+=  IntX * targetBounds[i].size.x / 2;
					}
					else
					{
						finalValue	+= (1 + IntX) * targetBounds[i].size.x / 2;
					}

				}
				else
				{
					// No widget: shift by the transform-to-bounds-center offset so the bounds, not
					// the transform, land on the computed spot.
					finalValue	+= IntX * targetBounds[i].size.x / 2 + gapBetweenColiderAndObject;
				}

				Vector3	vPos	= m_targetObjs[i].transform.localPosition;
				vPos.x	= finalValue;
				m_targetObjs[i].transform.localPosition	= vPos;

				dirX	+= (gapX + targetBounds[i].size.x) * IntX;
			}

			// Same stepping on y, with Top as +1 and Bottom as -1.
			if(alignY != AlignY.None)
			{
				float	gapBetweenColiderAndObject	= m_targetObjs[i].transform.localPosition.y - targetBounds[i].center.y;

				float	finalValue	= dirY + gapY * IntY;
				if(uiWidget != null)
				{
					if(uiWidget.pivot == UIWidget.Pivot.BottomLeft || uiWidget.pivot == UIWidget.Pivot.Bottom || uiWidget.pivot == UIWidget.Pivot.BottomRight)
				   {
						finalValue	+= (-1 + IntY) * targetBounds[i].size.y / 2;
					}
					else if(uiWidget.pivot == UIWidget.Pivot.Left || uiWidget.pivot == UIWidget.Pivot.Center || uiWidget.pivot == UIWidget.Pivot.Right)
					{
						finalValue	+= IntY * targetBounds[i].size.y / 2;
					}
					else
					{
						finalValue	+= (1 + IntY) * targetBounds[i].size.y / 2;
					}
				}
				else
				{
					finalValue	+= IntY * targetBounds[i].size.y / 2 + gapBetweenColiderAndObject;
				}

				Vector3	vPos	= m_targetObjs[i].transform.localPosition;
				vPos.y	= finalValue;
				m_targetObjs[i].transform.localPosition	= vPos;

				dirY	+= (gapY + targetBounds[i].size.y) * IntY;
			}
		}

		if(centerOnX)
			needCenterX	= true;

		if(centerOnY)
			needCenterY	= true;

		// Kept by reference for the next frame's comparison, which works because LateUpdate builds
		// a new list each frame.
		m_targetBounds	= targetBounds;

		// One-shot mode disables the component only in play mode.
		if (runOnlyOnce && Application.isPlaying)
			enabled = false;
	}
}
