/*
 * Holds one skill effect applied to a battle character. Setup copies the caster, skill and effect
 * definitions and reads the level's rate, value, activation chance and turn count from the
 * effect's growth tables. For buff effects, it then scales the turn count by every active
 * BuffDuration effect. Setting up a Provocation or ChangeAttr effect removes older effects of that
 * type, so the new one replaces them. Callers read isSetup because Setup leaves it false on null
 * input. The expiry, first/last-turn and activation properties then read ttl and live battle
 * state, and ToJObject/Store write a JSON summary.
 */
using UnityEngine;
using System.Collections.Generic;
using SecureTypeForUnity;
using Data;
using Info;
using Enum;
using Util;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Battle
{
    [System.Serializable]
    public class BattleSkillEffectData : BattleData
    {
        /// <summary>
        /// Shared counter for all instances; each successful Setup takes the next value, so uids
        /// rise in setup order, while a Setup that returns early consumes none.
        /// </summary>
        private static int s_uid = 0;

        [SerializeField] private int m_uid;

        [SerializeField] private InfoSkill m_infoSkill = null;
        [SerializeField] private SecureInt m_skillLevel = 1;

        [SerializeField] private InfoSkillEffect m_infoSkillEffect = null;
        [SerializeField] private InfoSkillEffectType m_infoSkillEffectType = null;
        [SerializeField] private BattleCharCtrl m_caster = null;
        [SerializeField] private SecureInt m_startTurn = 0;
        [SerializeField] private SkillEffectType m_skillEffect;
        [SerializeField] private SecureFloat m_effectRate = 1.0f;
        [SerializeField] private SecureInt m_effectValue = 0;
        [SerializeField] private SecureFloat m_activateRate = 1.0f;
        [SerializeField] private SecureInt m_ttl = 0;
        [SerializeField] private bool m_isShow = false;
        [SerializeField] private bool m_isExtraTurn = false;

        /// <summary>
        /// Private and without SerializeField, so Unity does not serialize it; it becomes true only
        /// at the very end of a Setup that passed its null checks.
        /// </summary>
        private bool m_isSetup = false;

        public BattleSkillEffectData() : base() { }

        public int uid
        {
            get { return m_uid; }
        }

        public InfoSkill infoSkill
        {
            get { return m_infoSkill; }
        }
        public int skillLevel
        {
            get { return m_skillLevel; }
        }

        public InfoSkillEffect infoSkillEffect
        {
            get { return m_infoSkillEffect; }
        }
        public InfoSkillEffectType infoSkillEffectType
        {
            get { return m_infoSkillEffectType; }
        }
        public BattleCharCtrl caster
        {
            get { return m_caster; }
        }
        public int startTurn
        {
            get { return m_startTurn; }
        }
        public SkillEffectType skillEffect
        {
            get { return m_skillEffect; }
        }
        public float effectRate
        {
            get { return m_effectRate; }
        }
        public int effectValue
        {
            get { return m_effectValue; }
        }
        public float activateRate
        {
            get { return m_activateRate; }
        }
        public int ttl
        {
            get { return m_ttl; }
            set { m_ttl = value; }
        }
        public bool isShow
        {
            get { return m_isShow; }
            set { m_isShow = value; }
        }
        public bool isExtraTurn
        {
            get { return m_isExtraTurn; }
            set { m_isExtraTurn = value; }
        }
        public bool isSetup
        {
            get { return m_isSetup; }
        }

        /// <summary>
        /// isSetup is cleared first, so a call that returns early on a null skill, effect or caster
        /// leaves the object marked unset, though any fields from an earlier Setup stay as they
        /// were.
        /// </summary>
        public void Setup(int startTurn, BattleCharCtrl caster, InfoSkill infoSkill, int skillLevel, InfoSkillEffect infoSkillEffect)
        {
            m_isSetup = false;

            if (infoSkill == null)
                return;

            if (infoSkillEffect == null)
                return;

            if (caster == null)
                return;

            m_uid = s_uid++;
            m_startTurn = startTurn;
            m_caster = caster;
            m_infoSkill = infoSkill;
            m_skillLevel = skillLevel;

            m_infoSkillEffect = infoSkillEffect;
            m_skillEffect = m_infoSkillEffect.skillEffect;
            m_infoSkillEffectType = infoManager.infoSkillEffectTypeMap[m_skillEffect];
            // The ratio growth tables hold percentages: if the table gives 30 at this level,
            // effectRate becomes 0.3; activateRate below is converted the same way, while
            // effectValue and the turn count are used as read.
            m_effectRate = 0.01f * m_infoSkillEffect.effect_ratio_growth.GetAt(skillLevel);
            m_effectValue = m_infoSkillEffect.effect_value_growth.GetAt(skillLevel);
            m_activateRate = 0.01f * m_infoSkillEffect.activate_ratio_growth.GetAt(skillLevel);
            m_isExtraTurn = (m_infoSkillEffect.effectTimeType == SkillEffectTimeType.ExtraTurn);
            m_ttl = m_infoSkillEffect.effect_turn_cnt_growth.GetAt(skillLevel);

            // 버프 지속 시간 증가/감소
            if (m_infoSkillEffect.buffEffect == true)
            {
                // 지속시간 증가/감소 효과
                BattleSkillEffectData[] buffEffectActiveList = battleCharCtrl.GetAllActiveSkillEffectData(SkillEffectType.BuffDuration);
                // Looks up every BuffDuration effect currently active through battleCharCtrl; with
                // none, the turn count from the table is kept unchanged.
                if (buffEffectActiveList != null && buffEffectActiveList.Length > 0)
                {
                    float effectRateSum = 0;
                    int effectValueSum = 0;
                    foreach (BattleSkillEffectData buffEffectActive in buffEffectActiveList)
                    {
                        effectValueSum += buffEffectActive.effectValue;
                        effectRateSum += buffEffectActive.effectRate;
                    }
                    // Rates and values of all BuffDuration effects are summed before one
                    // application, so they stack additively: ttl 3 with one effect of rate 0.5 and
                    // value 1 gives (int)(1.5 * 3) = 4, plus 1 = 5; rate -0.5 and value 0 gives
                    // (int)1.5 = 1.
                    m_ttl = (int)((1.0f + effectRateSum) * (int)m_ttl) + effectValueSum;
                }
            }

            // Only these two effect types make older effects of the same type go away; all others
            // stack freely.
            if (m_skillEffect == SkillEffectType.Provocation)
            {
                OnProvocation();
            }
            else if (m_skillEffect == SkillEffectType.ChangeAttr)
            {
                OnChangeAttr();
            }

            // Runs after the removal step; isShow starts true only for passive skills, and callers
            // may change it later through the setter.
            m_isShow = (infoSkill.skillType == SkillType.Passive);
            m_isSetup = true;
        }

        /// <summary>
        /// For the character this effect sits on, removes every other Provocation effect component
        /// on the same object. For every other party member that is set up, removes Provocation
        /// through its status. Afterwards, this effect is the only Provocation left in the party
        /// returned by GetParty.
        /// </summary>
        private void OnProvocation()
        {
            IEnumerable<BattleCharCtrl> partyMemberList = battleManager.GetParty(battleCharCtrl);
            foreach (BattleCharCtrl partyMember in partyMemberList)
            {
                if (partyMember == battleCharCtrl)
                {
                    BattleSkillEffectData[] skillEffectDataList = GetComponents<BattleSkillEffectData>();
                    foreach (BattleSkillEffectData skillEffectData in skillEffectDataList)
                    {
                        // The new effect can be among the components found, and skipping it keeps
                        // Setup from removing the effect it is creating.
                        if (skillEffectData == this)
                            continue;

                        if (skillEffectData.skillEffect != SkillEffectType.Provocation)
                            continue;

                        battleStatus.RemoveSkillEffect(skillEffectData, true);
                    }
                }
                else if (partyMember.isSetup == true)
                {
                    partyMember.status.RemoveSkillEffect(SkillEffectType.Provocation, true);
                }
            }
        }
        /// <summary>
        /// Same replacement as Provocation but limited to this object: any other ChangeAttr effect
        /// on the same character is removed, leaving this one.
        /// </summary>
        private void OnChangeAttr()
        {
            BattleSkillEffectData[] skillEffectDataList = GetComponents<BattleSkillEffectData>();
            foreach (BattleSkillEffectData skillEffectData in skillEffectDataList)
            {
                if (skillEffectData == this)
                    continue;

                if (skillEffectData.skillEffect != SkillEffectType.ChangeAttr)
                    continue;

                battleStatus.RemoveSkillEffect(skillEffectData, true);
            }
        }

        public AttrType GetAttrType()
        {
            return GetAttrType(AttrType.None);
        }
        /// <summary>
        /// Returns None when there is no effect definition. Random rolls through BattleUtil on each
        /// call, so two calls can differ. Counter is derived from targetAttrType, which the
        /// parameterless overload passes as None.
        /// </summary>
        public AttrType GetAttrType(AttrType targetAttrType)
        {
            AttrType attrType = AttrType.None;
            if (infoSkillEffect)
            {
                attrType = infoSkillEffect.attributeType;
                if (attrType == AttrType.Random)
                {
                    attrType = BattleUtil.GetRandomAttrType();
                }
                else if (attrType == AttrType.Counter)
                {
                    attrType = BattleUtil.GetCounterAttrType(targetAttrType);
                }
            }
            return attrType;
        }

        /// <summary>
        /// No definition, Instant and ExtraTurn all count as expired at once, and Permanent never
        /// expires. Other timed effects expire when ttl reaches 0 or below; ttl is not decremented
        /// here but through the public setter.
        /// </summary>
        public bool isExpired
        {
            get
            {
                if (!infoSkillEffect)
                    return true;

                SkillEffectTimeType effectTimeType = infoSkillEffect.effectTimeType;
                if (effectTimeType == SkillEffectTimeType.Instant)
                    return true;

                if (effectTimeType == SkillEffectTimeType.Permanent)
                    return false;

                if (effectTimeType == SkillEffectTimeType.ExtraTurn)
                    return true;

                return m_ttl <= 0;
            }
        }
        public bool isFirstTurn
        {
            // True only during the battle turn whose number was passed to Setup as startTurn.
            get { return m_startTurn == BattleManager.currentInstance.turnCount; }
        }
        /// <summary>
        /// Mirrors isExpired one step earlier, except that a missing definition gives false here. A
        /// timed effect is on its last turn at ttl == 1; at 0 isExpired turns true.
        /// </summary>
        public bool isLastTurn
        {
            get
            {
                if (!infoSkillEffect)
                    return false;

                if (infoSkillEffect.effectTimeType == SkillEffectTimeType.Instant)
                    return true;

                if (infoSkillEffect.effectTimeType == SkillEffectTimeType.Permanent)
                    return false;

                if (infoSkillEffect.effectTimeType == SkillEffectTimeType.ExtraTurn)
                    return true;

                return m_ttl == 1;
            }
        }
        /// <summary>
        /// Checks the skill's activation condition against this character's battleStatus, the
        /// caster's status or the battle phase. Min cases need the threshold at or below the
        /// current value, and Max cases need it at or above. For example, HpRateMin 50 holds while
        /// hpPercent is 50 or more. Conditions not listed, including the Enemy ones, fall to the
        /// default and count as active.
        /// </summary>
        public bool isActive
        {
            get
            {
                if (!m_infoSkill)
                    return false;

                SkillActiveCondition activeCondition = m_infoSkill.active_condition;
                int activeConditionValue = m_infoSkill.active_condition_value;

                switch (activeCondition)
                {
                    case SkillActiveCondition.None:
                        return true;
                    case SkillActiveCondition.HpValueMin:
                        return (activeConditionValue <= battleStatus.hp);
                    case SkillActiveCondition.HpValueMax:
                        return (activeConditionValue >= battleStatus.hp);
                    case SkillActiveCondition.HpRateMin:
                        return (activeConditionValue <= battleStatus.hpPercent);
                    case SkillActiveCondition.HpRateMax:
                        return (activeConditionValue >= battleStatus.hpPercent);
                    case SkillActiveCondition.OnDead:
                        return (!caster.status.isAlive);
                    case SkillActiveCondition.LastPhase:
                        // Phase conditions only hold in battles with more than one phase, so a
                        // single-phase battle never triggers them.
                        return (battleManager.maxBattlePhase > 1 && battleManager.isLastPhase);
                    case SkillActiveCondition.CasterHpValueMin:
                        return (activeConditionValue <= caster.status.hp);
                    case SkillActiveCondition.CasterHpValueMax:
                        return (activeConditionValue >= caster.status.hp);
                    case SkillActiveCondition.CasterHpRateMin:
                        return (activeConditionValue <= caster.status.hpPercent);
                    case SkillActiveCondition.CasterHpRateMax:
                        return (activeConditionValue >= caster.status.hpPercent);
                    case SkillActiveCondition.LastPhaseStart:
                        return (battleManager.maxBattlePhase > 1 && battleManager.isLastPhase && battleManager.isPhaseStart);
                    default:
                        return true;
                }
            }
        }
        /// <summary>
        /// Variant used when attacking: adds the Enemy conditions, measured against target's
        /// status, and drops the others. Any condition not listed here, such as OnDead, the phase
        /// or the Caster ones, returns false, unlike isActive. target is read only by the Enemy
        /// cases.
        /// </summary>
        public bool isActiveOnAttack(BattleCharCtrl target)
        {
            if (!m_infoSkill)
                return false;

            SkillActiveCondition activeCondition = m_infoSkill.active_condition;
            int activeConditionValue = m_infoSkill.active_condition_value;

            switch (activeCondition)
            {
                case SkillActiveCondition.None:
                    return true;
                case SkillActiveCondition.HpValueMin:
                    return (activeConditionValue <= battleStatus.hp);
                case SkillActiveCondition.HpValueMax:
                    return (activeConditionValue >= battleStatus.hp);
                case SkillActiveCondition.HpRateMin:
                    return (activeConditionValue <= battleStatus.hpPercent);
                case SkillActiveCondition.HpRateMax:
                    return (activeConditionValue >= battleStatus.hpPercent);
                case SkillActiveCondition.EnemyHpValueMin:
                    return (activeConditionValue <= target.status.hp);
                case SkillActiveCondition.EnemyHpValueMax:
                    return (activeConditionValue >= target.status.hp);
                case SkillActiveCondition.EnemyHpRateMin:
                    return (activeConditionValue <= target.status.hpPercent);
                case SkillActiveCondition.EnemyHpRateMax:
                    return (activeConditionValue >= target.status.hpPercent);
                default:
                    return false;
            }
        }
        /// <summary>
        /// Resets only the identity fields and the turn count; rates, effectValue, uid and the
        /// flags keep their last values.
        /// </summary>
        private void Clear()
        {
            m_isSetup = false;
            m_infoSkill = null;
            m_infoSkillEffect = null;
            m_caster = null;
            m_startTurn = 0;
            m_skillEffect = SkillEffectType.None;
            m_ttl = 0;
        }
        /// <summary>
        /// Clears, then destroys this component immediately, so the object must not be used after
        /// the call returns.
        /// </summary>
        public void Destroy()
        {
            Debug.Log("BattleSkillEffectData.Destroy()");
            Clear();
            DestroyImmediate(this);
        }

        /// <summary>
        /// Writes references as ids (the caster's uid, the skill and effect sn) and the effect type
        /// as its enum name. It dereferences caster, skill and effect, so it needs a successful
        /// Setup and cannot run after Clear.
        /// </summary>
        public JObject ToJObject()
        {
            JObject jo = new JObject();
            jo.Add("uid", m_uid);
            jo.Add("caster", m_caster.uid);
            jo.Add("infoSkill", m_infoSkill.sn);
            jo.Add("infoSkillEffect", m_infoSkillEffect.sn);
            jo.Add("skillEffect", m_skillEffect.ToString());
            jo.Add("skillLevel", (int)m_skillLevel);
            jo.Add("startTurn", (int)m_startTurn);
            jo.Add("ttl", (int)m_ttl);
            return jo;
        }
        /// <summary>
        /// Same content as ToJObject, written as one compact line with no indentation.
        /// </summary>
        public string Store()
        {
            JObject jo = ToJObject();
            return jo.ToString(Formatting.None);
        }
    }
}
