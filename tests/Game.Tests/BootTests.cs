using System;
using System.IO;
using System.Reflection;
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
			FrameLoop.Reset();
			Boot.Prepare(Boot.StartServer());
			Boot.CreateFirstScene();
			Boot.OpenFirstScreen();

			FrameLoop.Run(3000, () => Boot.IntroWaitingForTap() != null);
			IntroUI intro = Boot.IntroWaitingForTap();
			Assert.NotNull(intro);

			// The tables are in InfoManager, as many rows of each as the server stand-in's data holds.
			InfoManager info = InfoManager.instance;
			Assert.True(info.isInfoLoaded);
			Assert.NotNull(info.infoGame);
			Assert.Equal(Rows("InfoCard"), info.infoCardMap.Count);
			Assert.Equal(Rows("InfoSkill"), info.infoSkillMap.Count);
			Assert.Equal(Rows("InfoCharacter"), info.infoCharacterMap.Count);
			Assert.Equal(Rows("InfoHero2"), info.infoHeroMap.Count);
			Assert.Equal(Rows("InfoHeroGroup"), info.infoHeroGroupMap.Count);
			Assert.Equal(Rows("InfoGacha"), info.infoGachaMap.Count);
			Assert.Equal(Rows("InfoMenu"), info.infoMenuMap.Count);

			// The player taps the Intro screen: the login popup opens.
			UICamera.Notify(intro.gameObject, "OnClick", null);
			LoginSelectPopup select = RunUntilFound<LoginSelectPopup>();
			GameObject guestButton = SerializedObject(select, "m_guestLoginBtn");
			Assert.True(guestButton.activeInHierarchy);

			// Guest login, then OK in the guest login popup.
			UICamera.Notify(guestButton, "OnClick", null);
			GuestLoginPopup guest = RunUntilFound<GuestLoginPopup>();
			UICamera.Notify(SerializedObject(guest, "m_okBtn"), "OnClick", null);

			FrameLoop.Run(1500, () => UIManager.instance.currentState == UIManager.State.Main);
			Assert.Equal(UIManager.State.Main, UIManager.instance.currentState);
			Assert.NotNull(UIManager.instance.currentUI.GetComponent<MainUI>());
			JObject login = JObject.Parse(File.ReadAllText(Path.Combine(GameServer.Program.DefaultDataDir, "answers", "ReqLogin.json")));
			Assert.Equal((int)login["usn"], DataManager.instance.usn);
			Assert.Equal((string)login["uData"]["nick"], DataManager.instance.myUser.nick);
		}

		// Rows of a table in the server stand-in's data.
		static int Rows(string table)
		{
			return JArray.Parse(File.ReadAllText(Path.Combine(GameServer.Program.DefaultDataDir, "info", table + ".json"))).Count;
		}

		static T RunUntilFound<T>() where T : Component
		{
			FrameLoop.Run(60, () => UnityEngine.Object.FindObjectOfType(typeof(T)) != null);
			T found = (T)UnityEngine.Object.FindObjectOfType(typeof(T));
			Assert.NotNull(found);
			return found;
		}

		// The object a popup's serialized field holds (the button the player sees).
		static GameObject SerializedObject(Component component, string field)
		{
			FieldInfo f = component.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
			return (GameObject)f.GetValue(component);
		}
	}
}
