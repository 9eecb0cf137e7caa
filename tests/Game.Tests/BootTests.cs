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

			FrameLoop.Run(1500, () => UIManager.instance.currentState == UIManager.State.Main);
			Assert.Equal(UIManager.State.Main, UIManager.instance.currentState);
			Assert.NotNull(UIManager.instance.currentUI.GetComponent<MainUI>());
			JObject login = JObject.Parse(File.ReadAllText(Path.Combine(GameServer.Program.DefaultDataDir, "answers", "ReqLogin.json")));
			Assert.Equal((int)login["usn"], DataManager.instance.usn);
			Assert.Equal((string)login["uData"]["nick"], DataManager.instance.myUser.nick);
		}

		// From the Main screen as the player reaches it, with no popup left by the login: a button of the Main
		// screen opens its popup and the popup's close button returns to the Main screen, with no exception in
		// the game's log.
		[Fact]
		public void TheOptionButtonOpensItsPopupAndItsCloseButtonReturnsToTheMainScreen()
		{
			GameFixture.MainScreen();
			Assert.Equal("Screen: Main (MainUI); popups: Option_Option (OptionPopup)", GameFixture.Do("tap MainUI.m_optionBtn"));
			Assert.Equal("Screen: Main (MainUI); popups: none", GameFixture.Do("tap OptionPopup.m_closeBtn"));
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
