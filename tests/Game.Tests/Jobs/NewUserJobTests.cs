using UnityEngine;
using Xunit;

namespace Game.Tests
{
	// A new user: the account sign-in that the server knows no user for (ReqLogin's case for rstr "platform"),
	// the nickname typed in the login popup (ReqRegNick), the opening, and the tutorial's step 0 (InfoTutorial) from
	// its first battle to the Main screen; then the account's logout from the options.
	public class NewUserJobTests
	{
		[Fact]
		public void ANewUserChoosesANicknameAndPlaysTheTutorialToTheMainScreen()
		{
			GameFixture.FirstScene();
			GameFixture.OpenFirstScreen();
			try
			{
				GameFixture.Do("tap IntroUI");
				GameFixture.Do("tap LoginSelectPopup.m_hiveBtn");
				Assert.NotNull(Object.FindObjectOfType(typeof(LoginPopup)));

				// An empty nickname is refused without a message (LoginPopup.ValidateID), nothing sent; a one-letter
				// one gives the game's message.
				GameFixture.Do("type LoginPopup.m_idInput ");
				Assert.Empty(GameFixture.OkPopups());
				Assert.Null(GameFixture.Sent("ReqRegNick"));
				GameFixture.Do("type LoginPopup.m_idInput N");
				Assert.Equal("The ID must be at least 2 characters long.", ShopTaps.Message());
				GameFixture.Do("tap CommonOkPopup.m_okBtn");

				GameFixture.Do("type LoginPopup.m_idInput Newbie");
				GameFixture.Do("tap CommonYesNoPopup.m_yesButton");
				Assert.Equal(2, BaseBehaviour.dataManager.usn);
				Assert.Equal("Newbie", BaseBehaviour.dataManager.myNick);

				// The new user's first start on this device: the opening (the server's is_opening), skipped by a
				// tap, then the tutorial's first battle (ReqStartMissionBattle 10001).
				GameFixture.Do("tap OpeningPopup");
				GameFixture.Do("wait 300");
				Assert.Equal(UIManager.State.Battle, UIManager.instance.currentState);
				Assert.Equal(TutorialManager.State.FirstBattle, TutorialManager.instance.currState);
				GameFixture.Do("tap TutorialPopup.expNextBtn");
				GameFixture.Do("wait 100");
				GameFixture.Do("tap BattleUI.m_attackButton");
				GameFixture.Do("tap BattleField.m_enemyCharCtrls[0]");
				GameFixture.Do("wait 300");

				// Won: the end request, its reward and result, back to the town, the hero screen and back.
				GameFixture.Do("tap TutorialPopup.expNextBtn");
				Assert.Equal(600, BaseBehaviour.dataManager.myUser.gold);
				for (int i = 0; i < 4; i++)
				{
					GameFixture.Do("wait 300");
					GameFixture.Do("tap TutorialPopup.expNextBtn");
				}
				Assert.Equal(UIManager.State.Main, UIManager.instance.currentState);
				Assert.Equal(3, BaseBehaviour.dataManager.myTutorial.level);

				// The rest at the Main screen, each save point kept (ReqSaveTutorial), then the step's end
				// (ReqSaveTutorialStep) with its reward by mail.
				for (int i = 0; i < 6; i++)
				{
					GameFixture.Do("tap TutorialPopup.expNextBtn");
				}
				Assert.Equal("Your training is over: 50 soulstones are waiting in your mail.", ShopTaps.Message());
				GameFixture.Do("tap CommonOkPopup.m_okBtn");
				Assert.Equal(UIManager.State.Main, UIManager.instance.currentState);
				Assert.Equal(TutorialManager.State.Finish, TutorialManager.instance.currState);
				Assert.True(BaseBehaviour.dataManager.myTutorial.is_complete);
				Assert.Equal(1, BaseBehaviour.dataManager.myTutorial.step);
				Assert.Equal(50, BaseBehaviour.dataManager.myMail2Map[2].iisn_cnt);

				// The options show the account signed in, whose logout goes back to the title.
				GameFixture.Do("tap MainUI.m_optionBtn");
				Assert.Equal("Newbie", GameFixture.Field<UILabel>(Object.FindObjectOfType(typeof(OptionPopup)), "m_hiveNickLabel").text);
				GameFixture.Do("tap OptionPopup.m_logoutBtn");
				Assert.Equal(0, BaseBehaviour.dataManager.usn);
				Assert.Equal(UIManager.State.Intro, UIManager.instance.currentState);
			}
			finally
			{
				// The first battle's party (uhsn 2) stays in PartyUtil's static party for a user who has none kept.
				PlayerPrefs.DeleteKey("MissionParty_2");
				PlayerPrefs.DeleteKey("MissionFriendParty_2");
				Util.PartyUtil.missionParty.Clear(4);
			}
		}

		// A mission whose start answer holds a break-in (answers/ReqStartMissionBattle.json, the hard first mission
		// 103): its wave won, BreakInPopup offers the reward card; fighting on brings the break-in's enemy as a wave.
		[Fact]
		public void ABreakInAfterTheLastWaveIsFoughtOnFromItsPopup()
		{
			// The guest account "breakin", whose user has cleared the easy and normal missions: the hard difficulty opens.
			GameFixture.GuestLogin("breakin");
			GameFixture.Do("tap MainUI.m_missionBtn");
			GameFixture.Do("wait 60");
			GameFixture.Do("tap WorldMapUI.m_hardBtn");
			GameFixture.Do("tap MissionAreaItem#0");
			MissionJobTests.PartyWithTheHero();
			GameFixture.Do("tap PartyPopup.m_startBtn");
			MissionJobTests.HerosTurn();
			GameFixture.Do("tap BattleUI.m_attackButton");
			GameFixture.Do("tap BattleField.m_enemyCharCtrls[0]");

			FrameLoop.Run(900, () => Object.FindObjectOfType(typeof(BreakInPopup)) is BreakInPopup p && GameFixture.Field<UILabel>(p, "m_cardNameLabel").text != "");
			BreakInPopup popup = (BreakInPopup)Object.FindObjectOfType(typeof(BreakInPopup));
			Assert.Equal("Strike", GameFixture.Field<UILabel>(popup, "m_cardNameLabel").text);
			GameFixture.Do("tap BreakInPopup.m_startBattleBtn");
			MissionJobTests.HerosTurn();
			Assert.Equal(2, Battle.BattleManager.currentInstance.battlePhase);
			Assert.Equal(10391, ((Battle.BattleField)Object.FindObjectOfType(typeof(Battle.BattleField))).enemyCharCtrls[0].character.uhsn);

			// The break-in's enemy attacked on the hero's turns until it falls: the result, with the hard difficulty's
			// record and the break-in's card.
			for (int turn = 0; turn < 5 && Object.FindObjectOfType(typeof(BattleResultRewards)) == null; turn++)
			{
				GameFixture.Do("tap BattleUI.m_attackButton");
				GameFixture.Do("tap BattleField.m_enemyCharCtrls[0]");
				FrameLoop.Run(1800, () => Battle.BattleManager.currentInstance.waitForCommand || Object.FindObjectOfType(typeof(BattleResultRewards)) != null);
			}
			Assert.Equal(1, BaseBehaviour.dataManager.myMissionMap[1].cnt3);
			Assert.Equal(1300, BaseBehaviour.dataManager.myUser.gold);
			Data.Card card = GameFixture.Field<Data.Card>(Object.FindObjectOfType(typeof(BattleResultRewards)), "m_breakInRewardCard");
			Assert.Equal(new[] { 1, 5 }, new[] { card.icsn, card.level });
		}
	}
}
