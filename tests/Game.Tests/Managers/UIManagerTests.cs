using System.Linq;
using Player;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	// The screens' history: the way back that OpenPrevUI takes, where it starts and what drops it.
	public class UIManagerTests
	{
		[Fact]
		public void AnErrorAtTheIntroGoesBackToTheSplashWhichOpensTheIntroAgain()
		{
			try
			{
				// The server settings (CDS) name a game and content server that has no resource list.
				GameFixture.FirstScene(DataManager.SavedCdsUrlKey, "http://127.0.0.1:" + GameFixture.TestServer() + "/mcc/mcc_check_v2.php");
				UIManager ui = UIManager.instance;
				Boot.OpenFirstScreen();
				FrameLoop.Run(3000, () => GameFixture.OkPopups().Length > 0);
				CommonOkPopup error = Assert.Single(GameFixture.OkPopups());
				Assert.Equal("Version file is not exist!\nCheck download server!!!", error.text);
				Assert.Equal(UIManager.State.Intro, ui.currentState);
				Assert.Equal(2, ui.historyCount);

				// OK: one screen back, the Splash, with nothing left under it; it opens the Intro again, which
				// runs its checks again.
				UICamera.Notify(GameFixture.Field<GameObject>(error, "m_okBtn"), "OnClick", null);
				FrameLoop.Run(300, () => ui.currentState == UIManager.State.Splash);
				Assert.Equal(UIManager.State.Splash, ui.currentState);
				Assert.Equal(1, ui.historyCount);
				FrameLoop.Run(3000, () => GameFixture.OkPopups().Any(popup => popup != error));
				Assert.Equal(UIManager.State.Intro, ui.currentState);
				Assert.Equal(2, ui.historyCount);
				Assert.Equal(error.text, GameFixture.OkPopups().Single(popup => popup != error).text);
			}
			finally
			{
				GameFixture.RestoreSettings();
			}
		}

		[Fact]
		public void TheMainScreenIsTheRootOfTheHistoryAndSigningOutStartsItAgainAtTheSplash()
		{
			// Logged in at the Intro; the game then opens the Main screen, as it does once the login answer is in.
			GameFixture.LoadTablesAndUser();
			Util.UserUtil.CheckStartup();
			// The user's first start on this device opens with the opening (the server's is_opening), skipped by a tap.
			if (Object.FindObjectOfType(typeof(OpeningPopup)) != null) GameFixture.Do("tap OpeningPopup");
			UIManager ui = UIManager.instance;
			FrameLoop.Run(1500, () => ui.currentState == UIManager.State.Main && !ui.isChangingUI);
			Assert.Equal(UIManager.State.Main, ui.currentState);
			Assert.Equal(1, ui.historyCount);

			// The player signs out of the platform service: the game logs out and goes back to the title.
			CHPlugin.GetInstance().Sns_Logout();
			FrameLoop.Run(300, () => ui.currentState == UIManager.State.Splash);
			Assert.Equal(UIManager.State.Splash, ui.currentState);
			Assert.Equal(1, ui.historyCount);
			Assert.Equal(0, DataManager.instance.usn);
		}
	}
}
