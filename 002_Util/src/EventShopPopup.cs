/*
 * Popup that lists every event shop item belonging to one event shop. Awake hides the template row
 * and opens the popup. ShowEventShop then stores the shop info and fills the header labels, the
 * held count of the shop's currency item, and one cloned row per matching item.
 */
using UnityEngine;
using System.Linq;
using Info;
using Data;

public class EventShopPopup : PopupObject 
{
	#region Unity Methods
	private void Awake() 
	{
		BaseBehaviour.AddOnClick(m_closeBtn, OnClickClose);

		// The template stays inactive. Only the clones made in SetupItemList are activated.
		m_eventItem.SetActive(false);

		ShowPopup();
	}
	#endregion

	#region UI
	[SerializeField] GameObject m_closeBtn;

	[SerializeField] UILabel m_titleLabel;
	[SerializeField] UILabel m_cntTitleLabel;
	[SerializeField] UILabel m_cntLabel;
	[SerializeField] UILabel m_timeTextLabel;
	[SerializeField] UILabel m_descLabel;
	
	[SerializeField] GameObject m_eventItem;
	[SerializeField] UIGrid m_itemGrid;

	Info.InfoEventShop m_ies = null;

	#region Setup
	public void ShowEventShop(Info.InfoEventShop ies)
	{
		if(ies == null)
		{
			return;
		}
		m_ies = ies;

		SetupInfoLabels();

		SetupItemCnt();

		SetupItemList();
	}

	private void SetupInfoLabels()
	{
		BaseBehaviour.SetLabelText(m_titleLabel, m_ies.title);
		BaseBehaviour.SetLabelText(m_cntTitleLabel, m_ies.item_cnt_text);
		BaseBehaviour.SetLabelText(m_timeTextLabel, m_ies.time_text);
		BaseBehaviour.SetLabelText(m_descLabel, m_ies.description);
	}

	public void SetupItemCnt()
	{
		// Reads the held count anew each call, so calling it again shows the current amount.
		BaseBehaviour.SetLabelText(m_cntLabel, Util.ItemShopUtil.GetItemCount(m_ies.iisn).ToString("N0"));
	}

	private void SetupItemList()
	{
		// Items are matched by iessn, and rows appear in the map's enumeration order.
		foreach(var eventShopItemInfo in BaseBehaviour.infoManager.infoEventShopItemMap.Values
		        .Where(info => info.iessn == m_ies.iessn))
		{
			GameObject newEventNews = BaseBehaviour.InstantiatePrefab(m_itemGrid.gameObject, m_eventItem);
			newEventNews.SetActive(true);
			newEventNews.GetComponent<EventShopItem>().SetupEventShopItem(eventShopItemInfo);
		}
		// Asks the grid to lay out the newly added children.
		m_itemGrid.repositionNow = true;
	}
	#endregion

	#endregion
}
