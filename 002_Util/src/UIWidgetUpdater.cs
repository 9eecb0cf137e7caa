/*
 * Keeps an NGUI widget redrawing while an Animation on the same object plays, by comparing its
 * color, alpha and colorPower with cached copies each frame and calling MarkAsChanged when any of
 * them differ or when alwaysUpdate forces it.
 */
using UnityEngine;

[RequireComponent( typeof(UIWidget) )]
[ExecuteInEditMode]
public class UIWidgetUpdater: MonoBehaviour
{
	private UIWidget m_widget;
	
	public bool alwaysUpdate = false;
	
	private Color m_widgetColor = Color.white;
	private float m_widgetAlpha = 1.0f;
	private float m_widgetColorPower = 1.0f;
	
	void Start ()
	{
		m_widget = GetComponent< UIWidget >();
		
		if ( null != m_widget )
		{
			m_widgetColor = m_widget.color;
			m_widgetAlpha = m_widget.alpha;
			m_widgetColorPower = m_widget.colorPower;
		}
		
		markAsChanged( true );
	}
	
	void Update ()
	{
		// Without an Animation component, or while it is stopped, nothing is checked.
		if ( null == animation )
			return;
		
		if ( null == m_widget )
		{
			return;
		}
		
		if ( null != animation && animation.isPlaying == false )
			return;
		
		markAsChanged( alwaysUpdate );
	}
	
	private void markAsChanged (bool force)
	{
		if ( null == m_widget )
			return;
		
		bool colorChanged = force || m_widgetColor != m_widget.color;
		bool alphaChanged = force || m_widgetAlpha != m_widget.alpha;
		bool powerChanged = force || m_widgetColorPower != m_widget.colorPower;
		
		bool dirty = force || colorChanged || alphaChanged || powerChanged;
		
		if ( colorChanged )
		{
			m_widgetColor = m_widget.color;
		}
		
		if ( alphaChanged )
		{
			m_widgetAlpha = m_widget.alpha;
		}
		
		if ( powerChanged )
		{
			m_widgetColorPower = m_widget.colorPower;
			// colorPower is set one higher and then back to the cached value, so its setter runs
			// twice and the final value equals the one just read.
			m_widget.colorPower += 1.0f;
			m_widget.colorPower = m_widgetColorPower;
		}
		
		if ( dirty )
		{
			m_widget.MarkAsChanged();
		}
	}
}
