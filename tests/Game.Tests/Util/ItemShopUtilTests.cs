/*
 * Tests ItemShopUtil's item counts, the taking in of dropped items, timed items in use, the
 * booster icon, the money check and shop prices. The tests run against item and shop rows loaded
 * into the shared managers. LoadItems pairs the item table with the player's owned items. The
 * timed tests fix the clock and set due times relative to its stamp, 1704888000.
 */
using Data;
using Enum;
using Info;
using UnityEngine;
using Util;
using Xunit;

namespace Game.Tests
{
	// ItemShopUtil: the items the player owns (counts, boosters in use, new ones) and the shop's prices.
	// Times are against a server clock of 2024-01-10 12:00 (1704888000) where a test sets it.
	public class ItemShopUtilTests
	{
		static TestRows LoadItems()
		{
			return new TestRows().Load(BaseBehaviour.infoManager.infoItemMap, "t2/InfoItem").Load(BaseBehaviour.dataManager.itemMap, "t2/Item");
		}

		[Fact]
		public void ItemsOfOneEffectAddUpAndAUsedItemCountsDown()
		{
			GameFixture.LoadTablesAndUser();
			using (LoadItems())
			{
				// Exp boosters add up to 7, and 902 holds 5 of them; 903 is not held and counts 0.
				Assert.Equal(7, ItemShopUtil.GetItemCount(ItemSubType.ExpBooster));
				Assert.Equal(5, ItemShopUtil.GetItemCount(902));
				Assert.Equal(0, ItemShopUtil.GetItemCount(903));

				// As a battle item's use is answered.
				ItemShopUtil.DecreaseItemCount(902, 1);

				// Using one 902 lowers both 902 and the ExpBooster total by one, so 902 is counted
				// under that sub type.
				Assert.Equal(4, ItemShopUtil.GetItemCount(902));
				Assert.Equal(6, ItemShopUtil.GetItemCount(ItemSubType.ExpBooster));
			}
		}

		[Fact]
		public void DroppedItemAddsToTheOwnedOneAndOnlyBoostersTicketsAndStonesAreMarkedNew()
		{
			GameFixture.LoadTablesAndUser();
			// The undo removes ids 901 to 909 from the new item list, because the inserts below
			// add to it.
			using (LoadItems().Undo(() => ItemShopUtil.GetNewItemList().RemoveAll(iisn => iisn > 900 && iisn < 910)))
			{
				// As a battle's dropped items are taken in.
				ItemShopUtil.InsertItem(new Item(901, 3, 1704900000, 1704888000, "N"));
				// 903 and 904 were not held before and are added as new entries.
				ItemShopUtil.InsertItem(new Item(903, 2, 0, 1704888000, "N"));
				ItemShopUtil.InsertItem(new Item(904, 1, 0, 1704888000, "N"));

				Item booster = BaseBehaviour.dataManager.itemMap[901];
				// 901 now holds 5, so the 3 dropped were added to the 2 already held, and it takes
				// the dropped item's due time.
				Assert.Equal(5, booster.cnt);
				Assert.Equal(1704900000, booster.due_time);
				Assert.Equal(2, ItemShopUtil.GetItemCount(903));
				Assert.Equal(1, ItemShopUtil.GetItemCount(904));
				// Only 901 and 903 are marked new; 904 is not.
				Assert.Contains(901, ItemShopUtil.GetNewItemList());
				Assert.Contains(903, ItemShopUtil.GetNewItemList());
				Assert.DoesNotContain(904, ItemShopUtil.GetNewItemList());
			}
		}

		[Fact]
		public void TimedItemIsInUseOnlyUntilItsDueTime()
		{
			GameFixture.LoadTablesAndUser();
			using (new ServerClock(2024, 1, 10, 12, 0))
			using (LoadItems())
			{
				// 905 ran out at 09:46; 906 is a count that is not in use.
				Assert.Null(ItemShopUtil.GetUsingItem(ItemSubType.BattleAccelerator));
				// With no item in use, the time left is 0 rather than negative.
				Assert.Equal(0, ItemShopUtil.GetRemainingTime(ItemSubType.BattleAccelerator));

				// Giving 906 a due time two hours ahead puts it in use.
				BaseBehaviour.dataManager.itemMap[906].due_time = 1704888000 + 7200;

				Assert.Equal(906, ItemShopUtil.GetUsingItem(ItemSubType.BattleAccelerator).iisn);
				Assert.True(ItemShopUtil.IsUsingItem(ItemSubType.BattleAccelerator));
				// The time left is 7200 seconds less the few that pass after the clock is set.
				Assert.InRange(ItemShopUtil.GetRemainingTime(ItemSubType.BattleAccelerator), 7190, 7200);
			}
		}

		[Fact]
		public void BoosterIconShowsTheTimeLeftWhileTheBoosterLasts()
		{
			GameFixture.LoadTablesAndUser();
			var icon = new GameObject("ExpBooster");
			UILabel label = icon.AddComponent<UILabel>();
			using (new ServerClock(2024, 1, 10, 12, 0))
			using (LoadItems())
			{
				Item booster = BaseBehaviour.dataManager.itemMap[901];

				// As the main screen shows its booster icons.
				booster.due_time = 1704888000 + 2 * 86400 + 600;
				ItemShopUtil.SetBooster(icon, label, ItemSubType.ExpBooster);
				Assert.True(icon.activeSelf);
				Assert.Equal("2 days", label.text);

				// 3755 seconds is 1 hour, 2 minutes and 35 seconds, and it reads "1:02" in hours
				// and minutes.
				booster.due_time = 1704888000 + 3725 + 30;
				ItemShopUtil.SetBooster(icon, label, ItemSubType.ExpBooster);
				Assert.Equal("1:02", label.text);

				// A due time one second past hides the icon.
				booster.due_time = 1704888000 - 1;
				ItemShopUtil.SetBooster(icon, label, ItemSubType.ExpBooster);
				Assert.False(icon.activeSelf);
			}
			// Destroys the icon so it does not stay in the scene for later tests.
			Object.DestroyImmediate(icon);
		}

		[Fact]
		public void MoneyCheckFailsWhenShortAndThenOffersTheChargeShop()
		{
			GameFixture.LoadTablesAndUser();
			User user = BaseBehaviour.dataManager.myUser;
			int gold = user.gold;
			try
			{
				user.gold = 1000;
				// Gold exactly equal to the price passes and opens no popup.
				Assert.True(ItemShopUtil.CheckMoney(MoneyType.Gold, 1000));
				Assert.Null(Object.FindObjectOfType(typeof(CommonYesNoPopup)));

				// One gold short fails and opens the yes/no popup that offers the charge shop.
				Assert.False(ItemShopUtil.CheckMoney(MoneyType.Gold, 1001));
				Assert.NotNull(Object.FindObjectOfType(typeof(CommonYesNoPopup)));
			}
			finally
			{
				user.gold = gold;
				// Closing all popups lets later popup checks start from none.
				BaseBehaviour.popupManager.DestroyAllPopup();
			}
		}

		[Fact]
		public void ShopShowsTheDiscountedPriceTheSalesInTheirWindowAndAPeriodItemsDays()
		{
			GameFixture.LoadTablesAndUser();
			using (new ServerClock(2024, 1, 10, 12, 0))
			using (new TestRows().Load(BaseBehaviour.infoManager.infoItemMap, "t2/InfoItem").Load(BaseBehaviour.infoManager.infoShopMap, "t2/InfoShop"))
			{
				InfoShop booster = BaseBehaviour.infoManager.infoShopMap[901];
				InfoShop stones = BaseBehaviour.infoManager.infoShopMap[902];

				// The booster's discounted prices are 800 gold and 10 cash, and the stones cost
				// 500 gold.
				Assert.Equal(800, ItemShopUtil.GetPriceGold(booster));
				Assert.Equal(10, ItemShopUtil.GetPriceCash(booster));
				Assert.Equal(500, ItemShopUtil.GetPriceGold(stones));
				// The booster is on sale at this time and the stones are outside their sale
				// window.
				Assert.True(ItemShopUtil.IsInSale(booster));
				Assert.False(ItemShopUtil.IsInSale(stones));
				// The booster's period appears as a count of days.
				Assert.Equal("3 days", ItemShopUtil.GetShopCountLabelString(booster));
			}
		}
	}
}
