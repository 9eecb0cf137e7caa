/*
 * Fills one reward row's grid with thumbnails built from a card list and an item list, then
 * centers the grid. Soulstone goes first, cards next and all other items last. Every thumbnail is
 * named by a counter that starts at 1. Repositioning is requested at once, but centering waits one
 * frame.
 */
using System.Collections.Generic;
using UnityEngine;

public class MissionRewardItem : BaseBehaviour
{
	[SerializeField] private UIGrid m_rewardGrid;

	//=====================================================
	// public
	//=====================================================
	public void SetReward(List<Data.Card> cardList, List<Data.Item> itemList, bool showCnt)
	{
		// Shared by all three loops, so thumbnail names run "1", "2", "3"... in the order they are
		// added.
		int subNamePostfix = 1;

		foreach(Data.Item item in itemList)
		{
			if (item.iisn == Util.ItemShopUtil.IISN_SOULSTONE)
			{
				ItemThumbnail itemThumbnail = PrefabManager.LoadPrefab(m_rewardGrid.gameObject, PrefabManager.Prefab.Common_ItemThumbnail).GetComponent<ItemThumbnail>();
				itemThumbnail.InitUI(this.gameObject, itemThumbnail.LongClickThumbnail, showCnt, true);
				itemThumbnail.SetDataByType(Util.ItemShopUtil.ItemMoneyType.SoulStone, item.cnt);
				itemThumbnail.gameObject.name = (subNamePostfix++).ToString();
				// Only the first soulstone entry is shown here; the last loop skips every
				// soulstone entry, so later ones get no thumbnail.
				break;
			}
		}

		foreach (Data.Card card in cardList)
		{
			CardThumbnailUI cardThumbnailUI = PrefabManager.LoadPrefab(m_rewardGrid.gameObject, PrefabManager.Prefab.Card_CardThumbnailUI).GetComponent<CardThumbnailUI>();
			cardThumbnailUI.InitUI(this.gameObject, cardThumbnailUI.LongClickThumbnail, false, true, false, true, showCnt);
			cardThumbnailUI.SetData(card, 1);
			cardThumbnailUI.gameObject.name = (subNamePostfix++).ToString();
		}

		foreach (Data.Item item in itemList)
		{
			if (item.iisn != Util.ItemShopUtil.IISN_SOULSTONE)
			{
				ItemThumbnail itemThumbnail = PrefabManager.LoadPrefab(m_rewardGrid.gameObject, PrefabManager.Prefab.Common_ItemThumbnail).GetComponent<ItemThumbnail>();
				itemThumbnail.InitUI(this.gameObject, itemThumbnail.LongClickThumbnail, showCnt, true);
				// Non-soulstone items are looked up in infoItemMap by iisn, so each one needs an
				// entry there.
				itemThumbnail.SetData(infoManager.infoItemMap[item.iisn], item.cnt);
				itemThumbnail.gameObject.name = (subNamePostfix++).ToString();
			}
		}

		m_rewardGrid.repositionNow = true;

		// Centering runs one frame later, after repositionNow has been set, so it works on the
		// grid's updated layout.
		SetTimeoutFrame(1, () =>
		{
			CenterPosition(m_rewardGrid.gameObject);
		});
	}
}
