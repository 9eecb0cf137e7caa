/*
 * Static guild helpers for the client: they read shared state held on dataManager and table data
 * on infoManager, send guild requests, write the answers back into dataManager, and refresh
 * whichever guild panels are open under uiManager.uiPanel. Loaders such as LoadGuildData,
 * GetGuildApplyList and GetGuildBoardList take an OnLoad callback and use static flags and
 * timestamps to skip or throttle repeat requests, while server notifications such as
 * OnEndGuildBattleNtf and OnUpdateBattleUsnStr mark cached lists stale or update battle counts.
 * Guardian level, grade and experience come from the level and character tables, battle slots from
 * four start hours per season, and emblem parts are picked and unlocked against the guild's level
 * and battle record. Every answer handled here counts as successful only when its msgCode is
 * greater than zero.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Util
{
	public abstract class GuildUtil : UtilBase
	{
		public static string STATE_NONE = "NONE";
		public static string STATE_JOIN = "JOIN";
		public static string STATE_WAIT = "WAIT";
		public static string STATE_INVITE = "INVITE";
		public static string STATE_DELETE = "DELETE";
		public static string STATE_LEAVE = "LEAVE";
		public static string STATE_DISBAND = "DISBAND";

		public static int MAX_LEVEL = 50;
		public static int MAX_GUARDIAN_GRADE = 5;
		
		/// <summary>
		/// Role values are ordered so that sorting by role descending, as the donation rank sorts
		/// do, puts the master first, then submasters, then normal members.
		/// </summary>
		public const int ROLE_MASTER = 3;
		public const int ROLE_SUBMASTER = 2;
		public const int ROLE_NORMAL = 1;

		/// <summary>
		/// Reward percentages by spirit rank position, where index 0 is the top donor;
		/// GetGCDownLate turns an entry into a fraction, so second place (index 1) yields 40 * 0.01
		/// = 0.4.
		/// </summary>
		public static int[] m_RewardArray = { 50, 40, 30, 20, 10, };

		// 길드 공지 글자수 제한
		public static int MIN_GUILDINTRODUCE_LENGTH = 2;
		public static int MAX_GUILDINTRODUCE_LENGTH = 16;

		public const int GB_STATUS_ING = 1;
		
		public const int GB_STATUS_WIN = 2;

		public const int GB_STATUS_LOSE = 3;

		public const int GB_STATUS_DRAW = 4;

		public const int GB_STATUS_READY = 5;

		public const int CATEGORY_GUILDLOGIN = 39;

		public const int CHAT_MSGTYPE_GUILDNEWS23 = 23;

		public const int CHAT_MSGTYPE_GUILDNEWS24 = 24;

		public const int CHAT_MSGTYPE_GUILDNEWS25 = 25;

		public const int CHAT_MSGTYPE_GUILDNEWS26 = 26;

		public const int CHAT_MSGTYPE_GUILDNEWS27 = 27;

		public const int CHAT_MSGTYPE_GUILDNEWS28 = 28;

		public const int CHAT_MSGTYPE_GUILDNEWS43 = 43;

		public const int CHAT_MSGTYPE_GUILDNEWS44 = 44;

		public const int CHAT_MSGTYPE_GUILDNEWS45 = 45;

		public const int CHAT_MSGTYPE_GUILDNEWS46 = 46;
		
		public const int CHAT_MSGTYPE_GUILDNEWS47 = 47;

		public const int CHAT_MSGTYPE_GUILDCHAT_USERCNT = 33;

		public const int CHAT_MSGTYPE_GUILDMEMBERRELOAD = 38;

		public const int CHAT_MSGTYPE_GUILDBOARDRELOAD = 39;

		public const int CHAT_MSGTYPE_GBATTLECNT_CHANGE = 40;
		
		public const int CHAT_MSGTYPE_GBATTLEEND = 41;

		public const int CHAT_MSGTYPE_MEMBERAGREE = 42;
		
		public const int MAIL_MSGTYPE_GRADE3 = 111;

		public const int MAIL_MSGTYPE_GRADE2 = 112;

		public const int MAIL_MSGTYPE_GUILDOUT = 106;

        public const int EMBLEM_UNLOCK_NONE = 0;
        public const int EMBLEM_UNLOCK_G_LEVEL = 1;
        public const int EMBLEM_UNLOCK_WIN_CNT = 2;
        public const int EMBLEM_UNLOCK_MATCH_CNT = 3;

        /// <summary>
        /// Answer code that sends the apply-list, board, rank, honor and battle-log loaders into
        /// NoGuildError instead of a plain error popup.
        /// </summary>
        public const int MSGCODE_GUILD_NOTUSER = -1905;
        public const int MSGCODE_GUILD_NOTUSER2 = -1927;

        /// <summary>
        /// Chooses which column of the growth-rate table SetCharGrowthRate reads.
        /// </summary>
        public enum CHAR_GROWTH_TYPE
        {
            TYPE_1,
            TYPE_2,
            TYPE_3,
        }

        public enum EmblemType
        {
            None = 0,

            Flag,
            Pattern,
            Symbol,
        }

        public enum NEWS_KIND
        {
            GUILD_NEWS_JOIN,
            GUILD_NEWS_GIVEGOLD,
            GUILD_NEWS_DISBAND,
            GUILD_NEWS_SUBMASTER,
            GUILD_NEWS_MASTER,
            GUILD_NEWS_LEVEL,
            GUILD_NEWS_GRADE2,
            GUILD_NEWS_GRADE3,
            GUILD_NEWS_GRADE4,
            GUILD_NEWS_GRADE5,
            GUILD_NEWS_GIVESPIRIT,
            GUILD_NEWS_WIN,
            GUILD_NEWS_LOSE,
        }

		/// <summary>
		/// Set from the guild data answer: true when it reports is_glogin as "Y"; reset to false
		/// when that load fails.
		/// </summary>
		public static bool isAttend = false;

		/// <summary>
		/// Holds igbsn_step from the guild data answer; IsBattleApplied reads it as day * 10 +
		/// slot, so 153 means day 15, slot 3.
		/// </summary>
		public static int battleApplyInfo = 0;
		public static Data.GuildBattleReward guildBattleReward = null;
		public static Data.GuildBattleSeasonReward guildSeasonReward = null;
		/// <summary>
		/// Set to true only by a successful LoadGuildData; nothing here sets it back.
		/// </summary>
		public static bool justLoaded = false;

		/// <summary>
		/// Reads the time limit for the given grade from the guardian battle table, using the grade
		/// directly as the key, as GetInfoGuardianBattle also does.
		/// </summary>
		public static int GetBattleTimeLimit(int grade)
		{
			return infoManager.infoGuardianBattleMap[grade].battleTimeLimit;
		}

		/// <summary>
		/// Returns the first member in the loaded member map whose role is ROLE_MASTER, or null
		/// when no such member is loaded.
		/// </summary>
		public static Data.GuildUser GetMaster()
		{
			foreach (Data.GuildUser gu in dataManager.myGuildUserMap.Values)
			{
				if (gu.role == ROLE_MASTER) return gu;
			}
			return null;
		}

		/// <summary>
		/// Handles the end-of-battle notice: clearing gbsn makes IsUnderBattle return false, an
		/// open GuildUI gets a popup and refreshes its data once dismissed, an open MainUI rechecks
		/// its battle state, and the battle log is marked stale so the next GetGuildBattleLog call
		/// asks the server again.
		/// </summary>
		public static void OnEndGuildBattleNtf()
		{
			if (dataManager.myGuild != null)
				dataManager.myGuild.gbsn = 0;
			var guildUI = uiManager.uiPanel.GetComponentInChildren<GuildUI>();
			if (guildUI != null)
			{
				CommonOkPopup.Show(string.Empty, GetScript("GUILD_BATTLE_END_POPUP"), (go) =>
				{
					// The popup closes later, so the refresh is skipped when a UI change has
					// started meanwhile or the panel reference no longer tests non-null.
					if (!uiManager.isChangingUI && guildUI != null)
						guildUI.UpdateGuildData();
				});
			}
			var mainUI = uiManager.uiPanel.GetComponentInChildren<MainUI>();
			if (mainUI != null)
			{
				mainUI.CheckGuildBattle();
			}

			m_needUpdateBattleLog = true;
		}

		/// <summary>
		/// The count argument is not read; the call only asks an active guardian battle panel to
		/// redraw its participant list.
		/// </summary>
		public static void OnUpdateBattleTotalCnt(int total_battle_cnt)
		{
			var gb = uiManager.uiPanel.GetComponentInChildren<Guild_GuardianBattleUI>();
			if(gb != null && gb.gameObject.activeSelf)
			{
				gb.SetParticipateMember();
			}
		}

		/// <summary>
		/// Parses the pipe-separated member list of the running battle: "12|x|34" yields [12, 34],
		/// parts that fail to parse are dropped, and member_cnt becomes 2. The list goes to the
		/// battle manager only when one exists, and an active battle panel redraws its members. A
		/// null or empty string leaves everything unchanged.
		/// </summary>
		public static void OnUpdateBattleUsnStr(string usn_str)
		{
			if (string.IsNullOrEmpty(usn_str)) return;

			string[] split = usn_str.Split('|');
			List<int> numeric_array = new List<int>();
			for (int i = 0; i < split.Length; ++i)
			{
				int tmp = 0;
				if (!int.TryParse(split[i], out tmp)) continue;
				numeric_array.Add(tmp);
			}

			// member_cnt feeds GetComboBonus, so this parsed count directly sets the combo tier.
			dataManager.myGuildBattle.member_cnt = numeric_array.Count;
			if (Battle.GuildBattleManager.hasInstance)
				guildBattleManager.UpdateBattleUsn(numeric_array);
			var gb = uiManager.uiPanel.GetComponentInChildren<Guild_GuardianBattleUI>();
			if (gb != null && gb.gameObject.activeSelf)
			{
				gb.SetParticipateMember();
			}
		}
		
		/// <summary>
		/// Requests the guild record with "Y"; OnGuildDataReq copies the answer into the existing
		/// myGuild object, whereas LoadGuildData sends "N" and replaces the object.
		/// </summary>
		public static void OnUpdateGuildData()
		{
			Msg.Guild.ReqGuildData req = new Msg.Guild.ReqGuildData("Y");
			dataManager.Request(req, OnGuildDataReq);
		}
		
		private static void OnGuildDataReq(string serverFile, Msg.Guild.ReqGuildData requestMail, string answerData, string error)
		{
			Msg.Guild.AnsGuildData ack = new Msg.Guild.AnsGuildData();
			ack.Load(answerData);
			
			// A successful answer with no gData leaves myGuild as it was.
			if (ack.msgCode > 0)
			{
				if (ack.gData != null)
				{
					dataManager.myGuild.CopyFrom(ack.gData);
				}
			}
			else
			{
				CommonOkPopup.Show(GetScript("COMMON_ERROR"), ack.msgStr);
			}
		}

		/// <summary>
		/// Requests the member list for the current user; the answer replaces the members in place
		/// and may refresh the guild buff panels.
		/// </summary>
		public static void OnUpdateGuildMemberData()
		{
			Msg.Guild.ReqGuildMemberData req = new Msg.Guild.ReqGuildMemberData(dataManager.GetUSN());
			dataManager.Request(req, OnGuildMemberDataReq);
		}
		
		private static void OnGuildMemberDataReq(string serverFile, Msg.Guild.ReqGuildMemberData requestMail, string answerData, string error)
		{
			Msg.Guild.AnsGuildMemberData ack = new Msg.Guild.AnsGuildMemberData();
			ack.Load(answerData);
			
			if (ack.msgCode > 0)
			{
				if (ack.guDataMap != null)
				{
					// The buff depends on member_cnt (at least 5, see GuildBuffAvailable), so it
					// is sampled before and after the new count is written; the buff panels are
					// redrawn only when the new list crosses that threshold, e.g. going from 5
					// members to 4.
					bool before = GuildBuffAvailable();

					// The map is emptied before the copy so that its contents come from this
					// answer.
					dataManager.myGuildUserMap.Clear();
					dataManager.myGuildUserMap.CopyFrom(ack.guDataMap);
					dataManager.myGuild.member_cnt = ack.guDataMap.Count;

					bool after = GuildBuffAvailable();

					if (before != after)
					{
						Guild_GuardianNormalUI guardianNormal = uiManager.uiPanel.GetComponentInChildren<Guild_GuardianNormalUI>();
						if (guardianNormal != null && guardianNormal.gameObject.activeSelf)
							guardianNormal.SetupGuildBuff();

						Guild_InfoUI guildInfo = uiManager.uiPanel.GetComponentInChildren<Guild_InfoUI>();
						if (guildInfo != null && guildInfo.gameObject.activeSelf)
							guildInfo.SetupBuff();
					}
				}
			}
			else
			{
				CommonOkPopup.Show(GetScript("COMMON_ERROR"), ack.msgStr);
			}
		}

		/// <summary>
		/// Returns minMemberCNT from the game table.
		/// </summary>
		public static int GetGuildMaxUser(Data.Guild gData)
		{
			return infoManager.infoGame.minMemberCNT;
		}

		public static int GetGuardianGrade()
		{
			return GetGuardianGrade(dataManager.myGuild);
		}
		
		/// <summary>
		/// Derives grade 1 to 5 by comparing the guardian level with maxLv of consecutive character
		/// entries starting at guardian_icsn. With maxLv 10, 20, 30 and 40 for icsn to icsn + 3,
		/// level 25 fails the first two checks and stops at the third, giving grade 3, and any
		/// level above 40 gives 5.
		/// </summary>
		public static int GetGuardianGrade(Data.Guild gData)
		{
			if (gData.guardian_level <= infoManager.infoCharacterMap[gData.guardian_icsn].maxLv)
			{
				return 1;
			}
			else if (gData.guardian_level <= infoManager.infoCharacterMap[gData.guardian_icsn + 1].maxLv)
			{
				return 2;
			}
			else if (gData.guardian_level <= infoManager.infoCharacterMap[gData.guardian_icsn + 2].maxLv)
			{
				return 3;
			}
			else if (gData.guardian_level <= infoManager.infoCharacterMap[gData.guardian_icsn + 3].maxLv)
			{
				return 4;
			}
			else
			{
				return 5;
			}
		}
		
		/// <summary>
		/// Base HP of the guild guardian at its current level, taken from its character entry
		/// through CharacterUtil.
		/// </summary>
		public static int GetGuardianHP(Data.Guild gData)
		{
			Info.InfoCharacter info = infoManager.infoCharacterMap[gData.guardian_icsn];

			return CharacterUtil.GetCharHp(info, gData.guardian_level);
		}
		
		/// <summary>
		/// GetGuardianAtk1 to 4 return the earth, fire, air and water parts of the base attack at
		/// the guardian's level, each truncated to int.
		/// </summary>
		public static int GetGuardianAtk1(Data.Guild gData)
		{
			Info.InfoCharacter info = infoManager.infoCharacterMap[gData.guardian_icsn];
			
			return (int)CharacterUtil.GetBaseAtk(info, gData.guardian_level).earth;
		}
		
		public static int GetGuardianAtk2(Data.Guild gData)
		{
			Info.InfoCharacter info = infoManager.infoCharacterMap[gData.guardian_icsn];
			
			return (int)CharacterUtil.GetBaseAtk(info, gData.guardian_level).fire;
		}
		
		public static int GetGuardianAtk3(Data.Guild gData)
		{
			Info.InfoCharacter info = infoManager.infoCharacterMap[gData.guardian_icsn];
			
			return (int)CharacterUtil.GetBaseAtk(info, gData.guardian_level).air;
		}
		
		public static int GetGuardianAtk4(Data.Guild gData)
		{
			Info.InfoCharacter info = infoManager.infoCharacterMap[gData.guardian_icsn];
			
			return (int)CharacterUtil.GetBaseAtk(info, gData.guardian_level).water;
		}

		/// <summary>
		/// Looks up a member by usn and returns their ihsn, or 0 when the entry read is null.
		/// </summary>
		public static int GetMainChar(int usn)
		{
			Data.GuildUser gu = dataManager.myGuildUserMap[usn];
			if (gu == null) return 0;
			
			return gu.ihsn;
		}

		/// <summary>
		/// Same lookup as GetMainChar, returning the member's nick or an empty string.
		/// </summary>
		public static string GetUserID(int usn)
		{
			Data.GuildUser gu = dataManager.myGuildUserMap[usn];
			if (gu == null) return string.Empty;
			
			return gu.nick;
		}

		/// <summary>
		/// Fills the news template with to_nick as {0}, rsn as {1} and rstr as {2}, then prefixes
		/// the creation time and " : ". A null news item or a null template row gives an empty
		/// string without the time prefix.
		/// </summary>
		public static string GetNewsString(Data.GuildNews gnData)
		{
			string retStr = string.Empty;
			if (gnData == null) return retStr;

			Info.InfoGuildNews info = infoManager.infoGuildNewsMap[gnData.ignsn];
			if (info == null) return retStr;

			retStr = string.Format(info.msg, gnData.to_nick, gnData.rsn, gnData.rstr);

			return Formatter.YMDHMS_Ex(gnData.create_time) + " : " + retStr;
		}

		/// <summary>
		/// True while the loaded battle's end_time is still ahead of TimeUtil.now; false when
		/// myGuildBattle tests false or the end time has been reached.
		/// </summary>
		public static bool IsGuardianBattleTime()
		{
			if (!dataManager.myGuildBattle)
				return false;

			int dt = dataManager.myGuildBattle.end_time - TimeUtil.now;

			if (dt > 0)
				return true;

			return false;
		}

		public static bool IsMyGuardianBattleTime(Data.GuardianBattle gb)
		{
			if (gb == null) return false;
			if (gb.state != "BATTLE") return false;
			
			return false;
		}

        /// <summary>
        /// Used when the server says the user is no longer in a guild: zeroes the user's gsn,
        /// clears the guild and member data, and opens the main UI after the error popup is
        /// dismissed. Loaders that take this path do not invoke their OnLoad.
        /// </summary>
        public static void NoGuildError(string msg)
        {
            dataManager.myUser.gsn = 0;
            UtilBase.dataManager.myGuild.Clear();
            UtilBase.dataManager.myGuildUserMap.Clear();

            CommonOkPopup.Show(UtilBase.GetScript("COMMON_ERROR"), msg, delegate(GameObject go)
                {
                    uiManager.OpenUI(UIManager.State.Main);
                });
        }

        /// <summary>
        /// Formats a date as eight digits, year then month then day, with no separators.
        /// </summary>
        public static string GetDayString(DateTime time)
        {
            return time.ToString("yyyyMMdd");
        }

		public static bool IsMyGuardianBattleTime(Data.GuardianBattleApply gba)
		{
			if (gba == null) return false;

			return false;
		}

		public static string GetRemainTimeString(Data.GuardianBattle gb)
		{
			if (gb == null) return string.Empty;
			return string.Empty;
		}

		/// <summary>
		/// Wraps the next start hour from GetNextBattleTime into the GUILD_BATTLE_NEXT_TIME script
		/// text.
		/// </summary>
		public static string GetNextBattleTimeString(Info.InfoGuildBattle igb)
		{
			int next_time = GetNextBattleTime(igb);
			
			return UtilBase.FormatScript("GUILD_BATTLE_NEXT_TIME", next_time.ToString());
		}

		/// <summary>
		/// Returns the first of the four configured start hours that is later than the current
		/// server hour, wrapping to the first hour after the last one. With hours 10, 14, 18 and
		/// 22, hour 15 gives 18, hour 14 also gives 18 because the compare is strict, and hour 23
		/// gives 10. The hours are checked in order, so they must ascend for this to pick the
		/// nearest one.
		/// </summary>
		public static int GetNextBattleTime(Info.InfoGuildBattle igb)
		{
			DateTime now = TimeUtil.GetServerNowDateTime();
			int next_time = 0;

			if (now.Hour < igb.battle_start_hour1)
				next_time = igb.battle_start_hour1;
			else if (now.Hour < igb.battle_start_hour2)
				next_time = igb.battle_start_hour2;
			else if (now.Hour < igb.battle_start_hour3)
				next_time = igb.battle_start_hour3;
			else if (now.Hour < igb.battle_start_hour4)
				next_time = igb.battle_start_hour4;
			else
				next_time = igb.battle_start_hour1; // 내일 첫번째 타임.

			return next_time;
		}

		/// <summary>
		/// Same checks as GetNextBattleTime but returns the slot number 1 to 4 instead of the hour;
		/// the slot numbers match the step digit that IsBattleApplied decodes.
		/// </summary>
		public static int GetNextBattleTimeStep(Info.InfoGuildBattle igb)
		{
			DateTime now = TimeUtil.GetServerNowDateTime();
			int tmp_step = 0;

			if (now.Hour < igb.battle_start_hour1)
				tmp_step = 1;
			else if (now.Hour < igb.battle_start_hour2)
				tmp_step = 2;
			else if (now.Hour < igb.battle_start_hour3)
				tmp_step = 3;
			else if (now.Hour < igb.battle_start_hour4)
				tmp_step = 4;
			else
				tmp_step = 1; // 내일 첫번째 타임.
			
			return tmp_step;
		}

		/// <summary>
		/// Builds the next start as a full date: midnight of the server's current day plus the
		/// chosen hour, or midnight of the next day plus the first hour once the last slot's hour
		/// has been reached.
		/// </summary>
		public static DateTime GetNextBattleTimeStamp(Info.InfoGuildBattle igb)
		{
			DateTime now = TimeUtil.GetServerNowDateTime();
			DateTime retDate = new DateTime(now.Year, now.Month, now.Day, 0, 0, 0);
			
			if (now.Hour < igb.battle_start_hour1)
				retDate = retDate.AddHours(igb.battle_start_hour1);
			else if (now.Hour < igb.battle_start_hour2)
				retDate = retDate.AddHours(igb.battle_start_hour2);
			else if (now.Hour < igb.battle_start_hour3)
				retDate = retDate.AddHours(igb.battle_start_hour3);
			else if (now.Hour < igb.battle_start_hour4)
				retDate = retDate.AddHours(igb.battle_start_hour4);
			else
				retDate = retDate.AddDays(1).AddHours(igb.battle_start_hour1); // 내일 첫번째 타임.

			return retDate;
		}

		/// <summary>
		/// Required experience for one level, read from the guardian level table for levels 1 to
		/// 50; any other level returns -9999.
		/// </summary>
		public static int GetReqExpPerLevel(int level)
		{
			if (level > 0 &&
			    level <= 50)
				return infoManager.infoGuardianLevelMap[level].req_exp;
			else
				return -9999;
		}
		
		/// <summary>
		/// Accumulated experience needed to reach the level, with the same range and the same -9999
		/// result as GetReqExpPerLevel.
		/// </summary>
		public static int GetAccReqExpPerLevel(int level)
		{
			if (level > 0 &&
			    level <= 50)
				return infoManager.infoGuardianLevelMap[level].accreq_exp;
			else
				return -9999;
		}

		/// <summary>
		/// Experience still needed for the next level: that level's accumulated requirement minus
		/// exp. At MAX_LEVEL or above it returns 0.
		/// </summary>
		public static int GetRemainExpForNextLevel(int exp)
		{
			int curLevel = GetCurLevel(exp);
			if (curLevel >= MAX_LEVEL) return 0;
			
			int accReqExp = infoManager.infoGuardianLevelMap[curLevel + 1].accreq_exp;
			return accReqExp - exp;
		}
		
		/// <summary>
		/// Progress inside the current level as a fraction. If the current level starts at 100 and
		/// the next needs req_exp 50 for an accumulated 150, exp 120 leaves 30, so the ratio is (50
		/// - 30) / 50 = 0.4. MAX_LEVEL returns 1.
		/// </summary>
		public static float GetGuardianLevelRatio(int exp)
		{
			int curLevel = GetCurLevel(exp);
			if (curLevel >= MAX_LEVEL) return 1.0f;
			
			int restExp = GetRemainExpForNextLevel(exp);
			int reqExp = infoManager.infoGuardianLevelMap[curLevel + 1].req_exp;
			
			return (float)(reqExp - restExp) / (float)reqExp;
		}
		
		/// <summary>
		/// Scans from MAX_LEVEL down to 1 and stops at the first level whose accumulated
		/// requirement exp meets, returning that row's level field; exp below every requirement
		/// gives 1. With totals 0, 100 and 150 for levels 1 to 3, exp 120 stops at level 2.
		/// </summary>
		public static int GetCurLevel(int exp)
		{
			int curLevel = 1;
			for (int i = MAX_LEVEL; i > 0; i--)
			{
				int accReqExp = infoManager.infoGuardianLevelMap[i].accreq_exp;
				if (exp >= accReqExp)
				{
					curLevel = infoManager.infoGuardianLevelMap[i].level;
					break;
				}
			}
			
			return curLevel;
		}

		/// <summary>
		/// Same grade rule as GetGuardianGrade(Data.Guild), with the starting character key and the
		/// level passed in.
		/// </summary>
		public static int GetGuardianGrade(int iggsn, int level)
		{
			if (level <= infoManager.infoCharacterMap[iggsn].maxLv)
			{
				return 1;
			}
			else if (level <= infoManager.infoCharacterMap[iggsn + 1].maxLv)
			{
				return 2;
			}
			else if (level <= infoManager.infoCharacterMap[iggsn + 2].maxLv)
			{
				return 3;
			}
			else if (level <= infoManager.infoCharacterMap[iggsn + 3].maxLv)
			{
				return 4;
			}
			else
			{
				return 5;
			}
		}

		/// <summary>
		/// Battle table row for the current guild's guardian grade; the grade is the key, so rows 1
		/// to 5 are read.
		/// </summary>
		public static Info.InfoGuardianBattle GetInfoGuardianBattle()
		{
			int grade = GetGuardianGrade();
			
			return infoManager.infoGuardianBattleMap[grade];
		}

		/// <summary>
		/// Battle cash cost from the row for the current grade, falling back to 20 when the row is
		/// null; GetBattleCost follows the same pattern with a fallback of 60.
		/// </summary>
		public static int GetBattleGC()
		{
			int consume_cash = 20;

			Info.InfoGuardianBattle igb = GetInfoGuardianBattle();
			if (igb != null)
				consume_cash = igb.battleGC;
			
			return consume_cash;
		}

		public static int GetBattleCost()
		{
			int consume = 60;
			
			Info.InfoGuardianBattle igb = GetInfoGuardianBattle();
			if (igb != null)
				consume = igb.battleCost;
			
			return consume;
		}
		
		/// <summary>
		/// Picks the highest combo tier the battle's member count reaches, checking tier 4 down to
		/// tier 1; below tier 1, or without a row, the multiplier stays 1. With tier thresholds 2,
		/// 4, 6 and 8 and 5 members, tier 2's ratio is used.
		/// </summary>
		public static float GetComboBonus()
		{
			float bonus_ratio = 1f;
			int member_cnt = dataManager.myGuildBattle.member_cnt;
			
			Info.InfoGuardianBattle igb = GetInfoGuardianBattle();
			if (igb != null)
			{
				if (member_cnt >= igb.comboAtkBonus4Member)
					bonus_ratio = igb.comboAtkBonus4Ratio;
				else if (member_cnt >= igb.comboAtkBonus3Member)
					bonus_ratio = igb.comboAtkBonus3Ratio;
				else if (member_cnt >= igb.comboAtkBonus2Member)
					bonus_ratio = igb.comboAtkBonus2Ratio;
				else if (member_cnt >= igb.comboAtkBonus1Member)
					bonus_ratio = igb.comboAtkBonus1Ratio;
			}
			
			return bonus_ratio;
		}

		/// <summary>
		/// Prefers a custom guardian title; an empty title falls back to the name of the guardian's
		/// character entry, and a null guild or entry yields an empty string.
		/// </summary>
		public static string GetMyGuardianName()
		{
			if (dataManager.myGuild == null) return string.Empty;
			
			if (dataManager.myGuild.guardian_title != string.Empty)
				return dataManager.myGuild.guardian_title;
			
			Info.InfoCharacter info_char = infoManager.infoCharacterMap[dataManager.myGuild.guardian_icsn];
			if (info_char != null)
				return info_char.name;

			return string.Empty;
		}

		/// <summary>
		/// Returns the server's year followed by a two-digit month, so month 3 becomes the year
		/// then "03".
		/// </summary>
		public static string GetCurMonth()
		{
			DateTime time = TimeUtil.GetServerNowDateTime();
			return string.Empty + time.Year + (time.Month >= 10 ? string.Empty + time.Month : "0" + time.Month);
		}

		/// <summary>
		/// Win percentage truncated to two decimals: the integer division runs before the float
		/// division, so 2 wins and 1 loss give 20000 / 3 = 6666, then 66.66, shown as "66.66%". No
		/// games gives "0%".
		/// </summary>
		public static string GetWinRate(int win, int lose)
		{
			if (win + lose == 0) return "0%";

			return string.Format("{0}%", string.Empty + win * 10000 / (win + lose) / 100f);
		}

		/// <summary>
		/// Finds the guardian row whose icsn matches and returns null when none matches or its
		/// iggsn is not positive; otherwise reads the guardian row keyed by icsn and returns the
		/// skill row of its default buff.
		/// </summary>
		public static Info.InfoSkill GetGuildBuff(int icsn)
		{
			int guardian_sn = 0;

			foreach (Info.InfoGuildGuardian ig in infoManager.infoGuildGuardianMap.Values)
			{
				if (ig.icsn == icsn)
				{
					guardian_sn = ig.iggsn;
					break;
				}
			}

			if (guardian_sn <= 0)
				return null;
			
			Info.InfoGuildGuardian guild_char = infoManager.infoGuildGuardianMap[icsn];
			return infoManager.infoSkillMap[guild_char.default_buff_issn];
		}

		/// <summary>
		/// Maps an attribute to its localized name from the script table; any other value gives an
		/// empty string.
		/// </summary>
		public static string SetAttributeString(AttrType attrtype)
		{
			switch (attrtype)
			{
				case AttrType.Fire:
				{
					return UtilBase.GetScript("COMMON_ATTR_FIRE");
				}

				case AttrType.Water:
				{
					return UtilBase.GetScript("COMMON_ATTR_WATER");
				}

				case AttrType.Earth:
				{
					return UtilBase.GetScript("COMMON_ATTR_EARTH");
				}

				case AttrType.Air:
				{
					return UtilBase.GetScript("COMMON_ATTR_AIR");
				}

				default:
					{
						return string.Empty;
					}
			}
		}
		
		/// <summary>
		/// Attack text for a character: the maximum attack of its own attribute times the growth
		/// rate for the type and level, truncated to int and passed to Formatter.Currency, so 1000
		/// at a rate of 1.5 formats 1500.
		/// </summary>
		public static string SetAtkString(Info.InfoCharacter info, int level, CHAR_GROWTH_TYPE type)
		{
			return Formatter.Currency((int)(SetBaseAtkValue(info) * SetCharGrowthRate(type, level)));
		}
		
		/// <summary>
		/// Reads the growth-rate row for the level and returns the column named by type; an
		/// unlisted type returns 0.
		/// </summary>
		public static float SetCharGrowthRate(CHAR_GROWTH_TYPE type, int level)
		{
			switch (type)
			{
				case CHAR_GROWTH_TYPE.TYPE_1:
				{
					return infoManager.infoCharacterGrowthRateMap[level].type1;
				}
					
				case CHAR_GROWTH_TYPE.TYPE_2:
				{
					return infoManager.infoCharacterGrowthRateMap[level].type2;
				}
					
				case CHAR_GROWTH_TYPE.TYPE_3:
				{
					return infoManager.infoCharacterGrowthRateMap[level].type3;
				}
					
				default:
					{
						return 0;
					}
			}
		}
		
		/// <summary>
		/// Returns the character's maximum attack for its own attribution; any other attribution
		/// returns 0.
		/// </summary>
		public static int SetBaseAtkValue(Info.InfoCharacter info)
		{
			switch (info.attribution)
			{
				case AttrType.Fire:
				{
					return info.maxFireAtk;
				}
					
				case AttrType.Water:
				{
					return info.maxWaterAtk;
				}
					
				case AttrType.Earth:
				{
					return info.maxEarthAtk;
				}
					
				case AttrType.Air:
				{
					return info.maxAirAtk;
				}

				default:
					{
						return 0;
					}
			}
		}
		
		/// <summary>
		/// Same mapping as SetAttributeString but for icon keys, also resolved through GetScript.
		/// </summary>
		public static string SetAttributeIcon(AttrType attr)
		{
			switch (attr)
			{
				case AttrType.Fire:
				{
					return UtilBase.GetScript("ico_atk_fire");
				}
					
				case AttrType.Water:
				{
					return UtilBase.GetScript("ico_atk_water");
				}
					
				case AttrType.Earth:
				{
					return UtilBase.GetScript("ico_atk_earth");
				}
					
				case AttrType.Air:
				{
					return UtilBase.GetScript("ico_atk_air");
				}

				default:
					{
						return string.Empty;
					}
			}
		}
		
		/// <summary>
		/// Fills snArr with, for each attribute, the key of a character entry whose growth type is
		/// GROWTHTYPE_GDG and whose minLv is 1. When several entries match one attribute, the last
		/// one visited is kept; attributes without a match are left as they were.
		/// </summary>
		public static void SetGuardianSN(ref SafeDictionary<AttrType, int> snArr)
		{
			foreach (KeyValuePair<int, Info.InfoCharacter> iter in infoManager.infoCharacterMap)
			{
				if (iter.Value.growthType == CharacterUtil.GROWTHTYPE_GDG &&
				    iter.Value.minLv == 1)
				{
					if (iter.Value.attribution == AttrType.Earth)
						snArr[AttrType.Earth] = iter.Key;
					else if (iter.Value.attribution == AttrType.Fire)
						snArr[AttrType.Fire] = iter.Key;
					else if (iter.Value.attribution == AttrType.Air)
						snArr[AttrType.Air] = iter.Key;
					else if (iter.Value.attribution == AttrType.Water)
						snArr[AttrType.Water] = iter.Key;
				}
			}
		}

		/// <summary>
		/// Rank by donated spirit where ties share a place: 1 plus the number of other members who
		/// gave strictly more. Spirit 30 against others with 50, 30 and 10 gives rank 2. When the
		/// user's own entry is null, their spirit counts as 0.
		/// </summary>
		public static int GetGiveSpiritRanking()
		{
			int mySpirit = 0;
			Data.GuildUser gd = dataManager.myGuildUserMap[dataManager.GetUSN()];
			
			if (gd != null)
				mySpirit = gd.donate_spirit;

			int ranking = 1;
			foreach (Data.GuildUser iter in dataManager.myGuildUserMap.Values)
			{
				if (iter.usn == dataManager.GetUSN() ||
				    mySpirit >= iter.donate_spirit)
					continue;

				ranking++;
			}

			return ranking;
		}
		
		public static bool CheckIntroduceString(string text)
		{
			if (text.Length < MIN_GUILDINTRODUCE_LENGTH ||
			    text.Length > MAX_GUILDINTRODUCE_LENGTH)
			{
				CommonOkPopup.Show(GetScript("COMMON_CONFIRM"),
				                      UtilBase.FormatScript("GUILD_ERROR_INPUTINTRODUCE", MIN_GUILDINTRODUCE_LENGTH, MAX_GUILDINTRODUCE_LENGTH));
				return false;
			}
			
			return true;
		}

		/// <summary>
		/// Members with non-zero donated spirit, sorted from most to least; GetMyGCDownLate reads
		/// its first positions.
		/// </summary>
		public static List<Data.GuildUser> SetSpiritRankList()
		{
			List<Data.GuildUser> spiritRank = new List<Data.GuildUser>();
			foreach (Data.GuildUser iter in dataManager.myGuildUserMap.Values)
			{
				if (iter.donate_spirit == 0) continue;

				spiritRank.Add(iter);
			}
			
			spiritRank.Sort(SortBySpirit);

			return spiritRank;
		}

		/// <summary>
		/// The comparison is reversed (b against a) so that List.Sort orders by descending spirit.
		/// </summary>
		private static int SortBySpirit(Data.GuildUser a, Data.GuildUser b)
		{ 
			return (b.donate_spirit).CompareTo(a.donate_spirit);
		}

		/// <summary>
		/// Walks at most the first five positions of the spirit ranking (the length of
		/// m_RewardArray), stopping at the user's own position and returning that position's
		/// percentage as a fraction: second place gives 0.4. A user outside those positions, or
		/// with no donation, gets 0.
		/// </summary>
		public static float GetMyGCDownLate()
		{ 
			List<Data.GuildUser> spiritRank = SetSpiritRankList();
			float ticket = 0;

			for (int i = 0; i < m_RewardArray.Length && i < spiritRank.Count; i++)
			{
				ticket = GetGCDownLate(spiritRank[i].usn, i);
				if (ticket != 0) break;
			}

			return ticket;
		}

		/// <summary>
		/// Non-zero only when sn is the current user; rank is a 0-based index into m_RewardArray.
		/// </summary>
		private static float GetGCDownLate(int sn, int rank)
		{ 
			if (sn == dataManager.GetUSN())
				return m_RewardArray[rank] * 0.01f;

			return 0;
		}

		/// <summary>
		/// Loads the guild the user now belongs to: stores gsn, copies the guild record, adds the
		/// user's own member row and reconnects guild chat. When the guild screen is showing, a
		/// join notice appears and dismissing it returns to the main UI.
		/// </summary>
		public static void LoadLoginGuildData()
		{ 
			Msg.Guild.ReqLoginGuildData req = new Msg.Guild.ReqLoginGuildData(dataManager.myUser.usn);
			dataManager.Request(req,
			                    delegate(string serverFile, Msg.Guild.ReqLoginGuildData requestData, string answerData, string error)
			                    {
									Msg.Guild.AnsLoginGuildData ack = Msg.Guild.AnsLoginGuildData.Parse(answerData);		
									if (ack.msgCode > 0)
									{
										dataManager.myUser.gsn = ack.gData.gsn;
										dataManager.myGuild.CopyFrom(ack.gData);
										dataManager.myUser.gsn = ack.gData.gsn;
										if (ack.guData != null)
										{
											dataManager.myGuildUserMap.Add(ack.guData.usn, ack.guData);
										}

										uiManager.headerUI.ChatObj.GetComponent<ChattingMainUI>().ReconnectGuild(0);

										if (uiManager.currentState == UIManager.State.Guild)
										{
											CommonOkPopup.Show(GetScript("COMMON_NOTICE"), 
											                   string.Format(GetScript("GUILD_JOIN_MSG"), 
											              				dataManager.myGuild.title), 
											              				delegate(GameObject go)
											              				{
											                			uiManager.OpenUI(UIManager.State.Main, UIManager.Effect.AnimateEach);
											              				});
										}
									}
									else
									{
										CommonOkPopup.Show(GetScript("COMMON_ERROR"), ack.msgStr);
									}
			                    });
		}

		/// <summary>
		/// Full guild load used before guild screens open. On success the answer's objects replace
		/// myGuild, the member map and the battle data, so references held elsewhere to the old
		/// objects are not updated. OnLoad runs on both success and failure; on failure the static
		/// battle fields are reset but the cached guild data is left as it was.
		/// </summary>
		public static void LoadGuildData(Action OnLoad)
		{ 
			Msg.Guild.ReqGuildData req = new Msg.Guild.ReqGuildData("N");
			dataManager.Request(req,
			                    delegate(string serverFile, Msg.Guild.ReqGuildData requestData, string answerData, string error)
			                    {
									Msg.Guild.AnsGuildData ack = Msg.Guild.AnsGuildData.Parse(answerData);
			                    	if (ack.msgCode > 0)
			                    	{
										GuildUtil.justLoaded = true;
										dataManager.myGuild = ack.gData;
										dataManager.myGuildUserMap = ack.guDataMap;

										if (IsUnknownEmblem(dataManager.myGuild))
										{
											// 무늬가 없는 상태이므로 임의로 기본값을 세팅한다.
											dataManager.myGuild.igefsn = 1;
											dataManager.myGuild.igefcsn = 1;
											dataManager.myGuild.igebsn = 1;
											dataManager.myGuild.igebcsn = 1;
											dataManager.myGuild.igessn = 1;
											dataManager.myGuild.igescsn = 1;
										}

										// Battle data and the opposing guild are replaced
										// together; without an active battle both existing objects
										// are cleared in place.
										if (ack.gbData != null)
										{
											dataManager.myGuildBattle = ack.gbData;
											dataManager.opGuild = ack.enemy_gData;
										}
										else
										{
											dataManager.myGuildBattle.Clear();
											dataManager.opGuild.Clear();
										}

										if (ack.umDataMap != null)
										{
											dataManager.myMail2Map.CopyFrom(ack.umDataMap);
										}

										// Attendance posts a member-reload system message to chat
										// carrying the user's usn and nick.
										isAttend = (ack.is_glogin == "Y");
										if (isAttend)
										{
										    uiManager.headerUI.ChatObj.GetComponent<ChattingMainUI>().SubmitSystemMessage(GuildUtil.CHAT_MSGTYPE_GUILDMEMBERRELOAD,
											                                                                               true, 2,
											                                                                               dataManager.myUser.usn.ToString(), dataManager.myUser.nick);
										}
										GuildUtil.battleApplyInfo = ack.igbsn_step;
										GuildUtil.guildBattleReward = ack.gbrData;
										GuildUtil.guildSeasonReward = ack.gbsrData;

										// Runs after the fields above so the member count and the
										// battle manager match the freshly loaded battle; a null
										// or empty list leaves the previous count.
										OnUpdateBattleUsnStr(ack.gbattle_usn_str);

										if (ack.gbData != null)
										{
											OnUpdateBattleTotalCnt(ack.gbData.total_member_cnt);
										}

										OnLoad();
									}
									else
									{
										GuildUtil.isAttend = false;
										GuildUtil.battleApplyInfo = 0;
										GuildUtil.guildBattleReward = null;
										GuildUtil.guildSeasonReward = null;
										CommonOkPopup.Show(GetScript("COMMON_ERROR"), ack.msgStr);
										OnLoad();
									}
			                    });
		}

		public static bool IsBattleApplied()
		{ 
			bool ret = false;
			if (battleApplyInfo / 10 > TimeUtil.GetServerNowDateTime().Day)
			{
				ret = true;
			}
			else if (battleApplyInfo / 10 == TimeUtil.GetServerNowDateTime().Day)
			{
				Info.InfoGuildBattle currSeason = GetCurrSeason();
				if (currSeason == null) return false;
				
				int tmp_step = (battleApplyInfo % 10);
				int start_hour = 0;
				if (tmp_step == 1)
					start_hour = currSeason.battle_start_hour1;
				else if (tmp_step == 2)
					start_hour = currSeason.battle_start_hour2;
				else if (tmp_step == 3)
					start_hour = currSeason.battle_start_hour3;
				else if (tmp_step == 4)
					start_hour = currSeason.battle_start_hour4;

				if (start_hour > TimeUtil.GetServerNowDateTime().Hour)
				{
					ret = true;
				}
			}

			return ret;
		}

		public static bool IsUnderBattle()
		{ 
			return (dataManager.myGuild.gbsn > 0);
		}

        /// <summary>
        /// Apply-list cache: an answer is reused for 300 seconds of realtimeSinceStartup, and
        /// m_isLoadingApplyList blocks overlapping calls.
        /// </summary>
        public const float m_applyListGetTimeInterval = 300f;
        public static float m_applyListGetTime = 0f;
        public static bool m_isLoadingApplyList = false;
        /// <summary>
        /// Returns at once, without calling OnLoad, while a load is in flight. Otherwise it asks
        /// the server when forced or when the cache is older than the interval, and else calls
        /// OnLoad on the cached map. On failure the map is emptied and the timestamp zeroed so the
        /// next call refetches; the not-in-guild code goes to NoGuildError without OnLoad.
        /// </summary>
        public static void GetGuildApplyList(bool isForceRefresh, Action OnLoad)
        {
            if (m_isLoadingApplyList)
            {
                return;
            }

            m_isLoadingApplyList = true;

            if (isForceRefresh || Time.realtimeSinceStartup > (m_applyListGetTime + m_applyListGetTimeInterval))
            {
                Msg.Guild.ReqGetGuildJoinUser req = new Msg.Guild.ReqGetGuildJoinUser(dataManager.GetUSN());

                dataManager.Request(req,
                                    delegate(string serverFile, Msg.Guild.ReqGetGuildJoinUser requestData, string answerData, string error)
                                    {
                                        Msg.Guild.AnsGetGuildJoinUser ack = Msg.Guild.AnsGetGuildJoinUser.Parse(answerData);
                                        {
                                            if (ack.msgCode > 0)
                                            {
                                                m_applyListGetTime = Time.realtimeSinceStartup;

                                                dataManager.myGuildJoinUserMap = ack.gjuDataMap;

                                                OnLoad();
                                            }
                                            else
                                            {
                                                dataManager.myGuildJoinUserMap = new Data.GuildJoinUserMap();
                                                m_applyListGetTime = 0f;

                                                if (ack.msgCode == MSGCODE_GUILD_NOTUSER)
                                                {
                                                    NoGuildError(ack.msgStr);
                                                }
                                                else
                                                {
                                                    CommonOkPopup.Show(GetScript("COMMON_ERROR"), ack.msgStr);
                                                    OnLoad();
                                                }
                                            }

                                            // Cleared inside the callback, so the busy flag lasts
                                            // until the answer has been handled.
                                            m_isLoadingApplyList = false;
                                        }
                                    }, false, false);
            }
            else
            {
                OnLoad();
                m_isLoadingApplyList = false;
            }
        }

        /// <summary>
        /// Counts join entries that are not invitations, that is, whose is_invite is not "Y".
        /// </summary>
        public static int GetGuildApplyCnt()
        {
            int retCnt = 0;
            foreach (Data.GuildJoinUser iter in dataManager.myGuildJoinUserMap.CastValues())
            {
                if (iter.is_invite == "Y") continue;

                retCnt++;
            }

            return retCnt;
        }

		/// <summary>
		/// Board-list cache state: m_isForceRefresh can be set to force the next call to refetch,
		/// m_oldPage and m_totalItemCnt describe the cached page, and the time and busy flag work
		/// as for the apply list.
		/// </summary>
		public static bool m_isForceRefresh = false;
		public static int m_oldPage = 0;
		public static int m_totalItemCnt = 0;
		public const float m_boardListGetTimeInterval = 300f;
		public static float m_boardListGetTime = 0f;
		public static bool m_isLoadingBoardList = false;
		/// <summary>
		/// Fetches when either force flag is set, the requested page differs from the cached one,
		/// or 300 seconds have passed; otherwise OnLoad runs on the cached posts. A call made while
		/// a load is in flight returns without OnLoad.
		/// </summary>
		public static void GetGuildBoardList(bool isForceRefresh, int page, Action OnLoad)
		{
			if (m_isLoadingBoardList)
			{
				return;
			}

			m_isLoadingBoardList = true;

			if (m_isForceRefresh || isForceRefresh || m_oldPage != page || Time.realtimeSinceStartup > (m_boardListGetTime + m_boardListGetTimeInterval))
			{
				m_isForceRefresh = false;
				Msg.Guild.ReqGetBoardGuild req = new Msg.Guild.ReqGetBoardGuild(page);

				dataManager.Request(req,
				                    delegate(string serverFile, Msg.Guild.ReqGetBoardGuild requestData, string answerData, string error)
				                    {
										Msg.Guild.AnsGetBoardGuild ack = Msg.Guild.AnsGetBoardGuild.Parse(answerData);
										if (ack.msgCode > 0)
				                    	{
											UpdateGuildBoard(ack.gbDataMap, ack.total_cnt, page);
				                    		OnLoad();
				                    	}
				                    	else
				                    	{
											// Resetting with an empty map and page 0 also stamps
											// the current time, so the timestamp is zeroed only
											// afterwards; in the reverse order the failed answer
											// would stay cached for the full interval.
											UpdateGuildBoard(new Data.GuildPostMap(), 0, 0);
				                    		m_boardListGetTime = 0;

											if (ack.msgCode == MSGCODE_GUILD_NOTUSER)
											{
												NoGuildError(ack.msgStr);
											}
											else
											{
												CommonOkPopup.Show(GetScript("COMMON_ERROR"), ack.msgStr);
					                    		OnLoad();
											}
				                    	}

						                m_isLoadingBoardList = false;
				                    });
			}
			else
			{
                OnLoad();
				m_isLoadingBoardList = false;
			}
		}

		/// <summary>
		/// Stores a board page as the cache, with its posts, total count and page number, stamped
		/// with the current time.
		/// </summary>
		public static void UpdateGuildBoard(Data.GuildPostMap gbDataMap, int totalItemCnt, int page)
		{
			m_boardListGetTime = Time.realtimeSinceStartup;
			dataManager.myGuildPostMap = gbDataMap;
			m_totalItemCnt = totalItemCnt;
			m_oldPage = page;
		}

		/// <summary>
		/// True until a successful rank load; setting it back to true makes the next GetGuildRank
		/// call ask the server again.
		/// </summary>
		public static bool m_needUpdateRank = true;
		/// <summary>
		/// Loads the guild ranking for the current season. Without a season in progress OnLoad runs
		/// at once and nothing is requested; on failure the cached ranking is emptied and the flag
		/// stays true, so the next call retries.
		/// </summary>
		public static void GetGuildRank(Action OnLoad)
		{
			if (m_needUpdateRank)
			{
				Info.InfoGuildBattle currSeason = GetCurrSeason();
				if (currSeason == null)
				{
					OnLoad();
					return;
				}

				Msg.Guild.ReqGetGuildRank req = new Msg.Guild.ReqGetGuildRank(currSeason.igbsn, UtilBase.dataManager.myUser.gsn);
				dataManager.Request(req,
				                    delegate(string serverFile, Msg.Guild.ReqGetGuildRank requestData, string answerData, string error)
				                    {
										Msg.Guild.AnsGetGuildRank ack = Msg.Guild.AnsGetGuildRank.Parse(answerData);
										if (ack.msgCode > 0)
				                    	{
											dataManager.myGuildRankMap = ack.grDataMap;
											dataManager.myGuildRank = ack.rank;
											// OnLoad runs before the flag is cleared, so code it
											// calls still sees m_needUpdateRank as true.
											OnLoad();

											m_needUpdateRank = false;
				                    	}
				                    	else
				                    	{
											dataManager.myGuildRankMap.Clear();
											dataManager.myGuildRank = 0;

											if (ack.msgCode == MSGCODE_GUILD_NOTUSER)
											{
												NoGuildError(ack.msgStr);
											}
											else
											{
												CommonOkPopup.Show(GetScript("COMMON_ERROR"), ack.msgStr);
					                    		OnLoad();
											}
				                    	}
				                    });
			}
			else
			{
				OnLoad();
			}
		}

		/// <summary>
		/// Honor cache flag, used like m_needUpdateRank.
		/// </summary>
		public static bool m_needUpdateHonor = true;
		/// <summary>
		/// Same load-once pattern as GetGuildRank, for the honor list and without the season check.
		/// </summary>
		public static void GetGuildHonor(Action OnLoad)
		{
			if (m_needUpdateHonor)
			{
				Msg.Guild.ReqGetGuildHonor req = new Msg.Guild.ReqGetGuildHonor();
				dataManager.Request(req,
				                    delegate(string serverFile, Msg.Guild.ReqGetGuildHonor requestData, string answerData, string error)
				                    {
										Msg.Guild.AnsGetGuildHonor ack = Msg.Guild.AnsGetGuildHonor.Parse(answerData);
										if (ack.msgCode > 0)
				                    	{
											dataManager.myGuildHonorMap = ack.ghDataMap;
											
											OnLoad();

											m_needUpdateHonor = false;
				                    	}
				                    	else
				                    	{
											dataManager.myGuildHonorMap.Clear();

											if (ack.msgCode == MSGCODE_GUILD_NOTUSER)
											{
												NoGuildError(ack.msgStr);
											}
											else
											{
												CommonOkPopup.Show(GetScript("COMMON_ERROR"), ack.msgStr);
					                    		OnLoad();
											}
				                    	}
				                    });
			}
			else
			{
				OnLoad();
			}
		}

		/// <summary>
		/// Also set true by OnEndGuildBattleNtf, so a finished battle makes the next
		/// GetGuildBattleLog call refetch.
		/// </summary>
		public static bool m_needUpdateBattleLog = true;
		/// <summary>
		/// Same load-once pattern for the battle history.
		/// </summary>
		public static void GetGuildBattleLog(Action OnLoad)
		{
			if (m_needUpdateBattleLog)
			{
				Msg.Guild.ReqGuildBattleHistory req = new Msg.Guild.ReqGuildBattleHistory();
				dataManager.Request(req,
				                    delegate(string serverFile, Msg.Guild.ReqGuildBattleHistory requestData, string answerData, string error)
				                    {
										Msg.Guild.AnsGuildBattleHistory ack = Msg.Guild.AnsGuildBattleHistory.Parse(answerData);
										if (ack.msgCode > 0)
				                    	{
											dataManager.myGuildBattleHistoryMap = ack.gbhDataMap;
											
											OnLoad();
				                    	
											m_needUpdateBattleLog = false;
										}
				                    	else
				                    	{
											dataManager.myGuildBattleHistoryMap.Clear();

											if (ack.msgCode == MSGCODE_GUILD_NOTUSER)
											{
												NoGuildError(ack.msgStr);
											}
											else
											{
												CommonOkPopup.Show(GetScript("COMMON_ERROR"), ack.msgStr);
						                    	OnLoad();
											}
				                        }
				                    });
			}
			else
			{
				OnLoad();
			}
		}

		public static Info.InfoGuildGuardianLevel GetInfoLevel(int level)
		{
			return infoManager.infoGuardianLevelMap[level];
		}

		/// <summary>
		/// Experience gained inside the character's current level: its total minus that level's
		/// accumulated requirement; 0 for a null character or level row.
		/// </summary>
		public static int GetCurrentExp(Data.Character chData)
		{
			if (chData == null) return 0;
			
			Info.InfoGuildGuardianLevel info = GetInfoLevel(chData.level);
			if (info == null) return 0;
			
			return chData.exp - info.accreq_exp;
		}
		
		/// <summary>
		/// Span of experience in the character's current level: the next level's accumulated
		/// requirement minus this level's, never below 0. With no next level row the span runs to
		/// int.MaxValue.
		/// </summary>
		public static int GetNextExp(Data.Character chData)
		{
			if (chData == null) return 0;
				
				Info.InfoGuildGuardianLevel info = GetInfoLevel(chData.level);
			if (info == null) return 0;
			
			return Mathf.Max(0, (GetNextAccReqExp(info) - info.accreq_exp));
		}
		
		/// <summary>
		/// Next level's accumulated requirement, or int.MaxValue when the row for level + 1 is
		/// null, so the last level never looks complete.
		/// </summary>
		public static int GetNextAccReqExp(Info.InfoGuildGuardianLevel iggl)
		{
			Info.InfoGuildGuardianLevel info = infoManager.infoGuardianLevelMap[iggl.level + 1];

			if (info == null)
				return int.MaxValue;

			return info.accreq_exp;
		}

		/// <summary>
		/// Progress fraction through the current level, clamped to 0 to 1. A zero span gives
		/// Infinity, mapped to 1, or with zero progress NaN, mapped to 0. With totals 100 and 150
		/// and exp 120 the ratio is 20 / 50 = 0.4.
		/// </summary>
		public static float GetExpRatio(Data.Character chData)
		{
			int exp = chData.exp;
			Info.InfoGuildGuardianLevel info = GetInfoLevel(chData.level);
			
			int lowExp = info.accreq_exp;
			int highExp = GetNextAccReqExp(info);
			float ratio = (float)(exp - lowExp) / (float)(highExp - lowExp);
			
			if (float.IsInfinity(ratio)) ratio = 1;
			else if (float.IsNaN(ratio)) ratio = 0;
			
			ratio = Mathf.Clamp01(ratio);
			
			return ratio;
		}
		
		/// <summary>
		/// Accumulated experience needed for a level, or 0 when its row is null.
		/// </summary>
		public static int GetNeedExp(int level)
		{
			Info.InfoGuildGuardianLevel info = GetInfoLevel(level);
			if (info == null) return 0;
			return info.accreq_exp;
		}

		/// <summary>
		/// True when ihsn is a key of the guild guardian table.
		/// </summary>
		public static bool IsGuardian(int ihsn)
		{
			return infoManager.infoGuildGuardianMap.ContainsKey(ihsn);
		}
		
		/// <summary>
		/// Finds the guardian entry with the same attribute one step higher and builds a character
		/// for it at that character's minimum level; null when no next step exists.
		/// </summary>
		public static Data.Character GetEvolutedGuardian(int ihsn)
		{
			Info.InfoGuildGuardian info = infoManager.infoGuildGuardianMap[ihsn];
			Info.InfoGuildGuardian nextInfo = null;
			
			foreach (Info.InfoGuildGuardian iter in infoManager.infoGuildGuardianMap.Values)
			{
				if (iter.attrtype == info.attrtype &&
				    iter.step == info.step + 1)
				{
					nextInfo = iter;
					break;
				}
			}
			
			if (nextInfo == null)
				return null;
			
			return CharacterUtil.CreateCharacter(nextInfo.icsn, infoManager.infoCharacterMap[nextInfo.icsn].minLv);
		}

		/// <summary>
		/// Cash discount for shortening guardian evolution. The remaining time in seconds is
		/// matched against rows for the guardian's step, (guardian_level - 1) / 10 + 1, so levels 1
		/// to 10 are step 1 and 11 to 20 step 2, whose hour range [min, max) contains it: 5400
		/// seconds falls in a 1 to 2 hour row. No match returns 0.
		/// </summary>
		public static int GetEvolReduceCash()
		{
			int remainTime = dataManager.myGuild.guardian_evol_time - TimeUtil.now;

			foreach (Info.InfoGuildGuardianEvol iter in infoManager.infoGuildGuardianEvolMap.Values)
			{
				if (iter.guardian_step == (dataManager.myGuild.guardian_level - 1) / 10 + 1 &&
				    remainTime >= iter.evol_hour_min * 60 * 60 &&
				    remainTime < iter.evol_hour_max * 60 * 60)
					return iter.evol_hour_d_cash;
			}

			return 0;
		}

		/// <summary>
		/// First battle season whose start and end times contain the present, or null between
		/// seasons; rank loading and IsBattleApplied depend on it.
		/// </summary>
		public static Info.InfoGuildBattle GetCurrSeason()
		{
			foreach (Info.InfoGuildBattle iter in infoManager.infoGuildBattleMap.Values)
			{
				if (TimeUtil.InTime(iter.start_time, iter.end_time))
					return iter;
			}
			
			return null;
		}
		
		/// <summary>
		/// Earliest season start still in the future; with none, the int.MaxValue starting value is
		/// what gets converted.
		/// </summary>
		public static DateTime NextSeasonStartTime()
		{
			int now = TimeUtil.now;
			int retTime = int.MaxValue;

			foreach (Info.InfoGuildBattle iter in infoManager.infoGuildBattleMap.Values)
			{
				if (now < iter.start_time &&
				    iter.start_time < retTime)
					retTime = iter.start_time;
			}

			return TimeUtil.GetServerDateTime(retTime);
		}

		/// <summary>
		/// Day after the most recent season end already passed; with no past season it returns a
		/// fixed default date.
		/// </summary>
		public static DateTime BeforeSeasonEndTime()
		{
			int now = TimeUtil.now;
			int retTime = 0;

			foreach (Info.InfoGuildBattle iter in infoManager.infoGuildBattleMap.Values)
			{
				if (now > iter.end_time &&
				    iter.end_time > retTime)
					retTime = iter.end_time;
			}

			if (retTime > 0)
				return TimeUtil.GetServerDateTime(retTime).AddDays(1);
			else
				return new DateTime(2014, 8, 1);
		}

		/// <summary>
		/// Collects up to two submaster usns in map order, leaving unused slots at 0. The loop
		/// stops after the second, so a third submaster is not written past the array's two slots.
		/// </summary>
		public static int[] GetSubmasterUSN()
		{
			int[] submaster = new int[2];
			int i = 0;

			foreach (Data.GuildUser iter in dataManager.myGuildUserMap.Values)
			{
				if (iter.role == ROLE_SUBMASTER)
				{
					submaster[i++] = iter.usn;
					if (i > 1) break;
				}
			}

			return submaster;
		}

		/// <summary>
		/// First spirit donation row whose rank range includes rank, or null; rank 0, which
		/// GetMyGuildSpiritRank returns for non-donors, matches only a row that covers 0.
		/// GetInfoGuildGoldDonate works the same way for gold.
		/// </summary>
		public static Info.InfoGuildSpiritDonate GetInfoGuildSpiritDonate(int rank)
		{
			foreach (Info.InfoGuildSpiritDonate info in infoManager.infoGuildSpiritDonateMap.Values)
			{
				if (info.rank_min <= rank &&
				    info.rank_max >= rank)
					return info;
			}

			return null;
		}

		public static Info.InfoGuildGoldDonate GetInfoGuildGoldDonate(int rank)
		{
			foreach (Info.InfoGuildGoldDonate info in infoManager.infoGuildGoldDonateMap.Values)
			{
				if (info.rank_min <= rank &&
				    info.rank_max >= rank)
					return info;
			}

			return null;
		}
		
		/// <summary>
		/// Sum of guild tickets for the user's spirit rank and gold rank; a rank with no matching
		/// row adds 0.
		/// </summary>
		public static int GetMyRewardGuildTicketCnt()
		{
			int spiritRank = GetMyGuildSpiritRank();
			int goldRank = GetMyGuildGoldRank();

			Info.InfoGuildSpiritDonate spiritInfo = GetInfoGuildSpiritDonate(spiritRank);
			Info.InfoGuildGoldDonate goldInfo = GetInfoGuildGoldDonate(goldRank);

			int retVal = 0;

			retVal += (spiritInfo == null) ? 0 : spiritInfo.reward_gticket;
			retVal += (goldInfo == null) ? 0 : goldInfo.reward_gticket;

			return retVal;
		}

		/// <summary>
		/// 1-based position of the user after sorting all members by donated spirit descending,
		/// then role descending, then earlier last donation first; 0 when the user is not in the
		/// list or donated nothing. Two members tied at 100 spirit with the same role are ordered
		/// by who donated first.
		/// </summary>
		public static int GetMyGuildSpiritRank()
		{ 
			List<Data.GuildUser> users = new List<Data.GuildUser>();
			foreach (Data.GuildUser iter in dataManager.myGuildUserMap.Values)
			{
				users.Add(iter);
			}
			
			users.Sort(delegate(Data.GuildUser x, Data.GuildUser y)
			           {
							int ret = y.donate_spirit.CompareTo(x.donate_spirit);
							if (ret == 0) ret = y.role.CompareTo(x.role);
							if (ret == 0) ret = x.last_spirit_time.CompareTo(y.last_spirit_time);
					        return ret;
			           });

			int rank = users.IndexOf(dataManager.myGuildUserMap[dataManager.GetUSN()]) + 1;
			int myDonateSpirit = dataManager.myGuildUserMap[dataManager.GetUSN()].donate_spirit;

			if (rank <= 0 || myDonateSpirit <= 0)
				rank = 0;

			return rank;
		}
		
		/// <summary>
		/// Same ranking as GetMyGuildSpiritRank, using donated gold and last gold time.
		/// </summary>
		public static int GetMyGuildGoldRank()
		{ 
			List<Data.GuildUser> users = new List<Data.GuildUser>();
			foreach (Data.GuildUser iter in dataManager.myGuildUserMap.Values)
			{
				users.Add(iter);
			}
			
			users.Sort(delegate(Data.GuildUser x, Data.GuildUser y)
			           {
							int ret = y.donate_gold.CompareTo(x.donate_gold);
							if (ret == 0) ret = y.role.CompareTo(x.role);
							if (ret == 0) ret = x.last_gold_time.CompareTo(y.last_gold_time);
					        return ret;
			           });
			
			int rank = users.IndexOf(dataManager.myGuildUserMap[dataManager.GetUSN()]) + 1;
			int myDonateGold = dataManager.myGuildUserMap[dataManager.GetUSN()].donate_gold;

			if (rank <= 0 || myDonateGold <= 0)
				rank = 0;

			return rank;
		}
		#region Emblem
		/// <summary>
		/// Builds an opaque color from the row's 0 to 255 channel values, so 255, 128, 0 becomes
		/// (1, about 0.502, 0, 1); a null row gives white. The pattern and symbol color helpers
		/// below work the same way.
		/// </summary>
		public static Color GetFlagColor(Info.InfoGuildEmblemFlagColor igefc)
		{ 
			if (igefc == null)
				return Color.white;

			return new Color(igefc.code_red / 255f, igefc.code_green / 255f, igefc.code_blue / 255f, 1);
		}

		public static Color GetPatternColor(Info.InfoGuildEmblemBGColor igebc)
		{ 
			if (igebc == null)
				return Color.white;
			
			return new Color(igebc.code_red / 255f, igebc.code_green / 255f, igebc.code_blue / 255f, 1);
		}

		public static Color GetSymbolColor(Info.InfoGuildEmblemSymColor igesc)
		{ 
			if (igesc == null)
				return Color.white;
			
			return new Color(igesc.code_red / 255f, igesc.code_green / 255f, igesc.code_blue / 255f, 1);
		}

		/// <summary>
		/// Draws flag ids uniformly from 1 to the table's count, since Random.Range excludes the
		/// upper bound for ints, until IsAvailableIGEF accepts one. The ids are expected to run
		/// from 1 without gaps, and at least one must be unlocked for the loop to end. The other
		/// five GetRandom helpers do the same for their tables.
		/// </summary>
		public static int GetRandomIGEFSN()
		{ 
			int igefsn = 0;
			do
			{
				igefsn = UnityEngine.Random.Range(1, infoManager.infoGuildEmblemFlagMap.Count + 1);
			} while (!IsAvailableIGEF(igefsn));

			return igefsn;
		}

		public static int GetRandomIGEFCSN()
		{ 
			int igefcsn = 0;
			do
			{
				igefcsn = UnityEngine.Random.Range(1, infoManager.infoGuildEmblemFlagColorMap.Count + 1);
			} while (!IsAvailableIGEFC(igefcsn));

			return igefcsn;
		}

		public static int GetRandomIGEBSN()
		{ 
			int igebsn = 0;
			do
			{
				igebsn = UnityEngine.Random.Range(1, infoManager.infoGuildEmblemBGMap.Count + 1);
			} while (!IsAvailableIGEB(igebsn));

			return igebsn;
		}

		public static int GetRandomIGEBCSN()
		{ 
			int igebcsn = 0;
			do
			{
				igebcsn = UnityEngine.Random.Range(1, infoManager.infoGuildEmblemBGColorMap.Count + 1);
			} while (!IsAvailableIGEBC(igebcsn));

			return igebcsn;
		}

		public static int GetRandomIGESSN()
		{ 
			int igessn = 0;
			do
			{
				igessn = UnityEngine.Random.Range(1, infoManager.infoGuildEmblemSymMap.Count + 1);
			} while (!IsAvailableIGES(igessn));

			return igessn;
		}

		public static int GetRandomIGESCSN()
		{ 
			int igescsn = 0;
			do
			{
				igescsn = UnityEngine.Random.Range(1, infoManager.infoGuildEmblemSymColorMap.Count + 1);
			} while (!IsAvailableIGESC(igescsn));

			return igescsn;
		}
		
		/// <summary>
		/// A flag id is usable when its row exists and its unlock rule passes; the five checks
		/// below do the same for the other emblem tables.
		/// </summary>
		public static bool IsAvailableIGEF(int igefsn)
		{
			Info.InfoGuildEmblemFlag igef = infoManager.infoGuildEmblemFlagMap[igefsn];
			if (igef == null) return false;

			return IsAvailableEmblem(igef.unlocktype, igef.unlockval);
		}
		
		public static bool IsAvailableIGEFC(int igefcsn)
		{
			Info.InfoGuildEmblemFlagColor igefc = infoManager.infoGuildEmblemFlagColorMap[igefcsn];
			if (igefc == null) return false;
			
			return IsAvailableEmblem(igefc.unlocktype, igefc.unlockval);
		}
		
		public static bool IsAvailableIGEB(int igebsn)
		{
			Info.InfoGuildEmblemBG igeb = infoManager.infoGuildEmblemBGMap[igebsn];
			if (igeb == null) return false;
			
			return IsAvailableEmblem(igeb.unlocktype, igeb.unlockval);
		}
		
		public static bool IsAvailableIGEBC(int igebcsn)
		{
			Info.InfoGuildEmblemBGColor igebc = infoManager.infoGuildEmblemBGColorMap[igebcsn];
			if (igebc == null) return false;
			
			return IsAvailableEmblem(igebc.unlocktype, igebc.unlockval);
		}
		
		public static bool IsAvailableIGES(int igessn)
		{
			Info.InfoGuildEmblemSym iges = infoManager.infoGuildEmblemSymMap[igessn];
			if (iges == null) return false;
			
			return IsAvailableEmblem(iges.unlocktype, iges.unlockval);
		}
		
		public static bool IsAvailableIGESC(int igescsn)
		{
			Info.InfoGuildEmblemSymColor igesc = infoManager.infoGuildEmblemSymColorMap[igescsn];
			if (igesc == null) return false;
			
			return IsAvailableEmblem(igesc.unlocktype, igesc.unlockval);
		}
		
		/// <summary>
		/// Unlock rules: type 0 is always open, while the guild-level, win-count and match-count
		/// types need a guild (gsn above 0) and guardian_level, win, or win plus lose at or above
		/// unlockval. With 12 wins and 8 losses, a match-count rule of 20 passes. Any other type is
		/// locked.
		/// </summary>
		public static bool IsAvailableEmblem(int unlocktype, int unlockval)
		{
			if (unlocktype == EMBLEM_UNLOCK_NONE)
				return true;

			if (unlocktype == EMBLEM_UNLOCK_G_LEVEL)
			{
				if (GuildUtil.dataManager.myUser.gsn <= 0) return false;
				return GuildUtil.dataManager.myGuild.guardian_level >= unlockval;
			}

			if (unlocktype == EMBLEM_UNLOCK_WIN_CNT)
			{
				if (GuildUtil.dataManager.myUser.gsn <= 0) return false;
				return GuildUtil.dataManager.myGuild.win >= unlockval;
			}
			
			if (unlocktype == EMBLEM_UNLOCK_MATCH_CNT)
			{
				if (GuildUtil.dataManager.myUser.gsn <= 0) return false;
				return (GuildUtil.dataManager.myGuild.win + GuildUtil.dataManager.myGuild.lose) >= unlockval;
			}

			return false;
		}

		/// <summary>
		/// Builds the unlock hint from a fixed prefix and a script key named after the type, so
		/// type 2 reads GUILD_EMBLEM_UNLOCK_2, with the value formatted with group separators by
		/// N0. Type 0 gives an empty string.
		/// </summary>
		public static string GetUnlockString(int unlocktype, int unlockvalue)
		{
			if (unlocktype == 0) return string.Empty;
			return GetScript("GUILD_EMBLEM_UNLOCK_PRE") + " " + FormatScript("GUILD_EMBLEM_UNLOCK_" + unlocktype, unlockvalue.ToString("N0"));
		}

		/// <summary>
		/// True when any of the six emblem ids is 0; LoadGuildData then sets all six to 1.
		/// </summary>
		public static bool IsUnknownEmblem(Data.Guild guild)
		{
			if (guild.igefsn == 0) return true;
			if (guild.igefcsn == 0) return true;
			if (guild.igebsn == 0) return true;
			if (guild.igebcsn == 0) return true;
			if (guild.igessn == 0) return true;
			if (guild.igescsn == 0) return true;

			return false;
		}
		#endregion
		#region Item

		/// <summary>
		/// First battle reward row with the given id whose rank range covers rank, or null.
		/// </summary>
		public static Info.InfoGuildBattleReward GetIGBR(int igbrsn, int rank)
		{ 
			foreach (Info.InfoGuildBattleReward iter in infoManager.infoGuildBattleRewardMap.CastValues())
			{ 
				if (iter.igbrsn == igbrsn &&
				    iter.rank_min <= rank &&
				    iter.rank_max >= rank)
					return iter;
			}

			return null;
		}

		/// <summary>
		/// Season reward rows are grouped under igbsrsn; this reads that group and returns its
		/// first row whose rank range covers rank, or null.
		/// </summary>
		public static Info.InfoGuildBattleSeasonReward GetIGBSR(int igbsrsn, int rank)
		{
			
			foreach (Info.InfoGuildBattleSeasonReward iter in infoManager.infoGuildBattleSeasonRewardMap[igbsrsn].CastValues())
			{
				if (iter.rank_min <= rank &&
				    rank <= iter.rank_max)
					return iter;
			}
			
			return null;
		}
		#endregion
		
		/// <summary>
		/// Cash price of the next battle ticket, taken from the first row whose charge-count range
		/// covers the count; a count outside every row costs 1.
		/// </summary>
		public static int GetTicketPrice(int ticketChargeCount)
		{
			int retVal = 1;
			
			foreach (Info.InfoGuildBattleTicket iter in infoManager.infoGuildBattleTicketMap.Values)
			{
				if (iter.gticket_chargecnt_min <= ticketChargeCount &&
				    ticketChargeCount <= iter.gticket_chargecnt_max)
				{
					retVal = iter.d_cash;
					break;
				}
			}
			
			return retVal;
		}

		/// <summary>
		/// Localized role name; any role other than master or submaster reads as normal.
		/// </summary>
		public static string GetRoleText(int role)
		{
			if (role == ROLE_MASTER)
				return UtilBase.GetScript("GUILD_ROLE_MASTER");
			else if (role == ROLE_SUBMASTER)
				return UtilBase.GetScript("GUILD_ROLE_SUBMASTER");
			return UtilBase.GetScript("GUILD_ROLE_NORMAL");
		}

		/// <summary>
		/// Guild buff threshold of at least five members; OnGuildMemberDataReq redraws the buff
		/// panels when a member update crosses it.
		/// </summary>
		public static bool GuildBuffAvailable()
		{
			return dataManager.myGuild.member_cnt >= 5;
		}
	}
}
