/*
 * Finds the quest step a player is on for a mission and difficulty, then reads battle statistics
 * to report that quest's progress value, whether it is met, or whether it has already failed. The
 * InfoMissionDetail overloads resolve the current quest through GetInfoMissionQuest and pass it on
 * to the InfoMissionQuest overloads. GetQuestValue, CheckQuest and CheckQuestFail switch over the
 * same categories and read the same statistic for each, differing only in the comparison. They
 * share the static dataManager (saved progress) and infoManager (quest definitions), and one
 * overload also reads the current BattleManager instance.
 */
using Battle;
using Data;
using Enum;
using Info;

namespace Util
{
    public abstract class QuestUtil : UtilBase
    {
        /// <summary>
        /// The protected constructor and abstract modifier stop instances being made; every member
        /// is static.
        /// </summary>
        protected QuestUtil() { }

        /// <summary>
        /// Returns null when no quest progress map is loaded, when a story-mode mission has no
        /// positive count at the asked difficulty, or when a non-story mission id is above 10000.
        /// Otherwise it returns the quest after the stored step.
        /// </summary>
        public static InfoMissionQuest GetInfoMissionQuest(InfoMissionDetail imd)
        {
            if (dataManager.myMissionQuestMap == null) return null;

            // Story missions must be present in myMissionMap, and the count for the difficulty
            // (cnt1, cnt2 or cnt3) must be above zero. A difficulty other than 1, 2 or 3 matches
            // none of the three tests and passes.
            if (StoryUtil.IsStoryMode(imd))
            {
                if (dataManager.myMissionMap.ContainsKey(imd.imsn))
                {
                    if ((imd.difficulty == 1 && dataManager.myMissionMap[imd.imsn].cnt1 <= 0)
                        || (imd.difficulty == 2 && dataManager.myMissionMap[imd.imsn].cnt2 <= 0)
                        || (imd.difficulty == 3 && dataManager.myMissionMap[imd.imsn].cnt3 <= 0)
                        ) return null;
                }
                else return null;
            }
            else
            {
                // Only ids strictly above 10000 are cut off; 10000 itself goes on to the lookup.
                if (imd.imsn > 10000) return null;
            }

            // Indexes by mission id, then by difficulty, with no check that either key is present.
            MissionQuest mq = dataManager.myMissionQuestMap[imd.imsn][imd.difficulty];
            // The next order is the stored step plus one, so a stored step of 0 asks for order 1
            // and a step of 2 asks for order 3.
            int order = MissionQuest.Get_step(mq) + 1;
            return GetInfoMissionQuest(imd, order);
        }

        public static InfoMissionQuest GetInfoMissionQuest(InfoMissionDetail imd, int order)
        {
            // Returns null if the quest group or the order is missing, for example once every step
            // of a group is cleared and order goes past the last quest.
            return infoManager.infoMissionQuestMap[InfoMissionDetail.Get_imqgsn(imd)][order];
        }

        /// <summary>
        /// Reads the statistics of BattleManager.currentInstance, so this overload needs a battle
        /// instance to exist when it is called.
        /// </summary>
        public static int GetQuestValue(InfoMissionQuest infoMissionQuest)
        {
            BattleStatistics battleStatistics = BattleManager.currentInstance.battleStatistics;
            return GetQuestValue(battleStatistics, infoMissionQuest);
        }

        public static int GetQuestValue(BattleStatistics battleStatistics, InfoMissionQuest infoMissionQuest)
        {
            // Both inputs go through their bool conversion, and a false result gives 0 rather than
            // an exception.
            if (!battleStatistics) return 0;
            if (!infoMissionQuest) return 0;

            int val = 0;
            // Returns the raw counter behind each category. Categories without a case leave val at
            // 0. For example, CharCount with 3 player characters and 1 friend character gives 4.
            switch (infoMissionQuest.category)
            {
                case QuestCategory.PlayerTurnCount:
                    val = battleStatistics.Get(BattleStatistics.Type.PlayerTurnCount);
                    break;
                case QuestCategory.TotalTurnCount:
                    val = battleStatistics.Get(BattleStatistics.Type.TotalTurnCount);
                    break;
                case QuestCategory.NotDead:
                    val = battleStatistics.Get(BattleStatistics.Type.PlayerDeadCount);
                    break;
                case QuestCategory.NoHeal:
                    val = battleStatistics.Get(BattleStatistics.Type.PlayerHealedAmount);
                    break;
                case QuestCategory.NoFriend:
                    val = battleStatistics.Get(BattleStatistics.Type.FriendCharCount);
                    break;
                case QuestCategory.CharCount:
                    val = battleStatistics.Sum(
                        BattleStatistics.Type.PlayerCharCount
                        , BattleStatistics.Type.FriendCharCount);
                    break;
                case QuestCategory.AvoidSpecificMonster:
                    // category_val is passed as the second argument to Get, selecting which
                    // HitByCount counter is read.
                    val = battleStatistics.Get(BattleStatistics.Type.HitByCount, infoMissionQuest.category_val);
                    break;
                case QuestCategory.NoUltimate:
                    val = battleStatistics.Get(BattleStatistics.Type.PlayerUseUltimateCount);
                    break;
                case QuestCategory.NormalAttackOnly:
                    // Adds common-skill, ultimate and item use counts, so using any one of them
                    // makes the value positive.
                    val = battleStatistics.Sum(
                        BattleStatistics.Type.PlayerUseCommonSkillCount
                        , BattleStatistics.Type.PlayerUseUltimateCount
                        , BattleStatistics.Type.PlayerUseItemCount);
                    break;
                case QuestCategory.NoFireDamage:
                    val = battleStatistics.Get(BattleStatistics.Type.PlayerFireDamageAmount);
                    break;
                case QuestCategory.NoEarthDamage:
                    val = battleStatistics.Get(BattleStatistics.Type.PlayerEarthDamageAmount);
                    break;
                case QuestCategory.NoWaterDamage:
                    val = battleStatistics.Get(BattleStatistics.Type.PlayerWatersDamageAmount);
                    break;
                case QuestCategory.NoAirDamage:
                    val = battleStatistics.Get(BattleStatistics.Type.PlayerAirDamageAmount);
                    break;
            }
            return val;
        }

        /// <summary>
        /// Resolves the current step first; if that gives null, the overload below returns false.
        /// </summary>
        public static bool CheckQuest(BattleStatistics battleStatistics, InfoMissionDetail imd)
        {
            InfoMissionQuest infoMissionQuest = GetInfoMissionQuest(imd);

            return CheckQuest(battleStatistics, infoMissionQuest);
        }

        public static bool CheckQuest(BattleStatistics battleStatistics, InfoMissionQuest infoMissionQuest)
        {
            if (!battleStatistics) return false;
            if (!infoMissionQuest) return false;

            // Starts false, so a category with no case always counts as not met.
            bool checkSuccessed = false;
            switch (infoMissionQuest.category)
            {
                case QuestCategory.PlayerTurnCount:
                    // The turn limits are inclusive: with category_val 5, a count of 5 passes and
                    // 6 does not.
                    checkSuccessed = (battleStatistics.Get(BattleStatistics.Type.PlayerTurnCount) <= infoMissionQuest.category_val);
                    break;
                case QuestCategory.TotalTurnCount:
                    checkSuccessed = (battleStatistics.Get(BattleStatistics.Type.TotalTurnCount) <= infoMissionQuest.category_val);
                    break;
                case QuestCategory.NotDead:
                    checkSuccessed = (battleStatistics.Get(BattleStatistics.Type.PlayerDeadCount) <= 0);
                    break;
                case QuestCategory.NoHeal:
                    checkSuccessed = (battleStatistics.Get(BattleStatistics.Type.PlayerHealedAmount) <= 0);
                    break;
                case QuestCategory.NoFriend:
                    checkSuccessed = (battleStatistics.Get(BattleStatistics.Type.FriendCharCount) <= 0);
                    break;
                case QuestCategory.CharCount:
                    // CharCount needs an exact match, not an upper bound: with category_val 3, a
                    // sum of 2 fails just as a sum of 4 does.
                    checkSuccessed = battleStatistics.Sum(
                        BattleStatistics.Type.PlayerCharCount
                        , BattleStatistics.Type.FriendCharCount) == infoMissionQuest.category_val;
                    break;
                case QuestCategory.AvoidSpecificMonster:
                    // Met only when the selected HitByCount counter is zero or below.
                    checkSuccessed = (battleStatistics.Get(BattleStatistics.Type.HitByCount, infoMissionQuest.category_val) <= 0);
                    break;
                case QuestCategory.NoUltimate:
                    checkSuccessed = (battleStatistics.Get(BattleStatistics.Type.PlayerUseUltimateCount) <= 0);
                    break;
                case QuestCategory.NormalAttackOnly:
                    // Met only while the common-skill, ultimate and item counts together stay at
                    // or below zero.
                    checkSuccessed = battleStatistics.Sum(
                        BattleStatistics.Type.PlayerUseCommonSkillCount
                        , BattleStatistics.Type.PlayerUseUltimateCount
                        , BattleStatistics.Type.PlayerUseItemCount) <= 0;
                    break;
                case QuestCategory.NoFireDamage:
                    checkSuccessed = (battleStatistics.Get(BattleStatistics.Type.PlayerFireDamageAmount) <= 0);
                    break;
                case QuestCategory.NoEarthDamage:
                    checkSuccessed = (battleStatistics.Get(BattleStatistics.Type.PlayerEarthDamageAmount) <= 0);
                    break;
                case QuestCategory.NoWaterDamage:
                    checkSuccessed = (battleStatistics.Get(BattleStatistics.Type.PlayerWatersDamageAmount) <= 0);
                    break;
                case QuestCategory.NoAirDamage:
                    checkSuccessed = (battleStatistics.Get(BattleStatistics.Type.PlayerAirDamageAmount) <= 0);
                    break;
            }
            return checkSuccessed;
        }


        /// <summary>
        /// A zero imqgsn returns false before any lookup. CheckQuest has no such guard.
        /// </summary>
        public static bool CheckQuestFail(BattleStatistics battleStatistics, InfoMissionDetail imd, bool onTurnEnd)
        {
            if (imd.imqgsn == 0) return false;
            InfoMissionQuest infoMissionQuest = GetInfoMissionQuest(imd);

            return CheckQuestFail(battleStatistics, infoMissionQuest, onTurnEnd);
        }

        public static bool CheckQuestFail(BattleStatistics battleStatistics, InfoMissionQuest infoMissionQuest, bool onTurnEnd)
        {
            if (!battleStatistics) return false;
            if (!infoMissionQuest) return false;

            int val;
            // Starts false, so a category with no case can never report failure.
            bool checkFailed = false;
            switch (infoMissionQuest.category)
            {
                case QuestCategory.PlayerTurnCount:
                    val = battleStatistics.Get(BattleStatistics.Type.PlayerTurnCount);
                    // At turn end, reaching the limit already fails; mid-turn only going past it
                    // does. With category_val 5 and a count of 5, onTurnEnd true reports failure
                    // and false does not.
                    if (onTurnEnd) checkFailed = (val >= infoMissionQuest.category_val);
                    else checkFailed = (val > infoMissionQuest.category_val);
                    break;
                case QuestCategory.TotalTurnCount:
                    val = battleStatistics.Get(BattleStatistics.Type.TotalTurnCount);
                    // Same turn-end rule as the player turn limit, applied to the total turn
                    // count.
                    if (onTurnEnd) checkFailed = (val >= infoMissionQuest.category_val);
                    else checkFailed = (val > infoMissionQuest.category_val);
                    break;
                case QuestCategory.NotDead:
                    val = battleStatistics.Get(BattleStatistics.Type.PlayerDeadCount);
                    // For the "no" categories, failure is any count above zero. This mirrors the
                    // "<= 0" success test in CheckQuest, so the two never disagree for these
                    // categories.
                    checkFailed = (val > 0);
                    break;
                case QuestCategory.NoHeal:
                    val = battleStatistics.Get(BattleStatistics.Type.PlayerHealedAmount);
                    checkFailed = (val > 0);
                    break;
                case QuestCategory.NoFriend:
                    val = battleStatistics.Get(BattleStatistics.Type.FriendCharCount);
                    checkFailed = (val > 0);
                    break;
                case QuestCategory.CharCount:
                    val = battleStatistics.Sum(
                        BattleStatistics.Type.PlayerCharCount
                        , BattleStatistics.Type.FriendCharCount);
                    // CharCount fails whenever the sum differs from category_val in either
                    // direction, so with category_val 3 both 2 and 4 report failure.
                    checkFailed = val != infoMissionQuest.category_val;
                    break;
                case QuestCategory.AvoidSpecificMonster:
                    // Reads the same HitByCount counter, selected by category_val, that CheckQuest
                    // and GetQuestValue read.
                    val = battleStatistics.Get(BattleStatistics.Type.HitByCount, infoMissionQuest.category_val);
                    checkFailed = (val > 0);
                    break;
                case QuestCategory.NoUltimate:
                    val = battleStatistics.Get(BattleStatistics.Type.PlayerUseUltimateCount);
                    checkFailed = (val > 0);
                    break;
                case QuestCategory.NormalAttackOnly:
                    val = battleStatistics.Sum(
                        BattleStatistics.Type.PlayerUseCommonSkillCount
                        , BattleStatistics.Type.PlayerUseUltimateCount
                        , BattleStatistics.Type.PlayerUseItemCount);
                    // Any common-skill, ultimate or item use fails the quest at once, regardless
                    // of onTurnEnd.
                    checkFailed = (val > 0);
                    break;
                case QuestCategory.NoFireDamage:
                    val = battleStatistics.Get(BattleStatistics.Type.PlayerFireDamageAmount);
                    checkFailed = (val > 0);
                    break;
                case QuestCategory.NoEarthDamage:
                    val = battleStatistics.Get(BattleStatistics.Type.PlayerEarthDamageAmount);
                    checkFailed = (val > 0);
                    break;
                case QuestCategory.NoWaterDamage:
                    val = battleStatistics.Get(BattleStatistics.Type.PlayerWatersDamageAmount);
                    checkFailed = (val > 0);
                    break;
                case QuestCategory.NoAirDamage:
                    val = battleStatistics.Get(BattleStatistics.Type.PlayerAirDamageAmount);
                    // The elemental damage categories fail as soon as their counter is positive,
                    // regardless of onTurnEnd.
                    checkFailed = (val > 0);
                    break;
            }
            return checkFailed;
        }
    }
}
