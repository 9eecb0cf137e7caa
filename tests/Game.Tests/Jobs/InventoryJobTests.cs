/*
 * Tests that drive the inventory and the card list by the game's own taps from the Main screen,
 * then read the player's data afterwards: gold, item counts, stamina and card capacity with its
 * soulstone cost.
 */
using Util;
using Xunit;

namespace Game.Tests
{
	// The inventory from the Main screen: items by kind, an item sold, a stamina stone used; the card list expanded.
	public class InventoryJobTests
	{
		[Fact]
		public void ABattleItemIsSoldForItsGold()
		{
			GameFixture.MainScreen();
			GameFixture.Do("tap MainUI.m_invenBtn");
			GameFixture.Do("tap InventoryPopup.m_btnBattle");
			GameFixture.Do("tap InventoryListItem#0");
			GameFixture.Do("tap InventoryListPanel.m_BtnSell");
			GameFixture.Do("tap InventoryItemSellPopup.m_yesButton");

			// The first battle item is sold: gold rises to 1,050 and one of item 201 is left.
			Assert.Equal(1050, DataManager.instance.myUser.gold);
			Assert.Equal(1, ItemShopUtil.GetItemCount(201));
		}

		[Fact]
		public void AStaminaStoneUsedRecoversStamina()
		{
			// Stamina starts at 10 so that the stone's recovery shows: 10 becomes 30, and one of
			// item 57 is left.
			ShopTaps.MainScreenWithStamina(10);
			GameFixture.Do("tap MainUI.m_invenBtn");
			GameFixture.Do("tap InventoryListItem#0");
			GameFixture.Do("tap InventoryListPanel.m_BtnUse");
			GameFixture.Do("tap StaminaChargePopup.m_staminaStoneBtn");

			Assert.Equal(30, UserUtil.GetCurrentStamina());
			Assert.Equal(1, ItemShopUtil.GetItemCount(57));
		}

		[Fact]
		public void TheCardListIsExpandedForSoulstones()
		{
			GameFixture.MainScreen();
			GameFixture.Do("tap HeaderUI.m_cardBtn[0]");
			GameFixture.Do("tap CardListPopup.m_extensionBtn");
			GameFixture.Do("tap CommonChargePopup.m_okBtn");

			// The charge popup's OK raises the card list's capacity to 110 and leaves 90 of cash.
			Assert.Equal(110, DataManager.instance.myUser.card_maxcnt);
			Assert.Equal(90, DataManager.instance.myUser.cash);
			Assert.Equal("You can now hold 110 cards.", ShopTaps.Message());
		}
	}
}
