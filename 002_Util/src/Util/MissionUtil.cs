/*
 * Answers mission progress questions for the current user by combining mission tables from
 * infoManager with play records from dataManager. Missions form a world → area → mission hierarchy
 * keyed by world serial, area sort and mission sort, with one detail row per difficulty. The
 * CanPlay overloads all reduce to one rule: a mission opens once the previous mission with a
 * detail row at that difficulty is cleared. Clearing means a play count above zero, and IsCleared
 * for an area, world or difficulty checks only its last mission.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Linq;
using Info;
using Data;

namespace Util
{
	public abstract class MissionUtil : UtilBase
	{
		/// <summary>
		/// Values double as integer keys: the difficulty index of the detail and quest maps, and
		/// the choice between cnt1, cnt2 and cnt3 on a user mission record.
		/// </summary>
		public enum Difficulty : int
		{
			Easy = 1,
			Normal = 2,
			Hard = 3,
		}

		#region 마지막으로 플레이한 mission
		public static void GetLastPlayedMissionWorld(out int order, out Difficulty difficulty)
		{
			// PlayerPrefs returns 0 for a missing key, so a user with nothing stored, or a stored
			// order beyond the world count, falls back to world 1.
			int lastWorldOrder = PlayerPrefs.GetInt("LPMW_ORDER_" + dataManager.GetUSN().ToString());
			Difficulty lastDifficulty = Difficulty.Easy;
			if (lastWorldOrder <= 0 || lastWorldOrder > infoManager.infoMissionWorldMap.Count)
				lastWorldOrder = 1;
			int preData = PlayerPrefs.GetInt("LPMW_DIFFICULTY_" + dataManager.GetUSN());
			if (preData > 0 && preData < 4)
				lastDifficulty = (Difficulty)preData;

			order = lastWorldOrder;
			difficulty = lastDifficulty;
		}

		public static void GetLastPlayableMissionWorld(out int order, out Difficulty difficulty)
		{
			int lastWorldOrder = 1;
			Difficulty lastDifficulty = Difficulty.Easy;
			// Difficulties run Easy to Hard, worlds run from 1 until the first closed one, and
			// later hits overwrite earlier ones. For example, Easy worlds 1–3 open and only world
			// 1 open on Normal gives (1, Normal), and with nothing open the result stays (1,
			// Easy).
			for (int i = 1; i <= 3; i++)
			{
				for (int j = 1; j <= infoManager.infoMissionWorldMap.Count; j++)
				{
					if (CanPlay(infoManager.infoMissionWorldMap[j], (Difficulty)i))
					{
						lastWorldOrder = j;
						lastDifficulty = (Difficulty)i;
					}
					else
					{
						break;
					}
				}
			}

			order = lastWorldOrder;
			difficulty = lastDifficulty;
		}

		public static InfoMissionArea2 GetLastPlayableMissionArea(InfoMissionWorld imw, Difficulty difficulty)
		{
			if (imw == null)
				return null;

			// Walks the world's areas from key 1 and returns the first one that is open but not
			// yet cleared; null when every open area is cleared or none is open.
			for (int i = 1; i <= infoManager.infoMissionArea2Map[imw.imwsn].Count; i++)
			{
				InfoMissionArea2 ima = infoManager.infoMissionArea2Map[imw.imwsn][i];
				if (ima == null)
					continue;
				if (CanPlay(ima, difficulty) && !IsCleared(ima, difficulty))
					return ima;
			}
			return null;
		}

		public static bool IsLastPlayableMissionArea(InfoMissionArea2 ima, Difficulty difficulty)
		{
			if (ima == null)
				return false;

			// The next area is looked up by serial number plus one in the raw map; when none
			// exists this area counts as last regardless of its own state.
			InfoMissionArea2 nextIma = infoManager.infoMissionArea2Map_raw[ima.imasn + 1];
			if (nextIma == null)
				return true;

			return CanPlay(ima, difficulty) && !CanPlay(nextIma, difficulty);
		}

		public static bool IsLastMissionInArea(InfoMission2 im, Difficulty difficulty)
		{
			if (im == null)
				return false;

			InfoMissionArea2 ima = infoManager.infoMissionArea2Map.CastValues().FirstOrDefault(info => info.imasn == im.imasn);
			if (ima == null)
				return false;

			return GetLastInfoMission(ima, difficulty) == im;
		}

		public static int GetMissionWorldOrderByInfoMissionSN(int imsn)
		{
			InfoMission2 im = infoManager.infoMission2Map.CastValues().FirstOrDefault(info => info.imsn == imsn);
			if (im == null)
				return 1;
			foreach (InfoMissionArea2 ima in infoManager.infoMissionArea2Map.CastValues())
			{
				if (ima.imasn == im.imasn)
				{
					return infoManager.infoMissionWorldMap[ima.imwsn].sort;
				}
			}
			return 1;
		}
		#endregion

		#region infomission 가져오기
		public static InfoMissionWorld GetInfoMissionWorldByOrder(int order)
		{
			foreach (InfoMissionWorld imw in infoManager.infoMissionWorldMap.Values)
			{
				if (imw.sort == order)
					return imw;
			}
			return null;
		}

		public static InfoMissionArea2 GetInfoMissionAreaByInfoSN(int imasn)
		{
			return infoManager.infoMissionArea2Map.CastValues().FirstOrDefault(info => info.imasn == imasn);
		}

		public static InfoMission2 GetInfoMissionByInfoSN(int imsn)
		{
			return infoManager.infoMission2Map.CastValues().FirstOrDefault(info1 => info1.imsn == imsn);
		}

		public static InfoMissionDetail GetInfoMissionDetailByInfoSN(int imdsn)
		{
			return infoManager.infoMissionDetailMap.CastValues().FirstOrDefault(info1 => info1.imdsn == imdsn);
		}
		#endregion

		#region 마지막에 도달한 infomission 가져오기
		public static InfoMissionWorld GetLastInfoMissionWorld()
		{
			return infoManager.infoMissionWorldMap[infoManager.infoMissionWorldMap.Count];
		}

		public static InfoMissionArea2 GetLastInfoMissionArea(InfoMissionWorld imw)
		{
			if (imw == null)
				return null;
			return infoManager.infoMissionArea2Map[imw.imwsn][infoManager.infoMissionArea2Map[imw.imwsn].Count];
		}

		public static InfoMission2 GetLastInfoMission(InfoMissionArea2 ima, Difficulty difficulty)
		{
			if (ima == null)
				return null;
			// Starts at the area's highest mission key and steps down to the first mission with a
			// detail row at this difficulty. For example, five missions with Hard rows only on 1–3
			// return mission 3, and the result is null once the key reaches 0.
			int idx = infoManager.infoMission2Map[ima.imwsn][ima.sort].Count;
			InfoMission2 im = infoManager.infoMission2Map[ima.imwsn][ima.sort][idx];
			InfoMissionDetail imd = null;
			if (im != null)
			{
				imd = infoManager.infoMissionDetailMap[im.imsn][(int)difficulty];
			}
			while (im == null || imd == null)
			{
				idx--;
				if (idx <= 0)
				{
					return null;
				}
				im = infoManager.infoMission2Map[ima.imwsn][ima.sort][idx];
				if (im != null)
				{
					imd = infoManager.infoMissionDetailMap[im.imsn][(int)difficulty];
				}
			}

			return im;
		}

		public static InfoMission2 GetLastInfoMission(Difficulty difficulty)
		{
			InfoMissionWorld imw = GetLastInfoMissionWorld();
			InfoMissionArea2 ima = GetLastInfoMissionArea(imw);
			return GetLastInfoMission(ima, difficulty);
		}
		#endregion

		#region 다음에 도달해야 할 infomission 가져오기
		public static InfoMission2 GetNextMission(InfoMission2 im, Difficulty difficulty)
		{
			if (im == null)
				return null;

			InfoMissionArea2 ima = GetInfoMissionAreaByInfoSN(im.imasn);
			// Falls back from the next mission in the area, to the first mission of the next area,
			// to the first mission of the first area in the next world by serial; null past the
			// end.
			InfoMission2 nextMission = infoManager.infoMission2Map[ima.imwsn][ima.sort][im.sort + 1];
			if (nextMission == null)
				nextMission = infoManager.infoMission2Map[ima.imwsn][ima.sort + 1][1];
			if (nextMission == null)
				nextMission = infoManager.infoMission2Map[ima.imwsn + 1][1][1];
			if (nextMission == null)
				return null;

			// Missions at their play cap, or with no detail row at this difficulty
			// (PlayedMaxPlayCnt counts that as capped), are skipped by recursing until one is
			// found or the chain ends.
			if (nextMission != null && PlayedMaxPlayCnt(nextMission, difficulty))
			{
				nextMission = GetNextMission(nextMission, difficulty);
			}
			return nextMission;
		}
		#endregion

		#region 진행 상황 (또는 flag)
		public static int GetFinishedQuestCnt(int imasn, Difficulty difficulty)
		{
			InfoMissionArea2 ima = infoManager.infoMissionArea2Map_raw[imasn];
			if (ima == null)
				return 0;
			int count = 0;
			foreach (InfoMission2 im in infoManager.infoMission2Map[ima.imwsn][ima.sort].Values)
			{
				count += GetQuestProgress(im.imsn, difficulty);
			}
			return count;
		}

		public static int GetTotalQuestCnt(int imasn, Difficulty difficulty)
		{
			InfoMissionArea2 ima = infoManager.infoMissionArea2Map_raw[imasn];
			if (ima == null)
				return 0;
			int count = 0;
			foreach (InfoMission2 im in infoManager.infoMission2Map[ima.imwsn][ima.sort].Values)
			{
				InfoMissionDetail imd = infoManager.infoMissionDetailMap[im.imsn][(int)difficulty];
				// A mission adds the size of its quest group only when its detail row names a
				// positive group serial that exists in the quest map.
				if (imd != null && imd.imqgsn > 0 && infoManager.infoMissionQuestMap[infoManager.infoMissionDetailMap[im.imsn][(int)difficulty].imqgsn] != null)
					count += infoManager.infoMissionQuestMap[infoManager.infoMissionDetailMap[im.imsn][(int)difficulty].imqgsn].Count;
			}
			return count;
		}

		public static int GetQuestProgress(int imsn, Difficulty difficulty)
		{
			MissionQuest mq = dataManager.myMissionQuestMap[imsn][(int)difficulty];
			if (mq != null)
				return mq.step;
			return 0;
		}


		#region 플레이 가능 여부
		public static bool CanPlay(Difficulty difficulty)
		{
			if (difficulty == Difficulty.Easy)
				return true;
			return CanPlay(infoManager.infoMissionWorldMap[1], difficulty);
		}

		public static bool CanPlay(InfoMissionWorld imw, Difficulty difficulty)
		{
			if (imw == null)
				return false;
			return CanPlay(infoManager.infoMissionArea2Map[imw.imwsn][1], difficulty);
		}

		public static bool CanPlay(InfoMissionArea2 ima, Difficulty difficulty)
		{
			if (ima == null)
				return false;
			return CanPlay(infoManager.infoMission2Map[ima.imwsn][ima.sort][1], difficulty);
		}

		public static bool CanPlay(InfoMission2 infoMission, Difficulty difficulty)
		{
			if (infoMission == null)
				return false;
			// A mission's status is decided by the mission one serial number earlier, at the same
			// difficulty.
			return CanPlay(infoMission.imsn - 1, (int)difficulty);
		}

		/// <summary>
		/// Walks back by serial to a mission with a detail row at this difficulty and returns
		/// whether it is cleared. Going below serial 1 drops one difficulty and resumes at that
		/// difficulty's last mission, so a first Normal mission with serial 1 opens once the last
		/// Easy mission is cleared. Dropping below Easy, or finding no last mission, means open.
		/// </summary>
		static bool CanPlay(int prevImsn, int difficulty)
		{
			InfoMissionDetail imd = infoManager.infoMissionDetailMap[prevImsn][difficulty];
			while (imd == null)
			{
				prevImsn--;
				if (prevImsn <= 0)
				{
					difficulty--;
					if (difficulty < 1)
						return true;
					InfoMission2 im = GetLastInfoMission((Difficulty)difficulty);
					if (im == null)
						return true;
					prevImsn = im.imsn;
				}
				// Reaching serial 1 on Easy ends the walk as open without looking at its detail
				// row.
				if (prevImsn == 1 && difficulty == 1)
					return true;
				imd = infoManager.infoMissionDetailMap[prevImsn][difficulty];
			}
			return IsCleared(imd);
		}
		#endregion

		#region 클리어 확인
		/// <summary>
		/// A difficulty counts as cleared when the last mission of the last area of the last world
		/// has been played; earlier missions are not checked.
		/// </summary>
		public static bool IsCleared(Difficulty difficulty)
		{
			return IsCleared(GetLastInfoMissionWorld(), difficulty);
		}

		public static bool IsCleared(InfoMissionWorld imw, Difficulty difficulty)
		{
			if (imw == null)
				return false;
			return IsCleared(GetLastInfoMissionArea(imw), difficulty);
		}

		public static bool IsCleared(InfoMissionArea2 ima, Difficulty difficulty)
		{
			if (ima == null)
				return false;
			return IsCleared(GetLastInfoMission(ima, difficulty), difficulty);
		}

		public static bool IsCleared(InfoMission2 im, Difficulty difficulty)
		{
			if (im == null)
				return false;
			return IsCleared(im.imsn, difficulty);
		}

		public static bool IsCleared(int imsn, Difficulty difficulty)
		{
			UserMission um = dataManager.myMissionMap[imsn];
			if (um)
			{
				if (difficulty == Difficulty.Easy && um.cnt1 > 0)
					return true;
				if (difficulty == Difficulty.Normal && um.cnt2 > 0)
					return true;
				if (difficulty == Difficulty.Hard && um.cnt3 > 0)
					return true;
			}
			return false;
		}

		public static bool IsCleared(InfoMissionDetail imd)
		{
			if (imd == null)
				return false;
			return IsCleared(GetInfoMissionByInfoSN(imd.imsn), (Difficulty)imd.difficulty);
		}
		#endregion

		#region 최대 플레이 횟수 도달 여부
		public static bool PlayedMaxPlayCnt(InfoMission2 im, Difficulty difficulty)
		{
			// A missing mission or detail row counts as capped, a max of 0 means no cap, and no
			// user record means not capped. For example, a max of 3 with cnt2 = 3 on Normal
			// returns true.
			if (im == null)
				return true;
			UserMission um = dataManager.myMissionMap[im.imsn];
			InfoMissionDetail imd = infoManager.infoMissionDetailMap[im.imsn][(int)difficulty];
			if (imd == null)
				return true;
			if (imd.play_maxcnt == 0 || um == null)
				return false;
			int cnt = 0;
			if (difficulty == Difficulty.Easy)
				cnt = um.cnt1;
			else if (difficulty == Difficulty.Normal)
				cnt = um.cnt2;
			else if (difficulty == Difficulty.Hard)
				cnt = um.cnt3;
			if (cnt >= imd.play_maxcnt)
				return true;
			return false;
		}
		#endregion

		/// <summary>
		/// imd must not be null; a stage is a boss stage when its monster row gives a boss position
		/// above 0.
		/// </summary>
		public static bool IsBossStage(InfoMissionDetail imd)
		{
			InfoMissionMonster imm = infoManager.infoMissionMonsterMap[imd.imdsn];
			if (imm == null)
				return false;
			return imm.boss_mon_pos > 0;
		}

		#region 몬스터 리스트
		public static Dictionary<int, int> GetMonsterList(InfoMissionDetail imd, out int bossPosition)
		{
			Dictionary<int, int> dic = new Dictionary<int, int>();
			InfoMissionMonster imm = infoManager.infoMissionMonsterMap[imd.imdsn];
			if (imm == null)
			{
				bossPosition = 0;
				return dic;
			}
			// Only monster slots with a positive id are added, keyed by id with its level;
			// Dictionary.Add throws if two slots share an id.
			if (imm.icsn1 > 0)
				dic.Add(imm.icsn1, imm.icsn_lv1);
			if (imm.icsn2 > 0)
				dic.Add(imm.icsn2, imm.icsn_lv2);
			if (imm.icsn3 > 0)
				dic.Add(imm.icsn3, imm.icsn_lv3);
			if (imm.icsn4 > 0)
				dic.Add(imm.icsn4, imm.icsn_lv4);
			bossPosition = imm.boss_mon_pos;
			return dic;
		}
		#endregion

		#region 플레이 카운트 가져오기
		public static int GetPlayCount(InfoMissionDetail imd)
		{
			if (imd == null)
				return 0;
			UserMission um = dataManager.myMissionMap[imd.imsn];
			if (um == null)
				return 0;
			if (imd.difficulty == 1)
				return um.cnt1;
			if (imd.difficulty == 2)
				return um.cnt2;
			if (imd.difficulty == 3)
				return um.cnt3;
			return 0;
		}
		#endregion

		#region 마지막 최종 결전인지
		public static bool IsFinalBattle(InfoMissionDetail imd)
		{
			if (imd == null)
				return false;
			// The final battle is the mission with the highest serial among serials up to 10000;
			// serials above that are left out of the search.
			int maxImsn = 0;
			foreach (InfoMission2 im in infoManager.infoMission2Map.CastValues())
			{
				if (im.imsn > 10000)
					continue;
				if (im.imsn > maxImsn)
					maxImsn = im.imsn;
			}
			return imd.imsn == maxImsn;
		}
		#endregion
		#endregion
	}
}
