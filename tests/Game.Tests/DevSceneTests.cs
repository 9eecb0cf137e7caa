using System.IO;
using System.Linq;
using Player;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	// The development scenes, each started as the start does with `--scene <name>`, and the player's taps on
	// their buttons.
	public class DevSceneTests
	{
		static void Start(string scene)
		{
			FrameLoop.Reset();
			Boot.Prepare(Boot.StartServer());
			Scenes.Create(scene);
			FrameLoop.Run(2);
		}

		static void Tap(GameObject button, int frames)
		{
			UICamera.Notify(button, "OnClick", null);
			FrameLoop.Run(frames);
		}

		[Fact]
		public void MasterSceneGuiLoadsTheChosenServersSceneAndShowsTheLog()
		{
			Start("MasterSceneGUI");
			MasterSceneGUI gui = Object.FindObjectOfType(typeof(MasterSceneGUI)) as MasterSceneGUI;

			// The log button shows the web view popup with the log's index page.
			Tap(GameFixture.Field<GameObject>(gui, "m_showLogButton"), 3);
			WebViewPopup popup = GameFixture.Field<WebViewPopup>(gui, "m_webViewPopup");
			Assert.True(popup.gameObject.activeInHierarchy);
			UniWebView view = Object.FindObjectOfType(typeof(UniWebView)) as UniWebView;
			Assert.Equal("file://" + Path.GetFullPath(RuntimeDebugger.GetLogIndexPath()), view.url);

			// The fourth server's button loads its scene: the game's first scene, up to the Intro's wait for the tap.
			Tap(GameFixture.Field<GameObject[]>(gui, "m_buttons")[3], 1);
			Assert.Null(Object.FindObjectOfType(typeof(MasterSceneGUI)));
			FrameLoop.Run(3000, () => Boot.IntroWaitingForTap() != null);
			Assert.NotNull(Boot.IntroWaitingForTap());
		}

		[Fact]
		public void TestPopupaOpensAndClosesItsPopupWithTheirTweens()
		{
			Start("TestPopupa");
			TestPopupa test = Object.FindObjectOfType(typeof(TestPopupa)) as TestPopupa;
			Assert.False(test.big.activeSelf);

			// Open: the button waits for the opening tweens.
			Tap(test.bigBtn, 1);
			Assert.True(test.big.activeSelf);
			Assert.False(test.bigBtn.GetComponent<UIButton>().isEnabled);
			FrameLoop.Run(30);
			Assert.True(test.bigBtn.GetComponent<UIButton>().isEnabled);
			Assert.Equal(1f, test.big.GetComponent<UIPanel>().alpha);

			// Close: hidden once the closing tweens are done.
			Tap(test.bigBtn, 30);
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
			Tap(Boot.IntroWaitingForTap().gameObject, 30);
			Tap(GameFixture.Field<GameObject>(Object.FindObjectOfType(typeof(LoginSelectPopup)), "m_guestLoginBtn"), 30);
			Tap(GameFixture.Field<GameObject>(Object.FindObjectOfType(typeof(GuestLoginPopup)), "m_okBtn"), 0);
			System.Func<CardThumbnailUI> third = () => Object.FindObjectsOfType(typeof(CardThumbnailUI)).Cast<CardThumbnailUI>().FirstOrDefault(t => t.name != "Card Info" && t.cardData != null && t.cardData.ucsn == 3);
			FrameLoop.Run(1500, () => third() != null);
			CardSimulateUI ui = Object.FindObjectOfType(typeof(CardSimulateUI)) as CardSimulateUI;
			Assert.Equal("100", GameFixture.Field<UILabel>(ui, "m_atkEarthLabel").text);

			// Card 3 (fire, atk 45, hp 45) picked instead: earth loses card 1's 50, fire gains 45, hp loses 5.
			Tap(third().gameObject, 2);
			Assert.Equal("[ff503d]50(-50)[-]", GameFixture.Field<UILabel>(ui, "m_atkEarthLabel").text);
			Assert.Equal("[9ae82e]155(+45)[-]", GameFixture.Field<UILabel>(ui, "m_atkFireLabel").text);
			Assert.Equal("[ff503d]585(-5)[-]", GameFixture.Field<UILabel>(ui, "m_hpLabel").text);
			Assert.Equal("10 / 10", GameFixture.Field<UILabel>(ui, "m_costLabel").text);
			Assert.True(GameFixture.Field<GameObject>(ui, "m_okBtn").GetComponent<UIImageButton>().isEnabled);
		}
	}
}
