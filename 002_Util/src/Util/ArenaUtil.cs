/*
 * Arena helpers that share static state. The current season is the first arena definition whose
 * season window contains the present time, and ranking grades are chosen from definitions ordered
 * by iagsn. GetArenaRanking fetches the overall and friend ranking maps from the server and caches
 * them for m_rankGetTimeInterval seconds, while m_isLoading blocks overlapping requests. The my*
 * properties then read the local user's entry, by usn, from those cached maps.
 */
using System.Linq;
using UnityEngine;

namespace Util
{
    public class ArenaUtil : UtilBase
    {
        private static Data.Arena.ArenaRankingMap s_allRanking = null;
        private static Data.Arena.ArenaRankingMap s_friendRanking = null;
        /// <summary>
        /// Holds Time.realtimeSinceStartup at the last successful fetch, and 0 after a failed one.
        /// </summary>
        public static float m_rankGetTime = 0;
        public static float m_rankGetTimeInterval = 60f;
        public static bool m_isLoading = false;
        
        public static Info.InfoArena GetInfoCurrentSeason()
        {
            Info.InfoArena ret = null;

            foreach (var info in infoManager.infoArenaMap.Values)
            {
                if (TimeUtil.InTime(info.seasonStartTime, info.seasonEndTime))
                {
                    ret = info;
                    break;
                }
            }
            return ret;
        }

        public static int GetCurrentSeason()
        {
            var info = GetInfoCurrentSeason();
            return Info.InfoArena.Get_sn(info);
        }

        public static Info.InfoArenaGrade GetRankingGrade(Data.Arena.ArenaRecord arenaRecord)
        {
            return GetRankingGrade(arenaRecord.is_tutorial, arenaRecord.rank, arenaRecord.rank_ratio);
        }

        public static Info.InfoArenaGrade GetRankingGrade(Data.Arena.ArenaSeasonResult arenaSeasonResult)
        {
            // A total_rank of 0 is passed on as tutorial.
            return GetRankingGrade(arenaSeasonResult.total_rank == 0 ? true : false, arenaSeasonResult.total_rank, arenaSeasonResult.total_rank_ratio);
        }

        public static Info.InfoArenaGrade GetRankingGrade(bool isTutorial, int ranking, float rankingRate)
        {
            Info.InfoArena info = GetInfoCurrentSeason();
            Info.InfoArenaGrade ret = null;
            // Truncates a 0..1 ratio to whole percent to compare with each grade's rank_ratio:
            // 0.1234 becomes 12.
            int integerRate = (int)(rankingRate * 100f);

            var infoArenaGradeList = infoManager.infoArenaGradeMap.Values.OrderBy(i => i.iagsn);
            foreach (var infoArenaGrade in infoArenaGradeList)
            {
                ret = infoArenaGrade;
                // For tutorial or unranked input the loop runs to the end, so the result is the
                // grade with the highest iagsn, or null when there are no grades.
                if (isTutorial || ranking <= 0)
                {
                    continue;
                }

                // The first grade whose rank or percentage threshold covers the input wins, and
                // the last grade is returned when none does. Example: with grade 1 at rank 10 and
                // grade 2 at rank_ratio 5, ranking 50 at 0.03 gives 3; grade 1 fails 50 <= 10 and
                // grade 2 passes 3 <= 5.
                if (ret.rank > 0 && ranking <= ret.rank)
                {
                    break;
                }

                if (ret.rank_ratio > 0 && integerRate <= ret.rank_ratio)
                {
                    break;
                }
            }
            return ret;
        }

        public static int GetCosts(Data.Arena.ArenaParty arenaParty)
        {
            // Sums the current total cost of the four party slots; a null party costs 0.
            if (arenaParty == null)
                return 0;

            int ret = 0;
            ret += CharacterUtil.GetCurTotalCost(arenaParty.uhsn1);
            ret += CharacterUtil.GetCurTotalCost(arenaParty.uhsn2);
            ret += CharacterUtil.GetCurTotalCost(arenaParty.uhsn3);
            ret += CharacterUtil.GetCurTotalCost(arenaParty.uhsn4);
            return ret;
        }

        public static Data.Arena.ArenaRankingMap allRanking
        {
            get
            {
                return s_allRanking;
            }
        }

        public static Data.Arena.ArenaRankingMap friendRanking
        {
            get
            {
                return s_friendRanking;
            }
        }

        public static void GetArenaRanking(bool forceUpdate, int count, int offset, System.Action<Data.Arena.ArenaSeasonResult> OnLoad)
        {
            // A call made while a request is running returns without invoking OnLoad, so that
            // caller gets no callback.
            if (m_isLoading)
                return;

            m_isLoading = true;

            // The cached maps are reused while the last success is less than m_rankGetTimeInterval
            // seconds old (60 by default). OnLoad then receives null, and callers read allRanking
            // and friendRanking instead.
            if (forceUpdate == false && s_allRanking != null && s_friendRanking != null
                && Time.realtimeSinceStartup <= m_rankGetTime + m_rankGetTimeInterval)
            {
                OnLoad(null);
                m_isLoading = false;
                return;
            }

            var req = new Msg.Arena.ReqGetArenaRanking();
            req.season = GetCurrentSeason();
            req.count = count;
            req.offset = offset;

            dataManager.Request(req, delegate(string serverFile, Msg.Arena.ReqGetArenaRanking requestData, string answerData, string error)
            {
                var ansGetArenaRankingBase = Msg.Arena.AnsGetArenaRanking.Parse(answerData);
                if(ansGetArenaRankingBase.msgCode > 0)
                {
                    s_allRanking = ansGetArenaRankingBase.arankDataMap;
                    s_friendRanking = ansGetArenaRankingBase.afrankDataMap;

                    if (ansGetArenaRankingBase.umDataMap != null)
                        dataManager.myMail2Map.CopyFrom(ansGetArenaRankingBase.umDataMap);

                    // OnLoad runs before the timestamp is set and before m_isLoading is cleared.
                    OnLoad(ansGetArenaRankingBase.aresultData);
                    m_rankGetTime = Time.realtimeSinceStartup;
                }
                else
                {
                    CommonOkPopup.Show(GetScript("COMMON_ERROR"), ansGetArenaRankingBase.msgStr);

                    // Empty maps replace missing ones, so the my* properties and later cache
                    // checks see non-null maps after a failure.
                    if (s_allRanking == null)
                        s_allRanking = new Data.Arena.ArenaRankingMap();
                    if (s_friendRanking == null)
                        s_friendRanking = new Data.Arena.ArenaRankingMap();

                    // With the timestamp at 0, the cache check passes only while
                    // realtimeSinceStartup is within the interval after startup; after that, calls
                    // fetch again.
                    m_rankGetTime = 0;
                    OnLoad(null);
                }
                m_isLoading = false;
            });
        }

        public static int myTotalRanking
        {
            get
            {
                if (s_allRanking == null)
                    return 0;
                else
                {
                    // Looks up the local user by usn; the ternary yields 0 when the entry tests
                    // false, and the other three properties do the same.
                    var myRanking = s_allRanking[dataManager.usn];
                    return (myRanking ? myRanking.rank : 0);
                }
            }
        }

        public static float myTotalRankingRate
        {
            get
            {
                if (s_allRanking == null)
                    return 0f;
                else
                {
                    var myRanking = s_allRanking[dataManager.usn];
                    return (myRanking ? myRanking.rank_ratio : 0f);
                }
            }
        }

        public static int myFriendRanking
        {
            get
            {
                if (s_friendRanking == null)
                    return 0;
                else
                {
                    var myRanking = s_friendRanking[dataManager.usn];
                    return (myRanking ? myRanking.rank : 0);
                }
            }
        }

        public static float myFriendRankingRate
        {
            get
            {
                if (s_friendRanking == null)
                    return 0f;
                else
                {
                    var myRanking = s_friendRanking[dataManager.usn];
                    return (myRanking ? myRanking.rank_ratio : 0f);
                }
            }
        }
    }
}
