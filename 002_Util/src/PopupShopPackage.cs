/*
 * Shows one purchasable package card and starts its in-app purchase. ShowPackage sets the title,
 * resolves the charge record and price, and fills the item slots; the charge record in m_ipsc then
 * gates buying. A buy click checks the shop's purchase limit, asks for confirmation and sends a
 * charge check to the server. On success, CHPlugin's Inapp_Purchase is called with a payload that
 * holds the shop id, the package id and the server's charge code.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class PopupShopPackage : BaseBehaviour
{
	[SerializeField]
	private UILabel m_titleLabel;

	[SerializeField]
	private GameObject m_buyBtn;

	[SerializeField]
	private UILabel m_priceLabel;

	[SerializeField]
	private GameObject[] m_popupShopItems;

	private Info.InfoPopupShopPackage m_ipsp;

	private Info.InfoPopupShopCharge m_ipsc;

	private string m_priceString = string.Empty;

	private void Awake()
	{
		PopupObject.AddOnClick(this.m_buyBtn, new UIEventListener.VoidDelegate(this.OnClickBuy));
	}

	public void ShowPackage(Info.InfoPopupShopPackage ipsp)
	{
		this.m_ipsp = ipsp;
		this.SetupTitle();
		this.SetupPrice();
		this.SetupItemList();
	}

	private void SetupTitle()
	{
		BaseBehaviour.SetLabelText(this.m_titleLabel, this.m_ipsp.title, new object[0]);
	}

	private void SetupPrice()
	{
		// Only the Android charge id is looked up. A record whose os is not "a" is dropped, which
		// leaves the package with no price and no purchase.
		this.m_ipsc = BaseBehaviour.infoManager.infoPopupShopChargeMap[this.m_ipsp.ipscsn_android];
		if (this.m_ipsc != null && this.m_ipsc.os != "a")
		{
			this.m_ipsc = null;
		}
		if (this.m_ipsc == null)
		{
			this.m_priceLabel.text = "-";
			return;
		}
		float localPrice = Util.ItemShopUtil.GetLocalPrice(this.m_ipsc);
		// Whole prices get no decimals and others get two, formatted in the current culture.
		// Example: 1200 shows as the symbol then 1,200, and 4.99 as the symbol then 4.99.
		if (localPrice == Mathf.Floor(localPrice))
		{
			this.m_priceString = string.Format("{0} {1:N0}", Util.ItemShopUtil.GetCurrencySymbol(), localPrice);
		}
		else
		{
			this.m_priceString = string.Format("{0} {1:N2}", Util.ItemShopUtil.GetCurrencySymbol(), localPrice);
		}
		BaseBehaviour.SetLabelText(this.m_priceLabel, this.m_priceString, new object[0]);
	}

	private void SetupItemList()
	{
		List<Info.InfoPopupShopItem> list = new List<Info.InfoPopupShopItem>();
		list.AddRange(from info in BaseBehaviour.infoManager.infoPopupShopItemMap.Values
		where info.ipspsn == this.m_ipsp.ipspsn
		orderby info.ipsisn
		select info);
		for (int i = 0; i < this.m_popupShopItems.Length; i++)
		{
			PopupShopItem component = this.m_popupShopItems[i].GetComponent<PopupShopItem>();
			// Slots beyond the item count are hidden; with 2 items and 4 slots, slots 2 and 3 are
			// turned off.
			if (list.Count <= i)
			{
				component.gameObject.SetActive(false);
			}
			else
			{
				component.gameObject.SetActive(true);
				component.ShowItem(list[i]);
			}
		}
	}

	private void OnClickBuy(GameObject go)
	{
		Info.InfoPopupShop infoPopupShop = BaseBehaviour.infoManager.infoPopupShopMap[this.m_ipsp.ipssn];
		// Without a charge record there is no valid price, so the click is ignored.
		if (this.m_ipsc == null)
		{
			return;
		}
		// Buying is blocked only when a positive limit exists and the recorded buy count has
		// reached it, for example a limit of 3 with 3 already bought.
		if (infoPopupShop != null && infoPopupShop.buyable_cnt > 0 && BaseBehaviour.dataManager.myPSItemMap.ContainsKey(infoPopupShop.ipssn) && BaseBehaviour.dataManager.myPSItemMap[infoPopupShop.ipssn].buycnt >= infoPopupShop.buyable_cnt)
		{
			CommonOkPopup.Show(BaseBehaviour.GetScript("POPUPSHOP_OVER_BUY_LIMIT"));
		}
		else
		{
			CommonYesNoPopup.Show(string.Empty, BaseBehaviour.FormatScript("POPUPSHOP_BUY_CONFIRM", new object[]
			{
				infoPopupShop.title,
				this.m_priceString
			}), BaseBehaviour.GetScript("POPUPSHOP_BUY_BTN"), delegate
			{
				Msg.ItemShop.ReqCheckCashCharge reqCheckCashCharge = new Msg.ItemShop.ReqCheckCashCharge();
				reqCheckCashCharge.product_id = this.m_ipsc.product_id;
				reqCheckCashCharge.rsn = this.m_ipsp.ipssn;
				BaseBehaviour.dataManager.Request<Msg.ItemShop.ReqCheckCashCharge>(reqCheckCashCharge, new NetworkManager<DataManager>.OnAnswer<Msg.ItemShop.ReqCheckCashCharge>(this.OnAnsCheckCashCharge));
			}, null);
		}
	}

	private void OnAnsCheckCashCharge(string serverFile, Msg.ItemShop.ReqCheckCashCharge requestData, string answerData, string error)
	{
		Msg.ItemShop.AnsCheckCashCharge ansCheckCashCharge = Msg.ItemShop.AnsCheckCashCharge.Parse(answerData);
		if (ansCheckCashCharge.msgCode > 0)
		{
			int quantity = 1;
			// The payload is the shop id, package id and charge code joined by commas, for example
			// 5,12 followed by the code.
			string devPayload = string.Concat(new object[]
			{
				this.m_ipsp.ipssn,
				",",
				this.m_ipsp.ipspsn,
				",",
				ansCheckCashCharge.charge_code
			});
			CHPlugin.GetInstance().Inapp_Purchase(this.m_ipsc.product_id, quantity, devPayload);
		}
		else
		{
			CommonOkPopup.Show(BaseBehaviour.GetScript("COMMON_ERROR"), ansCheckCashCharge.msgStr, null);
		}
	}
}
