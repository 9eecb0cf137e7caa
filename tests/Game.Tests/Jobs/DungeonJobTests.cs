using System.Linq;
using System.Threading;
using Battle;
using UnityEngine;
using Util;
using Xunit;

namespace Game.Tests
{
	// The dungeons from the Main screen's dungeon button: the lists and the time table by the server's time, the keys,
	// a dungeon's rooms, battle and chest, and the infinite dungeon.
	public class DungeonJobTests
	{
		[Fact]
		public void TheTimeTableAndTheEventListFollowTheServersDayAndHour()
		{
			// 2024-01-08 is a Monday: the festival runs all week, the gold mine on Mondays from 12 to 14.
			using (new ServerStartTime(2024, 1, 8, 12, 0))
			{
				OpenEntrance();
				Assert.Equal("Screen: DungeonEntrance (DungeonEntranceUI); popups: Dungeon_DungeonTimeTable (DungeonTimeTablePopup)", GameFixture.Do("tap DungeonEntranceUI.m_timeTableBtn"));
				TimeTableItem monday = Active<TimeTableItem>().Single(i => i.name == "1");
				Assert.Equal(7, Active<TimeTableItem>().Length);
				Assert.True(GameFixture.Field<GameObject>(monday, "m_todayBadge").activeSelf);
				Assert.Equal(new[] { "Harvest Festival", "Monday Gold Mine" }, monday.GetComponentsInChildren<TimeTableDetail>().Select(d => GameFixture.Field<UILabel>(d, "m_titleLabel").text));
				GameFixture.Do("tap DungeonTimeTablePopup.m_closeBtn");

				Assert.Equal(new[] { "Harvest Festival", "Monday Gold Mine" }, ListedDungeons("m_eventBtn"));
				GameFixture.Do("tap DungeonListPopup");
				Assert.Equal("Screen: DungeonEntrance (DungeonEntranceUI); popups: none", GameFixture.Do("wait 30"));
			}
			using (new ServerStartTime(2024, 1, 8, 14, 0))
			{
				OpenEntrance();
				Assert.Equal(new[] { "Harvest Festival" }, ListedDungeons("m_eventBtn"));
			}
		}

		[Fact]
		public void ADoorOpenedTakesAKeyAndAKeyIsBoughtWithGold()
		{
			OpenEntrance();
			EnterGoblinCave();
			Assert.Equal(5, DungeonUtil.GetKeyCnt());
			OpenTheDoor();
			Assert.Equal(4, DungeonUtil.GetKeyCnt());
			Assert.Equal("Y", BaseBehaviour.dataManager.myDungeonMap[1].is_open);
			GameFixture.Do("tap PartyPopup.m_closeBtn");

			Assert.Equal("Screen: DungeonEntrance (DungeonEntranceUI); popups: Common_CommonBuy (CommonBuyPopup)", GameFixture.Do("tap DungeonEntranceUI.m_keyChargeBtn"));
			GameFixture.Do("tap CommonBuyPopup.m_goldBtn");
			Assert.Equal(5, DungeonUtil.GetKeyCnt());
			Assert.Equal(900, BaseBehaviour.dataManager.myUser.gold);
			Assert.Equal(1, BaseBehaviour.dataManager.myUser.dkey_buycnt);
		}

		[Fact]
		public void ARoomIsWonItsChestKeptAndReceivedWhenThePlayerLeaves()
		{
			OpenEntrance();
			EnterGoblinCave();
			OpenTheDoor();
			// The Mage alone fights the room and gets its experience; the party the device keeps is put back after.
			int kept = PartyUtil.dungeonParty[0];
			try
			{
				PartyWithTheMage(kept);
				Assert.Equal(2, PartyUtil.dungeonParty[0]);
				Assert.Equal("Screen: Battle (BattleUI); popups: none", GameFixture.Do("tap PartyPopup.m_startBtn"));
				Assert.Equal(27, UserUtil.GetCurrentStamina());

				WinTheWave();
				Assert.Equal(30, BaseBehaviour.dataManager.myCharacterMap[2].exp);
			}
			finally
			{
				PartyUtil.dungeonParty[0] = kept;
				PartyUtil.SaveDungeonParty();
			}
			Assert.Equal(1100, BaseBehaviour.dataManager.myUser.gold);
			Assert.Equal(2, BaseBehaviour.dataManager.myDungeonMap[1].last_room_no);
			Assert.Equal(1, BaseBehaviour.dataManager.myDungeonMap[1].cleared_room_no);
			// The room's chest is the player's to keep (BattleResultDungeonKey), then the next room's door.
			GameFixture.TapWhenShown("BattleResultCharacters.m_dungeonListBtn");
			Assert.Equal("Screen: DungeonEntrance (DungeonEntranceUI); popups: none", GameFixture.TapWhenShown("BattleResultDungeonKey.m_nextBtn"));
			Assert.Equal("Boss Room", GameFixture.Field<Info.InfoDungeonRoom2>(Object.FindObjectOfType(typeof(DungeonEntranceUI)), "m_idr").title);

			GameFixture.Do("tap DungeonEntranceUI.m_receiveBtn");
			Assert.Equal("Screen: DungeonEntrance (DungeonEntranceUI); popups: Battle_BattleResult (BattleResultPopup)", GameFixture.Do("tap CommonYesNoPopup.m_yesButton"));
			Assert.Equal(1, BaseBehaviour.dataManager.myCardMap[201].icsn);
			Assert.Equal(1050, BaseBehaviour.dataManager.myUser.gold);
			Assert.Equal(1, BaseBehaviour.dataManager.myDungeonMap[1].last_room_no);
			Assert.Equal("N", BaseBehaviour.dataManager.myDungeonMap[1].is_open);
		}

		[Fact]
		public void AnEventDungeonWonOpensItsChestAtOnce()
		{
			OpenEntrance();
			ListedDungeons("m_eventBtn");
			Assert.Equal("Screen: DungeonEntrance (DungeonEntranceUI); popups: Dungeon_DungeonList (DungeonListPopup), Party_Party (PartyPopup)", GameFixture.Do("tap DungeonListItem#0.m_enterEventBtn"));
			PartyWithTheHero();
			GameFixture.Do("tap PartyPopup.m_startBtn");
			Assert.Equal(26, UserUtil.GetCurrentStamina());
			MissionJobTests.HerosTurn();
			GameFixture.Do("tap BattleUI.m_attackButton");
			GameFixture.Do("tap BattleField.m_enemyCharCtrls[0]");
			// No room to move on to: the chest's rewards show first.
			FrameLoop.Run(900, () => Active<BattleResultRewards>().Length > 0);
			Assert.Empty(Active<BattleResultCharacters>());
			Assert.Equal(1, BaseBehaviour.dataManager.myCardMap[201].icsn);
			Assert.Equal(1, BaseBehaviour.dataManager.myDungeonMap[1].last_room_no);
		}

		[Fact]
		public void TheLastRoomWonOpensTheChestAndTheNextDungeon()
		{
			GameFixture.MainScreen();
			// The player stands at the Goblin Cave's boss room, its door opened.
			BaseBehaviour.dataManager.myDungeonMap[1].last_room_no = 2;
			BaseBehaviour.dataManager.myDungeonMap[1].cleared_room_no = 1;
			BaseBehaviour.dataManager.myDungeonMap[1].is_open = "Y";
			GameFixture.Do("tap MainUI.m_dungeonBtn");
			EnterGoblinCave();
			Assert.Equal("Screen: DungeonEntrance (DungeonEntranceUI); popups: Party_Party (PartyPopup)", GameFixture.Do("tap DungeonEntranceUI.m_doorBtn"));
			PartyWithTheHero();
			GameFixture.Do("tap PartyPopup.m_startBtn");
			WinTheWave();

			Assert.Equal(1, BaseBehaviour.dataManager.myDungeonMap[1].last_room_no);
			Assert.Equal("N", BaseBehaviour.dataManager.myDungeonMap[1].is_open);
			Assert.Equal(1, BaseBehaviour.dataManager.myDungeonMap[2].last_room_no);
			Assert.Equal(new[] { 2, 3 }, new[] { 202, 203 }.Select(ucsn => BaseBehaviour.dataManager.myCardMap[ucsn].icsn));
			// The room's chest takes the place of the first room's, then opens and shows what it held.
			GameFixture.TapWhenShown("BattleResultCharacters.m_dungeonListBtn");
			GameFixture.TapWhenShown("BattleResultDungeonKey.m_nextBtn");
			FrameLoop.Run(300, () => Active<BattleResultRewards>().Length > 0);
			Assert.NotEmpty(Active<BattleResultRewards>());
		}

		[Fact]
		public void ADungeonClosedMeanwhileOrNoKeyLeftGivesTheGamesMessage()
		{
			// The Monday Gold Mine listed just before its hour ends, its enter button tapped once the hour has passed.
			using (new ServerStartTime(2024, 1, 8, 13, 59, 52))
			{
				OpenEntrance();
				Assert.Equal(new[] { "Harvest Festival", "Monday Gold Mine" }, ListedDungeons("m_eventBtn"));
				while (TimeUtil.GetServerNowDateTime().Hour < 14) Thread.Sleep(100);
				GameFixture.Do("tap DungeonListItem#1.m_enterEventBtn");
				Assert.Equal("This dungeon is closed now.", ShopTaps.Message());
				Assert.Empty(Active<PartyPopup>());
				GameFixture.Do("tap CommonOkPopup.m_okBtn");
			}

			// The guest account "lastkey" has one key: the Goblin Cave's first door takes it, the next room's finds none.
			GameFixture.GuestLogin("lastkey");
			GameFixture.Do("tap MainUI.m_dungeonBtn");
			EnterGoblinCave();
			OpenTheDoor();
			Assert.Equal(0, DungeonUtil.GetKeyCnt());
			PartyWithTheHero();
			GameFixture.Do("tap PartyPopup.m_startBtn");
			WinTheWave();
			GameFixture.TapWhenShown("BattleResultCharacters.m_dungeonListBtn");
			GameFixture.TapWhenShown("BattleResultDungeonKey.m_nextBtn");
			GameFixture.Do("tap DungeonEntranceUI.m_doorBtn");
			GameFixture.Do("tap CommonYesNoPopup.m_yesButton");
			Assert.Equal("You have no dungeon key left.", ShopTaps.Message());
			Assert.Equal("N", BaseBehaviour.dataManager.myDungeonMap[1].is_open);
		}

		[Fact]
		public void TheInfiniteDungeonShowsTheLastSeasonsEndTheRankingAndTheRewardOfTheRankReached()
		{
			OpenInfiniteDungeon();
			IDungeonSeasonEndPopup seasonEnd = Active<IDungeonSeasonEndPopup>().Single();
			Assert.Equal("Endless Tower: the first season is over.", GameFixture.Field<UILabel>(seasonEnd, "m_seasonEndLabel").text);
			Assert.Equal("Screen: DungeonEntrance (DungeonEntranceUI); popups: none", GameFixture.Do("tap IDungeonSeasonEndPopup.m_okBtn"));

			InfiniteDungeon tower = Active<InfiniteDungeon>().Single();
			Assert.Equal(new[] { "Alice", "Guest" }, Active<IDungeonRankItem>().Select(r => GameFixture.Field<UILabel>(r, "m_nickLabel").text));
			Assert.Equal("2", GameFixture.Field<UILabel>(tower.GetComponentInChildren<IDungeonGrade>(), "m_phaseLabel").text);

			// The reward popup marks the reward of the player's rank 2 and of the grade (phase 2) reached.
			Assert.Equal("Screen: DungeonEntrance (DungeonEntranceUI); popups: Dungeon_IDungeonRankingReward (IDungeonRankingRewardPopup)", GameFixture.Do("tap InfiniteDungeon.m_rewardBtn"));
			Assert.Equal(new[] { "2nd-10th" }, MarkedRewards("m_allTabGrid"));
			GameFixture.Do("tap IDungeonRankingRewardPopup.m_phaseTabButton");
			Assert.Equal(new[] { "Phase 2-3" }, MarkedRewards("m_phaseTabGrid"));
		}

		[Fact]
		public void ARunOfTheInfiniteDungeonGoesOnToItsNextPhaseAndEndsWithItsResult()
		{
			OpenInfiniteDungeon();
			GameFixture.Do("tap IDungeonSeasonEndPopup.m_okBtn");
			GameFixture.Do("tap InfiniteDungeon.m_enterBtn");
			// The Mage alone makes the run and gets its experience; the party the device keeps is put back once the run
			// has taken it.
			int kept = PartyUtil.infiniteParty[0];
			PartyWithTheMage(kept);
			Assert.Equal(2, PartyUtil.infiniteParty[0]);
			Assert.Equal("Screen: Battle (BattleUI); popups: none", GameFixture.Do("tap PartyPopup.m_startBtn"));
			PartyUtil.infiniteParty[0] = kept;
			PartyUtil.SaveInfiniteParty();

			MissionJobTests.HerosTurn();
			Assert.Equal(1, BattleManager.currentInstance.battlePhase);
			GameFixture.Do("tap BattleUI.m_attackButton");
			GameFixture.Do("tap BattleField.m_enemyCharCtrls[0]");
			MissionJobTests.HerosTurn();
			Assert.Equal(2, BattleManager.currentInstance.battlePhase);
			// The second phase's goblin, as the start of the run gave it.
			Assert.Equal(1002, GameFixture.Field<BattleCharCtrl[]>(BattleManager.currentInstance, "m_enemyCharCtrls")[0].character.ihsn);

			// The player leaves during the second phase: the run ends there and its result shows.
			GameFixture.Do("tap BattleUI.m_optionButton");
			GameFixture.Do("tap BattleOptionPopup.m_exitButton");
			Assert.Equal("Screen: Battle (BattleUI); popups: Battle_BattleResult (BattleResultPopup)", GameFixture.Do("tap CommonYesNoPopup.m_yesButton"));
			Assert.Equal(2, BaseBehaviour.dataManager.myIDungeon.last_phase);
			Assert.Equal(1030, BaseBehaviour.dataManager.myUser.gold);
			Assert.Equal(20, BaseBehaviour.dataManager.myCharacterMap[2].exp);
			GameFixture.TapWhenShown("BattleResultCharacters.m_dungeonListBtn");
			Assert.Single(Active<BattleResultInfinite>());
			Assert.StartsWith("Screen: DungeonEntrance (DungeonEntranceUI)", GameFixture.TapWhenShown("BattleResultInfinite.m_nextBtn"));
			Assert.True(Object.FindObjectOfType(typeof(DungeonEntranceUI)) is DungeonEntranceUI entrance && entrance.isInfinite);
		}

		// The infinite dungeon from the entrance, its ranking asked afresh (the game keeps it a minute).
		static void OpenInfiniteDungeon()
		{
			OpenEntrance();
			DungeonUtil.s_allRanking = null;
			Assert.Equal("Screen: DungeonEntrance (DungeonEntranceUI); popups: Dungeon_IDungeonSeasonEnd (IDungeonSeasonEndPopup)", GameFixture.Do("tap DungeonEntranceUI.m_infiniteBtn"));
		}

		// The rewards (InfoInfiniteDungeonRanking) a tab's grid of the reward popup marks as the player's.
		static string[] MarkedRewards(string grid)
		{
			IDungeonRankingRewardPopup popup = Active<IDungeonRankingRewardPopup>().Single();
			return GameFixture.Field<UIGrid>(popup, grid).GetComponentsInChildren<RankRewardItem>().Where(r => GameFixture.Field<GameObject>(r, "m_myRewardMark").activeSelf)
				.Select(r => GameFixture.Field<UILabel>(r, "m_rankElseLabel").text).ToArray();
		}

		[Fact]
		public void ARunInADungeonClosedSinceEndsWithItsKeptChestWhenTheEntranceOpens()
		{
			// The player left the Goblin Cave at its second room, the first room's chest kept; the cave opens only on
			// Tuesdays now and it is Monday.
			using (new ServerStartTime(2024, 1, 8, 12, 0))
			{
				GameFixture.MainScreen();
				BaseBehaviour.dataManager.myDungeonMap[1].last_room_no = 2;
				Info.InfoDungeon2 cave = BaseBehaviour.infoManager.infoDungeon2Map[1];
				using (new TestRows().Undo(() => cave.weekday = 127))
				{
					cave.weekday = 4;
					Assert.Equal("Screen: DungeonEntrance (DungeonEntranceUI); popups: Common_CommonOk (CommonOkPopup)", GameFixture.Do("tap MainUI.m_dungeonBtn"));
					Assert.Equal("Goblin Cave has closed before you came out.\nThe chest you kept is yours.", ShopTaps.Message());
					Assert.Equal("Screen: DungeonEntrance (DungeonEntranceUI); popups: Battle_BattleResult (BattleResultPopup)", GameFixture.Do("tap CommonOkPopup.m_okBtn"));
					Assert.Equal(1, BaseBehaviour.dataManager.myDungeonMap[1].last_room_no);
					Assert.Equal(1, BaseBehaviour.dataManager.myCardMap[201].icsn);
				}
			}
		}

		static void OpenEntrance()
		{
			GameFixture.MainScreen();
			Assert.Equal("Screen: DungeonEntrance (DungeonEntranceUI); popups: none", GameFixture.Do("tap MainUI.m_dungeonBtn"));
		}

		// The Goblin Cave, the player's normal dungeon, shown from its list at its first room.
		static void EnterGoblinCave()
		{
			Assert.Equal(new[] { "Goblin Cave", "Dragon Lair" }, ListedDungeons("m_normalBtn"));
			GameFixture.Do("tap DungeonListItem#0.m_enterBtn");
			// The list fades out before the dungeon shows.
			Assert.Equal("Screen: DungeonEntrance (DungeonEntranceUI); popups: none", GameFixture.Do("wait 30"));
		}

		// The door opened with a key: the key flies to it, the door opens and the party popup shows.
		static void OpenTheDoor()
		{
			GameFixture.Do("tap DungeonEntranceUI.m_doorBtn");
			GameFixture.Do("tap CommonYesNoPopup.m_yesButton");
			Assert.Equal("Screen: DungeonEntrance (DungeonEntranceUI); popups: Party_Party (PartyPopup)", GameFixture.Do("wait 90"));
		}

		// The titles of the dungeons the list of a category button shows.
		static string[] ListedDungeons(string categoryButton)
		{
			Assert.Equal("Screen: DungeonEntrance (DungeonEntranceUI); popups: Dungeon_DungeonList (DungeonListPopup)", GameFixture.Do("tap DungeonEntranceUI." + categoryButton));
			return Active<DungeonListItem>().Select(i => GameFixture.Field<Info.InfoDungeon2>(i, "m_id").title).ToArray();
		}

		// The Mage put alone in the party's first place (PartyMyHeroItem#1), what the kept party has there taken out first.
		static void PartyWithTheMage(int kept)
		{
			if (kept != 0) GameFixture.Do("tap PartyPopup.m_modelClickBtn5[0]");
			GameFixture.Do("tap PartyMyHeroItem#1");
			GameFixture.Do("tap PartyPopup.m_modelClickBtn5[0]");
		}

		// The hero put in the dungeon party's first place unless the party kept from an earlier start has it there.
		static void PartyWithTheHero()
		{
			if (PartyUtil.dungeonParty[0] == 0)
			{
				GameFixture.Do("tap PartyMyHeroItem#0");
				GameFixture.Do("tap PartyPopup.m_modelClickBtn5[0]");
			}
			Assert.Equal(1, PartyUtil.dungeonParty[0]);
		}

		// The enemy's turns play until the hero's, whose attack ends the wave, and the result opens.
		static void WinTheWave()
		{
			MissionJobTests.HerosTurn();
			GameFixture.Do("tap BattleUI.m_attackButton");
			GameFixture.Do("tap BattleField.m_enemyCharCtrls[0]");
			FrameLoop.Run(900, () => Active<BattleResultCharacters>().Length > 0);
			Assert.NotEmpty(Active<BattleResultCharacters>());
		}

		static T[] Active<T>() where T : Component
		{
			return Object.FindObjectsOfType(typeof(T)).Cast<T>().Where(c => c.gameObject.activeInHierarchy).ToArray();
		}
	}
}
