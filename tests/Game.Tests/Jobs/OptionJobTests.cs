using UnityEngine;
using Xunit;

namespace Game.Tests
{
	// The options from the Main screen's option button: sound and push settings, the language.
	public class OptionJobTests
	{
		static OptionPopup Option()
		{
			return (OptionPopup)Object.FindObjectOfType(typeof(OptionPopup));
		}

		[Fact]
		public void TheSoundAndPushSettingsAreKept()
		{
			GameFixture.MainScreen();
			try
			{
				GameFixture.Do("tap MainUI.m_optionBtn");
				GameFixture.Do("tap OptionPopup.m_configTabBtn");

				// The stamina push on (ReqPushConfig with it), kept in the user's settings, the on button shown.
				GameFixture.Do("tap OptionPopup.m_staminaPushOffButton");
				Assert.True(BaseBehaviour.dataManager.myUserConfig.is_push_notify1);
				Assert.True(GameFixture.Field<GameObject>(Option(), "m_staminaPushOnButton").activeSelf);
				Assert.False(GameFixture.Field<GameObject>(Option(), "m_staminaPushOffButton").activeSelf);

				// The music slider dragged to 0.2: the popup opened again shows the volume kept.
				GameFixture.Field<UISlider>(Option(), "m_bgmSlider").sliderValue = 0.2f;
				GameFixture.Do("tap OptionPopup.m_closeBtn");
				GameFixture.Do("tap MainUI.m_optionBtn");
				Assert.Equal(0.2f, GameFixture.Field<UISlider>(Option(), "m_bgmSlider").sliderValue);
				Assert.True(GameFixture.Field<GameObject>(Option(), "m_staminaPushOnButton").activeSelf);
			}
			finally
			{
				PlayerPrefs.DeleteKey("volumnBGM");
			}
		}

		[Fact]
		public void AnotherLanguageLoadsItsScriptAfterTheLogout()
		{
			GameFixture.MainScreen();
			try
			{
				GameFixture.Do("tap MainUI.m_optionBtn");
				GameFixture.Do("tap OptionPopup.m_spTabBtn");
				GameFixture.Do("tap OptionPopup.m_selectLangBtn");

				// Japanese is not translated yet: the game's message.
				GameFixture.Do("tap LanguageSelectPopup.m_langBtn[4]");
				Assert.Equal("Coming soon.", ShopTaps.Message());
				GameFixture.Do("tap CommonOkPopup.m_okBtn");

				// Korean: asked, ReqChangeLanguage, the logout to the title, the tables and the Korean script again.
				GameFixture.Do("tap LanguageSelectPopup.m_langBtn[0]");
				GameFixture.Do("tap CommonYesNoPopup.m_yesButton");
				Assert.Equal(UIManager.State.Intro, UIManager.instance.currentState);
				FrameLoop.Run(3000, () => Player.Boot.IntroWaitingForTap() != null);
				Assert.Equal("ko", BaseBehaviour.gameManager.getLangCode(false));
				Assert.Equal("예", BaseBehaviour.GetScript("COMMON_YES"));
				Assert.Equal("Y", BaseBehaviour.infoManager.infoLanguageCatMap["ko"].is_translate);
			}
			finally
			{
				PlayerPrefs.DeleteKey("GameManager_LangCode");
			}
		}
	}
}
