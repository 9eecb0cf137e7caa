/*
 * For the first three LateUpdate calls after Awake or Reset, refits this object's BoxCollider to
 * its widget with NGUITools.AddWidgetCollider. Reset starts the count again.
 */
using UnityEngine;

public class UpdateColliderScale : BaseBehaviour
{
	private bool m_updated;
	private BoxCollider collider;
	private int m_currFrame = 0;
	private int m_updateFrame = 3;
	// Use this for initialization
	void Awake ()
	{
		m_updated	= false;
		collider	= gameObject.GetComponent<BoxCollider>();
	}

	void LateUpdate()
	{
		if ( !m_updated )
		{
			if ( collider != null )
			{
                // Frames are counted even when there is no BoxCollider, so nothing is resized in
                // that case.
                NGUITools.AddWidgetCollider(gameObject, 1f, true);
			}
			
			m_currFrame++;
			
			if ( m_currFrame >= m_updateFrame )
			{
				m_updated = true;	
			}
		}
	}
	
	public void Reset()
	{
		m_currFrame = 0;
		m_updated	= false;
	}
}
