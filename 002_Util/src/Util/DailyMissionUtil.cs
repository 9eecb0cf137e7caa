/*
 * Applies daily mission progress to the player's local mission list and checks whether every
 * mission is cleared in the current reset period. Both UpdateDailyMission overloads find the entry
 * by idmsn and set its count. When a mission is cleared, they also stamp the clear time and show
 * an achievement banner.
 */
using UnityEngine;
using System;
using Info;
using Data;

namespace Util
{
	public abstract class DailyMissionUtil : UtilBase
	{
		public enum CCODE
		{
			LOGIN,
			MISSION_WIN,
			ARENA_JOIN,
			MISSION_USEFRIEND,
			COMPOSE_STRENGTHEN,
			DUNGEON,
			GIFT_FP
		}

		public static void UpdateDailyMission(DMissionDataMap udmDataMap)
		{
			if (null != udmDataMap && 0 < udmDataMap.Count)
			{
				foreach (var udm in udmDataMap.Values)
				{
					if (0 >= udm.idmsn) continue;

					for (int i = 0; i < dataManager.myDailyMissionList.Count; i++)
					{
						if (dataManager.myDailyMissionList[i].idmsn == udm.idmsn)
						{
							// The entry is read into a local, updated, then written back at index
							// i; break stops at the first match, and missions missing from the
							// list are ignored.
							DataManager.DailyMissionData tempDM = dataManager.myDailyMissionList[i];
							tempDM.cnt = udm.idmsn_cnt;
							// The clear flag arrives as a string, and only an exact "Y" counts as
							// cleared.
							if (udm.idmsn_is_clear.Equals("Y"))
							{
								tempDM.clearTime = TimeUtil.now;
								uiManager.achievementUI.SetBannerDM(udm.idmsn);
							}

							dataManager.myDailyMissionList[i] = tempDM;
							break;
						}
					}
				}
			}
		}

		public static void UpdateDailyMission(int idmsn, int cnt, bool isClear)
		{
			if (0 >= idmsn) return;

			for (int i = 0; i < dataManager.myDailyMissionList.Count; i++)
			{
				if (dataManager.myDailyMissionList[i].idmsn == idmsn)
				{
					DataManager.DailyMissionData tempDM = dataManager.myDailyMissionList[i];
					tempDM.cnt = cnt;
					if (isClear)
					{
						tempDM.clearTime = TimeUtil.now;
						uiManager.achievementUI.SetBannerDM(idmsn);
					}

					dataManager.myDailyMissionList[i] = tempDM;
					break;
				}
			}
		}

		/// <summary>
		/// A mission counts as cleared only if its clearTime is later than the reset time; an empty
		/// list returns true.
		/// </summary>
		public static bool IsAllDMissionClear()
		{
			foreach (var dm in dataManager.myDailyMissionList)
			{
				if (dm.clearTime <= TimeUtil.GetResetTime())
					return false;
			}

			return true;
		}
	}
}
