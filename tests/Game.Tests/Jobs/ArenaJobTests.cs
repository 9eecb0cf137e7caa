using System.Linq;
using Battle;
using Player;
using UnityEngine;
using Util;
using Xunit;

namespace Game.Tests
{
	// The arena and friend battles from the Main screen's PvP button, against the server stand-in's answers: the
	// login's arena party (the Hero) and record (rank 12, Silver), the opponent Dora, the friend Alice.
	public class ArenaJobTests
	{
		static DataManager Data { get { return DataManager.instance; } }

		// The arena tab: the season, the player's grade, rank and record from the login, the party's hero, the
		// ranking's rows, the tickets and the friends to fight.
		[Fact]
		public void TheArenaTabShowsTheGradeRankPartyRankingAndTickets()
		{
			OpenArena();
			Assert.Equal("Season 2 ranking", GameFixture.Text("PvPMainUIArenaTab.m_seasonLabel"));
			Assert.Equal("Silver", GameFixture.Text("PvPMainUIArenaTab.m_rankNameLabel"));
			Assert.Equal("Rank 12", GameFixture.Text("PvPMainUIArenaTab.m_rankLabel"));
			Assert.Equal("Attack: 3 won, 1 lost (75%)", GameFixture.Text("PvPMainUIArenaTab.m_attackRecordLabel"));
			Assert.Equal("Tickets 3/5", GameFixture.Text("PvPMainUIArenaTab.m_arenaTicketLabel"));
			// The friend tab's badge: one friend (Alice, in today) to fight.
			Assert.Equal("1", GameFixture.Text("PvPMainUI.m_friendBagdeLabel"));
			Assert.Equal(1, GameFixture.Field<Data.Character>(GameFixture.Field<CharacterThumbnail[]>(Actions.Find("PvPMainUIArenaTab").GetComponent<PvPMainUIArenaTab>(), "m_partyThumbnail")[0], "m_character").uhsn);
			Assert.Equal(new[] { "Dora", "Eve" }, Object.FindObjectsOfType(typeof(ArenaRankingItem)).Cast<ArenaRankingItem>()
				.Select(i => GameFixture.Field<UILabel>(i, "m_nickLabel").text).OrderBy(n => n));
		}

		// The battle against the answer's opponent won by the player's attack (the Mage's party): a ticket taken, the
		// result's score, rank and grade in the user data, the gold, the Mage's experience; back on the arena tab the
		// winning streak popup (3 in a row) and its ticket.
		[Fact]
		public void AnArenaBattleIsWonAndItsPointsGradeAndStreakAreTaken()
		{
			OpenArena();
			SaveTheMageAlone();
			GameFixture.Do("tap PvPMainUIArenaTab.m_enterArenaButton");
			Assert.Equal(2, ItemShopUtil.GetItemCount(5));
			Assert.Equal("Dora", GameFixture.Field<string>(ArenaBattleManager.instance, "m_enemy_nick"));
			WinByAttack();

			Assert.Equal(1080, Data.myArenaRecord.score);
			Assert.Equal(9, Data.myArenaRecord.rank);
			Assert.Equal("Gold", ArenaUtil.GetRankingGrade(Data.myArenaRecord).title);
			Assert.Equal(1200, Data.myUser.gold);
			Assert.Equal(30, Data.myCharacterMap[2].exp);
			Assert.Equal("You beat Dora!", GameFixture.Text("BattleResultPVP.m_titleLabel"));
			Assert.Equal("(+20)", GameFixture.Text("BattleResultPVP.m_dScoreUpLabel"));

			GameFixture.TapWhenShown("BattleResultPVP.m_okBtn");
			Assert.Equal("Screen: PvPMain (PvPMainUI); popups: PvP_ArenaWinningStreak (ArenaWinningStreakPopup)", GameFixture.Do("tap BattleResultCharacters.m_pvpOkBtn"));
			Assert.Equal("3 wins in a row", GameFixture.Text("ArenaWinningStreakPopup.m_titleLabel"));
			Assert.Equal("You earned Arena Ticket!", GameFixture.Text("ArenaWinningStreakPopup.m_textLabel"));
			Assert.Equal(3, ItemShopUtil.GetItemCount(5));
			Assert.Equal("Rank 9", GameFixture.Text("PvPMainUIArenaTab.m_rankLabel"));
			Assert.Equal("Gold", GameFixture.Text("PvPMainUIArenaTab.m_rankNameLabel"));
		}

		// The battle left from the battle's options counts as lost: the score and the record down, the streak over.
		[Fact]
		public void AnArenaBattleLeftIsLostAndEndsTheStreak()
		{
			OpenArena();
			GameFixture.Do("tap PvPMainUIArenaTab.m_enterArenaButton");
			FrameLoop.Run(1800, () => BattleManager.currentInstance != null && BattleManager.currentInstance.waitForCommand);
			GameFixture.Do("tap BattleUI.m_optionButton");
			GameFixture.Do("tap BattleOptionPopup.m_exitButton");
			GameFixture.Do("tap CommonYesNoPopup.m_yesButton");
			FrameLoop.Run(900, () => Object.FindObjectOfType(typeof(BattleResultPVP)) != null);

			Assert.Equal("Dora beat you.", GameFixture.Text("BattleResultPVP.m_titleLabel"));
			Assert.Equal("(-10)", GameFixture.Text("BattleResultPVP.m_dScoreDownLabel"));
			Assert.Equal(new[] { 1050, 2, 0 }, new[] { Data.myArenaRecord.score, Data.myArenaRecord.lose, Data.myArenaRecord.swin });
			GameFixture.TapWhenShown("BattleResultPVP.m_okBtn");
			Assert.Contains("PvP_ArenaWinningStreak", GameFixture.Do("tap BattleResultCharacters.m_pvpOkBtn"));
			Assert.Equal("The streak is over", GameFixture.Text("ArenaWinningStreakPopup.m_titleLabel"));
		}

		// The arena party edited: the Mage put in the second place and saved (ReqSetArenaParty), the tab shows it.
		[Fact]
		public void TheArenaPartyIsEditedAndSaved()
		{
			OpenArena();
			GameFixture.Do("tap PvPMainUIArenaTab.m_editPartyButton");
			GameFixture.Do("tap PartyMyHeroItem#1");
			GameFixture.Do("tap PartyPopup.m_modelClickBtn4[1]");
			Assert.Equal("Screen: PvPMain (PvPMainUI); popups: none", GameFixture.Do("tap PartyPopup.m_startBtn"));
			Assert.Equal(2, Data.myArenaParty.uhsn2);
			CharacterThumbnail[] party = GameFixture.Field<CharacterThumbnail[]>(Actions.Find("PvPMainUIArenaTab").GetComponent<PvPMainUIArenaTab>(), "m_partyThumbnail");
			Assert.Equal(2, GameFixture.Field<Data.Character>(party[1], "m_character").uhsn);
		}

		// The arena's popups: the battle log (the battle against a player, not the one against the arena's dummy)
		// with its row's friend request, the grades, last season's hall of fame, the ranking rewards with the
		// player's own marked.
		[Fact]
		public void TheArenaPopupsShowTheLogHallOfFameAndRewards()
		{
			OpenArena();
			Assert.Contains("PvP_ArenaBattleLog", GameFixture.Do("tap PvPMainUIArenaTab.m_battleLogPopupButton"));
			Assert.Single(Object.FindObjectsOfType(typeof(ArenaBattleLogItem)).Cast<ArenaBattleLogItem>().Where(i => i.gameObject.activeInHierarchy));
			Assert.Equal("Eve", GameFixture.Text("ArenaBattleLogItem#0.m_enemyNicknameLabel"));
			Assert.Equal("Won(+20)", GameFixture.Text("ArenaBattleLogItem#0.m_resultLabel"));
			GameFixture.Do("tap ArenaBattleLogItem#0.m_requestFriendButton");
			Assert.Equal("Eve", Data.frDataMap[1007].f_nick);
			GameFixture.Do("tap ArenaBattleLogPopup.m_closeButton");

			Assert.Contains("PvP_ArenaGrade", GameFixture.Do("tap PvPMainUIArenaTab.m_gradePopupButton"));
			Assert.Equal(new[] { "-", "Gold", "Silver", "Bronze" }, new[] { "platinum", "gold", "silver", "bronze" }.Select(g => GameFixture.Text("ArenaGradePopup.m_" + g + "3TitleLabel")));
			GameFixture.Do("tap ArenaGradePopup.m_closeButton");

			Assert.Contains("PvP_ArenaHallOfFame", GameFixture.Do("tap PvPMainUIArenaTab.m_hallOfFameButton"));
			Assert.Equal("Season 1", GameFixture.Text("ArenaHallOfFamePopup.m_seasonNameLabel"));
			Assert.Equal(new[] { "Dora", "Eve" }, Object.FindObjectsOfType(typeof(ArenaHallOfFameItem)).Cast<ArenaHallOfFameItem>()
				.Where(i => i.gameObject.activeInHierarchy).Select(i => GameFixture.Field<UILabel>(i, "m_nickLabel").text).OrderBy(n => n));
			GameFixture.Do("tap ArenaHallOfFamePopup.m_closeButton");

			Assert.Contains("PvP_ArenaRankingReward", GameFixture.Do("tap PvPMainUIArenaTab.m_rankingRewardButton"));
			GameFixture.Do("tap ArenaRankingRewardPopup.m_friendTabButton");
			RankRewardItem[] rewards = GameFixture.Field<UIGrid>(Actions.Find("ArenaRankingRewardPopup").GetComponent<ArenaRankingRewardPopup>(), "m_friendTabGrid").GetComponentsInChildren<RankRewardItem>();
			Assert.True(GameFixture.Field<GameObject>(rewards.Single(), "m_myRewardMark").activeSelf);
		}

		// The first ranking of a new season brings the last season's result: its popup and the reward by mail.
		[Fact]
		public void TheNewSeasonsFirstRankingShowsTheSeasonEnd()
		{
			GameFixture.MainScreen();
			var seasons = BaseBehaviour.infoManager.infoArenaMap;
			int end = seasons[2].seasonEndTime, start = seasons[3].seasonStartTime;
			using (new TestRows().Undo(() => { seasons[2].seasonEndTime = end; seasons[3].seasonStartTime = start; }))
			{
				seasons[2].seasonEndTime = seasons[3].seasonStartTime = TimeUtil.now - 1;
				Assert.Equal("Screen: PvPMain (PvPMainUI); popups: PvP_ArenaSeasonEnd (ArenaSeasonEndPopup)", GameFixture.Do("tap MainUI.m_pvpBtn"));
				Assert.Equal("Season 2", GameFixture.Text("ArenaSeasonEndPopup.m_seasonEndLabel"));
				Assert.Equal("Silver", GameFixture.Text("ArenaSeasonEndPopup.m_gradeNameLabel"));
				Assert.Equal(2000, Data.myMail2Map[2].iisn_cnt);
			}
		}

		// A player still in the arena's first battles (preStage 5) gets, for the battle log, the battles left.
		[Fact]
		public void TheBattleLogInTheFirstBattlesTellsTheBattlesLeft()
		{
			OpenArena();
			Data.myArenaRecord.is_tutorial = true;
			Assert.Contains("Common_CommonOk", GameFixture.Do("tap PvPMainUIArenaTab.m_battleLogPopupButton"));
			// 3 won and 1 lost of 5.
			Assert.Equal("Fight 1 more battles to see your battle log.", GameFixture.Text("CommonOkPopup.m_textLabel"));
		}

		// No ticket left: the game's question, no request; its yes opens the shop.
		[Fact]
		public void NoTicketLeftAsksToGoToTheShop()
		{
			OpenArena();
			Data.itemMap.Values.First(i => i.iisn == 5).cnt = 0;
			Assert.Contains("Common_CommonYesNo", GameFixture.Do("tap PvPMainUIArenaTab.m_enterArenaButton"));
			Assert.Equal("You have no arena ticket left. Buy one in the shop?", GameFixture.Text("CommonYesNoPopup.m_textLabel"));
			Assert.Equal(UIManager.State.PvPMain, UIManager.instance.currentState);
			Assert.Contains("Shop_ShopMain", GameFixture.Do("tap CommonYesNoPopup.m_yesButton"));
		}

		// A friend battle from the friend tab (the Mage's party): the friend chosen, the battle won, the friend points,
		// gold and the Mage's experience taken, and the friend fought today.
		[Fact]
		public void AFriendBattleIsWonAndTheFriendIsFoughtToday()
		{
			OpenArena();
			SaveTheMageAlone();
			GameFixture.Do("tap PvPMainUI.m_friendTabButton");
			GameFixture.Do("tap FriendBattleItem#0");
			Assert.Equal("Fight Alice?", GameFixture.Text("PvPMainUIFriendTab.m_friendInfoLabel1_canBattle"));
			GameFixture.Do("tap PvPMainUIFriendTab.m_battleButton");
			WinByAttack();

			Assert.Equal(420, Data.myUser.fp);
			Assert.Equal(1100, Data.myUser.gold);
			Assert.Equal(20, Data.myCharacterMap[2].exp);
			Assert.Equal("Screen: PvPMain (PvPMainUI); popups: none", GameFixture.Do("tap BattleResultCharacters.m_pvpOkBtn"));
			GameFixture.Do("tap FriendBattleItem#0");
			Assert.Equal("You fought Alice today.", GameFixture.Text("PvPMainUIFriendTab.m_friendInfoLabel_alreadyBattle"));
			Assert.StartsWith("the tap hits nothing: PvPMainUIFriendTab.m_battleButton's collider is off", Player.Actions.Do("tap PvPMainUIFriendTab.m_battleButton"));
		}

		// The streak popup counts the wins of the streak's round of 3: the 4th win is the next round's first, the
		// 6th ends it with the bonus.
		[Fact]
		public void TheStreakPopupCountsTheWinsOfItsRound()
		{
			OpenArena();
			ArenaWinningStreakPopup popup = PopupManager.instance.Show(PopupManager.Popup.PvP_ArenaWinningStreak).GetComponent<ArenaWinningStreakPopup>();
			Data.myArenaRecord.swin = 4;
			popup.Set(true, 3);
			Assert.Equal("1 wins in a row", GameFixture.Text("ArenaWinningStreakPopup.m_titleLabel"));
			Assert.Equal("2 more wins for Arena Ticket.", GameFixture.Text("ArenaWinningStreakPopup.m_textLabel"));
			Data.myArenaRecord.swin = 6;
			popup.Set(true, 5);
			Assert.Equal("3 wins in a row", GameFixture.Text("ArenaWinningStreakPopup.m_titleLabel"));
			Assert.Equal("You earned Arena Ticket!", GameFixture.Text("ArenaWinningStreakPopup.m_textLabel"));
		}

		static void OpenArena()
		{
			GameFixture.MainScreen();
			Assert.Equal("Screen: PvPMain (PvPMainUI); popups: none", GameFixture.Do("tap MainUI.m_pvpBtn"));
		}

		// The arena party made the Mage alone (the Hero's place cleared, the Mage put there) and saved. The next test's
		// login brings back the login's party (the Hero), in the game and in the server stand-in.
		static void SaveTheMageAlone()
		{
			GameFixture.Do("tap PvPMainUIArenaTab.m_editPartyButton");
			GameFixture.Do("tap PartyPopup.m_modelClickBtn4[0]");
			GameFixture.Do("tap PartyMyHeroItem#1");
			GameFixture.Do("tap PartyPopup.m_modelClickBtn4[0]");
			Assert.Equal("Screen: PvPMain (PvPMainUI); popups: none", GameFixture.Do("tap PartyPopup.m_startBtn"));
		}

		// The one enemy's turn passes until the hero's, whose attack aimed at it ends the battle with its result.
		static void WinByAttack()
		{
			FrameLoop.Run(1800, () => BattleManager.currentInstance != null && BattleManager.currentInstance.waitForCommand);
			GameFixture.Do("tap BattleUI.m_attackButton");
			GameFixture.Do("tap BattleField.m_enemyCharCtrls[0]");
			FrameLoop.Run(900, () => Object.FindObjectOfType(typeof(BattleResultPVP)) != null || Object.FindObjectOfType(typeof(BattleResultCharacters)) != null);
			Assert.Contains("Battle_BattleResult", GameFixture.Do("wait 1"));
		}
	}
}
