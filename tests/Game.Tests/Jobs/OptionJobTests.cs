using System.Linq;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	// The options from the Main screen's option button: sound and push settings, the language, the credits, the
	// withdrawal; the review request; and the help.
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

				// The music slider dragged to its left end: the volume kept, and shown by the popup opened again.
				GameFixture.Do("drag OptionPopup.m_bgmSlider -200,0");
				Assert.Equal(0f, AudioManager.instance.volumnBGM);
				Assert.Equal(0f, PlayerPrefs.GetFloat("volumnBGM", 0.5f));
				GameFixture.Do("tap OptionPopup.m_closeBtn");
				GameFixture.Do("tap MainUI.m_optionBtn");
				Assert.Equal(0f, GameFixture.Field<UISlider>(Option(), "m_bgmSlider").sliderValue);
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
			GameFixture.Do("tap MainUI.m_optionBtn");
			GameFixture.Do("tap OptionPopup.m_spTabBtn");

			// The server's is_maker "Y" (answers/ReqGetInfoVersion.json): the credits roll InfoCredit's titles, each
			// with its members, and close by themselves when their two minutes and the ending's ten seconds are over.
			GameFixture.Do("tap OptionPopup.m_creditsButton");
			GameFixture.Do("wait 60");
			CreditsItem[] items = Object.FindObjectsOfType(typeof(CreditsItem)).OfType<CreditsItem>().Where(item => item.gameObject.activeInHierarchy).ToArray();
			Assert.Equal(new[] { "Producer", "Programming" }, items.Select(item => GameFixture.Field<UILabel>(item, "m_titleLabel").text).ToArray());
			Assert.Contains("C. Programmer", GameFixture.Field<UILabel>(items[1], "m_memberLabel").text);
			GameFixture.Do("wait 4200");
			Assert.Null(Object.FindObjectOfType(typeof(CreditsPopup)));
		}

		// The help opens from a screen's help button (here the card slots' of the Mage, three pages), page by page,
		// and closes after the last.
		[Fact]
		public void TheHelpClosesAfterItsLastPage()
		{
			GameFixture.MainScreen();
			GameFixture.Do("tap MainUI.m_characterBtn");
			GameFixture.Do("tap CharacterItem#1");
			GameFixture.Do("tap CharacterMainUI.m_editSlotBtn");
			GameFixture.Do("tap CardSlotPopup.m_helpBtn");
			HelpPopup help = (HelpPopup)Object.FindObjectOfType(typeof(HelpPopup));
			Assert.Equal(HelpPopup.HelpContent.CardSlot, GameFixture.Field<HelpPopup.HelpContent>(help, "m_currContent"));
			HelpPage pages = GameFixture.Field<HelpPage>(help, "m_helpObj");
			for (int page = 1; page < 3; page++)
			{
				GameFixture.Do("tap HelpPopup.m_nextBtn");
				Assert.Same(GameFixture.Field<GameObject[]>(pages, "m_page")[page], GameFixture.Field<GameObject>(pages, "m_currPage"));
			}
			GameFixture.Do("tap HelpPopup.m_nextBtn");
			Assert.Null(Object.FindObjectOfType(typeof(HelpPopup)));
		}

		[Fact]
		public void AnotherServerChosenLogsOutToTheTitle()
		{
			// The login's use_select_server "Y" (answers/ReqLogin.json).
			GameFixture.MainScreen();
			GameFixture.Do("tap MainUI.m_optionBtn");
			GameFixture.Do("tap OptionPopup.m_selectServerBtn");
			GameFixture.Do("tap ServerSelectPopup.m_japanServerButton");
			GameFixture.Do("tap CommonYesNoPopup.m_yesButton");
			Assert.Equal(CDS.MccMode.JP, BaseBehaviour.gameManager.mccMode);
			Assert.Equal(UIManager.State.Intro, UIManager.instance.currentState);
		}

		// The coupon button (shown by the login's is_coupon): the code typed in the coupon popup's three inputs, the
		// confirm button enabled once all are full; ReqCoupon's answer is mail, shown in the mailbox, whose 100
		// soulstones are received.
		[Fact]
		public void ACouponCodeTypedBringsItsMail()
		{
			GameFixture.MainScreen();
			GameFixture.Do("tap MainUI.m_optionBtn");
			GameFixture.Do("tap OptionPopup.m_spTabBtn");
			GameFixture.Do("tap OptionPopup.m_couponBtn");
			CouponPopup coupon = (CouponPopup)Object.FindObjectOfType(typeof(CouponPopup));
			UIButton confirm = GameFixture.Field<GameObject>(coupon, "m_confirmBtn").GetComponent<UIButton>();
			GameFixture.Do("type CouponPopup.m_couponInputs[0] gift");
			GameFixture.Do("type CouponPopup.m_couponInputs[1] 2024");
			GameFixture.Do("type CouponPopup.m_couponInputs[2] abc");
			Assert.False(confirm.isEnabled);
			GameFixture.Do("type CouponPopup.m_couponInputs[2] abcd");
			Assert.True(confirm.isEnabled);

			GameFixture.Do("tap CouponPopup.m_confirmBtn");
			Assert.Equal("{\"code\":\"GIFT2024ABCD\"}", GameFixture.Sent("ReqCoupon"));
			Assert.Equal("The coupon's reward is waiting in your mail.", ShopTaps.Message());
			GameFixture.Do("tap CommonOkPopup.m_okBtn");
			GameFixture.Do("tap OptionPopup.m_closeBtn");
			GameFixture.Do("tap MainUI.m_mailBtn");
			Assert.Equal(100, BaseBehaviour.dataManager.myMail2Map[3].iisn_cnt);
			Assert.Equal(2, Object.FindObjectsOfType(typeof(MailItem)).Length);
			GameFixture.Do("tap MailItem#0.m_receiveBtn");
			Assert.Equal(200, BaseBehaviour.dataManager.myUser.cash);
		}

		// The review request (ReviewPopup) at the Main screen, for a user whose review_time is the server's mark
		// (943887600) and who cleared mission detail 16: the login case of the device's guest account "review". Its
		// buttons report the choice (ReqRegReview is_ok), the review's reward coming by mail; both stamp review_time.
		[Theory]
		[InlineData("m_goReviewBtn", "Y", 1)]
		[InlineData("m_cancelBtn", "N", 0)]
		public void TheReviewRequestTakesTheUsersAnswer(string button, string ok, int mails)
		{
			GameFixture.GuestLogin("review");
			FrameLoop.Run(300, () => Object.FindObjectOfType(typeof(ReviewPopup)) != null);
			GameFixture.Do("tap ReviewPopup." + button);
			Assert.Equal("{\"is_ok\":\"" + ok + "\"}", GameFixture.Sent("ReqRegReview"));
			Assert.Null(Object.FindObjectOfType(typeof(ReviewPopup)));
			Assert.NotEqual(943887600, BaseBehaviour.dataManager.myUser.review_time);
			Assert.Equal(mails, BaseBehaviour.dataManager.myMail2Map.Count);
		}

		// The opening offered by the server (is_opening) plays again from the support tab's button; a tap skips it
		// and it closes, back to the options.
		[Fact]
		public void TheOpeningPlaysAgainFromTheOptions()
		{
			GameFixture.MainScreen();
			GameFixture.Do("tap MainUI.m_optionBtn");
			GameFixture.Do("tap OptionPopup.m_spTabBtn");
			GameFixture.Do("tap OptionPopup.m_openingBtn");
			Assert.NotNull(Object.FindObjectOfType(typeof(OpeningPopup)));
			GameFixture.Do("tap OpeningPopup");
			GameFixture.Do("wait 30");
			Assert.Null(Object.FindObjectOfType(typeof(OpeningPopup)));
			Assert.Equal("Screen: Main (MainUI); popups: Option_Option (OptionPopup)", Player.Actions.Report());
		}

		// The withdrawal: asked, then confirmed by the nickname typed in the input popup (CommonInputPopup, which
		// checks nothing itself): an empty one is not the nickname, the game's message, nothing sent; the nickname
		// sends ReqUserOut and, its success acknowledged, the game logs out to the title.
		[Fact]
		public void TheWithdrawalWantsTheNicknameAndLogsOut()
		{
			GameFixture.MainScreen();
			GameFixture.Do("tap MainUI.m_optionBtn");
			GameFixture.Do("tap OptionPopup.m_withdrawBtn");
			GameFixture.Do("tap CommonYesNoPopup.m_yesButton");
			GameFixture.Do("tap CommonInputPopup.m_yesButton");
			Assert.Equal("The nickname does not match.", ShopTaps.Message());
			Assert.Null(GameFixture.Sent("ReqUserOut"));
			GameFixture.Do("tap CommonOkPopup.m_okBtn");

			GameFixture.Do("tap OptionPopup.m_withdrawBtn");
			GameFixture.Do("tap CommonYesNoPopup.m_yesButton");
			GameFixture.Do("type CommonInputPopup.m_input Guest");
			GameFixture.Do("tap CommonInputPopup.m_yesButton");
			Assert.Equal("Your account has been deleted.", ShopTaps.Message());
			GameFixture.Do("tap CommonOkPopup.m_okBtn");
			Assert.Equal(UIManager.State.Intro, UIManager.instance.currentState);
			Assert.Equal(0, BaseBehaviour.dataManager.usn);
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
