/*
 * Each test opens the Main screen with GameFixture, taps through the shop's popups with
 * GameFixture.Do and then checks the item counts from ItemShopUtil, the user's data in DataManager
 * and the text of the message popup read through ShopTaps. Some tests change DataManager or
 * InfoManager rows before the shop opens, so the popup is built from those rows. The roulette test
 * sets the server's clock and goes through the login itself, because the roulette popup comes with
 * the Main screen that follows the login.
 */
using Player;
using Util;
using Xunit;

namespace Game.Tests
{
	// The event shop, the popup shop and the roulette from the Main screen.
	public class EventShopJobTests
	{
		[Fact]
		public void EventItemsAreTradedForAnItem()
		{
			GameFixture.MainScreen();
			GameFixture.Do("tap MainUI.m_eventShopBtn");
			GameFixture.Do("tap EventShopItem#0");
			GameFixture.Do("tap EventShopConfirmPopup.m_buyBtn");

			// The trade took 5 of item 301: the refused trade in the next test leaves it at its
			// starting 10.
			Assert.Equal(5, ItemShopUtil.GetItemCount(301));
			Assert.Equal(5, ItemShopUtil.GetItemCount(57));
			Assert.Equal("You received 2 Stamina Stones.", ShopTaps.Message());
			Assert.Equal("Screen: Main (MainUI); popups: Event_XmasEventShop (XmasEventShopPopup)", GameFixture.Do("tap CommonOkPopup.m_okBtn"));
		}

		[Fact]
		public void TooFewEventItemsTradeNothing()
		{
			GameFixture.MainScreen();
			GameFixture.Do("tap MainUI.m_eventShopBtn");
			// The card count is noted so the refused trade can be shown to add no card.
			int cards = DataManager.instance.myCardMap.Count;
			GameFixture.Do("tap EventShopItem#1");
			GameFixture.Do("tap EventShopConfirmPopup.m_buyBtn");

			Assert.Equal("You do not have enough event items.", ShopTaps.Message());
			Assert.Equal(10, ItemShopUtil.GetItemCount(301));
			Assert.Equal(cards, DataManager.instance.myCardMap.Count);
		}

		[Fact]
		public void AnEventItemBoughtAsOftenAsItMayBeIsSoldOut()
		{
			GameFixture.MainScreen();
			// A purchase of event item 2 recorded now, with a count of 1, makes that row sold out
			// before it is tapped.
			DataManager.instance.myEventShopItemMap[2] = new Data.UserESItem(2, TimeUtil.now, 1);
			GameFixture.Do("tap MainUI.m_eventShopBtn");
			string report = GameFixture.Do("tap EventShopItem#1");

			Assert.Equal("You have bought as many as you can.", ShopTaps.Message());
			// The report shows the confirm popup never opened.
			Assert.DoesNotContain("EventBuyConfirm", report);
		}

		[Fact]
		public void APopupShopPackageBoughtWithMoneyStaysUnpaid()
		{
			GameFixture.MainScreen();
			GameFixture.Do("tap MainUI.m_eventBtn");
			GameFixture.Do("tap PopupShopPackage.m_buyBtn");
			Assert.Equal("Buy Beginner's Offer for $ 2.99?", ShopTaps.Question());
			GameFixture.Do("tap CommonYesNoPopup.m_yesButton");

			Assert.Equal(3, ItemShopUtil.GetItemCount(57));
			Assert.False(DataManager.instance.myPSItemMap.ContainsKey(2));
			Assert.Null(ShopTaps.Message());
		}

		[Fact]
		public void APopupShopOfTheSecondFourPackageLayoutShowsFourPackages()
		{
			GameFixture.MainScreen();
			// Popup type 4 is the second four-package layout, and packages 2 to 5 are added so it
			// has four to place.
			InfoManager.instance.infoPopupShopMap[2].popuptype = 4;
			for (int n = 2; n <= 5; n++) InfoManager.instance.infoPopupShopPackageMap[n] = new Info.InfoPopupShopPackage(n, 2, "Pack " + n, 1, 1);
			GameFixture.Do("tap MainUI.m_eventBtn");

			Assert.Equal(4, UnityEngine.Object.FindObjectsOfType(typeof(PopupShopPackage)).Length);
		}

		[Fact]
		public void TheRouletteOfTheHourSpinsOnceAndSendsItsPrizeByMail()
		{
			// At 12:30 the server's hour has a roulette for the Main screen to find.
			using (new ServerStartTime(2024, 1, 1, 12, 30))
			{
				// The Main screen looks for a roulette when it opens after the login.
				GameFixture.FirstScene();
				GameFixture.OpenFirstScreen();
				GameFixture.GuestLogin();
				Assert.Equal("Screen: Main (MainUI); popups: Roulette_Roulette (RoulettePopup)", Actions.Report());
				GameFixture.Do("tap RoulettePopup.m_receiveBtn");
				// The spin time must fall within the 5 seconds before now, which allows for the
				// time the taps took.
				Assert.InRange(DataManager.instance.myUser.last_roulette_time, TimeUtil.now - 5, TimeUtil.now);

				// The prize (500 gold) comes by mail once the popup is closed, and receiving the mail adds it.
				GameFixture.Do("wait 600");
				GameFixture.Do("tap RoulettePopup.m_closeBtn");
				GameFixture.Do("tap MainUI.m_mailBtn");
				Assert.Equal("Roulette sent you 500 gold.", GameFixture.Field<UILabel>(Actions.Find("MailItem#0").GetComponent<MailItem>(), "m_contentLabel").text);
				GameFixture.Do("tap MailItem#0.m_receiveBtn");
				// The 500 gold prize brings the gold from 1000 to 1500.
				Assert.Equal(1500, DataManager.instance.myUser.gold);
			}
		}
	}
}
