/*
 * Keeps the client-side friend state and helpers. Friend-list refreshes are throttled by a
 * realtime clock. The code decides whether a friend can be battled today and counts gifts sent
 * since the server reset time. It remembers already-seen friend numbers in PlayerPrefs, fetches
 * recommended friends from the server, and builds the sorted helper list for a party.
 * InitOldFriendList lazily loads s_oldFriendList before any read or write of it.
 * UpdateRecommandFDataMap refills dataManager.recommandFDataMap, GetRecommandFList drains it into
 * m_currRFList, and SetPartyRF copies picks from that list into partyRFList.
 */
using System;
using System.Collections.Generic;
using Data;
using UnityEngine;

namespace Util
{
    public abstract class FriendUtil : UtilBase
    {
        public const int CHAT_MSGTYPE_DELETEFRIEND = 18;

        public const int CHAT_MSGTYPE_ACCEPTFRIEND = 14;
        public const int CHAT_MSGTYPE_REQUESTFRIEND = 15;
        public const int CHAT_MSGTYPE_FRIENDLOGIN = 51;
        public const int CHAT_MSGTYPE_REQUESTFRIEND_DECLINE = 52;
        public const int CHAT_MSGTYPE_REQUESTFRIEND_CANCEL = 53;

        /// <summary>
        /// Value of Time.realtimeSinceStartup at the last UpdateFriendList call. Starting at 0
        /// means EnableUpdateListTime stays false until realtime passes 300 seconds; at realtime
        /// 120 the gap is 120, which is not above 300.
        /// </summary>
        public static float LastUpdateFriendListTime = 0;

        public static bool UpdateGiveFP = false;

        private const float UPDATE_FRIEND_LIST_GAP = 300f;

        /// <summary>
        /// Friend numbers already shown to the user, mirrored to PlayerPrefs by SaveOldFriend; the
        /// flag below makes the load from PlayerPrefs happen once per session.
        /// </summary>
        public static List<int> s_oldFriendList = new List<int>();
        public static bool s_initOldFriendList = false;

        public static List<FriendData> s_recommendList = new List<FriendData>();
        private const float s_refreshDuration = 300f; //5분
        /// <summary>
        /// Starting one full period in the past lets the first LoadRecommendFDataMap call after
        /// startup pass the 300-second check without forceUpdate.
        /// </summary>
        private static float s_listLoadTime = -s_refreshDuration;

        /// <summary>
        /// Both lists are cleared at the start of every GetRecommandFList call. m_currRFList is
        /// also the list that method returns, so a caller keeping it sees it change on the next
        /// call.
        /// </summary>
        public static List<FriendData> m_currRFList = new List<FriendData>();
        public static List<FriendData> partyRFList = new List<FriendData>();

        public enum FriendBattleState
        {
            CanBattle,
            AlreadyBattleToday,
            NotLoginToday,

        }

        public static bool EnableUpdateListTime()
        {
            float time = Time.realtimeSinceStartup;
            if (time - LastUpdateFriendListTime > UPDATE_FRIEND_LIST_GAP)
                return true;

            return false;
        }

        public static void UpdateFriendList(Action<bool> onUpdated)
        {
            // The time is stamped right after the request is issued, not in the callback, so the
            // 300-second throttle starts even while the request is pending or if it fails.
            dataManager.UpdateFriendList(onUpdated);

            LastUpdateFriendListTime = Time.realtimeSinceStartup;
        }

        // 친구와 대결 가능한지 조건 체크

        public static bool CanBattle(int fsn)
        {
            FriendData fData = dataManager.fDataMap[fsn];
            return CanBattle(fData);
        }

        public static bool CanBattle(FriendData fData)
        {
            var reaseon = CheckBattle(fData);

            return reaseon == FriendBattleState.CanBattle;
        }

        /// <summary>
        /// Checks run in a fixed order: missing data, then the daily PvP limit, then the 24-hour
        /// login window. Data that tests false is reported as NotLoginToday, not as a separate
        /// state.
        /// </summary>
        public static FriendBattleState CheckBattle(FriendData fData)
        {
            if (!fData)
                return FriendBattleState.NotLoginToday;

            int fSN = fData.f_usn;

            // When TimeUtil.IsDailyFirst returns false for the last PvP time, a battle is refused
            // for today before the login time is looked at.
            if (!TimeUtil.IsDailyFirst(fData.last_pvp_time))
                return FriendBattleState.AlreadyBattleToday;

            // 24시간 지났으면 못함
            int timeGap = TimeUtil.now - fData.last_login_time;   // 타겟의 마지막 로그인에서 현재 시간의 텀
            // 24*60*60 = 86400 seconds. A friend who last logged in 90000 seconds ago is refused;
            // one who logged in 86400 seconds ago still passes, because the test is strictly
            // greater.
            if (timeGap > 24*60*60)
                return FriendBattleState.NotLoginToday;

            return FriendBattleState.CanBattle;
        }

        // 친구 스태미너 보냄 건수
        public static int GetGiveFpCnt()
        {
            int ret = 0;

            foreach (FriendData fData in dataManager.fDataMap.Values)
            {
                // Only gifts stamped at or after the current reset time count, so the total falls
                // back to 0 after each reset without any stored counter being cleared.
                if (fData.fp_gift_time >= TimeUtil.GetResetTime()) // 서버초기화 초기화 
                {
                    ret++;
                }
            }

            return ret;
        }

        public static int GetGiveStaminaStoneCnt()
        {
            // A stored today_es_cnt is ignored when the last gift predates the reset time, so a
            // count from an earlier period reads as 0.
            if (dataManager.myUser.es_gift_time < TimeUtil.GetResetTime())
                return 0;       // 보낸적이 없으면 제한 초기화

            return dataManager.myUser.today_es_cnt;
        }

        //.............. 친구 폐지 기능 시작 .............. //
        public static void InitOldFriendList()
        {
            // After the first load the in-memory list is the working copy; later changes are
            // written back by SaveOldFriend rather than reloaded.
            if (s_initOldFriendList)
                return;
            s_oldFriendList.Clear();
            // Stored as '|'-separated integers under a key per user number. With no saved value,
            // GetString yields an empty string, whose single empty piece fails TryParse, so the
            // list starts empty.
            string[] oldFriendList = PlayerPrefs.GetString("OldFriendList_" + dataManager.GetUSN()).Split('|');
            foreach (string friend in oldFriendList)
            {
                int result = 0;
                if (int.TryParse(friend, out result))
                {
                    s_oldFriendList.Add(result);
                }
            }

            s_initOldFriendList = true;
        }

        /// <summary>
        /// Has a side effect: an unseen number returns true once and is registered at once, so a
        /// second call for the same number returns false.
        /// </summary>
        public static bool IsNewFriend(int fusn)
        {
            InitOldFriendList();
            bool b_new = false;

            if (!s_oldFriendList.Contains(fusn))
            {
                b_new = true;
                RegisterFriend(fusn);
            }
            return b_new;
        }

        /// <summary>
        /// Adding is skipped for numbers already present, so the stored string holds no duplicates
        /// from this path.
        /// </summary>
        public static void RegisterFriend(int fusn)
        {
            InitOldFriendList();
            if (s_oldFriendList.Contains(fusn))
                return;
            s_oldFriendList.Add(fusn);
            SaveOldFriend();
        }

        public static void DeleteFriend(int fusn)
        {
            InitOldFriendList();
            if (!s_oldFriendList.Contains(fusn))
                return;
            s_oldFriendList.Remove(fusn);
            SaveOldFriend();
        }

        /// <summary>
        /// Joins the list with '|'; for [12, 7, 30] it writes "12|7|30", and for an empty list it
        /// writes an empty string.
        /// </summary>
        public static void SaveOldFriend()
        {
            String strFusnList = string.Empty;
            foreach (int fusn in s_oldFriendList)
            {
                if (string.IsNullOrEmpty(strFusnList) == false)
                    strFusnList += "|";
                strFusnList += fusn.ToString();
            }

            PlayerPrefs.SetString("OldFriendList_" + dataManager.GetUSN(), strFusnList);
        }

        public static int NewFriendCount()
        {
            InitOldFriendList();
            // Current friends minus remembered numbers; 10 friends with 7 remembered gives 3. The
            // result goes below zero when more numbers are remembered than there are current
            // friends.
            return dataManager.fDataMap.Count - s_oldFriendList.Count;
        }
        //.............. 친구 폐지 기능 끝 .............. //

        #region Recommend Friend Test


        // 친구추천 리스트 업데이트
        public static void LoadRecommendFDataMap(bool forceUpdate, Action OnUpdate)
        {
            // Without a dataManager the callback still runs, synchronously, so callers can rely on
            // OnUpdate being invoked on every path.
            if (dataManager != null)
            {
                // forceUpdate skips the 300-second window; otherwise the server is asked only once
                // that much realtime has passed since the last successful load.
                if (forceUpdate || (Time.realtimeSinceStartup - s_listLoadTime) > s_refreshDuration)
                {
                    Msg.Friend.ReqRecommandFriendList req = new Msg.Friend.ReqRecommandFriendList(dataManager.GetUSN());
                    dataManager.Request(req, (serverFile, requestData, answerData, error) =>
                    {
                        s_recommendList.Clear();

                        Msg.Friend.AnsRecommandFriendList ans = Msg.Friend.AnsRecommandFriendList.Parse(answerData);

                        // A msgCode above zero is treated as success; on any other code the list
                        // stays empty after the clear above.
                        if (ans.msgCode > 0)
                        {
                            s_recommendList.Clear();
                            // Candidates already in the friend list, the sent-request list or the
                            // received-request list are skipped, matched by GetPK1.
                            foreach (FriendData friend in ans.fDataMap.Values)
                            {
                                // 현재 친구리스트, 보낸 요청 리스트, 받은 요청 리스트에 
                                // 이미 있으면 추천목록에 넣지 않는다.
                                if (dataManager.fDataMap.ContainsKey(friend.GetPK1())
                                   || dataManager.fwDataMap.ContainsKey(friend.GetPK1())
                                   || dataManager.frDataMap.ContainsKey(friend.GetPK1())
                                    )
                                { }
                                else
                                {
                                    s_recommendList.Add(friend);
                                }
                            }

                            // Stamped only on success, so the throttle window starts from the last
                            // good answer.
                            s_listLoadTime = Time.realtimeSinceStartup;
                        }
                        else
                        {
                            // Resetting the load time to a full period back makes the next call go to the server
                            // even within the 300-second window.
                            s_listLoadTime = -s_refreshDuration;     // 서버와 통신 실패시 업데이트를 시도한다.
                        }

                        // OnUpdate runs after both success and failure, so the caller must check
                        // s_recommendList rather than assume it was filled.
                        if (OnUpdate != null)
                            OnUpdate();

                    });
                }
                else
                {
                    // Inside the window the callback fires at once and s_recommendList keeps the
                    // result of the last load.
                    if (OnUpdate != null)
                        OnUpdate();
                }
            }
            else
            {
                if (OnUpdate != null)
                    OnUpdate();
            }
        }


        #endregion //Test



        #region GroupRecommandFriendList

        /// <summary>
        /// Fetches only when the pool holds five or fewer entries. New entries are merged into the
        /// existing map without clearing it; GetRecommandFList later removes entries from it.
        /// </summary>
        public static void UpdateRecommandFDataMap(Action OnUpdate)
        {
            if (dataManager != null)
            {
                if (dataManager.recommandFDataMap.Count <= 5)
                {
                    Msg.Friend.ReqRecommandFriendList req = new Msg.Friend.ReqRecommandFriendList();
                    dataManager.Request(req, (serverFile, requestData, answerData, error) =>
                    {
                        Msg.Friend.AnsRecommandFriendList ans = Msg.Friend.AnsRecommandFriendList.Parse(answerData);
                        if (ans.msgCode > 0)
                        {
                            foreach (FriendData friend in ans.fDataMap.Values)
                            {
                                // 현재 친구리스트, 보낸 요청 리스트, 받은 요청 리스트에 
                                // 이미 있으면 추천목록에 넣지 않는다.
                                if (dataManager.fDataMap.ContainsKey(friend.GetPK1())
                                   || dataManager.fwDataMap.ContainsKey(friend.GetPK1())
                                   || dataManager.frDataMap.ContainsKey(friend.GetPK1())
                                    )
                                { }
                                else if (!dataManager.recommandFDataMap.ContainsKey(friend.f_usn))
                                {
                                    // Keyed by f_usn and skipped when that key is already present,
                                    // so repeated fetches never add the same person twice.
                                    dataManager.recommandFDataMap.Add(friend.f_usn, friend);
                                }
                            }

                            Debug.Log("recommand friend update to : " + dataManager.recommandFDataMap.Count);
                        }

                        if (OnUpdate != null)
                            OnUpdate();

                    });
                }
                else
                {
                    if (OnUpdate != null)
                        OnUpdate();
                }
            }
            else
            {
                if (OnUpdate != null)
                    OnUpdate();
            }
        }

        #endregion

        #region 파티 관련 친구리스트 정렬
        public static List<FriendData> GetPartyFriendList(int maxFriendNumber)
        {
            int now = TimeUtil.now;
            List<FriendData> friend_list = new List<FriendData>();
            List<int> friendUsnList = new List<int>();
            // During tutorial step Step0_1 a single built-in helper is returned, and real friends
            // and recommendations are not consulted.
            if (tutorialManager.currState == TutorialManager.State.Step0_1)
            {
                FriendData aData = new FriendData(-1, UtilBase.GetScript("TUTORIAL_ALLERIA"), "N", 0, now,
                    now, 6, 1, now, now, now, "N", 1170, 13, now, AttrType.Fire);

                // The entry under key -1 is set or replaced, so this branch can be reached more
                // than once while that state lasts.
                dataManager.fDataMap[-1] = aData;
                friend_list.Add(dataManager.fDataMap[-1]);
                return friend_list;
            }

            // Hours converted to seconds; a friend_help_limithour of 24 gives 86400.
            int loginlimit = infoManager.infoGame.friend_help_limithour * 60 * 60;

            foreach (var fData in dataManager.fDataMap.Values)
            {
                if (now - fData.last_login_time <= loginlimit)
                {
                    friend_list.Add(fData);
                    friendUsnList.Add(fData.f_usn);
                }
            }
            // Recommended helpers are appended after real friends, skipping any whose f_usn is
            // already in the list.
            List<FriendData> rFriend_list = GetRecommandFList(maxFriendNumber);

            foreach (FriendData rFData in rFriend_list)
            {
                if (!friendUsnList.Contains(rFData.f_usn))
                {
                    friend_list.Add(rFData);
                }
            }

            // Ordering comes from CompFriendForParty: available helpers first, then favorites,
            // then higher stat_sum.
            friend_list.Sort(CompFriendForParty);

            return friend_list;
        }


        /// <summary>
        /// Two passes over the recommendation pool, both skipping current friends and pending
        /// requests. The first pass takes recently logged-in entries whose hero group (GetIHGSN of
        /// ihsn) is not yet taken. The second pass fills the remaining slots from recent entries
        /// regardless of hero group. Picks leave dataManager.recommandFDataMap, so each call
        /// consumes the pool.
        /// </summary>
        public static List<FriendData> GetRecommandFList(int maxFriendNumber)
        {
            // The count is raised to at least three; a request for 1 yields up to 3 entries.
            if (maxFriendNumber < 3)
            {
                maxFriendNumber = 3;
            }

            m_currRFList.Clear();
            partyRFList.Clear();
            List<FriendData> rFList = new List<FriendData>();
            List<int> heroGiidList = new List<int>();
            // Iteration runs over a copy because picked entries are removed from the dictionary
            // inside the loop.
            rFList.AddRange(dataManager.recommandFDataMap.Values);

            int current = 0;
            int now = TimeUtil.now;
            int loginLimit = infoManager.infoGame.friend_help_limithour * 60 * 60;

            foreach (FriendData fData in rFList)
            {
                if (dataManager.fDataMap.ContainsKey(fData.GetPK1())
                   || dataManager.fwDataMap.ContainsKey(fData.GetPK1())
                   || dataManager.frDataMap.ContainsKey(fData.GetPK1())
                    )
                { }
                else
                {
                    if (now - fData.last_login_time <= loginLimit && !heroGiidList.Contains(HeroUtil.GetIHGSN(fData.ihsn)))
                    {
                        m_currRFList.Add(fData);
                        heroGiidList.Add(HeroUtil.GetIHGSN(fData.ihsn));
                        current++;
                        dataManager.recommandFDataMap.Remove(fData.f_usn);
                    }
                    // The target is checked after each candidate that passed the exclusion test,
                    // so the method returns as soon as enough entries are picked.
                    if (current >= maxFriendNumber)
                    {
                        return m_currRFList;
                    }
                }
            }


            // The second pass sees only entries the first pass left in the pool, so no first-pass
            // pick is taken twice.
            rFList.Clear();
            rFList.AddRange(dataManager.recommandFDataMap.Values);
            foreach (FriendData fData in rFList)
            {
                if (dataManager.fDataMap.ContainsKey(fData.GetPK1())
                   || dataManager.fwDataMap.ContainsKey(fData.GetPK1())
                   || dataManager.frDataMap.ContainsKey(fData.GetPK1())
                    )
                { }
                else
                {
                    if (now - fData.last_login_time <= loginLimit)
                    {
                        m_currRFList.Add(fData);
                        current++;
                    }
                    // In this pass every non-excluded entry leaves the pool, including ones
                    // rejected for an old login time.
                    dataManager.recommandFDataMap.Remove(fData.f_usn);
                    if (current >= maxFriendNumber)
                    {
                        return m_currRFList;
                    }
                }
            }

            return m_currRFList;
        }

        /// <summary>
        /// Each side gets a state: -1 when usable, 1 during the battle cooldown, 2 when its level
        /// is too high. The ascending comparison puts usable helpers first, then cooling-down ones,
        /// then level-blocked ones. Ties break by favorite "Y" first, then by larger stat_sum.
        /// </summary>
        static int CompFriendForParty(FriendData x, FriendData y)
        {
            int result = 0;

            int x_heroState = -1;   // 0 가능 1 쿨타임 2 레블높음
            int y_heroState = -1;   // 0 가능 1 쿨타임 2 레블높음

            bool x_level = CheckFriendLevel(x);
            if (!x_level)
            {
                x_heroState = 2;
            }
            else
            {
                // Cooldown hours become seconds. With use_time 1000, a 1-hour cooldown (3600) and
                // now 4000, the result is 600 > 0, so the helper is still cooling down.
                if (x.use_time + (infoManager.infoGame.battle_friend_cooldown * 60 * 60) - TimeUtil.now > 0) // Gui 에서 알려주지 않는 텀이임...
                {
                    x_heroState = 1;
                }
            }

            bool y_level = CheckFriendLevel(y);
            if (!y_level)
            {
                y_heroState = 2;
            }
            else
            {
                if (y.use_time + (infoManager.infoGame.battle_friend_cooldown * 60 * 60) - TimeUtil.now > 0) // Gui 에서 알려주지 않는 텀이임...
                {
                    y_heroState = 1;
                }
            }

            result = x_heroState.CompareTo(y_heroState);

            if (result == 0)
            {
                int x_has = x.is_favorite == "Y" ? -1 : 1;
                int y_has = y.is_favorite == "Y" ? -1 : 1;
                result = x_has.CompareTo(y_has);
            }

            if (result == 0)
            {
                // Arguments are swapped so a larger stat_sum sorts earlier.
                result = y.stat_sum.CompareTo(x.stat_sum);
            }

            return result;
        }

        //..........RF 연속 클릭시 중복해서 해당 정보가 보내질수 있었기 때문에 상위 차출과정만 놔둠.([RFList 항상 3개의 인원을 표시, 추가상황염두해두고 ] 용) ...........//

        public static void SetPartyRF(int f_usn)
        {
            // Only helpers from the last GetRecommandFList result can be added. An f_usn not found
            // there adds nothing.
            foreach (FriendData RF in m_currRFList)
            {
                if (RF.f_usn == f_usn)
                {
                    partyRFList.Add(RF);
                    break;
                }
            }
        }


        /// <summary>
        /// The helper's level must be strictly below the player's highest hero level plus the
        /// allowed gap. With a maximum of 50 and a gap of 10, level 59 passes and level 60 does
        /// not.
        /// </summary>
        public static bool CheckFriendLevel(FriendData fData)
        {
            int mainLevel = CharacterUtil.GetMaxHeroLevel();
            if (fData.ihsn_level < mainLevel + infoManager.infoGame.help_friend_max_gaplv)
                return true;

            return false;
        }

        #endregion
    }
}
