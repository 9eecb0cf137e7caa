/*
 * Reads and updates the local player's achievement state. Definitions come from
 * infoManager.infoAchievementMap, a map of categories that each hold definitions; progress
 * counters live in dataManager.myAchieve and completions live in dataManager.myAchieveCompleteMap,
 * keyed by iasn. Lookups by iasn search every category through GetInfoAchievementByInfoSN, and
 * each definition's ccode string picks the counter field that GetAchieveCnt reads and
 * SetAchieveCnt writes. OnProcessAchieve applies a server result: it records completions stamped
 * with the current time, stores counters and updates the user's apt, and
 * GetRecentCompleteAchievement later orders those completion records by time.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Util
{
	public abstract class AchievementUtil : UtilBase
	{
        public const int IACSN_ALLCAT = 0;
		
		/// <summary>
		/// Returns -1 when no achievement has this iasn, 1 when ccode_val is above val and the
		/// achievement is not complete, and 0 otherwise.
		/// </summary>
		public static int CheckAchievement(int iasn, int val)
        {
			// The definition is looked up here and again below; an unknown iasn returns -1 before
			// any completion check. Example: ccode_val 10 with val 7 and no completion gives 1,
			// while val 10 gives 0.
			if(GetInfoAchievementByInfoSN(iasn)==null)
            {
				return -1;
			}

            var info = GetInfoAchievementByInfoSN(iasn);
            if (info.ccode_val > val && HasAchievementComplete(iasn)==false)
            {
				return 1;
			}
			return 0;
		}
        
        public static bool HasAchievementComplete(int iasn)
        {
			// Completion is judged by a non-null entry from the map's indexer, whereas IsComplete
			// and GetCompleteAchieveByCategory test ContainsKey.
			var complete = dataManager.myAchieveCompleteMap[iasn];
            if (complete != null)
            {
				return true;
			}
			return false;
		}

        public static Info.InfoAchievement GetInfoAchievementByInfoSN(int iasn)
        {
            // Does a linear search across the values CastValues yields. It returns the first
            // match, or null when no definition has this iasn.
            return infoManager.infoAchievementMap.CastValues().FirstOrDefault(info => info.iasn == iasn);
        }

        public static int GetCompleteAchieveByCategory(int iacsn)
        {
            var num = 0;
            // Counts the completed entries in one category, using iacsn as the key into
            // infoAchievementMap.
            foreach (var info in infoManager.infoAchievementMap[iacsn].Values)
            {
				if (dataManager.myAchieveCompleteMap.ContainsKey(info.iasn))
                {
					num ++;
				}
			}
			return num;
		}

        public static bool IsComplete(int iasn)
        {
            return dataManager.myAchieveCompleteMap.ContainsKey(iasn);
        }
		
        public static int GetAchieveCnt(int iasn)
        {
            var info = GetInfoAchievementByInfoSN(iasn);
            if (info == null)
                return 0;

            // Each ccode maps to one counter field, and an unlisted ccode returns 0. SetAchieveCnt
            // must list the same codes with the same fields, or a stored counter will not read
            // back.
            if (info.ccode == "HERO_BUY")
            {
				return dataManager.myAchieve.hero_buy;
			}
            else if (info.ccode == "HERO_UPGRADE")
            {
				return dataManager.myAchieve.hero_upgrade;
			}
            else if (info.ccode == "HERO_FULLUP")
            {
				return dataManager.myAchieve.hero_fullup;
			}
            else if (info.ccode == "MISSION_GOLD")
            {
				return dataManager.myAchieve.mission_gold;
			}
            else if (info.ccode == "MISSION_BOSS")
            {
				return dataManager.myAchieve.mission_boss;
			}
            else if (info.ccode == "FBATTLE")
            {
				return dataManager.myAchieve.fbattle;
			}
            else if (info.ccode == "ARENA")
            {
                return dataManager.myAchieve.arena_battle;
			}
            else if (info.ccode == "ARENATICKET_USE")
            {
                return dataManager.myAchieve.arena_ticket;
			}
            else if (info.ccode == "DUNGEON_DKEY")
            {
				return dataManager.myAchieve.dungeon_dkey;
			}
            else if (info.ccode == "CARD_COLLECTION")
            {
                // CARD_COLLECTION keeps one counter for each ccode_val2 value from 3 to 6; any
                // other value falls out of this branch to the final return of 0.
                if (info.ccode_val2 == 6)
                {
					return dataManager.myAchieve.card_collection6;
				}
                else if (info.ccode_val2 == 5)
                {
					return dataManager.myAchieve.card_collection5;
				}
                else if (info.ccode_val2 == 4)
                {
					return dataManager.myAchieve.card_collection4;
				}
                else if (info.ccode_val2 == 3)
                {
					return dataManager.myAchieve.card_collection3;
				}
			}
            else if (info.ccode == "CARD_EVOLUTION")
            {
				return dataManager.myAchieve.card_evolution;
			}
            else if (info.ccode == "CARD_STRENGTHEN")
            {
				return dataManager.myAchieve.card_strengthen;
			}
            else if (info.ccode == "CARD_SKILL_LVMAX")
            {
				return dataManager.myAchieve.card_skill_lvmax;
			}
            else if (info.ccode == "COMPOSE_GOLD")
            {
				return dataManager.myAchieve.compose_gold;
			}
            else if (info.ccode == "GACHA_FP")
            {
				return dataManager.myAchieve.gacha_fp;
			}
            else if (info.ccode == "GACHA_TICKET")
            {
				return dataManager.myAchieve.gacha_ticket;
			}
            else if (info.ccode == "GACHA_CASH")
            {
				return dataManager.myAchieve.gacha_cash;
			}
            else if (info.ccode == "FRIEND")
            {
				return dataManager.myAchieve.friend;
			}
            else if (info.ccode == "FP_GAIN")
            {
				return dataManager.myAchieve.fp;
			}
            else if (info.ccode == "DONATE_SPIRIT")
            {
				return dataManager.myAchieve.donate_spirit;
			}
            else if (info.ccode == "DONATE_GOLD")
            {
				return dataManager.myAchieve.donate_gold;
			}
            else if (info.ccode == "GBATTLE")
            {
				return dataManager.myAchieve.gbattle;
			}
			return 0;
		}
		
        public static void SetAchieveCnt(int iasn, int cnt)
        {
            var info = GetInfoAchievementByInfoSN(iasn);
            // An unknown iasn, an unlisted ccode, or a CARD_COLLECTION entry whose ccode_val2 is
            // outside 3..6 leaves every counter unchanged.
            if (info == null)
                return;

            if (info.ccode == "HERO_BUY")
            {
                dataManager.myAchieve.hero_buy = cnt;
            }
            else if (info.ccode == "HERO_UPGRADE")
            {
                dataManager.myAchieve.hero_upgrade = cnt;
            }
            else if (info.ccode == "HERO_FULLUP")
            {
                dataManager.myAchieve.hero_fullup = cnt;
            }
            else if (info.ccode == "MISSION_GOLD")
            {
                dataManager.myAchieve.mission_gold = cnt;
            }
            else if (info.ccode == "MISSION_BOSS")
            {
                dataManager.myAchieve.mission_boss = cnt;
            }
            else if (info.ccode == "FBATTLE")
            {
                dataManager.myAchieve.fbattle = cnt;
            }
            else if (info.ccode == "ARENA")
            {
                dataManager.myAchieve.arena_battle = cnt;
            }
            else if (info.ccode == "ARENATICKET_USE")
            {
                dataManager.myAchieve.arena_ticket = cnt;
            }
            else if (info.ccode == "DUNGEON_DKEY")
            {
                dataManager.myAchieve.dungeon_dkey = cnt;
            }
            else if (info.ccode == "CARD_COLLECTION")
            {
                if (info.ccode_val2 == 6)
                {
                    dataManager.myAchieve.card_collection6 = cnt;
                }
                else if (info.ccode_val2 == 5)
                {
                    dataManager.myAchieve.card_collection5 = cnt;
                }
                else if (info.ccode_val2 == 4)
                {
                    dataManager.myAchieve.card_collection4 = cnt;
                }
                else if (info.ccode_val2 == 3)
                {
                    dataManager.myAchieve.card_collection3 = cnt;
                }
            }
            else if (info.ccode == "CARD_EVOLUTION")
            {
                dataManager.myAchieve.card_evolution = cnt;
            }
            else if (info.ccode == "CARD_STRENGTHEN")
            {
                dataManager.myAchieve.card_strengthen = cnt;
            }
            else if (info.ccode == "CARD_SKILL_LVMAX")
            {
                dataManager.myAchieve.card_skill_lvmax = cnt;
            }
            else if (info.ccode == "COMPOSE_GOLD")
            {
                dataManager.myAchieve.compose_gold = cnt;
            }
            else if (info.ccode == "GACHA_FP")
            {
                dataManager.myAchieve.gacha_fp = cnt;
            }
            else if (info.ccode == "GACHA_TICKET")
            {
                dataManager.myAchieve.gacha_ticket = cnt;
            }
            else if (info.ccode == "GACHA_CASH")
            {
                dataManager.myAchieve.gacha_cash = cnt;
            }
            else if (info.ccode == "FRIEND")
            {
                dataManager.myAchieve.friend = cnt;
            }
            else if (info.ccode == "FP_GAIN")
            {
                dataManager.myAchieve.fp = cnt;
            }
            else if (info.ccode == "DONATE_SPIRIT")
            {
                dataManager.myAchieve.donate_spirit = cnt;
            }
            else if (info.ccode == "DONATE_GOLD")
            {
                dataManager.myAchieve.donate_gold = cnt;
            }
            else if (info.ccode == "GBATTLE")
            {
                dataManager.myAchieve.gbattle = cnt;
            }
        }
		
        public static void OnProcessAchieve(Data.AchieveDataMap aDataMap)
        {
            if (aDataMap == null)
                return;

            foreach (var aData in aDataMap.Values)
            {
                // Entries whose iasn has no definition are skipped entirely, so no completion,
                // counter or apt is applied for them.
                var info = GetInfoAchievementByInfoSN(aData.iasn);
                if (info == null)
                    continue;
                
                // A clear shows the banner and writes a completion stamped with TimeUtil.now. This
                // replaces any earlier record for the same iasn and moves it to the front of
                // GetRecentCompleteAchievement.
                if (aData.is_clear == "Y")
                {
                    uiManager.achievementUI.SetBanner(aData.iasn);
                
                    var aComp = new Data.AchieveComplete();
                    aComp.iasn = aData.iasn;
                    aComp.create_time = TimeUtil.now;
                    dataManager.myAchieveCompleteMap[aData.iasn] = aComp;
                }
                
				// The counter is stored whether or not the entry is cleared.
				SetAchieveCnt(aData.iasn, aData.cnt);
                
                // The value written is c_apt, but only when d_apt is positive; with d_apt at 0 or
                // below, the user's apt is left unchanged.
                if (aData.d_apt > 0)
                {
					dataManager.myUser.apt = aData.c_apt;
				}
			}
		}
		
		public static List<int> GetRecentCompleteAchievement(int cnt)
        {
			var compMap = dataManager.myAchieveCompleteMap.Values;
            List<Data.AchieveComplete> compList = new List<Data.AchieveComplete>();
			compList.AddRange(compMap);
			
            // Sorts newest first by create_time and orders equal times by ascending iasn. Example:
            // records (iasn 3, time 5), (iasn 7, time 9) and (iasn 2, time 9) with cnt 2 give [2,
            // 7].
            compList.Sort((x, y) =>
            {
                var ret = y.create_time.CompareTo(x.create_time);
                if (ret == 0)
                {
                    ret = x.iasn.CompareTo(y.iasn);
                }
                return ret;
			});
			
			var ret2 = new List<int>();
            int tmpCnt = 0;
            foreach (var info in compList)
            {
                // A cnt of 0 or below returns an empty list; a cnt above the number of completions
                // returns all of them.
                if (tmpCnt >= cnt)
				{
					break;
				}
				ret2.Add(info.iasn);
				tmpCnt ++;
			}
			return ret2;
		}
		
		public static int GetTotalAchievementCnt()
        {
			var cnt = 0;
            // The total is the sum of the entry counts of every category collection.
            foreach (var cat in infoManager.infoAchievementMap.Values)
            {
				cnt += cat.Count;
			}
			return cnt;
		}

        public static Info.InfoAchievement GetStoryAchieve(int chapterNumber)
        {
            // Reads category key 2 and returns the first definition whose ccode_val2 equals
            // chapterNumber, in the map's iteration order, or null when none matches.
            var achievements = infoManager.infoAchievementMap[2].Values;
            foreach (var achievement in achievements)
            {
                if (achievement.ccode_val2 == chapterNumber)
                    return achievement;
            }
            return null;
        }
	}
}
