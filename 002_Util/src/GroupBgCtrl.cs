/*
 * Resizes and recenters this object each LateUpdate, also in the editor, so it spans the listed
 * content objects plus margins. Bounds of each active content other than this object are measured
 * relative to the parent. SetBg runs only when repositionNow is ticked or those bounds differ from
 * the list last applied. SetBg then stores the list it used for the next comparison.
 */
using UnityEngine;
using System.Collections.Generic;

[ExecuteInEditMode]
public class GroupBgCtrl : BaseBehaviour
{
	/// <summary>
	/// One-shot inspector flag that forces a rebuild, then clears itself.
	/// </summary>
	[SerializeField]
	private bool repositionNow;

	[SerializeField]
	private bool m_useX = false;
	[SerializeField]
	private float m_minXScale = 0;
	[SerializeField]
	private float m_leftMargin = 0;
	[SerializeField]
	private float m_rightMargin = 0;

	[SerializeField]
	private bool m_useY = false;
	[SerializeField]
	private float m_minYScale = 0;
	[SerializeField]
	private float m_topMargin = 0;
	[SerializeField]
	private float m_bottomMargin = 0;

	[SerializeField]
	private GameObject[] m_contents;

	/// <summary>
	/// Refilled each frame with the contents whose bounds were measured, in the same order as those
	/// bounds.
	/// </summary>
	private List<GameObject> m_selectedContents	= new List<GameObject>();
	private List<Bounds> m_contentsBounds		= new List<Bounds>();

	void LateUpdate()
	{
		if( m_contents == null || m_contents.Length == 0 )
			return;

		var contentsBounds = new List<Bounds>();
		m_selectedContents.Clear();
		foreach( var content in m_contents )
		{
			if( content == null || !content.activeSelf || content == gameObject )
				continue;

			// Bounds are in the parent's space, the same space as localPosition, and SetBg writes
			// the width and height straight into localScale.
			contentsBounds.Add( NGUIMath.CalculateRelativeWidgetBounds( transform.parent,  content.transform, true ) );
			m_selectedContents.Add(content);
		}

		if( contentsBounds.Count == 0 )
			return;


		if( repositionNow )
		{
			SetBg( contentsBounds );
			repositionNow = false;
			return;
		}

		if( m_contentsBounds == null )
		{
			SetBg( contentsBounds );
		}
		else if( contentsBounds.Count != m_contentsBounds.Count )
		{
			SetBg( contentsBounds );
		}
		else
		{
			for( int i = 0; i < contentsBounds.Count; ++i )
			{
				// Bounds compare by value, so any moved or resized content in any slot triggers
				// one rebuild.
				if( m_contentsBounds[i] != contentsBounds[i] )
				{
					SetBg( contentsBounds );
					break;
				}
			}
		}
	}

	void SetBg( List<Bounds> contentsBounds )
	{
		if( transform == null )
			return;

		if( !m_useX && !m_useY )
			return;

		// The union starts from the first bounds and widens over all of them, including the first
		// again.
		Vector3 min = contentsBounds[0].center - contentsBounds[0].size/2f;	
		Vector3 max = contentsBounds[0].center + contentsBounds[0].size/2f;	
		foreach( var bounds in contentsBounds )
		{
			if( bounds.center.x - bounds.size.x / 2f < min.x )
				min.x = bounds.center.x - bounds.size.x / 2f;
			if( bounds.center.x + bounds.size.x / 2f > max.x )
				max.x = bounds.center.x + bounds.size.x / 2f;
			if( bounds.center.y - bounds.size.y / 2f < min.y )
				min.y = bounds.center.y - bounds.size.y / 2f;
			if( bounds.center.y + bounds.size.y / 2f > max.y )
				max.y = bounds.center.y + bounds.size.y / 2f;
		}

		Vector3 pos = transform.localPosition;
		Vector3 scale = transform.localScale;

		if( m_useX )
		{
			// Margins shift the center toward the wider side: with min.x -50, max.x 150, left 10
			// and right 20, pos.x = 55 and scale.x = 230, so the edges land at -60 and 170.
			pos.x = ( max.x + min.x ) / 2f + m_rightMargin / 2f - m_leftMargin / 2f;
			scale.x = max.x - min.x + m_leftMargin + m_rightMargin;
			if( scale.x < m_minXScale )
				scale.x = m_minXScale;

			transform.localPosition = pos;
			transform.localScale = scale;
		}

		if( m_useY )
		{
			// Top margin extends the positive y side and bottom margin the negative side,
			// mirroring the x case; a scale below the minimum is raised to it.
			pos.y = ( max.y + min.y ) / 2f + m_topMargin / 2f - m_bottomMargin / 2f;
			scale.y = max.y - min.y + m_topMargin + m_bottomMargin;
			if( scale.y < m_minYScale )
				scale.y = m_minYScale;

			transform.localPosition = pos;
			transform.localScale = scale;
		}

		// Reached only when at least one axis is enabled; otherwise the stored list is left
		// unchanged.
		m_contentsBounds = contentsBounds;
	}
}
