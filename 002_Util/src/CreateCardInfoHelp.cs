/*
 * On Awake, embeds the card info popup for m_icsn as a child, scales it, and disables every
 * BoxCollider inside so it only displays.
 */
using UnityEngine;

public class CreateCardInfoHelp : BaseBehaviour
{
	[SerializeField]
	private int m_icsn = 0;
	[SerializeField]
	private float m_scale = 1f;

	private void Awake()
	{
		ShowCardInfoItem();
	}

	void ShowCardInfoItem()
	{
		Info.InfoCard infoCard = infoManager.infoCardMap[m_icsn];
		if( infoCard == null )
			return;

		// The enum name becomes a path, so Card_CardInfo gives
		// "UIPrefab/Popup/Card/CardInfoPopup".
		var obj = ResourceManager.InstantiateResource( gameObject, "UIPrefab/Popup/" + PopupManager.Popup.Card_CardInfo.ToString().Replace('_', '/') + "Popup" ); 
		var cardInfoPopup = obj.GetComponent<CardInfoPopup>();
		cardInfoPopup.ShowCardInfo( m_icsn );
		cardInfoPopup.transform.localScale = Vector3.one * m_scale;
		foreach( var tmp in cardInfoPopup.GetComponentsInChildren<BoxCollider>() )
		{
			tmp.enabled = false; 
		}

	}
}
