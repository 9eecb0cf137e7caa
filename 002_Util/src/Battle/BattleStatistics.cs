/*
 * Counts battle events per Type, either as one total or split by an integer condition key kept in
 * a separate table. Every write is ignored while the current BattleManager reports isContinued.
 * Otherwise a write marks the text dump stale and reports the change through onChanged. ToString
 * rebuilds its cached dump only after such a change or a Clear.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Text;

namespace Battle
{
    [System.Serializable]
    public class BattleStatistics : NullCheck
    {
        public enum Type
        {
            TotalTurnCount,
            PlayerTurnCount,
            PlayerCharCount,
            PlayerDeadCount,
            PlayerEarthDamageAmount,
            PlayerFireDamageAmount,
            PlayerAirDamageAmount,
            PlayerWatersDamageAmount,
            PlayerTotalDamageAmount,
            PlayerHealedAmount,
            PlayerAttackCount,
            PlayerMissCount,
            PlayerDodgeCount,
            PlayerHitCount,
            PlayerUseAttackCount,
            PlayerUseCommonSkillCount,
            PlayerUseUltimateCount,
            PlayerUseItemCount,
            EnemyTurnCount,
            EnemyCharCount,
            EnemyDeadCount,
            EnemyEarthDamageAmount,
            EnemyFireDamageAmount,
            EnemyAirDamageAmount,
            EnemyWatersDamageAmount,
            EnemyTotalDamageAmount,
            EnemyHealedAmount,
            EnemyAttackCount,
            EnemyMissCount,
            EnemyDodgeCount,
            EnemyHitCount,
            EnemyUseAttackCount,
            EnemyUseCommonSkillCount,
            EnemyUseUltimateCount,
            EnemyUseItemCount,
            HitByCount,
            FriendCharCount,
        }

        /// <summary>
        /// Receives the type, the old value and a third number. For Set it is the new value, but
        /// for both Add overloads it is the amount added, not the new total.
        /// </summary>
        public System.Action<Type, int, int> onChanged = null;

        private SafeDictionary<Type, int> m_statistics = new SafeDictionary<Type, int>();

        private MultiKeyDictionary<Type, int, int> m_statistics2 = new MultiKeyDictionary<Type, int, int>();

        private BattleManager battleManager
        {
            get { return BattleManager.currentInstance; }
        }

        /// <summary>
        /// Starts true so that the first ToString builds the text.
        /// </summary>
        private bool m_changed = true;
        private string m_toString = null;

        /// <summary>
        /// Lists the flat totals as "Type : value" lines, then the keyed ones as "Type[condition] :
        /// value". The trailing newline is trimmed, and the result is cached until the next change.
        /// </summary>
        public override string ToString()
        {
            if (m_changed)
            {
                StringBuilder builder = new StringBuilder();
                foreach (KeyValuePair<Type, int> kvp in m_statistics)
                {
                    builder.AppendFormat("{0} : {1}", kvp.Key, kvp.Value).AppendLine();
                }
                foreach (KeyValuePair<Type, SafeDictionary<int, int>> kvp in m_statistics2)
                {
                    foreach (KeyValuePair<int, int> kvp2 in kvp.Value)
                    {
                        builder.AppendFormat("{0}[{1}] : {2}", kvp.Key, kvp2.Key, kvp2.Value).AppendLine();
                    }
                }
                m_toString = builder.ToString().TrimEnd();
                m_changed = false;
            }
            return m_toString;
        }

        /// <summary>
        /// Marks the dump stale so the next ToString rebuilds it; onChanged is not raised.
        /// </summary>
        public void Clear()
        {
            m_statistics.Clear();
            m_statistics2.Clear();
            m_changed = true;
        }

        public int Get(Type statistics)
        {
            return m_statistics[statistics];
        }
        /// <summary>
        /// Adds the flat totals of the given types; with no arguments the result is 0, and keyed
        /// counts are not included.
        /// </summary>
        public int Sum(params Type[] statistics)
        {
            int sum = 0;
            foreach (Type statistic in statistics)
            {
                sum += m_statistics[statistic];
            }
            return sum;
        }
        public int Get(Type statistics, int condition)
        {
            return m_statistics2[statistics][condition];
        }

        /// <summary>
        /// Overwrites a flat total: with an old value of 3 and a value of 5, it stores 5 and raises
        /// onChanged(type, 3, 5).
        /// </summary>
        public void Set(Type statistics, int value)
        {
            if (battleManager.isContinued)
                return;

            m_changed = true;

            int oldValue = m_statistics[statistics];
            m_statistics[statistics] = value;

            if (onChanged != null)
                onChanged(statistics, oldValue, value);
        }

        /// <summary>
        /// Shorthand for adding 1 to the flat total.
        /// </summary>
        public void Increase(Type statistics)
        {
            Add(statistics, 1);
        }
        /// <summary>
        /// With an old value of 3 and a value of 2, it stores 5 but raises onChanged(type, 3, 2).
        /// </summary>
        public void Add(Type statistics, int value)
        {
            if (battleManager.isContinued)
                return;

            m_changed = true;

            int oldValue = m_statistics[statistics];
            m_statistics[statistics] += value;

            if (onChanged != null)
                onChanged(statistics, oldValue, value);
        }

        /// <summary>
        /// Writes only the keyed table, so Get(Type) and Sum never see these counts; read them with
        /// Get(type, condition). onChanged receives no condition, so listeners cannot tell which
        /// key changed.
        /// </summary>
        public void Add(Type statistics, int condition, int value)
        {
            if (battleManager.isContinued)
                return;

            m_changed = true;

            int oldValue = m_statistics2[statistics][condition];
            m_statistics2[statistics][condition] += value;

            if (onChanged != null)
                onChanged(statistics, oldValue, value);
        }
    }
}
