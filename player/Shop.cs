// The shop's part of the start, shared by the start program (through Boot) and the tests: the shop window's view
// as its code implies it, the prefab not being here (see ArrangeView).
using System.Reflection;
using UnityEngine;

namespace Player
{
	public static class Shop
	{
		// The shop prefab's parts as its tabs use them: the item tab's two item prefabs carry the items they show
		// (ShopTab_Item asks each copy for the abstract ShopTab_ItemItem: a plain item on the one grid, a package on
		// the other); each grid lies in a scroll panel of its own, which the tabs find above it and show and hide
		// with it (FindInParents<UIDraggablePanel>); and the free-soulstone item stands in the soulstone grid, which
		// the charge tab fills up to one more than the charges (ShopTab_Charge.SetGrid). Without the prefab the
		// blank item prefabs would carry nothing (and be shown), a grid would be given a panel (and its scroll bars)
		// of its own, and the free item would sit beside the grid.
		public static void ArrangeView()
		{
			GameObject view = (GameObject)Resources.Load("UIPrefab/Popup/Shop/ShopMainPopup", typeof(GameObject));
			ShopMainPopup shop = view.GetComponent<ShopMainPopup>();
			ShopTab_Item itemTab = Part<ShopTab_Item>(shop, "m_itemTab");
			Template(Part<GameObject>(itemTab, "m_nonePackageItemPrefab")).GetComponent<ShopTab_NonePackageItem>();
			Template(Part<GameObject>(itemTab, "m_packageItemPrefab")).GetComponent<ShopTab_PackageItem>();
			InScrollPanel(Part<UIGrid>(itemTab, "m_nonePackageItemGrid"));
			InScrollPanel(Part<UIGrid>(itemTab, "m_packageItemGrid"));
			ShopTab_Charge chargeTab = Part<ShopTab_Charge>(shop, "m_chargeTab");
			InScrollPanel(Part<UIGrid>(chargeTab, "m_chargeCashItemGrid"));
			InScrollPanel(Part<UIGrid>(chargeTab, "m_chargeGoldItemGrid"));
			Part<GameObject>(chargeTab, "m_freeCashItem").transform.parent = Part<UIGrid>(chargeTab, "m_chargeCashItemGrid").transform;
		}

		// An item prefab is a template, not one of the shown items.
		static GameObject Template(GameObject prefab)
		{
			prefab.SetActive(false);
			return prefab;
		}

		static void InScrollPanel(UIGrid grid)
		{
			Transform panel = grid.transform.parent.Find(grid.name + "Panel");
			panel.GetComponent<UIDraggablePanel>();
			grid.transform.parent = panel;
		}

		static T Part<T>(Component owner, string field)
		{
			return (T)owner.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);
		}
	}
}
