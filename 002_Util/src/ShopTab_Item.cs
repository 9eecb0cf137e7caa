/*
 * Lists shop entries for one of three categories (package, normal, battle) in a scrollable grid
 * and runs the purchase flow for them. A tab click or the parameterless Set picks a category;
 * Set(category) updates the tab buttons, shows either the package grid or the shared non-package
 * grid, and fills it with the category's sorted entries. Clicking a row opens a buy-confirm popup,
 * and its OK callback chooses gold or cash, checks funds and sends a one-unit buy request. The
 * answer handlers update owned items, the user's gold and cash, the header and the enclosing
 * ShopMainPopup, then show a success or result popup, or an error.
 */
using UnityEngine;
using System;
using System.Linq;
using System.Collections;
using System.Collections.Generic;

public class ShopTab_Item : ShopTab_Base
{
	[SerializeField] private UITabButton m_packageTabButton;
	[SerializeField] private UITabButton m_normalTabButton;
	[SerializeField] private UITabButton m_battleTabButton;
	[SerializeField] private UIGrid m_nonePackageItemGrid;
	[SerializeField] private GameObject m_nonePackageItemPrefab;
	[SerializeField] private UIGrid m_packageItemGrid;
	[SerializeField] private GameObject m_packageItemPrefab;

	/// <summary>
	/// Category currently shown; Set(category) skips all work when asked for this same value, so
	/// clicking the already selected tab does not rebuild the grid.
	/// </summary>
	private Enum.ShopCategory m_category;
	private UIDraggablePanel m_nonePackageItemGridPanel = null;
	/// <summary>
	/// Looks up the draggable panel among the grid's ancestors on first use and caches it; the
	/// lookup runs again on later reads while nothing has been found.
	/// </summary>
	private UIDraggablePanel nonePackageItemGridPanel {
		get {
			if (m_nonePackageItemGridPanel == null) {
				m_nonePackageItemGridPanel = NGUITools.FindInParents<UIDraggablePanel>(m_nonePackageItemGrid.gameObject);
			}
			return m_nonePackageItemGridPanel;
		}
	}

	private UIDraggablePanel m_packageItemGridPanel = null;
	private UIDraggablePanel packageItemGridPanel {
		get {
			if (m_packageItemGridPanel == null) {
				m_packageItemGridPanel = NGUITools.FindInParents<UIDraggablePanel>(m_packageItemGrid.gameObject);
			}
			return m_packageItemGridPanel;
		}
	}

	void Awake()
	{
		AddOnClick(m_packageTabButton, OnClick_packageTabButton);
		AddOnClick(m_normalTabButton, OnClick_normalTabButton);
		AddOnClick(m_battleTabButton, OnClick_battleTabButton);
	}

	void OnClick_packageTabButton(GameObject go)
	{
		Set(Enum.ShopCategory.Package);
	}

	void OnClick_normalTabButton(GameObject go)
	{
		Set(Enum.ShopCategory.Normal);
	}

	void OnClick_battleTabButton(GameObject go)
	{
		Set(Enum.ShopCategory.Battle);
	}

	/// <summary>
	/// Re-applies the category of whichever tab button is selected, checked in the order package,
	/// normal, battle; if none is selected nothing changes.
	/// </summary>
	public void Set()
	{
		if (m_packageTabButton.isSelected == true)
			Set(Enum.ShopCategory.Package);
		else if (m_normalTabButton.isSelected == true)
			Set(Enum.ShopCategory.Normal);
		else if (m_battleTabButton.isSelected == true)
			Set(Enum.ShopCategory.Battle);
	}

	public void Set(Enum.ShopCategory category)
	{
		if (m_category == category)
			return;

		m_category = category;

		SetButtonChecked(m_packageTabButton, category == Enum.ShopCategory.Package);
		SetButtonChecked(m_normalTabButton, category == Enum.ShopCategory.Normal);
		SetButtonChecked(m_battleTabButton, category == Enum.ShopCategory.Battle);

		// Panel, grid and row prefab are chosen as a set: Package uses the package grid, while
		// Normal and Battle share the non-package grid.
		UIDraggablePanel itemGridPanel = (category == Enum.ShopCategory.Package) ? packageItemGridPanel : nonePackageItemGridPanel;
		UIGrid itemGrid = (category == Enum.ShopCategory.Package) ? m_packageItemGrid : m_nonePackageItemGrid;
		GameObject itemPrefab = (category == Enum.ShopCategory.Package) ? m_packageItemPrefab : m_nonePackageItemPrefab;

		// These read the backing fields rather than the lazy properties, so only the panel picked
		// just above is sure to have been looked up; the other field may still be null here.
		SetActive(m_nonePackageItemGrid, (category != Enum.ShopCategory.Package));
		SetActive(m_nonePackageItemGridPanel, (category != Enum.ShopCategory.Package));

		SetActive(m_packageItemGrid, category == Enum.ShopCategory.Package);
		SetActive(m_packageItemGridPanel, category == Enum.ShopCategory.Package);

		IEnumerable<Info.InfoShop> sortedInfoShop = GetSortedInfoShop(category);

		SetGrid(itemGridPanel, itemGrid, itemPrefab, sortedInfoShop);
	}

	void SetGrid(UIDraggablePanel itemGridPanel, UIGrid itemGrid, GameObject itemPrefab, IEnumerable<Info.InfoShop> sortedInfoShop)
	{
		// Count() enumerates the sequence once and the loop below enumerates it again; the grid is
		// given that many rows before its children are read by index.
		int count = sortedInfoShop.Count();
		SetGridItem(itemGrid, itemPrefab, count);

		int index = 0;

		Transform trItemGrid = itemGrid.transform;
		foreach (Info.InfoShop infoShop in sortedInfoShop)
		{
			// The child at each position receives the entry at the same position, so row order
			// follows the sorted order.
			Transform item = trItemGrid.GetChild(index++);
			if (item == null)
				continue;

			ShopTab_ItemItem itemItem = item.GetComponent<ShopTab_ItemItem>();
			if (itemItem != null) {
				itemItem.Set(infoShop);

				// Each row is wired to open the buy-confirm popup for the entry it now holds.
				AddOnClick(itemItem, OnClick_item);

				SetActive(item, true);
			} else {
				// Rows without a ShopTab_ItemItem component are hidden instead of filled.
				SetActive(item, false);
			}
		}

		// Scrolling returns to the start before the grid lays its children out again for the new
		// content.
		itemGridPanel.ResetPosition();
		itemGrid.Reposition();
	}

	void OnClick_item(GameObject go)
	{
		// go is the clicked row; its stored entry and OnOkBuy are passed to the confirm popup,
		// which hands itself back to OnOkBuy when confirmed.
		GameObject popup = popupManager.Show(PopupManager.Popup.Shop_BuyConfirm);
		ShopBuyConfirmPopup buyConfirmPopup = popup.GetComponent<ShopBuyConfirmPopup>();
		ShopTab_ItemItem itemItem = go.GetComponent<ShopTab_ItemItem>();
		buyConfirmPopup.Set(itemItem.infoShop, OnOkBuy);
	}

	void OnOkBuy(ShopBuyConfirmPopup popup)
	{
		BuyItem(popup.infoShop);
	}

	void BuyItem(Info.InfoShop infoShop)
	{
		// Gold wins when both prices are positive; an entry with neither price above zero sends no
		// request.
		if (infoShop.price_gold > 0)
		{
			BuyItem(infoShop, Enum.MoneyType.Gold);
		}
		else if (infoShop.price_cash > 0)
		{
			BuyItem(infoShop, Enum.MoneyType.Cash);
		}
	}

	void BuyItem(Info.InfoShop infoShop, Enum.MoneyType moneyType)
	{
		// A failed funds check returns without sending anything.
		if (moneyType == Enum.MoneyType.Cash && Util.ItemShopUtil.CheckMoney(moneyType, Util.ItemShopUtil.GetPriceCash(infoShop)) == false)
			return;

		if (moneyType == Enum.MoneyType.Gold && Util.ItemShopUtil.CheckMoney(moneyType, Util.ItemShopUtil.GetPriceGold(infoShop)) == false)
			return;

		// Packages and single items use different requests and answer handlers; both buy a count
		// of 1 and carry the chosen money type in imsn.
		if (infoShop.is_package)
		{
			Msg.ItemShop.ReqBuyItemPackage reqData = new Msg.ItemShop.ReqBuyItemPackage();
			reqData.issn = infoShop.issn;
			reqData.imsn = moneyType;
			reqData.cnt = 1;
			dataManager.Request(reqData, OnAnsBuyItemPackage);
		}
		else
		{
			Msg.ItemShop.ReqBuyItem reqData = new Msg.ItemShop.ReqBuyItem();
			reqData.issn = infoShop.issn;
			reqData.imsn = moneyType;
			reqData.cnt = 1;
			dataManager.Request(reqData, OnAnsBuyItem);
		}
	}

	void OnAnsBuyItem(string serverFile, Msg.ItemShop.ReqBuyItem requestData, string answerData, string error)
	{
		Msg.ItemShop.AnsBuyItem ansData = Msg.ItemShop.AnsBuyItem.Parse(answerData);
		// Success needs both a positive msgCode and non-null item data; every other answer shows
		// the server's msgStr in an error popup.
		if (ansData.msgCode > 0)
		{
			if (ansData.iData != null)
			{
				CHPlugin.GetInstance().SaveGPSData(
					ansData.AchievementType,
					ansData.AchievementID,
					ansData.AchievementVal);

				Util.ItemShopUtil.UpdateItem(ansData.iData);

				// Only the currency that was spent is overwritten from the answer's totals.
				if (requestData.imsn == Enum.MoneyType.Gold)
					dataManager.myUser.gold = ansData.c_gold;
				else if (requestData.imsn == Enum.MoneyType.Cash)
					dataManager.myUser.cash = ansData.c_cash;

				uiManager.headerUI.Refresh();

				ShopMainPopup shopMainPopup = NGUITools.FindInParents<ShopMainPopup>(gameObject);
				shopMainPopup.SetAssets(true);

				// Both dictionary lookups throw KeyNotFoundException if the shop or item id is
				// absent from the loaded info.
				Info.InfoShop infoShop = infoManager.infoShopMap[requestData.issn];
				Info.InfoItem infoItem = infoManager.infoItemMap[ansData.iData.iisn];

				string message = null;
				// Boosters and the accelerator get their own success text; every other item gets
				// the generic one.
				switch(infoItem.itemeffect) {
				case Enum.ItemSubType.ExpBooster:
				case Enum.ItemSubType.GoldBooster:
				case Enum.ItemSubType.BattleAccelerator:
					message = string.Format("[{0}] {1}", infoShop.title, GetScript("SHOP_SUCCESS_BUY_BOOST"));
					break;
				default:
					message = string.Format("[{0}] {1}", infoShop.title, GetScript("SHOP_SUCCESS_BUY"));
					break;
				}

				CommonOkPopup.Show(message);
			}
			else
			{
				CommonOkPopup.Show(BaseBehaviour.GetScript("COMMON_ERROR"), ansData.msgStr);
			}
		}
		else
		{
			CommonOkPopup.Show(BaseBehaviour.GetScript("COMMON_ERROR"), ansData.msgStr);
		}
	}
	
	void OnAnsBuyItemPackage(string serverFile, Msg.ItemShop.ReqBuyItemPackage requestData, string answerData, string error)
	{
		Msg.ItemShop.AnsBuyItemPackage ansData = Msg.ItemShop.AnsBuyItemPackage.Parse(answerData);
		if (ansData.msgCode > 0)
		{
			CHPlugin.GetInstance().SaveGPSData(
				ansData.AchievementType,
				ansData.AchievementID,
				ansData.AchievementVal);

			if (ansData.iDataMap != null)
			{
				// Only entries whose is_gift is "N" are applied to owned items here; the others
				// are not touched by this handler.
				foreach (Data.Item iData in ansData.iDataMap.Values)
				{
					if (iData.is_gift == "N")
					{
						Util.ItemShopUtil.UpdateItem(iData);
					}
				}
			}

			// Unlike a single-item purchase, both gold and cash are overwritten whatever currency
			// was used.
			dataManager.myUser.gold = ansData.c_gold;
			dataManager.myUser.cash = ansData.c_cash;

			uiManager.headerUI.Refresh();

			ShopMainPopup shopMainPopup = NGUITools.FindInParents<ShopMainPopup>(gameObject);
			shopMainPopup.SetAssets(true);

			ShowPackageResultPopup(requestData.issn);
		}
		else
		{
			CommonOkPopup.Show(BaseBehaviour.GetScript("COMMON_ERROR"), ansData.msgStr);
		}
	}

	/// <summary>
	/// The result popup is given the shop entry's item id from local info, not ids from the server
	/// answer.
	/// </summary>
	void ShowPackageResultPopup(int issn)
	{
		Info.InfoShop infoShop = infoManager.infoShopMap[issn];
		int iisn = infoShop.iisn;

		GameObject popup = popupManager.Show(PopupManager.Popup.Shop_PackageResult);
		PackageResultPopup packageResultPopup = popup.GetComponent<PackageResultPopup>();
		if (packageResultPopup != null)
			packageResultPopup.ShowUI(iisn);
	}
}
