using System.Linq;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	// The options from the Main screen's option button: sound and push settings, the language, the credits; and the help.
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

		[Fact]
		public void TheCreditsRollWhenTheServerAllowsThem()
		{
			GameFixture.MainScreen();
			try
			{
				GameFixture.Do("tap MainUI.m_optionBtn");
				GameFixture.Do("tap OptionPopup.m_spTabBtn");

				// The server's is_maker "N" (answers/ReqGetInfoVersion.json): the game's message.
				GameFixture.Do("tap OptionPopup.m_creditsButton");
				Assert.Equal("Coming soon.", ShopTaps.Message());
				GameFixture.Do("tap CommonOkPopup.m_okBtn");

				// With "Y": the credits roll InfoCredit's titles, each with its members, until skipped.
				OptionPopup.s_isCreditAvailable = true;
				GameFixture.Do("tap OptionPopup.m_creditsButton");
				GameFixture.Do("wait 60");
				CreditsItem[] items = Object.FindObjectsOfType(typeof(CreditsItem)).OfType<CreditsItem>().Where(item => item.gameObject.activeInHierarchy).ToArray();
				Assert.Equal(new[] { "Producer", "Programming" }, items.Select(item => GameFixture.Field<UILabel>(item, "m_titleLabel").text).ToArray());
				Assert.Contains("C. Programmer", GameFixture.Field<UILabel>(items[1], "m_memberLabel").text);
				GameFixture.Do("tap CreditsPopup.m_skipBtn");
				Assert.Null(Object.FindObjectOfType(typeof(CreditsPopup)));
			}
			finally
			{
				OptionPopup.s_isCreditAvailable = false;
			}
		}

		// The help opens from a screen's help button (here the card composition's), page by page, and closes after
		// the last.
		[Fact]
		public void TheHelpClosesAfterItsLastPage()
		{
			GameFixture.MainScreen();
			GameFixture.Do("tap MainUI.m_cardCompositionBtn");
			GameFixture.Do("tap CardCompositionUI.m_helpBtn");
			HelpPopup help = (HelpPopup)Object.FindObjectOfType(typeof(HelpPopup));
			Assert.NotNull(help);
			Assert.Equal(HelpPopup.HelpContent.CardGrowth, GameFixture.Field<HelpPopup.HelpContent>(help, "m_currContent"));
			GameFixture.Do("tap HelpPopup.m_nextBtn");
			Assert.Null(Object.FindObjectOfType(typeof(HelpPopup)));
		}

		[Fact]
		public void AnotherServerChosenLogsOutToTheTitle()
		{
			GameFixture.MainScreen();
			// The login's use_select_server "Y" (answers/ReqLogin.json says "N").
			BaseBehaviour.gameManager.useServerSelect = true;
			GameFixture.Do("tap MainUI.m_optionBtn");
			GameFixture.Do("tap OptionPopup.m_selectServerBtn");
			GameFixture.Do("tap ServerSelectPopup.m_japanServerButton");
			GameFixture.Do("tap CommonYesNoPopup.m_yesButton");
			Assert.Equal(CDS.MccMode.JP, BaseBehaviour.gameManager.mccMode);
			Assert.Equal(UIManager.State.Intro, UIManager.instance.currentState);
		}

		// A tool tip where the code shows one: the card slots' ultimate skill button names the hero's skill.
		[Fact]
		public void TheUltimateSkillButtonShowsItsToolTip()
		{
			GameFixture.MainScreen();
			GameFixture.Do("tap MainUI.m_characterBtn");
			GameFixture.Do("tap CharacterItem#1");
			GameFixture.Do("tap CharacterMainUI.m_editSlotBtn");
			GameFixture.Do("tap CardSlotPopup.m_activeSkill");
			ToolTipUI toolTip = UIManager.instance.toolTipUI;
			Assert.True(GameFixture.Field<GameObject>(toolTip, "m_toolTip").activeSelf);
			Assert.Equal("Meteor", GameFixture.Field<UILabel>(toolTip, "m_titleLabel").text);
		}
	}
}
