/*
 * Shows one item of a shop package, with its thumbnail, a name with the amount, and badge text,
 * all taken from the record passed to ShowItem. The thumbnail stays hidden until SetItemThumb's
 * callback fires, and the callback shows it whether or not loading succeeded.
 */
using UnityEngine;

public class PopupShopItem : BaseBehaviour
{
	[SerializeField]
	private UITexture m_itemTexture;

	[SerializeField]
	private UILabel m_itemNameLabel;

	[SerializeField]
	private UILabel m_badgeLabel;

	private Info.InfoPopupShopItem m_ipsi;

	public void ShowItem(Info.InfoPopupShopItem ipsi)
	{
		this.m_ipsi = ipsi;
		this.SetupThumbnail();
		this.SetupLabel();
		this.SetupBadge();
	}

	private void SetupThumbnail()
	{
		BaseBehaviourBase.SetActive(this.m_itemTexture, false);
		Util.ItemShopUtil.SetItemThumb(this.m_itemTexture, this.m_ipsi.iisn, this.m_ipsi.iisn_cnt, delegate(string filename, bool bSuccess)
		{
			BaseBehaviourBase.SetActive(this.m_itemTexture, true);
		});
	}

	private void SetupLabel()
	{
		// Gold, soul stones and IsFp items read as a currency-formatted amount followed by the
		// title; other items use the POPUPSHOP_ITEM_NAME script with the title and the count.
		if (Util.ItemShopUtil.IsGold(this.m_ipsi.iisn) || Util.ItemShopUtil.IsSoulStone(this.m_ipsi.iisn) || Util.ItemShopUtil.IsFp(this.m_ipsi.iisn))
		{
			BaseBehaviour.SetLabelText(this.m_itemNameLabel, Util.Formatter.Currency(this.m_ipsi.iisn_cnt) + " " + BaseBehaviour.infoManager.infoItemMap[this.m_ipsi.iisn].title, new object[0]);
		}
		else
		{
			BaseBehaviour.SetLabelText(this.m_itemNameLabel, BaseBehaviour.FormatScript("POPUPSHOP_ITEM_NAME", new object[]
			{
				BaseBehaviour.infoManager.infoItemMap[this.m_ipsi.iisn].title,
				this.m_ipsi.iisn_cnt.ToString()
			}), new object[0]);
		}
	}

	private void SetupBadge()
	{
		BaseBehaviour.SetLabelText(this.m_badgeLabel, this.m_ipsi.badge_text, new object[0]);
	}
}
