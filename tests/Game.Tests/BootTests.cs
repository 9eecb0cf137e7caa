using System.IO;
using Newtonsoft.Json.Linq;
using Player;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	// The start: the boot against the server stand-in, then the player's tap on the Intro screen and the guest
	// login, up to the Main screen.
	public class BootTests
	{
		[Fact]
		public void TheIntroLoadsTheTablesAndTheGuestLoginOpensTheMainScreen()
		{
			GameFixture.FirstScene();
			GameFixture.OpenFirstScreen();

			IntroUI intro = Boot.IntroWaitingForTap();
			Assert.NotNull(intro);

			// The tables are in InfoManager, as many rows of each as the server stand-in's data holds.
			InfoManager info = InfoManager.instance;
			Assert.True(info.isInfoLoaded);
			Assert.NotNull(info.infoGame);
			Assert.Equal(GameFixture.ServerRows("InfoCard"), info.infoCardMap.Count);
			Assert.Equal(GameFixture.ServerRows("InfoSkill"), info.infoSkillMap.Count);
			Assert.Equal(GameFixture.ServerRows("InfoCharacter"), info.infoCharacterMap.Count);
			Assert.Equal(GameFixture.ServerRows("InfoHero2"), info.infoHeroMap.Count);
			Assert.Equal(GameFixture.ServerRows("InfoHeroGroup"), info.infoHeroGroupMap.Count);
			Assert.Equal(GameFixture.ServerRows("InfoGacha"), info.infoGachaMap.Count);
			Assert.Equal(GameFixture.ServerRows("InfoMenu"), info.infoMenuMap.Count);

			// The player taps the Intro screen: the login popup opens.
			UICamera.Notify(intro.gameObject, "OnClick", null);
			LoginSelectPopup select = RunUntilFound<LoginSelectPopup>();
			GameObject guestButton = GameFixture.Field<GameObject>(select, "m_guestLoginBtn");
			Assert.True(guestButton.activeInHierarchy);

			// Guest login, then OK in the guest login popup.
			UICamera.Notify(guestButton, "OnClick", null);
			GuestLoginPopup guest = RunUntilFound<GuestLoginPopup>();
			UICamera.Notify(GameFixture.Field<GameObject>(guest, "m_okBtn"), "OnClick", null);
			// A user's first login on this device opens with the opening (the server's is_opening), skipped by a tap.
			FrameLoop.Run(300, () => UIManager.instance.currentState == UIManager.State.Main || Object.FindObjectOfType(typeof(OpeningPopup)) != null);
			if (Object.FindObjectOfType(typeof(OpeningPopup)) is OpeningPopup opening) UICamera.Notify(opening.gameObject, "OnClick", null);

			FrameLoop.Run(1500, () => UIManager.instance.currentState == UIManager.State.Main);
			Assert.Equal(UIManager.State.Main, UIManager.instance.currentState);
			Assert.NotNull(UIManager.instance.currentUI.GetComponent<MainUI>());
			JToken file = JToken.Parse(File.ReadAllText(Path.Combine(GameServer.Program.DefaultDataDir, "answers", "ReqLogin.json")));
			// The file may hold cases chosen by the request's fields; the last is the default answer, the guest's.
			JToken login = file is JArray cases ? cases.Last["answer"] : file;
			Assert.Equal((int)login["usn"], DataManager.instance.usn);
			Assert.Equal((string)login["uData"]["nick"], DataManager.instance.myUser.nick);

			// No popup is left, and a button of the Main screen opens its popup with no exception in the log.
			Assert.Equal("Screen: Main (MainUI); popups: Option_Option (OptionPopup)", GameFixture.Do("tap MainUI.m_optionBtn"));
		}

		// From the Main screen as the player reaches it, with no popup left by the login: each button of the Main
		// screen opens its screen or popup, and the screen's back button or the popup's close button returns to the
		// Main screen, with no exception in the game's log.
		[Theory]
		[InlineData("m_pvpBtn", "PvPMain (PvPMainUI); popups: none", "HeaderUI.m_backBtn")]
		[InlineData("m_cardCompositionBtn", "CardComposition (CardCompositionUI); popups: none", "HeaderUI.m_backBtn")]
		[InlineData("m_gachaBtn", "GachaMain (GachaMainUI); popups: none", "HeaderUI.m_backBtn")]
		[InlineData("m_characterBtn", "CharacterMain (CharacterMainUI); popups: none", "HeaderUI.m_backBtn")]
		[InlineData("m_guildBtn", "Guild (GuildUI); popups: none", "HeaderUI.m_backBtn")]
		[InlineData("m_dungeonBtn", "DungeonEntrance (DungeonEntranceUI); popups: none", "HeaderUI.m_backBtn")]
		[InlineData("m_missionBtn", "WorldMap (WorldMapUI); popups: none", "HeaderUI.m_backBtn")]
		[InlineData("m_optionBtn", "Main (MainUI); popups: Option_Option (OptionPopup)", "OptionPopup.m_closeBtn")]
		[InlineData("m_achievementBtn", "Main (MainUI); popups: Achievement_Achievement (AchievementPopup)", "AchievementPopup.m_closeBtn")]
		[InlineData("m_invenBtn", "Main (MainUI); popups: Inventory_Inventory (InventoryPopup)", "InventoryPopup.m_btnClose")]
		[InlineData("m_mailBtn", "Main (MainUI); popups: Mail_Mail (MailPopup)", "MailPopup.m_closeBtn")]
		[InlineData("m_friendBtn", "Main (MainUI); popups: Friend_Friend (FriendPopup)", "FriendPopup.m_closeBtn")]
		[InlineData("m_dailyMissionBtn", "Main (MainUI); popups: DailyMission_DailyMission (DailyMissionPopup)", "DailyMissionPopup.m_closeBtn")]
		[InlineData("m_shopBtn", "Main (MainUI); popups: Shop_ShopMain (ShopMainPopup)", "ShopMainPopup.m_closeButton")]
		[InlineData("m_ccBtn", "Main (MainUI); popups: Card_CardCollection (CardCollectionPopup)", "CardCollectionPopup.m_closeBtn")]
		[InlineData("m_eventBtn", "Main (MainUI); popups: PopupShop_PopupShop (PopupShopPopup)", "PopupShopContent.m_closeBtn")]
		[InlineData("m_eventShopBtn", "Main (MainUI); popups: Event_XmasEventShop (XmasEventShopPopup)", "EventShopPopup.m_closeBtn")]
		public void AMainScreenButtonOpensItsScreenOrPopupAndItsBackOrCloseButtonReturnsToTheMainScreen(string button, string opened, string back)
		{
			GameFixture.MainScreen();
			Assert.Equal("Screen: " + opened, GameFixture.Do("tap MainUI." + button));
			Assert.Equal("Screen: Main (MainUI); popups: none", GameFixture.Do("tap " + back));
		}

		static T RunUntilFound<T>() where T : Component
		{
			FrameLoop.Run(60, () => UnityEngine.Object.FindObjectOfType(typeof(T)) != null);
			T found = (T)UnityEngine.Object.FindObjectOfType(typeof(T));
			Assert.NotNull(found);
			return found;
		}
	}
}
