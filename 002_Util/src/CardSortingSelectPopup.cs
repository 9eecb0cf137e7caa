/*
 * A sort-choice popup for card lists. Awake attaches one shared handler to all nine sort buttons
 * and a separate handler to the close button, then shows the popup. A sort click maps the clicked
 * button to a card sort kind and stores it with Util.CardUtil.SetSort. It then calls the listener
 * set through SetCallBack, if there is one, and destroys the popup. Closing destroys the popup
 * without changing the sort or calling the listener.
 */
using UnityEngine;

public class CardSortingSelectPopup : PopupObject
{
	[SerializeField]GameObject m_getTimeBtn;	
	[SerializeField]GameObject m_attrBtn;
	[SerializeField]GameObject m_rarityBtn;
	[SerializeField]GameObject m_equipBtn;
	[SerializeField]GameObject m_levelBtn;
	[SerializeField]GameObject m_strengthenBtn;
	[SerializeField]GameObject m_hpBtn;
	[SerializeField]GameObject m_atkBtn;
	[SerializeField]GameObject m_materialBtn;
	[SerializeField]GameObject m_closeBtn;
	
	bool m_bLevel1 = false;
	bool m_bRarity3 = false;

	public delegate void OnSortFunc();
	OnSortFunc m_func;
	
	/// <summary>
	/// Passes the enum member's name as the script key, so CS_GETTIME is looked up under
	/// "CS_GETTIME".
	/// </summary>
	public static string GetSortString(Util.CardUtil.CARD_SORT cs)
	{
		return BaseBehaviour.GetScript(cs.ToString());
	}

	#region Awake
	void Awake()
	{
		BaseBehaviour.AddOnClick(m_getTimeBtn, OnClickSortType);
		BaseBehaviour.AddOnClick(m_attrBtn, OnClickSortType);
		BaseBehaviour.AddOnClick(m_rarityBtn, OnClickSortType);
		BaseBehaviour.AddOnClick(m_equipBtn, OnClickSortType);
		BaseBehaviour.AddOnClick(m_levelBtn, OnClickSortType);
		BaseBehaviour.AddOnClick(m_strengthenBtn, OnClickSortType);
		BaseBehaviour.AddOnClick(m_hpBtn, OnClickSortType);
		BaseBehaviour.AddOnClick(m_atkBtn, OnClickSortType);
		BaseBehaviour.AddOnClick(m_materialBtn, OnClickSortType);
		BaseBehaviour.AddOnClick(m_closeBtn, OnClickClose);

		ShowPopup();
	}
	#endregion

	private void OnClickClose(GameObject go) 
	{ 
		BaseBehaviour.popupManager.DestroyPopup(gameObject);
	}
	
	/// <summary>
	/// The clicked object is compared by reference against each button. An object matching none
	/// leaves the sort unchanged but still fires the callback and closes the popup.
	/// </summary>
	private void OnClickSortType(GameObject go)
	{
		if(go == m_getTimeBtn){ Util.CardUtil.SetSort(Util.CardUtil.CARD_SORT.CS_GETTIME); }
		else if(go == m_attrBtn){ Util.CardUtil.SetSort(Util.CardUtil.CARD_SORT.CS_ATTRIBUTION); }
		else if(go == m_rarityBtn){ Util.CardUtil.SetSort(Util.CardUtil.CARD_SORT.CS_RARITYHIGH); }
		else if(go == m_equipBtn){ Util.CardUtil.SetSort(Util.CardUtil.CARD_SORT.CS_WEAR); }
		else if(go == m_levelBtn){ Util.CardUtil.SetSort(Util.CardUtil.CARD_SORT.CS_LEVELHIGH); }
		else if(go == m_strengthenBtn){ Util.CardUtil.SetSort(Util.CardUtil.CARD_SORT.CS_RANKHIGH); }
		else if(go == m_hpBtn){ Util.CardUtil.SetSort(Util.CardUtil.CARD_SORT.CS_HPHIGH); }
		else if(go == m_atkBtn){ Util.CardUtil.SetSort(Util.CardUtil.CARD_SORT.CS_ATKHIGH); }
		else if(go == m_materialBtn){ Util.CardUtil.SetSort(Util.CardUtil.CARD_SORT.CS_CARDTYPE); }
		
		// Runs after SetSort, so the listener already sees the new sort. It is skipped when
		// SetCallBack was never called.
		if(m_func != null)
			m_func();
		
		BaseBehaviour.popupManager.DestroyPopup(gameObject);
	}

	/// <summary>
	/// Keeps one listener only; a later call replaces the earlier one.
	/// </summary>
	public void SetCallBack(OnSortFunc func)
	{
		m_func = func;
	}
}
