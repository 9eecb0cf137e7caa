/*
 * Answers dungeon questions for the UI from static game data (infoManager) and the player's saved
 * state (dataManager). It covers daily key counts and prices, which dungeons are open or in
 * progress, remaining-time text, reward and monster lists, and infinite-dungeon rankings. Opening
 * rules for Normal, Weekday and Surprise dungeons start from a weekday bitmask decoded by
 * WeekdaySumToWeekdayArray, and the server clock decides each check. Ranking results are cached in
 * static fields shared by GetIDungeonRanking and the GetMyIDungeon* readers, and guarded by
 * m_isLoading so only one request runs at a time.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Util
{
	public abstract class DungeonUtil : UtilBase
	{
		/// <summary>
		/// Ranking caches filled by GetIDungeonRanking. Both stay null until the first reply and
		/// are set to empty maps if a request fails.
		/// </summary>
		public static Data.Dungeon.DungeonRankingMap s_allRanking = null;
		public static Data.Dungeon.DungeonRankingMap s_friendRanking = null;
		/// <summary>
		/// Time of the last successful ranking fetch, in seconds since startup. A new fetch happens
		/// once m_rankGetTimeInterval seconds have passed since it.
		/// </summary>
		public static float m_rankGetTime = 0;
		public static float m_rankGetTimeInterval = 60;
		/// <summary>
		/// True while a ranking request is in flight. Further calls to GetIDungeonRanking return at
		/// once without calling their callback.
		/// </summary>
		public static bool m_isLoading = false;

		/// <summary>
		/// The player's own rank and rank ratio, taken from the last successful ranking reply.
		/// </summary>
		public static int s_myIDungeonRank = 0;
		public static float s_myIDungeonRankRate = 0;

		public enum DungeonCategory
		{
			None,
			DC_Normal,
			DC_Event,
			DC_Infinite,
		}

		/// <summary>
		/// These values are compared against the integer dungeontype field, so their order matters:
		/// Normal 0, Surprise 1, EventDungeon 2, Weekday 3.
		/// </summary>
		public enum DungeonType
		{
			Normal,
			Surprise,
			EventDungeon,
			Weekday,
		}

		/// <summary>
		/// The order differs from DungeonType, so the two enums' integer values are not
		/// interchangeable.
		/// </summary>
		public enum EventDungeonType
		{
			Normal,
			Weekday,
			Surprise,
			EventDungeon,
		}

		#region Common
		/// <summary>
		/// Keys refill at the daily reset. If the last key use was before the current reset, the
		/// stored count is stale and the full maximum is returned instead.
		/// </summary>
		public static int GetKeyCnt()
		{
			if (dataManager.myUser.last_dkey_time >= TimeUtil.GetResetTime())
				return dataManager.myUser.dkey;
			return infoManager.infoGame.dungeon_key_max;
		}

		/// <summary>
		/// The price tier is the 1-based number of the next purchase today, clamped to the last
		/// tier. For example, two purchases since reset gives tier 3; with only two tiers it falls
		/// back to tier 2. With no purchase since reset it is tier 1.
		/// </summary>
		public static int GetKeyPrice()
		{
			int buyCnt = 1;
			if (dataManager.myUser.last_dkey_buytime >= TimeUtil.GetResetTime())
				buyCnt = dataManager.myUser.dkey_buycnt + 1;
			if (buyCnt > infoManager.infoChargeDKeyMap.Count)
				buyCnt = infoManager.infoChargeDKeyMap.Count;

			return infoManager.infoChargeDKeyMap[buyCnt].price;
		}

		/// <summary>
		/// Uses the same tier choice as GetKeyPrice. A tier whose imsn is 1 is paid in "CASH"; any
		/// other value means "GOLD".
		/// </summary>
		public static string GetKeyPriceType()
		{
			int buyCnt = 1;
			if (dataManager.myUser.last_dkey_buytime >= TimeUtil.GetResetTime())
				buyCnt = dataManager.myUser.dkey_buycnt + 1;
			if (buyCnt > infoManager.infoChargeDKeyMap.Count)
				buyCnt = infoManager.infoChargeDKeyMap.Count;

			return infoManager.infoChargeDKeyMap[buyCnt].imsn == 1 ? "CASH" : "GOLD";
		}
		#endregion

		/// <summary>
		/// Finds the Normal dungeon the player should continue. Among Normal dungeons open today,
		/// sorted by recommended power and then id, it returns the first one already in progress.
		/// Failing that, it returns the last one in sort order the player has a record for, or null
		/// if there is none.
		/// </summary>
		public static Info.InfoDungeon2 GetLastPlayableNDungeon()
		{
			List<Info.InfoDungeon2> dungeonList = new List<Info.InfoDungeon2>();
			foreach (Info.InfoDungeon2 idn in infoManager.infoDungeon2Map.Values)
			{
				if (idn.dungeontype != (int)DungeonType.Normal)
					continue;
				if (!IsDungeonOpen(idn))
					continue;

				dungeonList.Add(idn);
			}

			dungeonList.Sort(SortNormalDungeonList);

			Info.InfoDungeon2 ncd = null;
			foreach (Info.InfoDungeon2 idn in dungeonList)
			{
				if (dataManager.myDungeonMap.ContainsKey(idn.idsn))
				{
					// A record counts as in progress when is_open is "Y" or the player has moved
					// past room 1.
					if (dataManager.myDungeonMap[idn.idsn].is_open == "Y" || dataManager.myDungeonMap[idn.idsn].last_room_no != 1)
						return idn;
				}
				if (CanPlay(idn))
					ncd = idn;
			}
			return ncd;
		}

		/// <summary>
		/// Returns the first Normal dungeon whose record is open or past room 1, in the map's
		/// enumeration order. Records for other dungeon types are skipped.
		/// </summary>
		public static Info.InfoDungeon2 GetCurrPlayingNDungeon()
		{
			foreach (Data.UserDungeon ud in dataManager.myDungeonMap.Values)
			{
				if (ud.is_open == "Y" || ud.last_room_no > 1)
				{
					Info.InfoDungeon2 tmpIdn = infoManager.infoDungeon2Map[ud.idsn];
					if (tmpIdn != null && tmpIdn.dungeontype == (int)DungeonType.Normal)
						return tmpIdn;
				}
			}
			return null;
		}

		/// <summary>
		/// Looks up the player's record for the dungeon and returns its room at last_room_no. Rooms
		/// are keyed by dungeon id and then by room number.
		/// </summary>
		public static Info.InfoDungeonRoom2 GetCurrPlayingNDungeonRoom(Info.InfoDungeon2 id)
		{
			if (id == null)
				return null;
			Data.UserDungeon ud = dataManager.myDungeonMap[id.idsn];
			if (ud == null)
				return null;
			return infoManager.infoDungeonRoom2Map[ud.idsn][ud.last_room_no];
		}

		/// <summary>
		/// Orders ascending by recommended fighting power, then by id, so that equal powers still
		/// sort the same way every time.
		/// </summary>
		public static int SortNormalDungeonList(Info.InfoDungeon2 x, Info.InfoDungeon2 y)
		{
			int ret = x.rcm_fighting_power.CompareTo(y.rcm_fighting_power);
			if (ret == 0)
				ret = x.idsn.CompareTo(y.idsn);

			return ret;
		}

		/// <summary>
		/// Same as SortNormalDungeonList, but groups by dungeontype first.
		/// </summary>
		public static int SortEventDungeonList(Info.InfoDungeon2 x, Info.InfoDungeon2 y)
		{
			int ret = x.dungeontype.CompareTo(y.dungeontype);
			if (ret == 0)
				ret = x.rcm_fighting_power.CompareTo(y.rcm_fighting_power);
			if (ret == 0)
				ret = x.idsn.CompareTo(y.idsn);

			return ret;
		}

		/// <summary>
		/// Normal dungeons only need today's weekday bit. Weekday and Surprise dungeons also need
		/// the current hour inside [start_hour, end_hour). Event dungeons need now inside
		/// [start_time, end_time) as well as that hour window. Any other type is closed.
		/// </summary>
		public static bool IsDungeonOpen(Info.InfoDungeon2 id)
		{
			if (id == null)
				return false;

			System.DateTime now = TimeUtil.GetServerNowDateTime();

			if (id.dungeontype == (int)DungeonType.Normal)
			{
				int[] weekdaysArray = WeekdaySumToWeekdayArray(id.weekday);
				int weekdaySum = (int)now.DayOfWeek;

				// DayOfWeek runs 0 (Sunday) to 6, so it always indexes the 7-entry array.
				if (weekdaysArray.ElementAtOrDefault(weekdaySum) == 0)
					return false;

				return true;
			}
			else if (id.dungeontype == (int)DungeonType.Weekday
				|| id.dungeontype == (int)DungeonType.Surprise)
			{
				int[] weekdaysArray = WeekdaySumToWeekdayArray(id.weekday);
				int weekdaySum = (int)now.DayOfWeek;

				if (weekdaysArray.ElementAtOrDefault(weekdaySum) == 0)
					return false;
				
				if (id.start_hour <= now.Hour
					&& id.end_hour > now.Hour)
					return true;
			}
			else if (id.dungeontype == (int)DungeonType.EventDungeon)
			{
				System.DateTime startTime = TimeUtil.GetServerDateTime(id.start_time);
				System.DateTime endTime = TimeUtil.GetServerDateTime(id.end_time);
				if (now >= startTime && now < endTime
					&& now.Hour >= id.start_hour && now.Hour < id.end_hour)
					return true;
			}

			return false;
		}

		/// <summary>
		/// Decodes a bitmask so that entry i is non-zero when bit i (DayOfWeek i) is set. For
		/// example, 65 = 64 + 1 gives entries 6 and 0, which are Saturday and Sunday. Bits above 6
		/// make entry 6 larger than 1 but still non-zero.
		/// </summary>
		static int[] WeekdaySumToWeekdayArray(int weekdaySum)
		{
			int[] result = new int[7];
			for (int i = result.Length - 1; i >= 0; --i)
			{
				result[i] = weekdaySum / (int)UnityEngine.Mathf.Pow(2, i);
				weekdaySum = weekdaySum % (int)UnityEngine.Mathf.Pow(2, i);
			}

			return result;
		}

		/// <summary>
		/// Every non-Normal dungeon counts as playable. A Normal one is playable only once the
		/// player has a record for it.
		/// </summary>
		public static bool CanPlay(Info.InfoDungeon2 id)
		{
			if (id.dungeontype != (int)DungeonType.Normal)
				return true;
			return dataManager.myDungeonMap.ContainsKey(id.idsn);
		}

		/// <summary>
		/// A record with cleared_room_no of -1 counts as not played.
		/// </summary>
		public static bool IsPlayedDungeon(Info.InfoDungeon2 id)
		{
			if (dataManager.myDungeonMap.ContainsKey(id.idsn))
			{
				if (dataManager.myDungeonMap[id.idsn].cleared_room_no == -1)
					return false;
				return true;
			}
			return false;
		}

		/// <summary>
		/// Takes the room numbered Count, which is treated as the last room, and returns the cards
		/// from that room's reward chest via GetDropCardList.
		/// </summary>
		public static System.Collections.Generic.Dictionary<int, int> GetLastRoomDropCardList(Info.InfoDungeon2 id)
		{
			System.Collections.Generic.Dictionary<int, int> retDrops = new System.Collections.Generic.Dictionary<int, int>();

			//Last Room Reward Chest
			Info.InfoDungeonRoom2 idr = infoManager.infoDungeonRoom2Map[id.idsn][infoManager.infoDungeonRoom2Map[id.idsn].Count];
			if (idr == null)
				return retDrops;

			Info.InfoDungeonRewardChest2 idrc = infoManager.infoDungeonRewardChest2Map[idr.idrcsn];

			return GetDropCardList(idrc);
		}

		/// <summary>
		/// Collects the up to ten card slots of the chest's treasure package into card id → minimum
		/// level. Slots with id 0 or less are skipped. When an id repeats, the higher level is
		/// kept: slot 1 (5, lv 3) and then slot 4 (5, lv 7) leave 5 → 7, and a later (5, lv 2)
		/// changes nothing.
		/// </summary>
		public static System.Collections.Generic.Dictionary<int, int> GetDropCardList(Info.InfoDungeonRewardChest2 idrc)
		{
			System.Collections.Generic.Dictionary<int, int> retDrops = new System.Collections.Generic.Dictionary<int, int>();

			if (idrc == null)
				return retDrops;

			Info.InfoTreasurePkgCard sunList = infoManager.infoTreasurePkgCardMap[idrc.itpcsn];
			if (sunList == null)
				return retDrops;

			//Card List
			if (sunList.icsn1 > 0)
			{
				if (!retDrops.ContainsKey(sunList.icsn1)
					|| (retDrops.ContainsKey(sunList.icsn1) && retDrops[sunList.icsn1] < sunList.icsn_lv_min1))
				{
					// The key is removed before Add because Add throws on an existing key. Remove
					// does nothing when the key is absent.
					retDrops.Remove(sunList.icsn1);
					retDrops.Add(sunList.icsn1, sunList.icsn_lv_min1);
				}
			}
			if (sunList.icsn2 > 0)
			{
				if (!retDrops.ContainsKey(sunList.icsn2)
					|| (retDrops.ContainsKey(sunList.icsn2) && retDrops[sunList.icsn2] < sunList.icsn_lv_min2))
				{
					retDrops.Remove(sunList.icsn2);
					retDrops.Add(sunList.icsn2, sunList.icsn_lv_min2);
				}
			}
			if (sunList.icsn3 > 0)
			{
				if (!retDrops.ContainsKey(sunList.icsn3)
					|| (retDrops.ContainsKey(sunList.icsn3) && retDrops[sunList.icsn3] < sunList.icsn_lv_min3))
				{
					retDrops.Remove(sunList.icsn3);
					retDrops.Add(sunList.icsn3, sunList.icsn_lv_min3);
				}
			}
			if (sunList.icsn4 > 0)
			{
				if (!retDrops.ContainsKey(sunList.icsn4)
					|| (retDrops.ContainsKey(sunList.icsn4) && retDrops[sunList.icsn4] < sunList.icsn_lv_min4))
				{
					retDrops.Remove(sunList.icsn4);
					retDrops.Add(sunList.icsn4, sunList.icsn_lv_min4);
				}
			}
			if (sunList.icsn5 > 0)
			{
				if (!retDrops.ContainsKey(sunList.icsn5)
					|| (retDrops.ContainsKey(sunList.icsn5) && retDrops[sunList.icsn5] < sunList.icsn_lv_min5))
				{
					retDrops.Remove(sunList.icsn5);
					retDrops.Add(sunList.icsn5, sunList.icsn_lv_min5);
				}
			}
			if (sunList.icsn6 > 0)
			{
				if (!retDrops.ContainsKey(sunList.icsn6)
					|| (retDrops.ContainsKey(sunList.icsn6) && retDrops[sunList.icsn6] < sunList.icsn_lv_min6))
				{
					retDrops.Remove(sunList.icsn6);
					retDrops.Add(sunList.icsn6, sunList.icsn_lv_min6);
				}
			}
			if (sunList.icsn7 > 0)
			{
				if (!retDrops.ContainsKey(sunList.icsn7)
					|| (retDrops.ContainsKey(sunList.icsn7) && retDrops[sunList.icsn7] < sunList.icsn_lv_min7))
				{
					retDrops.Remove(sunList.icsn7);
					retDrops.Add(sunList.icsn7, sunList.icsn_lv_min7);
				}
			}
			if (sunList.icsn8 > 0)
			{
				if (!retDrops.ContainsKey(sunList.icsn8)
					|| (retDrops.ContainsKey(sunList.icsn8) && retDrops[sunList.icsn8] < sunList.icsn_lv_min8))
				{
					retDrops.Remove(sunList.icsn8);
					retDrops.Add(sunList.icsn8, sunList.icsn_lv_min8);
				}
			}
			if (sunList.icsn9 > 0)
			{
				if (!retDrops.ContainsKey(sunList.icsn9)
					|| (retDrops.ContainsKey(sunList.icsn9) && retDrops[sunList.icsn9] < sunList.icsn_lv_min9))
				{
					retDrops.Remove(sunList.icsn9);
					retDrops.Add(sunList.icsn9, sunList.icsn_lv_min9);
				}
			}
			if (sunList.icsn10 > 0)
			{
				if (!retDrops.ContainsKey(sunList.icsn10)
					|| (retDrops.ContainsKey(sunList.icsn10) && retDrops[sunList.icsn10] < sunList.icsn_lv_min10))
				{
					retDrops.Remove(sunList.icsn10);
					retDrops.Add(sunList.icsn10, sunList.icsn_lv_min10);
				}
			}

			return retDrops;
		}

		/// <summary>
		/// Builds monster id → level from the room's four slots, using the same skip and
		/// keep-the-higher-level rule as GetDropCardList.
		/// </summary>
		public static System.Collections.Generic.Dictionary<int, int> GetMonsterList(Info.InfoDungeonRoom2 idr)
		{
			System.Collections.Generic.Dictionary<int, int> retMons = new System.Collections.Generic.Dictionary<int, int>();

			if (idr == null)
				return retMons;

			//Monster List
			if (idr.icsn1 > 0)
			{
				if (!retMons.ContainsKey(idr.icsn1)
					|| (retMons.ContainsKey(idr.icsn1) && retMons[idr.icsn1] < idr.icsn_lv1))
				{
					retMons.Remove(idr.icsn1);
					retMons.Add(idr.icsn1, idr.icsn_lv1);
				}
			}
			if (idr.icsn2 > 0)
			{
				if (!retMons.ContainsKey(idr.icsn2)
					|| (retMons.ContainsKey(idr.icsn2) && retMons[idr.icsn2] < idr.icsn_lv2))
				{
					retMons.Remove(idr.icsn2);
					retMons.Add(idr.icsn2, idr.icsn_lv2);
				}
			}
			if (idr.icsn3 > 0)
			{
				if (!retMons.ContainsKey(idr.icsn3)
					|| (retMons.ContainsKey(idr.icsn3) && retMons[idr.icsn3] < idr.icsn_lv3))
				{
					retMons.Remove(idr.icsn3);
					retMons.Add(idr.icsn3, idr.icsn_lv3);
				}
			}
			if (idr.icsn4 > 0)
			{
				if (!retMons.ContainsKey(idr.icsn4)
					|| (retMons.ContainsKey(idr.icsn4) && retMons[idr.icsn4] < idr.icsn_lv4))
				{
					retMons.Remove(idr.icsn4);
					retMons.Add(idr.icsn4, idr.icsn_lv4);
				}
			}

			return retMons;
		}

		/// <summary>
		/// 진행중인 던전 정보 반환
		/// </summary>
		public static Info.InfoDungeon2 GetDungeonProgress()
		{
			Info.InfoDungeon2 dungeonProgress = null;
			foreach (Data.UserDungeon ud in dataManager.myDungeonMap.Values)
			{
				if (ud.last_room_no == 1 && ud.is_open == "N")
					continue;
				dungeonProgress = infoManager.infoDungeon2Map[ud.idsn];
				break;
			}
			return dungeonProgress;
		}

		/// <summary>
		/// 진행중인 던전룸 정보 반환
		/// </summary>
		public static Info.InfoDungeonRoom2 GetDungeonRoomProgress(Info.InfoDungeon2 id)
		{
			if (id == null)
				return null;
			Data.UserDungeon ud = dataManager.myDungeonMap[id.idsn];
			if (ud == null)
				return null;
			if (ud.is_open == "N" && ud.last_room_no == 1)
				return null;
			return infoManager.infoDungeonRoom2Map[id.idsn][ud.last_room_no];
		}

		/// <summary>
		/// For Weekday dungeons it counts the run of consecutive enabled days starting today, and
		/// returns the time to the end of that run. For example, Tuesday 15:00 with Tue–Thu enabled
		/// gives totalDays 3, so 9h + 2 days. Surprise dungeons return the time until end_hour
		/// today, and Event dungeons the time until end_time. A closed dungeon or any other type
		/// returns zero.
		/// </summary>
		public static System.TimeSpan GetRemainTime(Info.InfoDungeon2 id)
		{
			int[] weekdaysArray = WeekdaySumToWeekdayArray(id.weekday);
			System.DateTime now = TimeUtil.GetServerNowDateTime();
			if (id.dungeontype == (int)DungeonType.Weekday)
			{
				int totalDays = 0;
				int currDay = (int)now.DayOfWeek;
				int startDay = currDay;
				int count = 0;
				// The walk wraps past Saturday to Sunday. It stops on returning to the start day
				// or once count passes 8, so a week with every day enabled cannot loop forever.
				while (weekdaysArray[currDay] > 0)
				{
					totalDays++;
					currDay++;
					if (currDay == startDay)
						break;
					if (currDay >= weekdaysArray.Length)
						currDay = 0;
					count++;
					if (count > 8)
						break;
				}

				if (totalDays > 0)
					return new System.TimeSpan(1, 0, 0, 0) - now.TimeOfDay + new System.TimeSpan(totalDays - 1, 0, 0, 0);
			}
			else if (id.dungeontype == (int)DungeonType.Surprise)
			{
				int currDay = (int)now.DayOfWeek;
				if (weekdaysArray[currDay] > 0 && now.Hour >= id.start_hour && now.Hour < id.end_hour)
					return new System.TimeSpan(id.end_hour, 0, 0) - now.TimeOfDay;
			}
			else if (id.dungeontype == (int)DungeonType.EventDungeon)
			{
				System.DateTime startTime = TimeUtil.GetServerDateTime(id.start_time);
				System.DateTime endTime = TimeUtil.GetServerDateTime(id.end_time);
				if (now >= startTime && now < endTime
					&& now.Hour >= id.start_hour && now.Hour < id.end_hour)
					return endTime - now;
			}

			return new System.TimeSpan(0, 0, 0);
		}

		/// <summary>
		/// With a day or more left it shows only the day count; otherwise it uses zero-padded
		/// HH:MM:SS, e.g. 5h 3m 9s gives "05:03:09".
		/// </summary>
		public static string GetRemainTimeString(System.TimeSpan remainTime)
		{
			string result = string.Empty;
			if (remainTime.Days > 0)
				result = UtilBase.FormatScript("COMMON_DAY", remainTime.Days.ToString());
			else
				result = remainTime.Hours.ToString("D2") + ":" + remainTime.Minutes.ToString("D2") + ":" + remainTime.Seconds.ToString("D2");

			return result;
		}

		public static bool HasChest(int idsn, int currRoomNumber)
		{
			string chestName = string.Empty;
			int chestRoomNumber = 0;
			return HasChest(idsn, currRoomNumber, out chestName, out chestRoomNumber);
		}

		/// <summary>
		/// Walks downward from the room before currRoomNumber to room 1 and reports the nearest
		/// earlier room with a chest (idrcsn &gt; 0). For example, currRoomNumber 5 checks rooms 4,
		/// 3, 2 and then 1. Rooms at or above the current one are never checked.
		/// </summary>
		public static bool HasChest(int idsn, int currRoomNumber, out string chestName, out int chestRoomNumber)
		{
			for (int i = currRoomNumber - 1; i > 0; --i)
			{
				Info.InfoDungeonRoom2 idr = infoManager.infoDungeonRoom2Map[idsn][i];
				if (idr == null)
					continue;
				if (idr.idrcsn > 0)
				{
					chestName = idr.chest_filename;
					chestRoomNumber = i;
					return true;
				}
			}
			chestName = string.Empty;
			chestRoomNumber = 0;
			return false;
		}

		/// <summary>
		/// The stamina cost is read from room 1. It returns 0 for null input or a Normal dungeon.
		/// </summary>
		public static int GetEventDungeonStamina(Info.InfoDungeon2 id)
		{
			Info.InfoDungeonRoom2 idr = GetEventDungeonRoom(id);
			if (idr == null)
				return 0;
			return idr.d_stamina;
		}

		public static Info.InfoDungeonRoom2 GetEventDungeonRoom(Info.InfoDungeon2 id)
		{
			if (id == null)
				return null;

			if (id.dungeontype == (int)DungeonType.Normal)
				return null;

			return infoManager.infoDungeonRoom2Map[id.idsn][1];
		}

		/// <summary>
		/// Because CanPlay accepts every non-Normal dungeon, any such dungeon without a played
		/// record counts as new, whether or not it is open today.
		/// </summary>
		public static bool HasNewDungeon()
		{
			foreach(Info.InfoDungeon2 id in infoManager.infoDungeon2Map.Values)
			{
				if (!CanPlay(id))
					continue;
				if (!IsPlayedDungeon(id))
					return true;
			}

			return false;
		}

		/// <summary>
		/// When the player confirms the popup, the dungeon entrance UI is put back into its
		/// selection state: all popups are closed, the UI is reopened and its door is shut. Nothing
		/// happens if that UI is not in the panel.
		/// </summary>
		public static void TimeOver()
		{
			CommonOkPopup.Show(string.Empty, GetScript("DUNGEON_TIMEOVER_ENTER"), delegate(GameObject go)
			{
				DungeonEntranceUI ui = uiManager.uiPanel.GetComponentInChildren<DungeonEntranceUI>();
				if (ui != null)
				{
					ui.ShowSelectBox(true);

					popupManager.DestroyAllPopup();
					ui.OnOpened();
					ui.SetDoor(false, false);
				}
			});
		}

		#region infinite dungeon

		/// <summary>
		/// Returns the first infinite dungeon whose start/end window contains the current time, in
		/// map enumeration order, or null if none does.
		/// </summary>
		public static Info.InfoInfiniteDungeon GetInfiniteDungeon()
		{
			foreach(Info.InfoInfiniteDungeon d in infoManager.infoInfiniteDungeonMap.Values)
			{
				if (TimeUtil.InTime(d.start_time, d.end_time))
					return d;
			}
			return null;
		}

		#endregion

		#region common infinite dungeon

		public static string GetIDungeonRemainTimeText(Info.InfoInfiniteDungeon iid)
		{
			if (iid == null)
				return string.Empty;

			// end_time and TimeUtil.now are treated as whole seconds on the same clock.
			int remainTime = iid.end_time - TimeUtil.now;

			return GetIDungeonTimeText(remainTime);
		}

		/// <summary>
		/// Empty unless the player has played since the last reset; in that case it shows the time
		/// left until the next reset, one day (86400 s) later.
		/// </summary>
		public static string GetIDungeonResetTimeText()
		{
			if (UtilBase.dataManager.myIDungeon.last_play_time < TimeUtil.GetResetTime())
				return string.Empty;

			int iDungeonResetTime = TimeUtil.GetResetTime() + 86400;
			int remainTime = iDungeonResetTime - TimeUtil.now;

			return GetIDungeonTimeText(remainTime);
		}

		/// <summary>
		/// Splits seconds into day, hour and minute parts and skips the zero ones. For example,
		/// 90061 gives 1 day, 1 hour and 1 minute, with the seconds dropped. Seconds appear only
		/// when the total is under a minute. Zero or negative input gives an empty string.
		/// </summary>
		public static string GetIDungeonTimeText(int remainTime)
		{
			if (remainTime <= 0)
				return string.Empty;

			int sec = remainTime % 60;
			int min = (remainTime % 3600) / 60;
			int hour = (remainTime % 86400) / 3600;
			int day = (remainTime / 86400);

			string remainTimeText = (day > 0 ? UtilBase.FormatScript("COMMON_DAY", day.ToString()) + " " : string.Empty)
				+ (hour > 0 ? UtilBase.FormatScript("COMMON_HOUR", hour.ToString()) + " " : string.Empty)
				+ (min > 0 ? UtilBase.FormatScript("COMMON_MINUTE", min.ToString()) + " " : string.Empty)
				;
			if (string.IsNullOrEmpty(remainTimeText))
				remainTimeText = UtilBase.FormatScript("COMMON_SECOND", sec.ToString());

			return UtilBase.FormatScript("COMMON_REMAIN_POST", remainTimeText);
		}

		/// <summary>
		/// A fresh request is sent only if either cache is missing or the interval has passed.
		/// Otherwise OnLoad gets null, and callers are expected to read the cached statics. On
		/// success the caches, the player's rank, any attached mail and the fetch time are updated
		/// before the flag clears.
		/// </summary>
		public static void GetIDungeonRanking(int iidsn, int count, int offset, System.Action<Data.Dungeon.iDungeonSeasonResult> OnLoad)
		{
			if (m_isLoading)
				return;

			m_isLoading = true;

			if (s_allRanking == null || s_friendRanking == null
				|| UnityEngine.Time.realtimeSinceStartup > m_rankGetTime + m_rankGetTimeInterval)
			{
				Msg.Dungeon.ReqGetIDungeonRanking request = new Msg.Dungeon.ReqGetIDungeonRanking();
				request.iidsn = iidsn;
				request.count = 10;
				request.offset = offset;


				UtilBase.dataManager.Request(request,
				(string serverFile, Msg.Dungeon.ReqGetIDungeonRanking requestData, string answerData, string error) =>
				{
					Msg.Dungeon.AnsGetIDungeonRanking answerClass = Msg.Dungeon.AnsGetIDungeonRanking.Parse(answerData);

					if (answerClass.msgCode > 0)
					{
						s_myIDungeonRank = answerClass.rank;
						s_myIDungeonRankRate = answerClass.rank_ratio;
						s_allRanking = answerClass.drankDataMap;
						s_friendRanking = answerClass.dfrankDataMap;
						if (answerClass.umDataMap != null)
							UtilBase.dataManager.myMail2Map.CopyFrom(answerClass.umDataMap);

						OnLoad(answerClass.dresultData);
						m_rankGetTime = UnityEngine.Time.realtimeSinceStartup;
					}
					else
					{
						CommonOkPopup.Show(UtilBase.GetScript("COMMON_ERROR"), answerClass.msgStr, null);
						// The maps are made non-null so that readers work. The fetch time is reset
						// to 0, so the next call refetches once the interval has passed since
						// startup.
						if (s_allRanking == null)
							s_allRanking = new Data.Dungeon.DungeonRankingMap();
						if (s_friendRanking == null)
							s_friendRanking = new Data.Dungeon.DungeonRankingMap();
						m_rankGetTime = 0;

						OnLoad(null);
					}
					m_isLoading = false;
				}, false, false);
			}
			else
			{
				OnLoad(null);
				m_isLoading = false;
			}
		}

		/// <summary>
		/// Returns 0 when the ranking is not loaded or the player is not listed.
		/// </summary>
		public static int GetMyIDungeonAllRanking()
		{
			if (s_allRanking != null
				&& s_allRanking.ContainsKey(UtilBase.dataManager.GetUSN()))
				return s_allRanking[UtilBase.dataManager.GetUSN()].rank;
			return 0;
		}

		/// <summary>
		/// Returns 1.0 when the player is not listed.
		/// </summary>
		public static float GetMyIDungeonAllRankingRate()
		{
			if (s_allRanking != null
				&& s_allRanking.ContainsKey(UtilBase.dataManager.GetUSN()))
				return s_allRanking[UtilBase.dataManager.GetUSN()].rank_ratio;
			return 1.0f;
		}

		public static int GetMyIDungeonFRanking()
		{
			if (s_friendRanking != null
				&& s_friendRanking.ContainsKey(UtilBase.dataManager.GetUSN()))
				return s_friendRanking[UtilBase.dataManager.GetUSN()].rank;
			return 0;
		}
		#endregion

		#region event dungeon
		public static System.TimeSpan GetRemainTime(Data.UserDungeon userDungeon)
		{
			return new System.TimeSpan(0, 0, 0);
		}

		public static string GetTimeString(System.TimeSpan remainTime)
		{
			string result = string.Empty;
			if (remainTime.Days > 0)
				result = UtilBase.FormatScript("COMMON_DAY", remainTime.Days.ToString());
			else
				result = remainTime.Hours.ToString("D2") + ":" + remainTime.Minutes.ToString("D2") + ":" + remainTime.Seconds.ToString("D2");

			return result;
		}

		/// <summary>
		/// Picks the dungeon image by server weekday. Saturday and Sunday use one of four element
		/// variants chosen at random (Range(0, 4) yields 0–3), and the other days use fixed files.
		/// The texture is activated in the load callback whatever bSuccess is.
		/// </summary>
		public static void GetEventDungeonTexture(UITexture texture)
		{
			System.DayOfWeek dayOfWeek = TimeUtil.GetServerNowDateTime().DayOfWeek;

			string attri = string.Empty;

			int rnd = UnityEngine.Random.Range(0, 4);
			if (rnd == 0)
				attri = "earth";
			else if (rnd == 1)
				attri = "fire";
			else if (rnd == 2)
				attri = "air";
			else
				attri = "water";

			if (dayOfWeek == System.DayOfWeek.Sunday)
			{
				resourceManager.SetImage(texture, "dungeon_sprout3_" + attri + ".png", (filename, bSuccess) =>
				{
					texture.gameObject.SetActive(true);
				});
			}
			else if (dayOfWeek == System.DayOfWeek.Monday)
			{
				resourceManager.SetImage(texture, "dungeon_powder.png", (filename, bSuccess) =>
				{
					texture.gameObject.SetActive(true);
				});
			}
			else if (dayOfWeek == System.DayOfWeek.Tuesday)
			{
				resourceManager.SetImage(texture, "dungeon_str6_fire.png", (filename, bSuccess) =>
				{
					texture.gameObject.SetActive(true);
				});	
			}
			else if (dayOfWeek == System.DayOfWeek.Wednesday)
			{
				resourceManager.SetImage(texture, "dungeon_str6_water.png", (filename, bSuccess) =>
				{
					texture.gameObject.SetActive(true);
				});
			}
			else if (dayOfWeek == System.DayOfWeek.Thursday)
			{
				resourceManager.SetImage(texture, "dungeon_str6_air.png", (filename, bSuccess) =>
				{
					texture.gameObject.SetActive(true);
				});
			}
			else if (dayOfWeek == System.DayOfWeek.Friday)
			{
				resourceManager.SetImage(texture, "dungeon_str6_earth.png", (filename, bSuccess) =>
				{
					texture.gameObject.SetActive(true);
				});
			}
			else if (dayOfWeek == System.DayOfWeek.Saturday)
			{
				resourceManager.SetImage(texture, "dungeon_sprout3_" + attri + ".png", (filename, bSuccess) =>
				{
					texture.gameObject.SetActive(true);
				});
			}
		}
		#endregion
	}
}
