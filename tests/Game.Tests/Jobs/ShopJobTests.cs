/*
 * Each test reaches the shop or the stamina charge from GameFixture.MainScreen, taps through it
 * with GameFixture.Do, and then checks the user's gold, soulstones (cash), inventory counts and
 * the popup text that ShopTaps reads. The user starts each test with 100 soulstones: the refused
 * purchases assert that number unchanged, and the others assert what is left after the price.
 */
using System.Linq;
using UnityEngine;
using Util;
using Xunit;

namespace Game.Tests
{
	// The shop from the Main screen: items bought with gold, packages, gold charged with soulstones, soulstones
	// bought with money (the platform SDK stand-in leaves them unpaid), medals exchanged, and too little money.
	public class ShopJobTests
	{
		/// <summary>
		/// A getter, not a stored field: every read goes back to DataManager.instance, so it sees
		/// the user that GameFixture.MainScreen has just set up.
		/// </summary>
		static Data.User User { get { return DataManager.instance.myUser; } }

		// The shop opens on the tab it was left on; the item tab's kinds are tabs of their own.
		static void OpenShopTab(string tabButton)
		{
			GameFixture.MainScreen();
			GameFixture.Do("tap MainUI.m_shopBtn");
			// Tab buttons named "ShopTab_Item." sit inside the item tab, so that tab is opened
			// first; ShopMainPopup's own tab buttons are tapped directly.
			if (tabButton.StartsWith("ShopTab_Item.")) GameFixture.Do("tap ShopMainPopup.m_itemTabButton");
			GameFixture.Do("tap " + tabButton);
		}

		[Fact]
		public void AnItemBoughtWithGoldCostsItsPriceAndGoesToTheInventory()
		{
			OpenShopTab("ShopTab_Item.m_normalTabButton");
			GameFixture.Do("tap ShopTab_NonePackageItem#0");
			GameFixture.Do("tap ShopBuyConfirmPopup.m_okButton");

			Assert.Equal(900, User.gold);
			// Item 201 ends at 3 here, and the package test below takes it to 4.
			Assert.Equal(3, ItemShopUtil.GetItemCount(201));
			Assert.Equal("[Battle Potion] bought.", ShopTaps.Message());
		}

		[Fact]
		public void TooFewSoulstonesBuyNothingAndOfferTheSoulstoneShop()
		{
			OpenShopTab("ShopTab_Item.m_normalTabButton");
			GameFixture.Do("tap ShopTab_NonePackageItem#1");
			GameFixture.Do("tap ShopBuyConfirmPopup.m_okButton");

			Assert.Equal("You do not have enough soul stones.", ShopTaps.Question());
			// The refused purchase leaves the 100 soulstones untouched and item 57 at 3, the same
			// count the stamina charge test expects.
			Assert.Equal(100, User.cash);
			Assert.Equal(3, ItemShopUtil.GetItemCount(57));

			GameFixture.Do("tap CommonYesNoPopup.m_yesButton");
			// Answering yes switches the shop to its soulstone charge tab; the tab button is
			// active and a charge item is listed.
			Assert.True(GameFixture.Field<GameObject>(ShopMainPopup.instance, "m_chargeCashTabButton").activeInHierarchy);
			Assert.NotNull(Object.FindObjectOfType(typeof(ShopTab_ChargeCashItem)));
		}

		[Fact]
		public void APackageBoughtWithSoulstonesIsOpenedIntoTheInventory()
		{
			OpenShopTab("ShopTab_Item.m_packageTabButton");
			GameFixture.Do("tap ShopTab_PackageItem#0");
			string report = GameFixture.Do("tap ShopBuyConfirmPopup.m_okButton");

			// The package costs 30 soulstones (100 to 70) and raises item 57 from 3 to 6 and item
			// 201 from 3 to 4.
			Assert.Equal(70, User.cash);
			Assert.Equal(6, ItemShopUtil.GetItemCount(57));
			Assert.Equal(4, ItemShopUtil.GetItemCount(201));
			// The medals the package gives as a gift do not go into the inventory.
			Assert.Equal(10, ItemShopUtil.GetEluneMedalCount());
			Assert.Contains("Shop_PackageResult", report);
		}

		[Fact]
		public void GoldIsChargedWithSoulstones()
		{
			OpenShopTab("ShopMainPopup.m_chargeGoldTabButton");
			GameFixture.Do("tap ShopTab_ChargeGoldItem#0");
			GameFixture.Do("tap ShopBuyConfirmPopup.m_okButton");

			Assert.Equal(2000, User.gold);
			// The 1000-gold charge costs 10 soulstones (100 to 90).
			Assert.Equal(90, User.cash);
			Assert.Equal("You received 1000 gold.", ShopTaps.Message());
		}

		[Fact]
		public void SoulstonesBoughtWithMoneyStayUnpaid()
		{
			OpenShopTab("ShopMainPopup.m_chargeCashTabButton");
			GameFixture.Do("tap ShopTab_ChargeCashItem#0");
			string report = GameFixture.Do("tap ShopBuyConfirmPopup.m_okButton");

			// The store answers that nothing was paid: the game closes its loading and shows nothing more.
			Assert.Equal(100, User.cash);
			Assert.Null(ShopTaps.Message());
			// The report lists the open popups, so the missing "Common_CommonOk" shows that no OK
			// popup followed the unpaid purchase.
			Assert.DoesNotContain("Common_CommonOk", report);
		}

		[Fact]
		public void SoulstonesGivenToAFriendStayUnpaid()
		{
			OpenShopTab("ShopMainPopup.m_chargeCashTabButton");
			GameFixture.Do("tap ShopTab_ChargeCashItem#1");
			GameFixture.Do("tap ShopGiftCashListItem#0.m_giftButton");
			// The confirm text names whichever friend comes first in fDataMap, so the expected
			// string is built from that friend's nick.
			Data.FriendData friend = DataManager.instance.fDataMap.Values.First();
			Assert.Equal("Send 27 soulstones to " + friend.f_nick + "?", GameFixture.Field<UILabel>(Object.FindObjectOfType(typeof(ShopGiftCashConfirmPopup)), "m_confirmLabel").text);
			string report = GameFixture.Do("tap ShopGiftCashConfirmPopup.m_okButton");

			Assert.Equal(100, User.cash);
			Assert.DoesNotContain("Common_CommonOk", report);
		}

		[Fact]
		public void MedalsAreExchangedForAnItemSentByMail()
		{
			OpenShopTab("ShopMainPopup.m_exchangeTabButton");
			GameFixture.Do("tap ShopTab_ExchangeItem#0");
			GameFixture.Do("tap ShopBuyConfirmPopup.m_okButton");

			// The exchange spends 5 medals (10 to 5), and the item arrives as mail, not in the
			// inventory.
			Assert.Equal(5, ItemShopUtil.GetEluneMedalCount());
			Assert.Contains(DataManager.instance.myMail2Map.Values, mail => mail.iisn == 57);
			Assert.Equal("Stamina Stone was sent to your mailbox.", ShopTaps.Message());
		}

		[Fact]
		public void StaminaIsChargedWithSoulstones()
		{
			ShopTaps.MainScreenWithStamina(10);
			GameFixture.Do("tap HeaderUI.m_chargeStaminaBtn");
			GameFixture.Do("tap StaminaChargePopup.m_cashBtn");

			// Charging from 10 stamina ends at 30 and costs 10 soulstones; item 57 stays at 3, so
			// no stamina stone is used.
			Assert.Equal(30, UserUtil.GetCurrentStamina());
			Assert.Equal(90, User.cash);
			Assert.Equal(3, ItemShopUtil.GetItemCount(57));
		}

		[Fact]
		public void TooFewSoulstonesForStaminaChargeNothingAndOfferTheSoulstoneShop()
		{
			ShopTaps.MainScreenWithStamina(10);
			// Five soulstones is less than the 10 the charge costs above, so the question popup
			// appears and stamina and soulstones keep their values.
			User.cash = 5;
			GameFixture.Do("tap HeaderUI.m_chargeStaminaBtn");
			GameFixture.Do("tap StaminaChargePopup.m_cashBtn");

			Assert.Equal("You do not have enough soul stones.", ShopTaps.Question());
			Assert.Equal(10, UserUtil.GetCurrentStamina());
			Assert.Equal(5, User.cash);
		}
	}
}
