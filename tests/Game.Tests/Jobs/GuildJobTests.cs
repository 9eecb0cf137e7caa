/*
 * Each test drives the game with GameFixture.Do commands ("tap Object.field", "type Object.field
 * text"). It then reads labels back with GameFixture.Text, finds objects with Actions.Find and
 * checks DataManager.instance. The helpers build on one another: GuildScreen opens the guild page
 * from the Main screen, FoundGuild builds on it, and JoinRequests builds on FoundGuild. So every
 * test starts from the Main screen and reaches its state by taps alone. Each CommonOkPopup or
 * CommonYesNoPopup is answered before the next tap that reaches the page beneath it. FoundGuild is
 * internal so that GuildBattleJobTests can start its battles in the same founded guild.
 */
using System.Linq;
using Player;
using Util;
using Xunit;

namespace Game.Tests
{
	// The guild jobs from the Main screen's guild button, as the player taps and types them in the start: without a
	// guild, the recommended and searched guilds, a join request, the guild name's check and the guild founded; in
	// the guild founded so, its pages. The server stand-in answers from its data folder (answers/Req*Guild*.json).
	public class GuildJobTests
	{
		static void GuildScreen()
		{
			// MainScreen comes first, so the guild button is tapped from a known screen whatever
			// the previous test left open.
			GameFixture.MainScreen();
			// The report only has to contain the guild screen's name, so popups opened along with
			// it do not fail this check.
			Assert.Contains("Guild (GuildUI)", GameFixture.Do("tap MainUI.m_guildBtn"));
		}

		[Fact]
		public void ARecommendedGuildIsAskedToJoin()
		{
			GuildScreen();
			// Before any guild is joined, the guild button lands on the search page, whose first
			// recommended guild is Daybreak.
			Assert.Equal("Daybreak", GameFixture.Text("GuildSearchItem#0.m_guildNameLabel"));

			Assert.Contains("GuildRequestJoinPopup", GameFixture.Do("tap GuildSearchItem#0.m_applyBtn"));
			GameFixture.Do("tap GuildRequestJoinPopup.m_applyBtn");

			// The applied state is checked twice: through GuildSearchUI for guild 1, and through
			// the item's cancel button that now shows.
			Assert.True(Actions.Find("GuildSearchUI").GetComponent<GuildSearchUI>().IsAppliedGuild(1));
			Assert.True(Actions.Find("GuildSearchItem#0.m_cancelBtn").activeSelf);
		}

		[Fact]
		public void ANameNotTypedIsNotChecked()
		{
			GuildScreen();
			GameFixture.Do("tap GuildJoinUI.m_createTab");

			// With the name input empty, the check button gives a popup, and the expected text
			// below is the game's refusal.
			Assert.Contains("CommonOkPopup", GameFixture.Do("tap GuildCreateUI.m_checkNameBtn"));
			Assert.Equal("Type the guild's name first.", GameFixture.Text("CommonOkPopup.m_textLabel"));
		}

		[Fact]
		public void AGuildIsSearchedByName()
		{
			GuildScreen();
			GameFixture.Do("type GuildSearchUI.m_searchInput Daybreak");
			Assert.Equal("Search results", GameFixture.Text("GuildSearchUI.m_titleLabel"));
			Assert.Equal("Daybreak", GameFixture.Text("GuildSearchItem#0.m_guildNameLabel"));

			// A one-letter search gives a popup rather than search results.
			Assert.Contains("CommonOkPopup", GameFixture.Do("type GuildSearchUI.m_searchInput D"));
			Assert.Equal("Type at least two letters to search.", GameFixture.Text("CommonOkPopup.m_textLabel"));
		}

		// Founds the guild Sunguard from the create tab: a taken name refused, a free one checked, the guardian,
		// its name and the emblem chosen, the gold paid; the game opens the guild's pages with today's attendance.
		internal static void FoundGuild()
		{
			GuildScreen();
			GameFixture.Do("tap GuildJoinUI.m_createTab");
			// Typing replaces the input's text, so the free name typed next is checked on its own.
			GameFixture.Do("type GuildCreateUI.m_guildNameInput Daybreak");
			GameFixture.Do("tap GuildCreateUI.m_checkNameBtn");
			Assert.Equal("This guild name is taken.", GameFixture.Text("CommonOkPopup.m_textLabel"));
			GameFixture.Do("tap CommonOkPopup.m_okBtn");

			GameFixture.Do("type GuildCreateUI.m_guildNameInput Sunguard");
			GameFixture.Do("tap GuildCreateUI.m_checkNameBtn");
			Assert.Equal("This name is free.", GameFixture.Text("CommonOkPopup.m_textLabel"));
			GameFixture.Do("tap CommonOkPopup.m_okBtn");
			GameFixture.Do("type GuildCreateUI.m_guardianNameInput Rocky");
			GameFixture.Do("tap GuildCreateUI.m_guardianBtn");
			// The second guardian of the choice popup is picked. AGuildIsFounded checks its
			// outcome as guardian_icsn 902.
			GameFixture.Do("tap GuildSelectGuardianPopup.m_guardianBtn[1]");
			GameFixture.Do("tap GuildSelectGuardianPopup.m_selectBtn");
			GameFixture.Do("tap GuildCreateUI.m_emblemBtn");
			GameFixture.Do("tap GuildEmblemPopup.m_selectBtn");
			GameFixture.Do("tap GuildCreateUI.m_createBtn");
			// The founding is paid with gold, and AGuildIsFounded finds 500 gold left afterwards.
			GameFixture.Do("tap CommonBuyPopup.m_goldBtn");
			Assert.Equal("Your guild is founded.", GameFixture.Text("CommonOkPopup.m_textLabel"));
			// Answering the founding message opens the attendance popup. Closing it leaves the
			// guild's main page, where every caller goes on.
			Assert.Contains("GuildAttendPopup", GameFixture.Do("tap CommonOkPopup.m_okBtn"));
			GameFixture.Do("tap GuildAttendPopup.m_closeBtn");
		}

		[Fact]
		public void AGuildIsFounded()
		{
			FoundGuild();

			DataManager data = DataManager.instance;
			Assert.Equal(2, data.myUser.gsn);
			Assert.Equal("Sunguard", data.myGuild.title);
			Assert.Equal("Rocky", data.myGuild.guardian_title);
			Assert.Equal(902, data.myGuild.guardian_icsn);
			// Role 3 is the founder's. Later tests show role 2 for a submaster, and role 1 for the
			// master once the guild is handed on.
			Assert.Equal(3, data.myGuildUser.role);
			Assert.Equal(500, data.myUser.gold);
			Assert.NotNull(Actions.Find("GuildMainUI"));
		}

		// In the guild founded, the admin page's join requests (the list comes on its refresh button).
		static void JoinRequests()
		{
			FoundGuild();
			GameFixture.Do("tap GuildMainUI.m_adminTab");
			GameFixture.Do("tap Guild_AdminUI.m_refreshBtn");
			Assert.Equal("Carol", GameFixture.Text("GuildJoinUserItem#0.m_applyNickLabel"));
		}

		[Fact]
		public void TheAdminAnswersRequestsChangesTheNoticeInvitesAndExpels()
		{
			JoinRequests();
			// Accepting Carol takes her off the request list, so item #0 then becomes the next
			// request, which the following tap rejects.
			GameFixture.Do("tap GuildJoinUserItem#0.m_acceptBtn");
			GameFixture.Do("tap GuildJoinUserItem#0.m_rejectBtn");
			DataManager data = DataManager.instance;
			Assert.Equal("Carol", data.myGuildUserMap[3].nick);
			// That second request, user 4, was refused, so it has no member entry.
			Assert.Null(data.myGuildUserMap[4]);
			// Two members: the founder and Carol.
			Assert.Equal(2, data.myGuild.member_cnt);
			// The requests left after one accept and one reject, in the map's order.
			Assert.Equal(new[] { "Gina", "Hank" }, data.myGuildJoinUserMap.CastValues().Select(u => u.nick));
			// the last requests refused: the "no requests" marker
			GameFixture.Do("tap GuildJoinUserItem#0.m_rejectBtn");
			// Two more rejections empty the list, and the empty marker shows.
			GameFixture.Do("tap GuildJoinUserItem#0.m_rejectBtn");
			Assert.True(Actions.Find("Guild_AdminUI.m_noApplyObj").activeSelf);

			// Typing the notice submits it. Both the guild's data and the main page's label
			// change.
			GameFixture.Do("type Guild_AdminUI.m_noticeInput Battle at nine");
			Assert.Equal("The notice is changed.", GameFixture.Text("CommonOkPopup.m_textLabel"));
			Assert.Equal("Battle at nine", data.myGuild.notice);
			Assert.Equal("Battle at nine", GameFixture.Text("GuildMainUI.m_noticeLabel"));
			GameFixture.Do("tap CommonOkPopup.m_okBtn");

			GameFixture.Do("tap Guild_AdminUI.m_inviteBtn");
			GameFixture.Do("type GuildInvitePopup.m_nickNameInput Erin");
			GameFixture.Do("tap GuildInvitePopup.m_inviteBtn");
			Assert.Equal("Erin is invited.", GameFixture.Text("CommonOkPopup.m_textLabel"));
			// The invited player shows in the first request item's invite label.
			Assert.Equal("Erin", GameFixture.Text("GuildJoinUserItem#0.m_inviteNickLabel"));
			GameFixture.Do("tap CommonOkPopup.m_okBtn");

			GameFixture.Do("tap GuildMainUI.m_infoTab");
			GameFixture.Do("tap Guild_InfoUI.m_memberTab");
			// Item #1 is Carol here: the kick below removes user 3 and brings the member count
			// from 2 to 1.
			GameFixture.Do("tap GuildMemberItem#1");
			GameFixture.Do("tap Guild_InfoUI.m_kickMemberBtn");
			GameFixture.Do("tap CommonYesNoPopup.m_yesButton");
			Assert.Null(data.myGuildUserMap[3]);
			Assert.Equal(1, data.myGuild.member_cnt);
		}

		[Fact]
		public void TheMasterNamesASubmasterHandsTheGuildOnAndLeaves()
		{
			JoinRequests();
			GameFixture.Do("tap GuildJoinUserItem#0.m_acceptBtn");
			GameFixture.Do("tap GuildMainUI.m_infoTab");
			GameFixture.Do("tap Guild_InfoUI.m_memberTab");
			GameFixture.Do("tap GuildMemberItem#1");
			GameFixture.Do("tap Guild_InfoUI.m_subMasterBtn");
			GameFixture.Do("tap CommonYesNoPopup.m_yesButton");
			Assert.Equal("Carol is a submaster now.", GameFixture.Text("CommonOkPopup.m_textLabel"));
			GameFixture.Do("tap CommonOkPopup.m_okBtn");
			DataManager data = DataManager.instance;
			// Role 2 is a submaster's, and the info page names Carol in the first submaster label.
			Assert.Equal(2, data.myGuildUserMap[3].role);
			Assert.Equal("Carol", GameFixture.Text("Guild_InfoUI.m_subMasterName1Label"));

			GameFixture.Do("tap Guild_InfoUI.m_leaveBtn");
			// While the player is master, leaving is refused with a message, so the guild has to
			// be handed on first.
			Assert.Equal("The guild master cannot leave the guild.", GameFixture.Text("CommonOkPopup.m_textLabel"));
			GameFixture.Do("tap CommonOkPopup.m_okBtn");

			GameFixture.Do("tap GuildMemberItem#1");
			GameFixture.Do("tap Guild_InfoUI.m_delegateMasterBtn");
			GameFixture.Do("tap CommonYesNoPopup.m_yesButton");
			GameFixture.Do("tap CommonOkPopup.m_okBtn");
			// The roles swap: Carol becomes master (3), and the player becomes a plain member (1).
			Assert.Equal(3, data.myGuildUserMap[3].role);
			Assert.Equal(1, data.myGuildUser.role);

			GameFixture.Do("tap Guild_InfoUI.m_leaveBtn");
			// Once the player is no longer master, leaving is confirmed and the game returns to
			// the Main screen.
			Assert.Contains("Main (MainUI)", GameFixture.Do("tap CommonYesNoPopup.m_yesButton"));
			Assert.Equal(0, data.myUser.gsn);
			// Leaving clears the guild number and every member entry the device held.
			Assert.Empty(data.myGuildUserMap);
		}

		// The guild's shop: a buff bought with the guild's gold, which needs five members and the price given.
		[Fact]
		public void AGuildBuffIsBoughtWithTheGuildsGold()
		{
			JoinRequests();
			// Each accept takes the current first request. Four accepts take every request left,
			// so the guild has 1 + 4 = 5 members, as the next label shows.
			for (int i = 0; i < 4; i++) GameFixture.Do("tap GuildJoinUserItem#0.m_acceptBtn");
			Assert.True(Actions.Find("Guild_AdminUI.m_noApplyObj").activeSelf);
			GameFixture.Do("tap GuildMainUI.m_infoTab");
			Assert.Equal("5 / 30", GameFixture.Text("Guild_InfoUI.m_memberCntLabel"));
			GameFixture.Do("tap Guild_InfoUI.m_buyBuffBtn");
			GameFixture.Do("tap GuildBuffItem#0.m_buyBtn");
			// The guild's gold is still 0, so even with five members the buff is refused.
			Assert.Equal("The guild does not have enough gold.", GameFixture.Text("CommonOkPopup.m_textLabel"));
			GameFixture.Do("tap CommonOkPopup.m_okBtn");
			GameFixture.Do("tap GuildBuffBuyPopup.m_closeBtn");

			GameFixture.Do("tap Guild_InfoUI.m_donateGoldBtn");
			GameFixture.Do("type GuildGiveGoodsPopup.m_goldInput 100");
			GameFixture.Do("tap GuildGiveGoodsPopup.m_goldBtn");
			GameFixture.Do("tap CommonYesNoPopup.m_yesButton");
			GameFixture.Do("tap GuildGiveGoodsConfirmPopup.m_confirmBtn");
			DataManager data = DataManager.instance;
			// The player's 500 gold minus the 100 given leaves 400. The guild now holds that 100.
			Assert.Equal(400, data.myUser.gold);
			Assert.Equal(100, data.myGuild.gold);
			// the founder's 500 gold (the answer's d_gold) and the 100 given
			Assert.Equal(500 + 100, data.myGuildUser.donate_gold);

			GameFixture.Do("tap Guild_InfoUI.m_buyBuffBtn");
			GameFixture.Do("tap GuildBuffItem#0.m_buyBtn");
			GameFixture.Do("tap CommonBuyPopup.m_goldBtn");
			Assert.Equal("[Iron Wall] bought.", GameFixture.Text("CommonOkPopup.m_textLabel"));
			Assert.Equal(903, data.myGuild.buff_issn);
			// The buff's price takes the guild's 100 gold down to 0.
			Assert.Equal(0, data.myGuild.gold);
			Assert.Equal("Iron Wall", GameFixture.Text("Guild_InfoUI.m_buffNameLabel"));
		}

		[Fact]
		public void APostIsWrittenAndTheNewsRead()
		{
			FoundGuild();
			GameFixture.Do("tap GuildMainUI.m_boardTab");
			GameFixture.Do("tap Guild_BoardUI.m_writeBtn");
			GameFixture.Do("type GuildWritePostPopup.m_textInput Hello guild");
			GameFixture.Do("tap GuildWritePostPopup.m_confirmBtn");
			// The first post is stored under key 1 and shows as the board's first item.
			Assert.Equal("Hello guild", DataManager.instance.myGuildPostMap[1].msg);
			Assert.NotNull(Actions.Find("GuildBoardItem#0"));

			GameFixture.Do("tap GuildMainUI.m_guardianTab");
			Assert.Contains("GuildNewsPopup", GameFixture.Do("tap Guild_GuardianNormalUI.m_guildNewsBtn"));
			// Only the end of the news line is checked, because its beginning is the entry's time.
			Assert.EndsWith(" : Guest founded the guild.\n", GameFixture.Text("GuildNewsPopup.m_guildNewsLabel"));
		}

		// The guardian fed with the spirits the player holds (item 501, 20 of them): its level and experience.
		[Fact]
		public void TheGuardianIsFedSpiritsAndLevelsUp()
		{
			FoundGuild();
			GameFixture.Do("tap Guild_GuardianNormalUI.m_giveSpiritBtn");
			GameFixture.Do("type GuildGiveGoodsPopup.m_spiritInput 20");
			GameFixture.Do("tap GuildGiveGoodsPopup.m_spiritBtn");
			GameFixture.Do("tap CommonYesNoPopup.m_yesButton");
			GameFixture.Do("tap GuildGiveGoodsConfirmPopup.m_confirmBtn");
			// The wait lets the feeding finish on screen before the level label is read.
			GameFixture.Do("wait 120");

			DataManager data = DataManager.instance;
			// All 20 spirits together raise the guardian from level 1 to level 2, with 150
			// experience left over.
			Assert.Equal(2, data.myGuild.guardian_level);
			Assert.Equal(150, data.myGuild.guardian_exp);
			Assert.Equal(20, data.myGuildUser.donate_spirit);
			// Every spirit the player held was given, so none of item 501 is left.
			Assert.Equal(0, ItemShopUtil.GetItemCount(501));
			Assert.Equal("2", GameFixture.Text("Guild_GuardianNormalUI.m_guardianLevelLabel"));
		}

		// The season's guild ranking (InfoGuildBattle's season 1, ReqGetGuildRank) from the guardian tab, and a
		// ranked guild's home from its row.
		[Fact]
		public void TheRankingShowsTheSeasonsGuildsAndTheirHomes()
		{
			FoundGuild();
			GameFixture.Do("tap Guild_GuardianNormalUI.m_rankingBtn");
			Assert.Equal("Daybreak", GameFixture.Text("GuildRankItem#0.m_guildNameLabel"));
			Assert.Equal("Season 1", GameFixture.Text("GuildRankingPopup.m_currSeasonLabel"));

			Assert.Contains("GuildHomePopup", GameFixture.Do("tap GuildRankItem#0.m_guildHomeBtn"));
			Assert.Equal("Daybreak", GameFixture.Text("GuildHomePopup.m_guildNameLabel"));
			// The player already has a guild, so the home of a ranked guild hides its apply
			// button.
			Assert.False(Actions.Find("GuildHomePopup.m_applyBtn").activeSelf);
		}

		// A guild's home, from the guild button of a friend's home (the friend Alice is in Daybreak), and a join
		// request from it.
		[Fact]
		public void AGuildsHomeIsAskedToJoin()
		{
			GameFixture.MainScreen();
			GameFixture.Do("tap MainUI.m_friendBtn");
			GameFixture.Do("tap CharacterThumbnail#0");
			// The guild button of the friend's home opens the same GuildHomePopup that the ranking
			// uses.
			Assert.Contains("GuildHomePopup", GameFixture.Do("tap FriendHomePopup.m_guildInfoBtn"));
			Assert.Equal("Daybreak", GameFixture.Text("GuildHomePopup.m_guildNameLabel"));
			Assert.Equal("Warden", GameFixture.Text("GuildHomePopup.m_guardianNameLabel"));
			Assert.Equal("75%", GameFixture.Text("GuildHomePopup.m_winRateLabel"));
			// The member count shows as members / guild maximum.
			Assert.Equal("5 / 30", GameFixture.Text("GuildHomePopup.m_memberCntLabel"));

			GameFixture.Do("tap GuildHomePopup.m_applyBtn");
			GameFixture.Do("tap GuildRequestJoinPopup.m_applyBtn");
			// After the request is sent, the home swaps its apply button for a cancel button.
			Assert.True(Actions.Find("GuildHomePopup.m_cancelBtn").activeSelf);
			Assert.False(Actions.Find("GuildHomePopup.m_applyBtn").activeSelf);
		}
	}
}
