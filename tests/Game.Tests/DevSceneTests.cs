using System.IO;
using Player;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	// The development scenes, each started as the start starts it with `--scene <name>`, and the player's taps on
	// their buttons.
	public class DevSceneTests
	{
		static void Start(string scene)
		{
			// As the start: the scene settles before the first action.
			GameFixture.FirstScene(scene: scene);
			Actions.Settle();
		}

		[Fact]
		public void MasterSceneGuiShowsTheLogAndLoadsTheChosenServersScene()
		{
			Start("MasterSceneGUI");
			MasterSceneGUI gui = Object.FindObjectOfType(typeof(MasterSceneGUI)) as MasterSceneGUI;

			// The log button shows the web view popup, and the web view the log's index page; its close button closes it.
			GameFixture.Do("tap MasterSceneGUI.m_showLogButton");
			Assert.True(GameFixture.Field<WebViewPopup>(gui, "m_webViewPopup").gameObject.activeInHierarchy);
			UniWebView view = Object.FindObjectOfType(typeof(UniWebView)) as UniWebView;
			Assert.Equal("file://" + Path.GetFullPath(RuntimeDebugger.GetLogIndexPath()), view.url);
			Assert.Equal("Screen: None; popups: none", GameFixture.Do("tap WebViewPopup.m_closeButton"));

			// The fourth server's button loads its scene: the game's first scene, up to the Intro's wait for the tap.
			GameFixture.Do("tap MasterSceneGUI.m_buttons[3]");
			Assert.Null(Object.FindObjectOfType(typeof(MasterSceneGUI)));
			FrameLoop.Run(3000, () => Boot.IntroWaitingForTap() != null);
			Assert.NotNull(Boot.IntroWaitingForTap());
		}

		[Fact]
		public void TestPopupaOpensAndClosesItsPopupWithItsTweens()
		{
			Start("TestPopupa");
			TestPopupa test = Object.FindObjectOfType(typeof(TestPopupa)) as TestPopupa;
			Assert.False(test.big.activeSelf);

			// Open: shown with the opening tweens, the button enabled again when they are done.
			GameFixture.Do("tap TestPopupa.bigBtn");
			Assert.True(test.big.activeSelf);
			Assert.Equal(1f, test.big.GetComponent<UIPanel>().alpha);
			Assert.True(test.bigBtn.GetComponent<UIButton>().isEnabled);

			// Close: hidden once the closing tweens are done.
			GameFixture.Do("tap TestPopupa.bigBtn");
			Assert.False(test.big.activeSelf);
			Assert.False(test.small.activeSelf);
		}

		[Fact]
		public void CardSimulateUiShowsWhatThePickedCardMakesOfTheSlot()
		{
			// The player logs in as in the game; at the Main screen CardSimulateUI shows the hero's first slot
			// (earth), which holds card 1 (earth, atk 50, hp 50).
			Start("CardSimulateUI");
			FrameLoop.Run(3000, () => Boot.IntroWaitingForTap() != null);
			GameFixture.GuestLogin();
			FrameLoop.Run(1500, () => Object.FindObjectOfType(typeof(CardSimulateUI)) != null);
			GameFixture.Do("wait 10");
			CardSimulateUI ui = Object.FindObjectOfType(typeof(CardSimulateUI)) as CardSimulateUI;
			Assert.Equal("100", GameFixture.Field<UILabel>(ui, "m_atkEarthLabel").text);

			// Card 3 (fire, atk 45, hp 45), the third of the list, picked instead: earth loses card 1's 50, fire
			// gains 45, hp loses 5; the cost stays.
			GameFixture.Do("tap CardThumbnailUI#3");
			Assert.Equal(3, ui.currSelectedCardSN);
			Assert.Equal("[ff503d]50(-50)[-]", GameFixture.Field<UILabel>(ui, "m_atkEarthLabel").text);
			Assert.Equal("[9ae82e]155(+45)[-]", GameFixture.Field<UILabel>(ui, "m_atkFireLabel").text);
			Assert.Equal("[ff503d]585(-5)[-]", GameFixture.Field<UILabel>(ui, "m_hpLabel").text);
			Assert.Equal("10 / 10", GameFixture.Field<UILabel>(ui, "m_costLabel").text);
			Assert.True(GameFixture.Field<GameObject>(ui, "m_okBtn").GetComponent<UIImageButton>().isEnabled);

			// OK closes the picker's popup.
			Assert.Equal("Screen: Main (MainUI); popups: none", GameFixture.Do("tap CardSimulateUI.m_okBtn"));
		}
	}
}
