using System.Linq;
using Battle;
using Newtonsoft.Json.Linq;
using UnityEngine;
using Util;
using Xunit;

namespace Game.Tests
{
	// The mission battle's other jobs from the Main screen: auto battle, the battle options, continue on defeat, and the
	// mission list's monster and reward popups.
	public class BattleJobTests
	{
		[Fact]
		public void AutoBattleWinsTheMissionWithoutThePlayersCommands()
		{
			// The Mage in the third place too: auto battle plays each hero's ultimate when it is ready, its model taken
			// into the ultimate's cut-scene and back, and the hero fights on.
			StartFirstMission(withTheMage: true);
			GameObject mage = BattleManager.currentInstance.battleField.playerCharCtrls[2].modelingObject;
			try
			{
				GameFixture.Do("tap BattleUI.m_autoButton");
				Assert.True(BattleManager.currentInstance.autoMode);
				Assert.True(BattleUtil.GetAutoMode(BattleType.Mission));
				FrameLoop.Run(1800, () => Object.FindObjectOfType(typeof(BattleResultRewards)) != null);
				Assert.True(mage != null);
				Assert.Equal("Y", (string)JObject.Parse(GameFixture.Sent("ReqEndMissionBattle"))["clear"]);
				Assert.Equal(1, BaseBehaviour.dataManager.myMissionMap[1].cnt1);
				// The experience goes to the heroes that fought: the Mage's too.
				Assert.Equal(50, BaseBehaviour.dataManager.myCharacterMap[2].exp);
			}
			finally
			{
				BattleUtil.SetAutoMode(BattleType.Mission, false);
				// The device keeps the party: the other tests start from the Hero alone.
				PartyUtil.missionParty.Remove(2);
				PartyUtil.SaveMissionParty();
			}
		}

		[Fact]
		public void TheBattleOptionsExitGoesBackToTheMissionListWithNothingCleared()
		{
			StartFirstMission();
			Assert.Equal("Screen: Battle (BattleUI); popups: Battle_BattleOption (BattleOptionPopup)", GameFixture.Do("tap BattleUI.m_optionButton"));
			GameFixture.Do("tap BattleOptionPopup.m_exitButton");
			Assert.Equal("Screen: WorldMap (WorldMapUI); popups: Mission_MissionList (MissionListPopup)", GameFixture.Do("tap CommonYesNoPopup.m_yesButton"));
			Assert.Null(GameFixture.Sent("ReqEndMissionBattle"));
			Assert.False(BaseBehaviour.dataManager.myMissionMap.ContainsKey(1));
			Assert.Equal(25, UserUtil.GetCurrentStamina());
		}

		[Fact]
		public void ALostBattleIsContinuedForSoulstonesOnceAndThenEndsLost()
		{
			GameFixture.MainScreen();
			// The first mission cleared: the second opens, whose boss is too strong for the hero.
			BaseBehaviour.dataManager.myMissionMap[1] = new Data.UserMission { imsn = 1, cnt1 = 1 };
			GameFixture.Do("tap MainUI.m_missionBtn");
			GameFixture.Do("wait 60");
			GameFixture.Do("tap MissionAreaItem#0");
			MissionJobTests.PartyWithTheHero(1);
			GameFixture.Do("tap PartyPopup.m_startBtn");
			MissionJobTests.HerosTurn();
			try
			{
				GameFixture.Do("tap BattleUI.m_autoButton");
				HeroFalls();
				GameFixture.Do("tap BattleContinuePopup.m_yesButton");
				Assert.Equal("Spend the soulstones and fight on?", GameFixture.Text("CommonYesNoPopup.m_textLabel"));
				// The confirmation; the continue costs InfoBattle's continueCost (10) of the 100 soulstones.
				GameFixture.Do("tap CommonYesNoPopup.m_yesButton");
				Assert.Equal(90, BaseBehaviour.dataManager.myUser.cash);

				// Revived, the hero fights on until the boss fells him again.
				HeroFalls();
				GameFixture.Do("tap BattleContinuePopup.m_noButton");
				GameFixture.Do("tap CommonYesNoPopup.m_yesButton");
				FrameLoop.Run(900, () => Object.FindObjectOfType(typeof(BattleResultPopup)) != null);
				Assert.Equal("Screen: Battle (BattleUI); popups: Battle_BattleResult (BattleResultPopup)", GameFixture.Do("wait 1"));
				Assert.Equal("N", (string)JObject.Parse(GameFixture.Sent("ReqEndMissionBattle"))["clear"]);
				Assert.False(BaseBehaviour.dataManager.myMissionMap.ContainsKey(2));
			}
			finally
			{
				BattleUtil.SetAutoMode(BattleType.Mission, false);
			}
		}

		[Fact]
		public void TheMissionListShowsAMonstersInfoAndTheFirstClearRewardOfABossMission()
		{
			MissionJobTests.OpenFirstArea();
			// The first mission's first monster: a tap on its thumbnail shows it at the mission's level.
			Assert.Equal("Screen: WorldMap (WorldMapUI); popups: Mission_MissionList (MissionListPopup), Mission_MonsterInfo (MonsterInfoPopup)",
				GameFixture.Do("tap CharacterThumbnail#0"));
			MonsterInfoPopup info = (MonsterInfoPopup)Object.FindObjectOfType(typeof(MonsterInfoPopup));
			Assert.Equal("Slime", GameFixture.Field<UILabel>(info, "m_nameLabel").text);
			Assert.Equal("Lv.1", GameFixture.Field<UILabel>(info, "m_levelLabel").text);
			GameFixture.Do("tap MonsterInfoPopup.m_closeBtn");

			// A boss mission not cleared yet shows its first-clear reward: the gold and the first-clear bonus.
			Assert.Equal("Screen: WorldMap (WorldMapUI); popups: Mission_MissionList (MissionListPopup), Mission_MissionReward (MissionRewardPopup)",
				GameFixture.Do("tap MissionListItem#0.m_rewardInfoBtn"));
			MissionRewardPopup reward = (MissionRewardPopup)Object.FindObjectOfType(typeof(MissionRewardPopup));
			Assert.Equal("150", GameFixture.Field<UILabel>(reward, "m_goldLabel").text);
			Assert.Equal(new[] { 3 }, reward.GetComponentsInChildren<CardThumbnailUI>().Select(t => t.cardData.icsn));
			GameFixture.Do("tap MissionRewardPopup.m_closeBtn");

			// The second mission, a boss not cleared yet either: its gold, experience and card.
			GameFixture.Do("tap MissionListItem#1.m_rewardInfoBtn");
			reward = (MissionRewardPopup)Object.FindObjectOfType(typeof(MissionRewardPopup));
			Assert.Equal("60", GameFixture.Field<UILabel>(reward, "m_expLabel").text);
			Assert.Equal(new[] { 2 }, reward.GetComponentsInChildren<CardThumbnailUI>().Select(t => t.cardData.icsn));
		}

		[Fact]
		public void TheShopsHintShowsInsideItsTimeWindowAndCloses()
		{
			// The hint's window (InfoNPCScript 1): 2024-02-01, 12:00 to 13:00 server time.
			using (new ServerStartTime(2024, 2, 1, 12, 30))
			{
				GameFixture.MainScreen();
				GameFixture.Do("tap MainUI.m_shopBtn");
				FrameLoop.Run(60, () => Object.FindObjectOfType(typeof(TutorialPopup)) is TutorialPopup t && t.textLabel.text != "");
				TutorialPopup hint = (TutorialPopup)Object.FindObjectOfType(typeof(TutorialPopup));
				Assert.Equal("Today only: the shop's soulstones come with a bonus!", hint.textLabel.text);
				Assert.Equal("Screen: Main (MainUI); popups: Shop_ShopMain (ShopMainPopup)", GameFixture.Do("tap TutorialPopup.nextBtn"));
			}
		}

		[Fact]
		public void AStoryMissionPlaysItsScriptsBeforeBetweenAndAfterTheWavesAndIsWon()
		{
			// The guest account "story", whose user has cleared the easy missions: the first mission's normal difficulty
			// opens, a story (InfoStory) not seen yet.
			GameFixture.GuestLogin("story");
			GameFixture.Do("tap MainUI.m_missionBtn");
			GameFixture.Do("wait 60");
			GameFixture.Do("tap WorldMapUI.m_normalBtn");
			GameFixture.Do("tap MissionAreaItem#0");
			GameFixture.Do("tap MissionListItem#0.m_enterBtn");
			// The story's party: its hero, fixed.
			Assert.Equal(1, PartyUtil.storyParty[0]);

			Assert.Equal("Screen: Battle (BattleUI); popups: Tutorial_StoryTitle (StoryTitlePopup)", GameFixture.Do("tap PartyPopup.m_startBtn"));
			Assert.Equal("102", (string)JObject.Parse(GameFixture.Sent("ReqStartMissionBattle"))["imdsn"]);
			StoryTitlePopup title = (StoryTitlePopup)Object.FindObjectOfType(typeof(StoryTitlePopup));
			Assert.Equal("The Goblins' Trail", GameFixture.Field<UILabel>(title, "m_titleLabel").text);

			// The script's lines, one a tap, once the title has gone and the first line is shown.
			FrameLoop.Run(300, () => Object.FindObjectOfType(typeof(TutorialPopup)) is TutorialPopup t && t.textLabel.text != "");
			TutorialPopup script = (TutorialPopup)Object.FindObjectOfType(typeof(TutorialPopup));
			Assert.Equal("Goblins crossed the forest last night.", script.textLabel.text);
			GameFixture.Do("tap TutorialPopup.nextBtn");
			Assert.Equal("Find their camp before they strike again.", script.textLabel.text);
			GameFixture.Do("tap TutorialPopup.nextBtn");
			MissionJobTests.HerosTurn();
			Assert.Null(Object.FindObjectOfType(typeof(TutorialPopup)));

			// The first wave won: its After script, whose line comes after its action (acode "shake"), before the boss.
			GameFixture.Do("tap BattleUI.m_attackButton");
			GameFixture.Do("tap BattleField.m_enemyCharCtrls[0]");
			Assert.Equal("The ground shakes: their chief is coming!", ScriptLine());
			GameFixture.Do("tap TutorialPopup.nextBtn");
			MissionJobTests.HerosTurn();
			Assert.Equal(2, BattleManager.currentInstance.battlePhase);

			// The boss won: the last wave's After script, then the result with the normal difficulty cleared.
			GameFixture.Do("tap BattleUI.m_attackButton");
			GameFixture.Do("tap BattleField.m_enemyCharCtrls[0]");
			Assert.Equal("The camp is ours. The trail goes on.", ScriptLine());
			Assert.Equal("102", (string)JObject.Parse(GameFixture.Sent("ReqEndMissionBattle"))["imdsn"]);
			GameFixture.Do("tap TutorialPopup.nextBtn");
			FrameLoop.Run(900, () => Object.FindObjectOfType(typeof(BattleResultRewards)) != null);
			Assert.NotNull(Object.FindObjectOfType(typeof(BattleResultRewards)));
			Assert.Equal(1, BaseBehaviour.dataManager.myMissionMap[1].cnt2);
			Assert.Equal(1200, BaseBehaviour.dataManager.myUser.gold);
			Assert.Equal(StoryUtil.StoryMode.None, StoryUtil.currStoryMode);

			// Back to the list (not the next story): the normal second mission, which the story opened, won to its result.
			GameFixture.TapWhenShown("BattleResultRewards.m_nextBtn");
			GameFixture.TapWhenShown("BattleResultCharacters.m_goToListBtn");
			GameFixture.Do("tap CommonYesNoPopup.m_noButton");
			MissionJobTests.PartyWithTheHero(1);
			GameFixture.Do("tap PartyPopup.m_startBtn");
			for (int wave = 1; wave <= 2; wave++)
			{
				MissionJobTests.HerosTurn();
				GameFixture.Do("tap BattleUI.m_attackButton");
				GameFixture.Do("tap BattleField.m_enemyCharCtrls[0]");
			}
			FrameLoop.Run(900, () => Object.FindObjectOfType(typeof(BattleResultRewards)) != null);
			Assert.Equal(1, BaseBehaviour.dataManager.myMissionMap[2].cnt2);
			Assert.Equal(1450, BaseBehaviour.dataManager.myUser.gold);
		}

		// The story script's line once the popup shows one.
		static string ScriptLine()
		{
			FrameLoop.Run(900, () => Object.FindObjectOfType(typeof(TutorialPopup)) is TutorialPopup t && t.textLabel.text != "");
			return ((TutorialPopup)Object.FindObjectOfType(typeof(TutorialPopup))).textLabel.text;
		}

		static void HeroFalls()
		{
			FrameLoop.Run(3000, () => Object.FindObjectOfType(typeof(BattleContinuePopup)) != null);
			Assert.NotNull(Object.FindObjectOfType(typeof(BattleContinuePopup)));
		}

		// The first mission started from its party (the Mage in the third place too, if asked), up to the hero's first turn.
		static void StartFirstMission(bool withTheMage = false)
		{
			MissionJobTests.OpenFirstArea();
			MissionJobTests.PartyWithTheHero();
			if (withTheMage)
			{
				GameFixture.Do("tap PartyMyHeroItem#1");
				GameFixture.Do("tap PartyPopup.m_modelClickBtn4[2]");
			}
			GameFixture.Do("tap PartyPopup.m_startBtn");
			MissionJobTests.HerosTurn();
		}
	}
}
