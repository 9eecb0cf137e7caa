using System.Linq;
using Battle;
using Newtonsoft.Json.Linq;
using UnityEngine;
using Util;
using Xunit;

namespace Game.Tests
{
	// The missions from the Main screen: the world map, an area's mission list, the party and the battle to its result.
	public class MissionJobTests
	{
		[Fact]
		public void TheWorldMapOpensTheFirstAreasMissionsWithOnlyTheFirstPlayable()
		{
			OpenFirstArea();
			MissionListItem[] items = UnityEngine.Object.FindObjectsOfType(typeof(MissionListItem)).Cast<MissionListItem>()
				.Where(i => i.gameObject.activeInHierarchy).OrderBy(i => i.im.sort).ToArray();
			Assert.Equal(new[] { 1, 2 }, items.Select(i => i.im.imsn));
			Assert.Equal(new[] { true, false }, items.Select(i => GameFixture.Field<bool>(i, "m_canPlay")));
			Assert.Equal("1. Forest Path", GameFixture.Text("MissionListItem#0.m_stageNameLabel"));
		}

		[Fact]
		public void AMissionIsPlayedFromThePartyToItsResultAndTheNextMissionOpens()
		{
			OpenFirstArea();
			// Won twice in one start: each win's card is a new one (the second's too).
			for (int win = 1; win <= 2; win++)
			{
				PartyWithTheHero();
				GameFixture.Do("tap PartyPopup.m_startBtn");
				if (win == 1) Assert.Equal(25, UserUtil.GetCurrentStamina());

				// Each wave: the player's attack chosen and aimed at the enemy when the hero's turn comes. The second is
				// the boss's, after its entrance.
				for (int wave = 1; wave <= 2; wave++)
				{
					HerosTurn();
					Assert.Equal(wave, BattleManager.currentInstance.battlePhase);
					GameFixture.Do("tap BattleUI.m_attackButton");
					GameFixture.Do("tap BattleField.m_enemyCharCtrls[0]");
				}
				Assert.NotNull(BattleManager.currentInstance.enemyBoss);
				FrameLoop.Run(900, () => Object.FindObjectOfType(typeof(BattleResultRewards)) != null);
				// A boss won: the end request carries the battle's log.
				Assert.NotEmpty((string)JObject.Parse(GameFixture.Sent("ReqEndMissionBattle"))["bh"]);
				Assert.Equal(1, BaseBehaviour.dataManager.myMissionMap[1].cnt1);
				Assert.Equal(1150, BaseBehaviour.dataManager.myUser.gold);
				Assert.Equal(11 + win, BaseBehaviour.dataManager.myCardMap.Count);

				GameFixture.TapWhenShown("BattleResultRewards.m_nextBtn");
				Assert.Equal("Screen: WorldMap (WorldMapUI); popups: Mission_MissionList (MissionListPopup)", GameFixture.TapWhenShown("BattleResultCharacters.m_goToListBtn"));
			}
			Assert.True(MissionUtil.CanPlay(MissionUtil.GetInfoMissionByInfoSN(2), MissionUtil.Difficulty.Easy));
		}

		[Fact]
		public void TooLittleStaminaOpensItsChargePopupAndStartsNoBattle()
		{
			OpenFirstArea();
			PartyWithTheHero();
			// The first mission costs 5.
			UserUtil.ResetStamina(4);

			Assert.Equal("Screen: WorldMap (WorldMapUI); popups: Mission_MissionList (MissionListPopup), Party_Party (PartyPopup), Shop_StaminaCharge (StaminaChargePopup)",
				GameFixture.Do("tap PartyPopup.m_startBtn"));
			Assert.Equal(4, UserUtil.GetCurrentStamina());
		}

		// The party popup of the area's first mission (or the n-th), the hero put in the first place unless the party
		// kept from an earlier start has it there.
		internal static void PartyWithTheHero(int mission = 0)
		{
			GameFixture.Do("tap MissionListItem#" + mission + ".m_enterBtn");
			if (PartyUtil.missionParty[0] == 0)
			{
				GameFixture.Do("tap PartyMyHeroItem#0");
				GameFixture.Do("tap PartyPopup.m_modelClickBtn4[0]");
			}
			Assert.Equal(1, PartyUtil.missionParty[0]);
		}

		internal static void OpenFirstArea()
		{
			GameFixture.MainScreen();
			Assert.Equal("Screen: WorldMap (WorldMapUI); popups: none", GameFixture.Do("tap MainUI.m_missionBtn"));
			// The first visit plays the world's opening: the areas open when it ends.
			GameFixture.Do("wait 60");
			Assert.Equal("Screen: WorldMap (WorldMapUI); popups: Mission_MissionList (MissionListPopup)", GameFixture.Do("tap MissionAreaItem#0"));
		}

		// The enemies' turns and the waves' openings play until the battle waits for the player's command.
		internal static void HerosTurn()
		{
			FrameLoop.Run(1800, () => BattleManager.currentInstance != null && BattleManager.currentInstance.waitForCommand);
			Assert.True(BattleManager.currentInstance.waitForCommand);
		}
	}
}
