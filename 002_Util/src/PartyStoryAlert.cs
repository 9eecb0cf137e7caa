/*
 * Alert that shows a hero text and fades out when tapped anywhere on it.
 */
using UnityEngine;

public class PartyStoryAlert : BaseBehaviour
{
	#region SerializeField variables

	[SerializeField] private UILabel			m_heroLabel = null;
	[SerializeField] private TweenAlpha			m_tween = null;

    #endregion

	#region Variables

	private bool 				m_isShow = true;

	#endregion

	#region Function

	void Awake()
	{
		AddOnClick(gameObject, OnClickPopup);
	}

	public void SetHeroLabel(string text)
	{
		m_heroLabel.text = text;
	}

	private void OnClickPopup(GameObject go)
	{
        ClosePopup();
    }

	public void ClosePopup()
	{
        // m_isShow keeps the reverse fade from replaying. Disabling the BoxCollider stops later
        // taps from reaching the alert.
        if(!m_isShow)
            return;

        m_tween.Play(false);
		m_isShow = false;
        gameObject.GetComponent<BoxCollider>().enabled = false;
    }
	#endregion
}
