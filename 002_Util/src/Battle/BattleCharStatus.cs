/*
 * Holds one battle character's live combat state. This covers base stats taken from a Character
 * and its InfoCharacter, current and displayed HP, the flags describing the latest hit, and every
 * derived stat (attack per target attribute, defense, resistances, crit, miss and dodge rates,
 * speed, reflection, lifesteal). Skill effects live as BattleSkillEffectData components on the
 * same GameObject. Each derived getter rebuilds its value by summing the active effects of its
 * type whenever its dirty flag is set, and the effect add and remove paths set those flags. Set
 * must run before Refresh or OnDead, which return early until it has. ApplySkill reads the hit
 * flags that CheckHit leaves behind, and Refresh(myTurn) clears per-action deltas, marks the stat
 * caches dirty and replays every effect through SetDurationSkillEffect.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Data;
using Info;
using UnityEngine;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using SecureTypeForUnity;

namespace Battle
{
    /// <summary>
    /// Marked [Serializable], and most fields carry [SerializeField], so Unity serializes those
    /// values. Fields without the attribute, such as the dirty flags, the static speed bounds and
    /// the buff-duration cache, are private and are not serialized.
    /// </summary>
    [Serializable]
    public class BattleCharStatus : BattleData
    {
        [SerializeField]
        Character m_character = null;
        public Character character { get { return m_character; } }

        [SerializeField]
        InfoCharacter m_infoCharacter = null;
        public InfoCharacter infoCharacter { get { return m_infoCharacter; } }

        /// <summary>
        /// Starts at 1, is overwritten from the character's level in Set, and is zeroed by
        /// ClearBaseStatus.
        /// </summary>
        [SerializeField]
        SecureInt m_level = 1;
        public int level { get { return m_level; } set { m_level = value; } }

        /// <summary>
        /// Bounds used to clamp the computed speed. Both are static, so every instance shares them,
        /// and each call to Set overwrites them from infoBattle. Field initializers such as
        /// m_charSpeed read whatever MaxSpeed holds at the moment an instance is created.
        /// </summary>
        static SecureInt MinSpeed = 1;
        static SecureInt MaxSpeed = 999;

        /// <summary>
        /// Stored as an int and cast back to AttrType on read. Set fills it from the info's
        /// attribution, and ClearBaseStatus resets it to 0.
        /// </summary>
        [SerializeField]
        SecureInt m_attrType = 0;
        public AttrType attrType { get { return (AttrType)(int)m_attrType; } }

        /// <summary>
        /// Filled from CardUtil.GetCardsInSlot in Set. ClearBaseStatus empties this list in place
        /// rather than replacing it.
        /// </summary>
        List<Card> m_cards = null;
        public List<Card> cards { get { return m_cards; } }

        #region DMG infos
        [SerializeField]
        SecureBool m_isHit = false;
        public bool isHit { get { return m_isHit; } }

        /// <summary>
        /// Holds the SkillEffectType, as an int, of the effect most recently resisted by
        /// CheckResistance, or 0 when none was. Refresh resets it, so it only describes the current
        /// action.
        /// </summary>
        [SerializeField]
        SecureInt m_isResist = 0;
        public SkillEffectType isResist { get { return (SkillEffectType)(int)m_isResist; } }

        /// <summary>
        /// Like m_isResist, but set only when the resist chance was 100 or more, which counts as
        /// full immunity.
        /// </summary>
        [SerializeField]
        SecureInt m_isImmune = 0;
        public SkillEffectType isImmune { get { return (SkillEffectType)(int)m_isImmune; } }

        [SerializeField]
        SecureBool m_isMissed = false;
        public bool isMissed { get { return m_isMissed; } }

        [SerializeField]
        SecureBool m_isDodged = false;
        public bool isDodged { get { return m_isDodged; } }

        [SerializeField]
        SecureBool m_isCriticalHit = false;
        public bool isCriticalHit { get { return m_isCriticalHit; } }

        /// <summary>
        /// hp is not clamped at zero by AddDamage, so hp may be negative here and still reads as
        /// not alive.
        /// </summary>
        public bool isAlive { get { return (hp > 0); } }
        /// <summary>
        /// True only when this action dealt damage (m_damaged) and left hp at or below zero.
        /// Refresh and ClearDHp clear m_damaged, so after them this reads false even for a dead
        /// character.
        /// </summary>
        public bool willDie { get { return (damaged && !isAlive); } }

        [SerializeField]
        SecureBool m_isRevived = false;
        public bool isRevived { get { return m_isRevived; } }

        [SerializeField]
        SecureInt m_spentTime = 0;
        /// <summary>
        /// The setter clamps from above only: with speed 100, assigning 130 stores 100. There is no
        /// lower bound, so ImdSpeed can drive it below zero, which makes timeToTurn larger than
        /// speed.
        /// </summary>
        public int spentTime
        {
            get { return m_spentTime; }
            set { m_spentTime = Mathf.Min(value, speed); }
        }

        [SerializeField]
        SecureInt m_dSpentTimeBySkill = 0;
        /// <summary>
        /// Plain storage with no clamping. Refresh resets it to 0 at the start of every refresh.
        /// </summary>
        public int dSpentTimeBySkill
        {
            get { return m_dSpentTimeBySkill; }
            set { m_dSpentTimeBySkill = value; }
        }

        /// <summary>
        /// Remaining time before this character reaches its full speed budget. For example, speed
        /// 100 and spentTime 70 give 30. It reads 0 once the setter's cap is hit, and it follows
        /// any change in speed because speed is re-read each time.
        /// </summary>
        public int timeToTurn { get { return speed - spentTime; } }
        #endregion DMG infos

        #region HP
        /// <summary>
        /// The character's own HP. Together with cardsHp it forms baseMaxHp in Set.
        /// </summary>
        [SerializeField]
        SecureInt m_charHp = 0;
        public int charHp { get { return m_charHp; } }

        [SerializeField]
        SecureInt m_cardsHp = 0;
        public int cardsHp { get { return m_cardsHp; } }

        /// <summary>
        /// Sum of character HP and card HP, fixed at Set. It is the value MaxHp effects scale from.
        /// </summary>
        [SerializeField]
        SecureInt m_baseMaxHp = 0;
        public int baseMaxHp { get { return m_baseMaxHp; } }

        /// <summary>
        /// Starts true so the first maxHp read computes. Applying or removing a MaxHp effect sets
        /// it. ClearBuffStatus does not set it; it resets m_maxHp to base directly.
        /// </summary>
        SecureBool m_maxHpChanged = true;
        [SerializeField]
        SecureFloat m_effectMaxHpRate = 0f;
        [SerializeField]
        SecureInt m_effectMaxHpValue = 0;
        [SerializeField]
        SecureInt m_maxHp = 0;
        /// <summary>
        /// Lazily recomputed. A read while the flag is set runs OnMaxHpChanged first, so the value
        /// always reflects the active MaxHp effects at the time of the last flagged read.
        /// </summary>
        public int maxHp {
            get {
                if (m_maxHpChanged)
                    OnMaxHpChanged();

                return m_maxHp;
            }
        }

        /// <summary>
        /// Sums rate and flat value over all active MaxHp effects, then applies both to the base.
        /// For example, base 1000 with effects of rate 0.15 and 0.05 plus value 50 gives 1000 +
        /// (int)(0.2 × 1000) + 50 = 1250.
        /// </summary>
        void OnMaxHpChanged()
        {
            m_effectMaxHpRate = 0f;
            m_effectMaxHpValue = 0;

            foreach (BattleSkillEffectData data in GetAllActiveSkillEffectData(SkillEffectType.MaxHp))
            {
                m_effectMaxHpRate += data.effectRate;
                m_effectMaxHpValue += data.effectValue;
            }

            m_maxHp = m_baseMaxHp + (int)(m_effectMaxHpRate * m_baseMaxHp) + m_effectMaxHpValue;

            m_maxHpChanged = false;
        }

        /// <summary>
        /// Per-action flag set by AddHeal. It is cleared by Refresh, ClearDHp and ClearBuffStatus.
        /// </summary>
        [SerializeField]
        SecureBool m_healed = false;
        public bool healed { get { return m_healed; } }

        /// <summary>
        /// HP healed during the current action. uiHp uses it to animate the bar, and ClearDHp
        /// resets it.
        /// </summary>
        [SerializeField]
        SecureInt m_healedAmount = 0;
        public int healedAmount { get { return m_healedAmount; } }

        /// <summary>
        /// Running totals for the whole battle. Only ClearCharStatus zeroes these; Refresh leaves
        /// them untouched.
        /// </summary>
        [SerializeField]
        SecureInt m_totalHealedAmount = 0;

        [SerializeField]
        SecureBool m_damaged = false;
        public bool damaged { get { return m_damaged; } }

        /// <summary>
        /// HP lost during the current action. SetDamage overwrites it, while AddDamage accumulates
        /// into it.
        /// </summary>
        [SerializeField]
        SecureInt m_damagedAmount = 0;
        public int damagedAmount { get { return m_damagedAmount; } }

        [SerializeField]
        SecureInt m_totalDamageAmount = 0;

        [SerializeField]
        SecureInt m_hp = 0;
        /// <summary>
        /// Raw setter with no clamping. Heals can push hp above maxHp until ClearDHp caps it, and
        /// damage can push it below zero.
        /// </summary>
        public int hp
        {
            get { return m_hp; }
            set { m_hp = value; }
        }

        [SerializeField]
        SecureInt m_uiHp = 0;
        /// <summary>
        /// Shows HP sliding from its pre-action value to the current one as turnProgress moves from
        /// 0 to 1. With hp 700, damagedAmount 300 and turnProgress 0.25, leftTime is 0.75, so uiHp
        /// = min(maxHp, 700 + 225) = 925. The result is capped at maxHp but not floored at zero.
        /// </summary>
        public int uiHp {
            get {
                float leftTime = 1f - BaseBehaviour.battleManager.turnProgress;
                int uiDamagedAmount = (int)(leftTime * m_damagedAmount);
                int uiHealedAmount = (int)(leftTime * m_healedAmount);
                m_uiHp = Mathf.Min(maxHp, m_hp + uiDamagedAmount - uiHealedAmount);
                return m_uiHp;
            }
        }

        [SerializeField]
        SecureFloat m_hpRatio = 1f;
        public float hpRatio {
            get {
                // The cast to float makes this a float division, and Clamp01 keeps the bar between
                // empty and full even when uiHp is negative or above maxHp.
                m_hpRatio = Mathf.Clamp01((float)uiHp / maxHp);
                return m_hpRatio;
            }
        }

        [SerializeField]
        SecureFloat m_hpPercent = 100f;
        public float hpPercent {
            get {
                // Derived from hpRatio on every read, so it inherits the animated uiHp value;
                // 0.925 becomes 92.5.
                m_hpPercent = hpRatio * 100f;
                return m_hpPercent;
            }
        }

        /// <summary>
        /// Compares the raw m_hp, so an over-healed hp above maxHp reads as not full until ClearDHp
        /// caps it.
        /// </summary>
        public bool isFullHp { get { return (m_hp == maxHp); } }
        #endregion HP

        #region Atk
        /// <summary>
        /// One dirty flag per target attribute. m_atkChanged covers the general slot, which is used
        /// for None and any attribute other than Earth, Fire, Air or Water.
        /// </summary>
        SecureBool m_atkChanged = true;
        SecureBool m_atkVsEarthChanged = true;
        SecureBool m_atkVsFireChanged = true;
        SecureBool m_atkVsAirChanged = true;
        SecureBool m_atkVsWaterChanged = true;

        /// <summary>
        /// Picks the dirty flag matching the slot GetAtkVs will use for this target attribute.
        /// Anything outside the four named attributes falls through to the general flag.
        /// </summary>
        bool GetAtkChanged(AttrType targetAttrType)
        {
            if (targetAttrType == AttrType.Earth)
                return m_atkVsEarthChanged;
            if (targetAttrType == AttrType.Fire)
                return m_atkVsFireChanged;
            if (targetAttrType == AttrType.Air)
                return m_atkVsAirChanged;
            if (targetAttrType == AttrType.Water)
                return m_atkVsWaterChanged;

            return m_atkChanged;
        }

        /// <summary>
        /// All sets every flag, including the general one. Any other unlisted value, such as None,
        /// touches only the general flag. All effect handlers in this class pass All, so one change
        /// invalidates every slot.
        /// </summary>
        void SetAtkChanged(AttrType targetAttrType, bool value)
        {
            if (targetAttrType == AttrType.Earth)
            {
                m_atkVsEarthChanged = value;
            }
            else if (targetAttrType == AttrType.Fire)
            {
                m_atkVsFireChanged = value;
            }
            else if (targetAttrType == AttrType.Air)
            {
                m_atkVsAirChanged = value;
            }
            else if (targetAttrType == AttrType.Water)
            {
                m_atkVsWaterChanged = value;
            }
            else if (targetAttrType == AttrType.All)
            {
                m_atkChanged = value;
                m_atkVsEarthChanged = value;
                m_atkVsFireChanged = value;
                m_atkVsAirChanged = value;
                m_atkVsWaterChanged = value;
            }
            else
            {
                m_atkChanged = value;
            }
        }

        /// <summary>
        /// Built in Set from the character's four per-attribute attack stats. Cards add cardsAtk,
        /// and the sum is baseAtk, which every attack slot scales from.
        /// </summary>
        [SerializeField]
        AttrValueSet m_charAtk = new AttrValueSet();
        public AttrValueSet charAtk { get { return m_charAtk; } }

        [SerializeField]
        AttrValueSet m_cardsAtk = new AttrValueSet();
        public AttrValueSet cardsAtk { get { return m_cardsAtk; } }

        [SerializeField]
        AttrValueSet m_baseAtk = new AttrValueSet();
        public AttrValueSet baseAtk { get { return m_baseAtk; } }

        /// <summary>
        /// Cache groups for GetAtkVs. Each group holds the resulting attack, the summed effect
        /// rates and the summed flat values. There is one group for the general slot and one for
        /// each of the four target attributes.
        /// </summary>
        [SerializeField]
        AttrValueSet m_atk = new AttrValueSet();
        [SerializeField]
        AttrValueSet m_effectAtkRate = new AttrValueSet();
        [SerializeField]
        AttrValueSet m_effectAtkValue = new AttrValueSet();

        [SerializeField]
        AttrValueSet m_atkVsEarrh = new AttrValueSet();
        [SerializeField]
        AttrValueSet m_effectAtkVsEarthRate = new AttrValueSet();
        [SerializeField]
        AttrValueSet m_effectAtkVsEarthValue = new AttrValueSet();

        [SerializeField]
        AttrValueSet m_atkVsFire = new AttrValueSet();
        [SerializeField]
        AttrValueSet m_effectAtkVsFireRate = new AttrValueSet();
        [SerializeField]
        AttrValueSet m_effectAtkVsFireValue = new AttrValueSet();

        [SerializeField]
        AttrValueSet m_atkVsAir = new AttrValueSet();
        [SerializeField]
        AttrValueSet m_effectAtkVsAirRate = new AttrValueSet();
        [SerializeField]
        AttrValueSet m_effectAtkVsAirValue = new AttrValueSet();

        [SerializeField]
        AttrValueSet m_atkVsWater = new AttrValueSet();
        [SerializeField]
        AttrValueSet m_effectAtkVsWaterRate = new AttrValueSet();
        [SerializeField]
        AttrValueSet m_effectAtkVsWaterValue = new AttrValueSet();

        /// <summary>
        /// A missing target falls back to AttrType.None, which uses the general attack slot.
        /// </summary>
        public AttrValueSet GetAtkVs(BattleCharStatus targetStatus)
        {
            return GetAtkVs(targetStatus ? targetStatus.attrType : AttrType.None);
        }

        /// <summary>
        /// Returns this character's attack set against a target of the given attribute. It picks
        /// the cache group for that attribute, rebuilds it from the active effects when its flag is
        /// dirty, stores it back, and finally scales by the battle's damage bonus ratio.
        /// </summary>
        public AttrValueSet GetAtkVs(AttrType targetAttrType)
        {
            AttrValueSet atkVsTargetTypeSet;
            AttrValueSet effectAtkVsTargetTypeRateSet;
            AttrValueSet effectAtkVsTargetTypeValueSet;

            if (targetAttrType == AttrType.Earth)
            {
                atkVsTargetTypeSet = m_atkVsEarrh;
                effectAtkVsTargetTypeRateSet = m_effectAtkVsEarthRate;
                effectAtkVsTargetTypeValueSet = m_effectAtkVsEarthValue;
            }
            else if (targetAttrType == AttrType.Fire)
            {
                atkVsTargetTypeSet = m_atkVsFire;
                effectAtkVsTargetTypeRateSet = m_effectAtkVsFireRate;
                effectAtkVsTargetTypeValueSet = m_effectAtkVsFireValue;
            }
            else if (targetAttrType == AttrType.Air)
            {
                atkVsTargetTypeSet = m_atkVsAir;
                effectAtkVsTargetTypeRateSet = m_effectAtkVsAirRate;
                effectAtkVsTargetTypeValueSet = m_effectAtkVsAirValue;
            }
            else if (targetAttrType == AttrType.Water)
            {
                atkVsTargetTypeSet = m_atkVsWater;
                effectAtkVsTargetTypeRateSet = m_effectAtkVsWaterRate;
                effectAtkVsTargetTypeValueSet = m_effectAtkVsWaterValue;
            }
            else
            {
                atkVsTargetTypeSet = m_atk;
                effectAtkVsTargetTypeRateSet = m_effectAtkRate;
                effectAtkVsTargetTypeValueSet = m_effectAtkValue;
            }

            // Work happens only when this slot's flag is set. Otherwise the cached set from the
            // last rebuild is used unchanged.
            if (GetAtkChanged(targetAttrType))
            {
                effectAtkVsTargetTypeRateSet.Clear();
                effectAtkVsTargetTypeValueSet.Clear();

                // While SetAtkAsHp is active, the Atk and AttackReduction effects are not summed.
                // Instead the value for the character's own attribution is set to current hp. The
                // rate and value sets stay cleared in this branch.
                bool hasAtkConvert = HasActiveSkillEffect(SkillEffectType.SetAtkAsHp);
                if (hasAtkConvert)
                {
                    atkVsTargetTypeSet.Set(infoCharacter.attribution, hp);
                }
                else
                {
                    // Each effect reports the attribute it affects given the target's attribute,
                    // and its rate and flat value are added under that key.
                    foreach (BattleSkillEffectData bonus in GetAllActiveSkillEffectData(SkillEffectType.Atk))
                    {
                        effectAtkVsTargetTypeRateSet.Add(bonus.GetAttrType(targetAttrType), bonus.effectRate);
                        effectAtkVsTargetTypeValueSet.Add(bonus.GetAttrType(targetAttrType), bonus.effectValue);
                    }

                    // AttackReduction effects are summed with their sign flipped, so they cancel
                    // Atk bonuses under the same attribute.
                    foreach (BattleSkillEffectData debuff in GetAllActiveSkillEffectData(SkillEffectType.AttackReduction))
                    {
                        effectAtkVsTargetTypeRateSet.Add(debuff.GetAttrType(targetAttrType), -debuff.effectRate);
                        effectAtkVsTargetTypeValueSet.Add(debuff.GetAttrType(targetAttrType), -debuff.effectValue);
                    }

                    // Builds the result as base + base × rate + value. For one attribute, base 100
                    // with an Atk rate of 0.3, value 20 and a reduction rate of 0.1 gives 100 +
                    // 100 × 0.2 + 20 = 140.
                    atkVsTargetTypeSet = m_baseAtk + (m_baseAtk * effectAtkVsTargetTypeRateSet) + effectAtkVsTargetTypeValueSet;
                }

                // Only the first active ChangeAttr effect is used. GetAllActiveSkillEffectData
                // orders by uid, so that is the one with the lowest uid.
                AttrType attributionToBeApplied = AttrType.None;
                foreach (BattleSkillEffectData gemBonus in GetAllActiveSkillEffectData(SkillEffectType.ChangeAttr))
                {
                    attributionToBeApplied = gemBonus.GetAttrType(targetAttrType);
                    break;
                }
                if (attributionToBeApplied != AttrType.None)
                {
                    atkVsTargetTypeSet.Union(attributionToBeApplied);
                }

                // The branches above may have replaced atkVsTargetTypeSet with a new set built by
                // operators, so the three results are written back into the fields that match this
                // target.
                if (targetAttrType == AttrType.Earth)
                {
                    m_atkVsEarrh = atkVsTargetTypeSet;
                    m_effectAtkVsEarthRate = effectAtkVsTargetTypeRateSet;
                    m_effectAtkVsEarthValue = effectAtkVsTargetTypeValueSet;
                }
                else if (targetAttrType == AttrType.Fire)
                {
                    m_atkVsFire = atkVsTargetTypeSet;
                    m_effectAtkVsFireRate = effectAtkVsTargetTypeRateSet;
                    m_effectAtkVsFireValue = effectAtkVsTargetTypeValueSet;
                }
                else if (targetAttrType == AttrType.Air)
                {
                    m_atkVsAir = atkVsTargetTypeSet;
                    m_effectAtkVsAirRate = effectAtkVsTargetTypeRateSet;
                    m_effectAtkVsAirValue = effectAtkVsTargetTypeValueSet;
                }
                else if (targetAttrType == AttrType.Water)
                {
                    m_atkVsWater = atkVsTargetTypeSet;
                    m_effectAtkVsWaterRate = effectAtkVsTargetTypeRateSet;
                    m_effectAtkVsWaterValue = effectAtkVsTargetTypeValueSet;
                }
                else
                {
                    m_atk = atkVsTargetTypeSet;
                    m_effectAtkRate = effectAtkVsTargetTypeRateSet;
                    m_effectAtkValue = effectAtkVsTargetTypeValueSet;
                }

                // Clears only this target's flag. Other slots stay dirty until they are requested
                // themselves.
                SetAtkChanged(targetAttrType, false);
            }

            // The bonus ratio is applied on every call, after caching, and only while a
            // BattleManager instance exists. Outside a running battle, callers get the unscaled
            // attack.
            if (BattleManager.currentInstance)
                atkVsTargetTypeSet *= BaseBehaviour.battleManager.damageBonusRatio;

            return atkVsTargetTypeSet;
        }

        /// <summary>
        /// Attack against no particular attribute, taken from the general slot. GetBloodSucking and
        /// ToJObject read it.
        /// </summary>
        public AttrValueSet atk { get { return GetAtkVs(AttrType.None); } }
        #endregion Atk

        #region Def
        /// <summary>
        /// Starts true so the first defValue read computes. Def and DefByHp effects set it when
        /// applied or removed.
        /// </summary>
        SecureBool m_defChanged = true;
        [SerializeField]
        SecureInt m_charDefValue = 0;

        [SerializeField]
        SecureInt m_effectDefValue = 0;
        [SerializeField]
        SecureFloat m_effectDefRate = 0f;
        [SerializeField]
        SecureFloat m_effectDefByHpRate = 0f;
        [SerializeField]
        SecureFloat m_defValue = 0f;
        /// <summary>
        /// Lazily recomputed through OnDefChanged whenever the flag is set.
        /// </summary>
        public float defValue {
            get {
                if (m_defChanged)
                    OnDefChanged();

                return m_defValue;
            }
        }

        /// <summary>
        /// Sums Def rates and values, plus DefByHp rates, which scale with max HP. For example, def
        /// 50, Def rate 0.2, value 10, DefByHp 0.05 and maxHp 1000 give 50 × 1.2 + 10 + 0.05 × 1000
        /// = 120.
        /// </summary>
        void OnDefChanged()
        {
            m_effectDefRate = 0f;
            m_effectDefValue = 0;
            foreach (BattleSkillEffectData bonus in GetAllActiveSkillEffectData(SkillEffectType.Def))
            {
                m_effectDefRate += bonus.effectRate;
                m_effectDefValue += bonus.effectValue;
            }

            m_effectDefByHpRate = 0f;
            foreach (BattleSkillEffectData bonus in GetAllActiveSkillEffectData(SkillEffectType.DefByHp))
            {
                m_effectDefByHpRate += bonus.effectRate;
            }

            // Reading maxHp here can itself rerun OnMaxHpChanged if that cache is dirty.
            m_defValue = (int)m_charDefValue * (1f + m_effectDefRate) + m_effectDefValue + m_effectDefByHpRate * maxHp;

            m_defChanged = false;
        }
        #endregion Def

        #region Res
        /// <summary>
        /// Shared by resRate and resValue: reading either one refreshes both sets together.
        /// </summary>
        SecureBool m_resChanged = true;
        [SerializeField]
        AttrValueSet m_resRate = new AttrValueSet();
        [SerializeField]
        AttrValueSet m_resValue = new AttrValueSet();

        public AttrValueSet resRate {
            get {
                if (m_resChanged)
                    OnResChanged();

                return m_resRate;
            }
        }

        public AttrValueSet resValue {
            get {
                if (m_resChanged)
                    OnResChanged();

                return m_resValue;
            }
        }

        /// <summary>
        /// Rebuilds both resistance sets from scratch. Each effect is keyed by its own attribute
        /// (the argument-free GetAttrType), with curses counted as negative and resistances as
        /// positive. For example, a fire curse of 0.1 and a fire resistance of 0.25 leave a fire
        /// rate of 0.15.
        /// </summary>
        void OnResChanged()
        {
            m_resRate.Clear();
            m_resValue.Clear();

            foreach (BattleSkillEffectData resist in GetAllActiveSkillEffectData(SkillEffectType.AttributeCurse))
            {
                AttrType attrType = resist.GetAttrType();
                m_resRate.Add(attrType, -resist.effectRate);
                m_resValue.Add(attrType, -resist.effectValue);
            }

            foreach (BattleSkillEffectData resist in GetAllActiveSkillEffectData(SkillEffectType.Resistance))
            {
                AttrType attrType = resist.GetAttrType();
                m_resRate.Add(attrType, resist.effectRate);
                m_resValue.Add(attrType, resist.effectValue);
            }

            m_resChanged = false;
        }
        #endregion Res

        #region CritRate
        [SerializeField]
        SecureFloat m_charCritBonus = 0f;

        SecureBool m_critRateChanged = true;

        [SerializeField]
        SecureFloat m_charCritRate = 0f;
        [SerializeField]
        SecureFloat m_effectCritRate = 0f;
        [SerializeField]
        SecureFloat m_critRate = 0f;
        /// <summary>
        /// Base crit rate from the character info plus the summed rates of active CritRate effects;
        /// flat values are ignored. The result is not clamped, so sums above 1 or below 0 pass
        /// through.
        /// </summary>
        public float critRate {
            get {
                if (m_critRateChanged)
                {
                    m_effectCritRate = 0f;
                    foreach (BattleSkillEffectData buff in GetAllActiveSkillEffectData(SkillEffectType.CritRate))
                    {
                        m_effectCritRate += buff.effectRate;
                    }

                    m_critRate = m_charCritRate + m_effectCritRate;

                    m_critRateChanged = false;
                }

                return m_critRate;
            }
        }
        #endregion CritRate

        #region MissRate
        SecureBool m_missRateChanged = true;

        [SerializeField]
        SecureFloat m_charMissRate = 0f;
        [SerializeField]
        SecureFloat m_effectMissRate = 0f;
        [SerializeField]
        SecureFloat m_missRate = 0f;
        /// <summary>
        /// HitRate effects lower the miss chance: base 0.1 with a HitRate buff of 0.05 gives 0.05.
        /// The result is not clamped and can go negative.
        /// </summary>
        public float missRate {
            get {
                if (m_missRateChanged)
                {
                    m_effectMissRate = 0f;
                    foreach (BattleSkillEffectData buff in GetAllActiveSkillEffectData(SkillEffectType.HitRate))
                    {
                        m_effectMissRate -= buff.effectRate;
                    }

                    m_missRate = m_charMissRate + m_effectMissRate;

                    m_missRateChanged = false;
                }

                return m_missRate;
            }
        }
        #endregion MissRate

        #region DodgeRate
        SecureBool m_dodgeRateChanged = true;

        [SerializeField]
        SecureFloat m_charDodgeRate = 0f;
        [SerializeField]
        SecureFloat m_effectDodgeRate = 0f;
        [SerializeField]
        SecureFloat m_dodgeRate = 0f;
        /// <summary>
        /// Base dodge rate plus the summed DodgeRate effect rates, with no clamping.
        /// </summary>
        public float dodgeRate {
            get {
                if (m_dodgeRateChanged)
                {
                    m_effectDodgeRate = 0f;
                    foreach (BattleSkillEffectData buff in GetAllActiveSkillEffectData(SkillEffectType.DodgeRate))
                    {
                        m_effectDodgeRate += buff.effectRate;
                    }

                    m_dodgeRate = m_charDodgeRate + m_effectDodgeRate;

                    m_dodgeRateChanged = false;
                }

                return m_dodgeRate;
            }
        }
        #endregion DodgeRate

        #region Speed
        SecureBool m_speedChanged = true;

        /// <summary>
        /// Defaults to MaxSpeed until Set copies the info's speed. ClearCharStatus puts it back to
        /// MaxSpeed.
        /// </summary>
        [SerializeField]
        SecureInt m_charSpeed = MaxSpeed;

        /// <summary>
        /// The multiplier starts at 1 rather than 0, so Speed effect rates are offsets from an
        /// unchanged speed.
        /// </summary>
        [SerializeField]
        SecureFloat m_effectSpeedRate = 1f;

        [SerializeField]
        SecureInt m_effectSpeedValue = 0;

        [SerializeField]
        SecureInt m_speed = MaxSpeed;
        /// <summary>
        /// Lazily recomputed when flagged. Besides computing the value, a recompute also updates
        /// the model's idle animation speed.
        /// </summary>
        public int speed {
            get {
                if (m_speedChanged)
                {
                    m_effectSpeedRate = 1f;
                    m_effectSpeedValue = 0;
                    foreach (BattleSkillEffectData buff in GetAllActiveSkillEffectData(SkillEffectType.Speed))
                    {
                        m_effectSpeedRate += buff.effectRate;
                        m_effectSpeedValue += buff.effectValue;
                    }

                    // For example, charSpeed 100 with Speed effects of rate -0.2 and value 5 gives
                    // (int)(0.8 × 100) + 5 = 85, then clamps into the MinSpeed..MaxSpeed range.
                    m_speed = (int)(m_effectSpeedRate * m_charSpeed) + m_effectSpeedValue;
                    m_speed = Mathf.Clamp((int)m_speed, (int)MinSpeed, (int)MaxSpeed);

                    // A larger speed leaves more time in timeToTurn, so the slow idle animation
                    // plays when speed rises above the base and the fast one when it drops below.
                    // Equal speed restores 1.
                    if (modelingCtrl)
                    {
                        if (m_speed > m_charSpeed) {
                            modelingCtrl.SetIdleSpeed(BaseBehaviour.infoManager.infoBattle.idle_speed_slow);
                        } else if (m_speed < m_charSpeed) {
                            modelingCtrl.SetIdleSpeed(BaseBehaviour.infoManager.infoBattle.idle_speed_fast);
                        } else {
                            modelingCtrl.SetIdleSpeed(1f);
                        }
                    }

                    m_speedChanged = false;
                }

                return m_speed;
            }
        }
        #endregion Speed

        #region DmgReflection
        SecureBool m_dmgReflectionChanged = true;
        [SerializeField]
        SecureFloat m_dmgReflectionRate = 0f;
        [SerializeField]
        SecureInt m_dmgReflectionValue = 0;

        /// <summary>
        /// True whenever either summed part is nonzero, so negative reflection totals also count.
        /// </summary>
        public bool hasDmgReflection
        {
            get
            {
                if (m_dmgReflectionChanged)
                    OnDmgReflectionChanged();

                return (m_dmgReflectionRate != 0 || m_dmgReflectionValue != 0);
            }
        }

        /// <summary>
        /// For example, rate 0.1, value 5 and damage 400 give (int)(0.1 × 400) + 5 = 45. A negative
        /// result is possible. ApplySkill only acts when the result is above zero.
        /// </summary>
        public int GetDmgReflection(float damage)
        {
            if (m_dmgReflectionChanged)
                OnDmgReflectionChanged();

            return (int)(m_dmgReflectionRate * damage) + m_dmgReflectionValue;
        }

        /// <summary>
        /// Both DmgReflection and SuperSophia effects feed the same rate and value.
        /// </summary>
        void OnDmgReflectionChanged()
        {
            m_dmgReflectionRate = 0f;
            m_dmgReflectionValue = 0;
            foreach (BattleSkillEffectData bonus in GetAllActiveSkillEffectData(SkillEffectType.DmgReflection))
            {
                m_dmgReflectionRate += bonus.effectRate;
                m_dmgReflectionValue += bonus.effectValue;
            }
            foreach (BattleSkillEffectData bonus in GetAllActiveSkillEffectData(SkillEffectType.SuperSophia))
            {
                m_dmgReflectionRate += bonus.effectRate;
                m_dmgReflectionValue += bonus.effectValue;
            }

            m_dmgReflectionChanged = false;
        }
        #endregion DmgReflection

        #region BloodSucking
        /// <summary>
        /// Two separate caches, each with its own dirty flag. Only the instant and duration
        /// handlers and removal of the matching effect type set them; ClearBuffStatus sets both.
        /// </summary>
        SecureBool m_bloodSuckingChangedByAtk = true;
        [SerializeField]
        SecureFloat m_bloodSuckingByAtkRate = 0f;
        [SerializeField]
        SecureInt m_bloodSuckingByAtkValue = 0;

        SecureBool m_bloodSuckingChangedByDamage = true;
        [SerializeField]
        SecureFloat m_bloodSuckingByDamageRate = 0f;
        [SerializeField]
        SecureInt m_bloodSuckingByDamageValue = 0;

        /// <summary>
        /// These query the effect components directly on each call rather than reading the cached
        /// rates.
        /// </summary>
        public bool hasBloodSucking { get { return (hasBloodSuckingByAtk || hasBloodSuckingByDamage); } }
        public bool hasBloodSuckingByAtk { get { return HasActiveSkillEffect(SkillEffectType.BloodSuckingByAtk); } }
        public bool hasBloodSuckingByDamage { get { return HasActiveSkillEffect(SkillEffectType.BloodSuckingByDamage); } }

        /// <summary>
        /// Lazily refreshes both caches and then adds the two contributions. For example, atk sum
        /// 500 at rate 0.1 plus damage 300 at rate 0.2 heals 50 + 60 = 110 before flat values.
        /// Called with damage 0, it only refreshes the caches.
        /// </summary>
        public int GetBloodSucking(int damage)
        {
            if (m_bloodSuckingChangedByAtk)
            {
                m_bloodSuckingByAtkRate = 0f;
                m_bloodSuckingByAtkValue = 0;
                foreach (BattleSkillEffectData bonus in GetAllActiveSkillEffectData(SkillEffectType.BloodSuckingByAtk))
                {
                    m_bloodSuckingByAtkRate += bonus.effectRate;
                    m_bloodSuckingByAtkValue += bonus.effectValue;
                }

                m_bloodSuckingChangedByAtk = false;
            }

            if (m_bloodSuckingChangedByDamage)
            {
                m_bloodSuckingByDamageRate = 0f;
                m_bloodSuckingByDamageValue = 0;
                foreach (BattleSkillEffectData bonus in GetAllActiveSkillEffectData(SkillEffectType.BloodSuckingByDamage))
                {
                    m_bloodSuckingByDamageRate += bonus.effectRate;
                    m_bloodSuckingByDamageValue += bonus.effectValue;
                }

                m_bloodSuckingChangedByDamage = false;
            }

            // atk comes from GetAtkVs, so it already includes the battle's damage bonus ratio.
            int healedAmountByAtk = (int)(atk.sum * m_bloodSuckingByAtkRate) + m_bloodSuckingByAtkValue;
            int healedAmountByDamage = (int)((float)damage * m_bloodSuckingByDamageRate) + m_bloodSuckingByDamageValue;
            return healedAmountByAtk + healedAmountByDamage;
        }
        #endregion BloodSucking

        #region HealByCritical
        SecureBool m_healByCriticalChanged = true;
        [SerializeField]
        SecureFloat m_healByCriticalRate = 0f;
        [SerializeField]
        SecureInt m_healByCriticalValue = 0;

        public bool hasHealByCritical { get { return HasActiveSkillEffect(SkillEffectType.HealByCritical); } }

        /// <summary>
        /// Uses this status's own isCriticalHit flag from the last CheckHit, and returns 0 whenever
        /// that flag is false, whatever the rates are.
        /// </summary>
        public int GetHealByCritical(int damage)
        {
            if (m_healByCriticalChanged)
                OnHealByCriticalChanged();

            int healedAmount = 0;
            if (isCriticalHit)
                healedAmount = (int)(m_healByCriticalRate * (float)damage) + m_healByCriticalValue;

            return healedAmount;
        }

        /// <summary>
        /// Sums rate and value over active HealByCritical effects. Both parts start from zero each
        /// time.
        /// </summary>
        void OnHealByCriticalChanged()
        {
            m_healByCriticalRate = 0f;
            m_healByCriticalValue = 0;
            foreach (BattleSkillEffectData bonus in GetAllActiveSkillEffectData(SkillEffectType.HealByCritical))
            {
                m_healByCriticalRate += bonus.effectRate;
                m_healByCriticalValue += bonus.effectValue;
            }

            m_healByCriticalChanged = false;
        }
        #endregion HealByCritical

        /// <summary>
        /// Both query the effect components on each access, with no caching.
        /// </summary>
        public bool isStunned { get { return HasActiveSkillEffect(SkillEffectType.Stun); } }
        public bool notDispel { get { return HasActiveSkillEffect(SkillEffectType.NotDispel); } }

        #region BuffDuration
        /// <summary>
        /// Not serialized and not touched by ClearBuffStatus. It is flagged only when a
        /// BuffDuration effect is applied or removed.
        /// </summary>
        SecureBool m_bonusBuffDurationChanged = true;
        SecureFloat m_bonusBuffDurationRate = 0f;
        SecureInt m_bonusBuffDurationValue = 0;

        public float bonusBuffDurationRate
        {
            get
            {
                if (m_bonusBuffDurationChanged)
                    OnBuffDurationChanged();

                return m_bonusBuffDurationRate;
            }
        }
        public int bonusBuffDurationValue
        {
            get
            {
                if (m_bonusBuffDurationChanged)
                    OnBuffDurationChanged();

                return m_bonusBuffDurationValue;
            }
        }

        /// <summary>
        /// LINQ Sum over the active effects. With none active, both totals are 0.
        /// </summary>
        void OnBuffDurationChanged()
        {
            BattleSkillEffectData[] buffDurations = GetAllActiveSkillEffectData(SkillEffectType.BuffDuration);
            m_bonusBuffDurationRate = buffDurations.Sum(data => data.effectRate);
            m_bonusBuffDurationValue = buffDurations.Sum(data => data.effectValue);
            m_bonusBuffDurationChanged = false;
        }
        #endregion BuffDuration

        #region Immune
        /// <summary>
        /// SuperSophia satisfies both checks, on top of feeding damage reflection.
        /// </summary>
        public bool hasImmuneDamage { get { return (HasActiveSkillEffect(SkillEffectType.ImmuneDamage) || HasActiveSkillEffect(SkillEffectType.SuperSophia)); } }
        public bool hasSealTurn { get { return (HasActiveSkillEffect(SkillEffectType.SealTurn) || HasActiveSkillEffect(SkillEffectType.SuperSophia)); } }
        #endregion Immune

        #region Data
        /// <summary>
        /// Guards Refresh and OnDead. Set turns it on only after every base stat is filled, and
        /// Clear turns it off first.
        /// </summary>
        bool m_isSetup = false;
        public bool isSetup { get { return m_isSetup; } }

        /// <summary>
        /// Resolves the info by serial number, then builds a Character at the given level and
        /// delegates down to Set(Character).
        /// </summary>
        public bool Set(int infoCharacterSN, int level)
        {
            InfoCharacter infoCharacter = Util.CharacterUtil.GetInfo(infoCharacterSN);
            return Set(infoCharacter, level);
        }

        public bool Set(InfoCharacter infoCharacter, int level)
        {
            return Set(Util.CharacterUtil.CreateCharacter(infoCharacter, level));
        }

        /// <summary>
        /// Loads every base stat from the character and its info, resets HP to full, and runs an
        /// initial Refresh. Returns false, after clearing all state, when no InfoCharacter is
        /// found.
        /// </summary>
        public bool Set(Character character)
        {
            // Overwrites the shared static speed bounds for all instances with the values from
            // infoBattle.
            MinSpeed = BaseBehaviour.infoManager.infoBattle.minSpeed;
            MaxSpeed = BaseBehaviour.infoManager.infoBattle.maxSpeed;

            m_infoCharacter = Util.CharacterUtil.GetInfo(character);
            if (m_infoCharacter == null)
            {
                Clear();
                return false;
            }

            m_character = character;

            m_level = character.level;
            // Written straight to the field, bypassing the spentTime setter's cap. With info speed
            // 100 and start_speed 30, spentTime is 70, so timeToTurn starts at 30 before speed
            // effects.
            m_spentTime = m_infoCharacter.speed - m_infoCharacter.start_speed;
            m_attrType = (int)m_infoCharacter.attribution;

            m_cards = Util.CardUtil.GetCardsInSlot(m_character);

            m_charHp = m_character.hp;
            m_cardsHp = Util.CharacterUtil.GetCardsHp(m_character);
            // Max HP starts at the base value, and current hp starts full.
            m_baseMaxHp = m_charHp + m_cardsHp;
            m_maxHp = m_baseMaxHp;
            hp = m_baseMaxHp;

            m_charAtk = new AttrValueSet(m_character.atk_earth, m_character.atk_fire, m_character.atk_air, m_character.atk_water);
            m_cardsAtk = Util.CharacterUtil.GetCardsAtk(m_character);
            m_baseAtk = m_charAtk + m_cardsAtk;

            m_charDefValue = m_character.def;

            // Base rates and speed come from the info record, while HP, attack and defense come
            // from the character.
            m_charCritRate = m_infoCharacter.baseCritRate;
            m_charMissRate = m_infoCharacter.baseMissRate;
            m_charDodgeRate = m_infoCharacter.baseDodgeRate;
            m_charSpeed = m_infoCharacter.speed;

            // Must be set before Refresh, which returns early while the status is not set up.
            m_isSetup = true;

            Refresh(false);

            return true;
        }

        /// <summary>
        /// Starts a fresh step. It clears the hit and damage flags of the previous action, caps hp,
        /// marks the stat caches dirty and replays every effect. Passing myTurn true lets per-turn
        /// effects tick, such as Heal, Bleeding, FixedDamage, Revival and DelayedDamage, and counts
        /// down buff lifetimes.
        /// </summary>
        public void Refresh(bool myTurn)
        {
            if (!m_isSetup)
                return;

            m_damaged = false;
            m_healed = false;

            m_isHit = false;
            m_isCriticalHit = false;
            m_isMissed = false;
            m_isDodged = false;
            m_isResist = 0;
            m_isImmune = 0;
            m_isRevived = false;

            m_dSpentTimeBySkill = 0;

            // Runs before ClearBuffStatus, so hp is capped using maxHp as it stands before the
            // buffs are reset.
            ClearDHp();

            // ClearBuffStatus must come first so that SetBuffStatus re-flags the caches for the
            // effects that are still present.
            ClearBuffStatus();
            SetBuffStatus(myTurn);
        }

        /// <summary>
        /// On death, strips every effect except duration-type Revival, which stays so that it can
        /// still fire on its last turn through SetDurationSkillEffect.
        /// </summary>
        public void OnDead()
        {
            if (!m_isSetup)
                return;

            foreach (BattleSkillEffectData data in battleCharCtrl.GetAllSkillEffectData())
            {
                if (data.isSetup && data.skillEffect == SkillEffectType.Revival && data.infoSkillEffect.effectTimeType == SkillEffectTimeType.Duration)
                    continue;

                // dispelled is false here, so passive effects are removed as well.
                RemoveSkillEffect(data, false);
            }

            Refresh(false);
        }

        /// <summary>
        /// Removes effects, wipes all state and reloads the same character, restoring full HP and
        /// base stats. The Revival handlers then set hp themselves.
        /// </summary>
        public void Reset()
        {
            // Passing dispelled true makes RemoveSkillEffect refuse passive-skill effects, so
            // those survive a Reset.
            RemoveAllSkillEffect(true);

            // Kept in a local because Clear nulls m_character before Set needs it.
            Character currentCharacter = m_character;
            Clear();
            Set(currentCharacter);
        }

        /// <summary>
        /// Marks the status as not set up first, then wipes base data, HP and stat values, and
        /// invalidates the caches.
        /// </summary>
        public void Clear()
        {
            m_isSetup = false;
            ClearBaseStatus();
            ClearCharStatus();
            ClearBuffStatus();
        }

        void ClearBaseStatus()
        {
            m_character = null;
            m_infoCharacter = null;

            m_level = 0;
            m_attrType = 0;

            // The list is emptied in place, so any other holder of the same list sees it emptied
            // too.
            if (m_cards != null)
                m_cards.Clear();

            m_isHit = false;
            m_isResist = 0;
            m_isImmune = 0;
            m_isMissed = false;
            m_isDodged = false;
            m_isCriticalHit = false;
        }

        void ClearCharStatus()
        {
            m_charHp = 0;
            m_cardsHp = 0;
            m_baseMaxHp = 0;
            m_maxHp = 0;
            hp = 0;

            m_healed = false;
            m_healedAmount = 0;
            m_totalHealedAmount = 0;
            m_damaged = false;
            m_damagedAmount = 0;
            m_totalDamageAmount = 0;

            m_charAtk.Clear();
            m_cardsAtk.Clear();

            m_charDefValue = 0;

            m_charCritRate = 0f;
            m_charMissRate = 0f;
            m_charDodgeRate = 0f;
            // Mirrors the field default, so a cleared status reads the maximum speed.
            m_charSpeed = MaxSpeed;
        }

        /// <summary>
        /// Resets the per-action HP deltas and marks every stat cache dirty. It does not set
        /// m_maxHpChanged; instead m_maxHp drops to base and stays there until a MaxHp effect flags
        /// it again, which SetBuffStatus does during Refresh.
        /// </summary>
        public void ClearBuffStatus()
        {
            m_maxHp = m_baseMaxHp;

            m_healed = false;
            m_healedAmount = 0;
            m_damaged = false;
            m_damagedAmount = 0;

            SetAtkChanged(AttrType.All, true);

            m_defChanged = true;

            m_resChanged = true;

            m_critRateChanged = true;

            m_missRateChanged = true;

            m_dodgeRateChanged = true;

            m_speedChanged = true;

            m_dmgReflectionChanged = true;

            m_bloodSuckingChangedByAtk = true;
            m_bloodSuckingChangedByDamage = true;

            m_healByCriticalChanged = true;

            m_isRevived = false;
        }

        /// <summary>
        /// target은 해당 마법의 공격을 받는 인물 자신이다.
        /// attacker는 해당 마법의 공격을 가하는 인물이다.
        /// </summary>
        public void CheckHit(BattleCharCtrl attacker, InfoSkill infoSkill)
        {
            // Without an attacker, the hit flags keep whatever values they had before.
            if (!attacker)
                return;

            bool hasDamage = Util.SkillUtil.HasDamage(infoSkill);
            if (hasDamage)
            {
                // The checks run in order: a miss is tested first, a dodge only when there was no
                // miss, and the hit flag is true only when neither happened.
                m_isMissed = Util.BattleUtil.CheckMissed(attacker, infoSkill, battleCharCtrl);
                m_isDodged = !m_isMissed && Util.BattleUtil.CheckDodged(attacker, infoSkill, battleCharCtrl);
                m_isHit = !m_isMissed && !m_isDodged;

                // A critical hit can only occur on a hit.
                m_isCriticalHit = m_isHit && Util.BattleUtil.CheckCriticalHit(attacker, battleCharCtrl);

                // Until the tutorial is finished, every damaging skill lands as a plain hit with
                // no crit, miss or dodge.
                if (BaseBehaviour.tutorialManager.currState != TutorialManager.State.Finish)
                {
                    m_isCriticalHit = false;
                    m_isMissed = false;
                    m_isDodged = false;
                    m_isHit = true;
                }
            }
            else
            {
                // Skills without damage always count as a hit, so effects tied to being hit still
                // apply.
                m_isHit = true;
                m_isMissed = false;
                m_isDodged = false;
                m_isCriticalHit = false;
            }

            // Counts one attack for the attacker's side. An attacker in neither party adds no
            // statistics.
            if (BaseBehaviour.battleManager.IsPlayerParty(attacker))
            {
                BaseBehaviour.battleManager.AddStatistics(BattleStatistics.Type.PlayerAttackCount);
            }
            else if (BaseBehaviour.battleManager.IsEnemyParty(attacker))
            {
                BaseBehaviour.battleManager.AddStatistics(BattleStatistics.Type.EnemyAttackCount);
            }

            // Records the outcome for damaging skills only. A landed hit also counts toward
            // HitByCount, keyed by this character's info serial number.
            if (hasDamage)
            {
                if (BaseBehaviour.battleManager.IsPlayerParty(attacker))
                {
                    if (m_isMissed)
                    {
                        BaseBehaviour.battleManager.AddStatistics(BattleStatistics.Type.PlayerMissCount);
                    }
                    else if (m_isDodged)
                    {
                        BaseBehaviour.battleManager.AddStatistics(BattleStatistics.Type.PlayerDodgeCount);
                    }
                    else if (m_isHit)
                    {
                        BaseBehaviour.battleManager.AddStatistics(BattleStatistics.Type.PlayerHitCount);
                        BaseBehaviour.battleManager.AddStatistics(BattleStatistics.Type.HitByCount, infoCharacter.sn, 1);
                    }
                }
                else if (BaseBehaviour.battleManager.IsEnemyParty(attacker))
                {
                    if (m_isMissed)
                    {
                        BaseBehaviour.battleManager.AddStatistics(BattleStatistics.Type.EnemyMissCount);
                    }
                    else if (m_isDodged)
                    {
                        BaseBehaviour.battleManager.AddStatistics(BattleStatistics.Type.EnemyDodgeCount);
                    }
                    else if (m_isHit)
                    {
                        BaseBehaviour.battleManager.AddStatistics(BattleStatistics.Type.EnemyHitCount);
                        BaseBehaviour.battleManager.AddStatistics(BattleStatistics.Type.HitByCount, infoCharacter.sn, 1);
                    }
                }
            }
        }

        /// <summary>
        /// attacker는 스킬을 사용 중인 인물
        /// target은 해당 스킬이 작용하는 인물
        /// </summary>
        public void ApplySkill(BattleCharCtrl attacker, InfoSkill infoSkill)
        {
            if (!attacker)
                return;

            AttrValueSet damageSet = null;
            bool hasDamage = Util.SkillUtil.HasDamage(infoSkill);
            // m_isHit comes from the preceding CheckHit. Without it, no damage is dealt.
            if (hasDamage && m_isHit)
            {
                // Read before any damage is taken, so the death-prevention check reflects the
                // effect as it was when the hit began.
                bool hasEndure = HasActiveSkillEffect(SkillEffectType.IgnoreDeath);

                damageSet = CalDamageSet(attacker, infoSkill, isCriticalHit);
                // Attacker effects of type AtkOnAttack scale the hit when isActiveOnAttack accepts
                // this target. For example, two such effects with rates 0.1 and 0.2 and values 5
                // and 10 make the damage 1.3 × damage + 15.
                if (attacker.status.HasActiveSkillEffect(SkillEffectType.AtkOnAttack))
                {
                    float hitDamageRate = 1f;
                    int hitDamageValue = 0;
                    foreach (BattleSkillEffectData data in attacker.status.GetAllSkillEffectData(SkillEffectType.AtkOnAttack))
                    {
                        if (data.isActiveOnAttack(battleCharCtrl))
                        {
                            hitDamageRate += data.effectRate;
                            hitDamageValue += data.effectValue;
                        }
                    }
                    damageSet = (damageSet * hitDamageRate) + (float)hitDamageValue;
                }

                // Reflection is computed from the damage before the immunity check below, so an
                // immune defender still reflects. The reflected amount goes to the attacker with
                // this character recorded as the source.
                if (!damageSet.isZero && hasDmgReflection)
                {
                    int reflectionAmount = GetDmgReflection(damageSet.sum);
                    if (reflectionAmount > 0)
                    {
                        attacker.status.AddDamage(reflectionAmount, battleCharCtrl);
                    }
                }

                // The defender's own heal-on-crit is also taken from the pre-immunity damage.
                if (isCriticalHit && hasHealByCritical)
                {
                    int healingAmountByDamage = GetHealByCritical(damageSet.sumToInt);
                    AddHeal(healingAmountByDamage, battleCharCtrl);
                }

                // Immunity zeroes the damage set but still falls through to AddDamage. That call
                // marks the character as damaged and removes Sleep even though no HP is lost.
                if (hasImmuneDamage)
                {
                    damageSet.Clear();
                }
                AddDamage(damageSet, attacker);

                // If the hit would have been fatal and IgnoreDeath was active, hp is left at 1.
                if (!isAlive && hasEndure)
                {
                    hp = 1;
                }
            }

            // The attacker's lifesteal uses the damage after immunity, so against an immune target
            // only its attack-based part contributes.
            if (hasDamage && isHit)
            {
                if (attacker.status.hasBloodSucking)
                {
                    int healedAmount = attacker.status.GetBloodSucking(damageSet.sumToInt);
                    if (healedAmount > 0)
                    {
                        attacker.status.AddHeal(healedAmount);
                    }
                }
            }
        }

        /// <summary>
        /// caster는 해당 마법의 공격을 들어가는 인물
        /// target은 해당 마법의 공격을 받는 인물
        /// </summary>
        public void AddSkillEffect(BattleCharCtrl caster, InfoSkill infoSkill, int skillLevel)
        {
            // Applies each of the skill's up to three effects in order. The overload below rejects
            // any effect that is missing.
            if (!caster)
                return;

            if (!infoSkill)
                return;

            InfoSkillEffect infoSkillEffect1 = Util.SkillUtil.GetInfoSkillEffect1(infoSkill);
            InfoSkillEffect infoSkillEffect2 = Util.SkillUtil.GetInfoSkillEffect2(infoSkill);
            InfoSkillEffect infoSkillEffect3 = Util.SkillUtil.GetInfoSkillEffect3(infoSkill);

            AddSkillEffect(caster, infoSkill, skillLevel, infoSkillEffect1);
            AddSkillEffect(caster, infoSkill, skillLevel, infoSkillEffect2);
            AddSkillEffect(caster, infoSkill, skillLevel, infoSkillEffect3);
        }

        /// <summary>
        /// caster는 해당 마법의 공격을 들어가는 인물
        /// target은 해당 마법의 공격을 받는 인물
        /// </summary>
        public void AddSkillEffect(BattleCharCtrl caster, InfoSkill infoSkill, int skillLevel, InfoSkillEffect infoSkillEffect)
        {
            if (!caster)
                return;

            if (!infoSkill)
                return;

            if (!infoSkillEffect)
                return;

            // Passive skills skip the activation roll. All other skill types must pass
            // CheckSuccess first.
            if (infoSkill.skillType != SkillType.Passive)
            {
                bool isSuccess = CheckSuccess(caster, infoSkill, skillLevel, infoSkillEffect);
                if (!isSuccess)
                    return;
            }

            // The resistance roll applies to every skill type, passive ones included. On a resist,
            // nothing is added.
            bool isResist = CheckResistance(caster, infoSkill, skillLevel, infoSkillEffect);
            if (isResist)
                return;

            // Duration effects do not stack by type: any set-up duration effect of the same type
            // already on this character is removed, undispelled, before the new one is added.
            if (infoSkillEffect.effectTimeType == SkillEffectTimeType.Duration)
            {
                BattleSkillEffectData[] datas = GetComponents<BattleSkillEffectData>();
                foreach (BattleSkillEffectData data in datas)
                {
                    if (!data.isSetup)
                        continue;

                    if (data.skillEffect == infoSkillEffect.skillEffect && data.infoSkillEffect.effectTimeType == SkillEffectTimeType.Duration)
                    {
                        RemoveSkillEffect(data, false);
                    }
                }
            }

            // Each applied effect becomes a new component on this GameObject. Its uid later
            // decides the replay order in SetBuffStatus and the lookups.
            BattleSkillEffectData skillEffectData = gameObject.AddComponent<BattleSkillEffectData>();
            skillEffectData.Setup(BaseBehaviour.battleManager.turnCount, caster, infoSkill, skillLevel, infoSkillEffect);

            // Instant effects act once now. Everything else, including non-Duration time types,
            // goes through the duration handler with isStartTurn true.
            if (infoSkillEffect.effectTimeType == SkillEffectTimeType.Instant)
            {
                SetInstantSkillEffect(skillEffectData);
            }
            else
            {
                // myTurn is true only for self-cast effects. That lets effects gated on myTurn,
                // such as FixedDamage, fire immediately on application.
                bool isMine = (caster == battleCharCtrl);
                SetDurationSkillEffect(skillEffectData, isMine, true);
            }
        }

        bool CheckSuccess(BattleCharCtrl caster, InfoSkill infoSkill, int skillLevel, InfoSkillEffect infoSkillEffect)
        {
            // The chance is a percentage from the growth table at this skill level. Range(0, 100)
            // yields 0 to 99, so a chance of 35 succeeds on 35 of the 100 values, 100 always
            // succeeds, and 0 never does.
            int chance = infoSkillEffect.activate_ratio_growth.GetAt(skillLevel);
            int randomValue = UnityEngine.Random.Range(0, 100);
            bool success = (randomValue < chance);
            Debug.Log(string.Format("<b>CheckSuccess</b> {0}[{1}] Lv. {2} ({3}[{4}])\n<font color={5}>{6}</font> = {7} < {8}",
                                    infoSkill.name, infoSkill.sn, skillLevel, infoSkillEffect.skillEffect, infoSkillEffect.sn, (success ? "green" : "red"), success, randomValue, chance));
            return success;
        }

        /// <summary>
        /// Looks up this character's resist chance for the effect type from infoSkillEffectResMap.
        /// It returns whether the effect was resisted and records the effect type for display.
        /// </summary>
        bool CheckResistance(BattleCharCtrl caster, InfoSkill infoSkill, int skillLevel, InfoSkillEffect infoSkillEffect)
        {
            int randomValue = 100;
            int resistChance = BaseBehaviour.infoManager.infoSkillEffectResMap[infoCharacter.sn][infoSkillEffect.skillEffect];
            bool isImmune;
            bool isResist;
            // Below 100 the result is rolled. At 100 or above the effect is resisted and counted
            // as immune with no roll, and randomValue keeps its initial 100 for the log.
            if (resistChance < 100)
            {
                randomValue = UnityEngine.Random.Range(0, 100);
                isResist = (randomValue < resistChance);
                isImmune = false;
            }
            else
            {
                isResist = true;
                isImmune = true;
            }

            if (isResist)
               m_isResist = (int)infoSkillEffect.skillEffect;
           
            if (isImmune)
                m_isImmune = (int)infoSkillEffect.skillEffect;

            Debug.Log(string.Format("<b>CheckResistance</b> {0}[{1}] Lv. {2} ({3}[{4}])\n<font color={5}>{6}</font> = {7} < {8}",
                                    infoSkill.name, infoSkill.sn, skillLevel, infoSkillEffect.skillEffect, infoSkillEffect.sn,
                                    (isResist ? "green" : "red"), isResist, randomValue, resistChance));
            return isResist;
        }

        /// <summary>
        /// Unlike the GetAll variants, this does not filter on isSetup. It returns true at the
        /// first matching component that reports isActive.
        /// </summary>
        public bool HasActiveSkillEffect(SkillEffectType skillEffect)
        {
            BattleSkillEffectData[] components = GetComponents<BattleSkillEffectData>();
            for (int i = 0; i < components.Length; ++i)
            {
                BattleSkillEffectData data = components[i];
                if (data.skillEffect != skillEffect)
                    continue;

                if (data.isActive)
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Scans from the last component backwards and returns the most recently added match,
        /// whether or not it is set up or active.
        /// </summary>
        public BattleSkillEffectData GetSkillEffectData(SkillEffectType skillEffect)
        {
            BattleSkillEffectData[] components = GetComponents<BattleSkillEffectData>();
            for (int i = components.Length - 1; i >= 0; --i)
            {
                BattleSkillEffectData data = components[i];
                if (data.skillEffect == skillEffect)
                {
                    return data;
                }
            }

            return null;
        }

        /// <summary>
        /// The GetAll variants skip destroyed or unset components and sort by uid, so results come
        /// in creation order.
        /// </summary>
        public BattleSkillEffectData[] GetAllSkillEffectData()
        {
            BattleSkillEffectData[] components = gameObject.GetComponents<BattleSkillEffectData>();
            return components.Where(data => (data && data.isSetup)).OrderBy(data => data.uid).ToArray();
        }

        public BattleSkillEffectData[] GetAllSkillEffectData(SkillEffectType skillEffect)
        {
            BattleSkillEffectData[] components = gameObject.GetComponents<BattleSkillEffectData>();
            return components.Where(data => (data && data.isSetup && data.skillEffect == skillEffect)).OrderBy(data => data.uid).ToArray();
        }

        public BattleSkillEffectData[] GetAllActiveSkillEffectData()
        {
            BattleSkillEffectData[] components = gameObject.GetComponents<BattleSkillEffectData>();
            return components.Where(data => (data && data.isSetup && data.isActive)).OrderBy(data => data.uid).ToArray();
        }

        /// <summary>
        /// Returns the active match with the lowest uid, or null when none exists.
        /// </summary>
        public BattleSkillEffectData GetActiveSkillEffectData(SkillEffectType skillEffect)
        {
            BattleSkillEffectData[] components = gameObject.GetComponents<BattleSkillEffectData>();
            return components.Where(data => (data && data.isSetup && data.skillEffect == skillEffect && data.isActive)).OrderBy(data => data.uid).FirstOrDefault();
        }

        public BattleSkillEffectData[] GetAllActiveSkillEffectData(SkillEffectType skillEffect)
        {
            BattleSkillEffectData[] components = gameObject.GetComponents<BattleSkillEffectData>();
            return components.Where(data => (data && data.isSetup && data.skillEffect == skillEffect && data.isActive)).OrderBy(data => data.uid).ToArray();
        }

        /// <summary>
        /// Collects DelayedDamage effects and duration-type Revival effects. Neither is filtered on
        /// isSetup here.
        /// </summary>
        public List<BattleSkillEffectData> GetDelayedSkillEffects()
        {
            List<BattleSkillEffectData> delayedSkillEffects = new List<BattleSkillEffectData>();

            BattleSkillEffectData[] datas = GetComponents<BattleSkillEffectData>();
            foreach (BattleSkillEffectData data in datas)
            {
                if (data.skillEffect == SkillEffectType.DelayedDamage)
                {
                    delayedSkillEffects.Add(data);
                }
                else if (data.skillEffect == SkillEffectType.Revival && data.infoSkillEffect.effectTimeType == SkillEffectTimeType.Duration)
                {
                    delayedSkillEffects.Add(data);
                }
            }

            return delayedSkillEffects;
        }

        /// <summary>
        /// Returns null when the skill info lookup yields nothing. Otherwise it returns the first
        /// component created by that skill.
        /// </summary>
        public BattleSkillEffectData GetSkillEffectData(int issn)
        {
            InfoSkill infoSkill = BaseBehaviour.infoManager.infoSkillMap[issn];
            if (!infoSkill)
                return null;

            return GetComponents<BattleSkillEffectData>().FirstOrDefault(x => x.infoSkill && x.infoSkill.sn == issn);
        }

        /// <summary>
        /// Handles one instant effect right after it is added. Stat-type effects only flag caches
        /// here, while damage, heal, revival, turn and cooldown effects act at once.
        /// </summary>
        void SetInstantSkillEffect(BattleSkillEffectData skillEffectData)
        {
            // An inactive effect is logged and ignored, and its component stays attached.
            if (!skillEffectData.isActive)
            {
                Debug.Log(string.Format("<b>[{0}|{1}] is not actived!</b>", skillEffectData.caster, skillEffectData.infoSkillEffect.description));
                return;
            }

            BattleCharCtrl caster = skillEffectData.caster;
            InfoSkillEffect infoSkillEffect = skillEffectData.infoSkillEffect;
            // The damage attribute is resolved by the effect relative to this character's own
            // attribute.
            AttrType dmgAttrType = skillEffectData.GetAttrType(attrType);
            float dmgRate = skillEffectData.effectRate;
            int dmgValue = skillEffectData.effectValue;

            switch (infoSkillEffect.skillEffect)
            {  
            // Marks every attack slot dirty, since the new effect may change any of them.
            case SkillEffectType.Atk:
            case SkillEffectType.AttackReduction:
                {
                    SetAtkChanged(AttrType.All, true);
                    break;
                }
            case SkillEffectType.Def:
            case SkillEffectType.DmgReflection:
            case SkillEffectType.MaxHp:
            case SkillEffectType.HitRate:
            case SkillEffectType.DodgeRate:
            case SkillEffectType.CritRate:
            case SkillEffectType.Speed:
            {
                    break;
                }
            // For example, with rate 0.1, value 20 and maxHp 1000, the heal is 120. Dead
            // characters are not healed.
            case SkillEffectType.Heal:
                {
                    if (isAlive)
                    {
                        int healedAmount = (int)(dmgRate * maxHp) + dmgValue;
                        AddHeal(healedAmount, caster);
                    }
                    break;
                }
            case SkillEffectType.BloodSuckingByAtk:
                {
                    m_bloodSuckingChangedByAtk = true;
                    break;
                }
            case SkillEffectType.Stun:
            case SkillEffectType.AttributeCurse:
            case SkillEffectType.Bleeding:
            {
                    break;
                }
            // BuffDispel strips this character's buffs, DebuffDispel its debuffs. See DispelAll
            // for what is exempt.
            case SkillEffectType.BuffDispel:
                {
                    DispelAll(true);
                    break;
                }
            case SkillEffectType.DebuffDispel:
                {
                    DispelAll(false);
                    break;
                }
            case SkillEffectType.NotDispel:
                {
                    break;
                }
            case SkillEffectType.Damage:
                {
                    // Uses the isCriticalHit flag left on this status by the last CheckHit.
                    AttrValueSet damageSet = CalDamageSet(caster, dmgAttrType, dmgRate, dmgValue, isCriticalHit);
                    AddDamage(damageSet, caster);
                    break;
                }
            case SkillEffectType.Revival:
                {
                    // Reset restores full base stats, and hp is then set to a share of max HP;
                    // rate 0.5 with maxHp 1200 gives 600. The status UI is refreshed right away.
                    Reset();
                    hp = (int)(dmgRate * maxHp);
                    BattleData.battleUI.RefreshStatusUI(battleCharCtrl);

                    m_isRevived = true;
                    break;
                }
            case SkillEffectType.ImdSpeed:
                {
                    // haste is a share of the current speed plus a flat amount and is taken off
                    // spentTime. For example, rate 0.2, speed 100 and value 5 subtract 25.
                    int haste = (int)(dmgRate * speed) + dmgValue;
                    spentTime -= haste;
                    break;
                }
            case SkillEffectType.Kill:
                {
                    // Deals damage equal to current hp, leaving hp at 0. Kill does not check
                    // IgnoreDeath.
                    AddDamage(hp, caster);
                    break;
                }
            case SkillEffectType.GiveTurn:
                {
                    BaseBehaviour.battleManager.turnCtrl.SetExtraTurn(battleCharCtrl);
                    break;
                }
            case SkillEffectType.Silence:
                {
                    break;
                }
            case SkillEffectType.SkillCooldown:
                {
                    // Only skills with a nonzero maximum cooldown are adjusted.
                    foreach (BattleSkillData data in battleCharCtrl.GetBattleSkillDataIter())
                    {
                        if (data.maxCooldown > 0)
                            SetSkillCooldown(data, dmgRate, dmgValue);
                    }
                    break;
                }
            case SkillEffectType.FixedDamage:
                {
                    // Scales with current hp, not max: rate 0.3 against hp 600 plus value 10 deals
                    // 190.
                    float damage = dmgRate * hp + dmgValue;
                    AddDamage((int)damage, caster); 
                    break;
                }
            case SkillEffectType.SetHpAsAtk:
                {
                    // Moves hp toward this character's attack sum. For example, atk 800, hp 500
                    // and maxHp 700 give a diff of 300, capped to 200, so hp is healed to 700.
                    // With atk 300 and hp 500, 200 damage is taken instead. No caster is passed,
                    // so no statistics are recorded.
                    int hpDiff = atk.sumToInt - hp;
                    if (hpDiff > 0)
                    {
                        hpDiff = Mathf.Min(hpDiff, maxHp - hp);
                        AddHeal(Mathf.Abs(hpDiff));
                    }
                    else if(hpDiff < 0)
                    {
                        AddDamage(Mathf.Abs(hpDiff));
                    }
                    break;
                }
            case SkillEffectType.SetAtkAsHp:
            case SkillEffectType.ChangeAttr:
            case SkillEffectType.IgnoreDef:
            case SkillEffectType.Sleep:
            case SkillEffectType.WideAttack:
            case SkillEffectType.Confuse:
            case SkillEffectType.Provocation:
            case SkillEffectType.SwitchPos:
            case SkillEffectType.AutoCounter:
            case SkillEffectType.Resistance:
            case SkillEffectType.DelayedDamage:                
            case SkillEffectType.ImmuneDamage:
            case SkillEffectType.IgnoreDeath:
            case SkillEffectType.HealByCritical:
            case SkillEffectType.DefByHp:
            case SkillEffectType.AtkOnAttack:
            {
                break;
            }
            case SkillEffectType.BuffDuration:
                {
                    // Only flags the cache; the duration totals are re-summed on the next read.
                    m_bonusBuffDurationChanged = true;
                    break;
                }
            case SkillEffectType.SealTurn:
            case SkillEffectType.SuperSophia:
            {
                break;
            }
            case SkillEffectType.Loyalty:
            case SkillEffectType.CommandFriend:
            case SkillEffectType.PurifyFriend:
            {
                break;
            }
            case SkillEffectType.BloodSuckingByDamage:
                {
                    m_bloodSuckingChangedByDamage = true;
                    break;
                }
            }
        }

        void SetSkillCooldown(BattleSkillData skillData, float effectRate, int effectValue)
        {
            // Adds a proportional and a flat change to the current cooldown. For example, cooldown
            // 4, rate 0.5 and value -1 give 4 + 2 - 1 = 5. The result is not clamped, so it can go
            // below zero.
            int cooldown = skillData.currentCooldown;
            cooldown += (int)(effectRate * cooldown) + effectValue;
            skillData.currentCooldown = cooldown;
        }

        /// <summary>
        /// Removes this character's non-passive, non-permanent effects whose buff flag matches the
        /// argument.
        /// </summary>
        void DispelAll(bool buff)
        {
            // NotDispel blocks buff dispels only. Debuff dispels still run.
            if (buff && HasActiveSkillEffect(SkillEffectType.NotDispel))
                return;

            BattleSkillEffectData[] skillEffects = battleCharCtrl.GetAllSkillEffectData();
            foreach (BattleSkillEffectData skillEffect in skillEffects)
            {
                if (skillEffect.infoSkill.skillType == SkillType.Passive)
                    continue;

                if (skillEffect.infoSkillEffect.effectTimeType == SkillEffectTimeType.Permanent)
                    continue;

                if (skillEffect.infoSkillEffect.buffEffect != buff)
                    continue;

                // dispelled true would also make RemoveSkillEffect refuse passives, which were
                // already skipped above.
                RemoveSkillEffect(skillEffect, true);
            }
        }

        /// <summary>
        /// Applies or re-ticks a non-instant effect. isStartTurn is true once, when the effect is
        /// added, and false on every Refresh replay. myTurn says whether this character is acting,
        /// which gates per-turn effects and the lifetime countdown at the end.
        /// </summary>
        void SetDurationSkillEffect(BattleSkillEffectData skillEffectData, bool myTurn, bool isStartTurn)
        {
            if (!skillEffectData.isActive)
            {
                Debug.Log(string.Format("<b>[{0}|{1}] is not actived!</b>", skillEffectData.caster, skillEffectData.infoSkillEffect.description));
                return;
            }

            BattleCharCtrl caster = skillEffectData.caster;
            InfoSkillEffect infoSkillEffect = skillEffectData.infoSkillEffect;
            AttrType dmgAttrType = skillEffectData.GetAttrType(attrType);
            float dmgRate = skillEffectData.effectRate;
            int dmgValue = skillEffectData.effectValue;

            switch (infoSkillEffect.skillEffect)
            {
            case SkillEffectType.Atk:
            case SkillEffectType.AttackReduction:
            {
                SetAtkChanged(AttrType.All, true);
                break;
            }
            case SkillEffectType.Def:
            {
                m_defChanged = true;
                break;
            }
            case SkillEffectType.DmgReflection:
            {
                m_dmgReflectionChanged = true;
                break;
            }
            case SkillEffectType.MaxHp:
            {
                // prevMaxHp is read before the flag is set. On first application the character is
                // healed by the increase, for example from 1000 to 1200 for 200. Replays only
                // re-flag the cache and do not heal again.
                int prevMaxHp = maxHp;
                m_maxHpChanged = true;
                if(isStartTurn)
                {
                    int healedAmount = maxHp - prevMaxHp;
                    AddHeal(healedAmount);
                }
                break;
            }
            case SkillEffectType.HitRate:
            {
                m_missRateChanged = true;
                break;
            }
            case SkillEffectType.DodgeRate:
            {
                m_dodgeRateChanged = true;
                break;
            }
            case SkillEffectType.CritRate:
            {
                m_critRateChanged = true;
                break;
            }
            case SkillEffectType.Speed:
            {
               m_speedChanged = true;
               break;
            }
            case SkillEffectType.Heal:
            {
                // Heals on application and on each of this character's own turns. The application
                // heal uses up one turn of the effect's ttl.
                if (isStartTurn || myTurn)
                {
                    if (isAlive)
                    {
                        int healedAmount = (int)(dmgRate * maxHp) + dmgValue;
                        AddHeal(healedAmount, caster);

                        if (isStartTurn)
                            skillEffectData.ttl--;
                    }
                }
                break;
            }
            case SkillEffectType.BloodSuckingByAtk:
            {
                    m_bloodSuckingChangedByAtk = true;
                    break;
            }
            case SkillEffectType.Stun:
            {
                break;
            }
            case SkillEffectType.AttributeCurse:
            {
                m_resChanged = true;
                break;
            }
            case SkillEffectType.Bleeding:
            {
                    // Ticks only on the owner's own turns, never at application. Damage is the
                    // caster's attack against this character times the rate, plus the flat value.
                    if (!isStartTurn && myTurn)
                    {
                        int damageAmount = (int)(caster.status.GetAtkVs(this).sum * dmgRate) + dmgValue;
                        AddDamage(damageAmount, caster);
                    }
                break;
            }
            case SkillEffectType.BuffDispel:
            case SkillEffectType.DebuffDispel:
            case SkillEffectType.NotDispel:      
            case SkillEffectType.Damage:         
            {
                    break;
            }
            case SkillEffectType.Revival:
            {
                // Fires only on the owner's own turn when the effect is on its last turn. It
                // resets the character and sets hp to a share of max HP, just like the instant
                // case.
                if (myTurn && skillEffectData.isLastTurn)
                {
                    Reset();
                    hp = (int)(dmgRate * maxHp);

                    GameObject reviveVfxObject = battleCharCtrl.AddVFX("vfx_revival", EffectDummyType.d_body_c);
                    if (reviveVfxObject)
                    {
                        // The effect is detached from the character before the timed destroy, so
                        // it plays out for 2 seconds in world space.
                        reviveVfxObject.transform.parent = null;
                        Destroy(reviveVfxObject, 2f);
                    }

                    m_isRevived = true;
                }
                break;
            }
            case SkillEffectType.ImdSpeed:
            case SkillEffectType.Kill:
            case SkillEffectType.GiveTurn:
            case SkillEffectType.Silence:
            {
                    break;
            }
            case SkillEffectType.SkillCooldown:
            {
                    // Adjusts cooldowns once, at application only; replays do nothing.
                    if (isStartTurn)
                    {
                        foreach (BattleSkillData data in battleCharCtrl.GetBattleSkillDataIter())
                        {
                            if (data.maxCooldown > 0)
                                SetSkillCooldown(data, dmgRate, dmgValue);
                        }
                    }
                    break;
            }
            case SkillEffectType.FixedDamage:
                {
                    // Repeats every own turn. For a self-cast effect that includes the application
                    // call, since myTurn is true there.
                    if (myTurn)
                    {
                        float damage = dmgRate * hp + dmgValue;
                        AddDamage((int)damage, caster);
                    }
                    break;
                }
            case SkillEffectType.SetHpAsAtk:
                {
                    break;
                }
            case SkillEffectType.SetAtkAsHp:
                {
                    SetAtkChanged(AttrType.All, true);
                    break;
                }
            case SkillEffectType.ChangeAttr:
                {
                    SetAtkChanged(AttrType.All, true);
                    break;
                }
            case SkillEffectType.IgnoreDef:
            case SkillEffectType.Sleep:
            case SkillEffectType.WideAttack:
            case SkillEffectType.Confuse:
            case SkillEffectType.Provocation:
            case SkillEffectType.SwitchPos:
            case SkillEffectType.AutoCounter:
            {
                break;
            }
            case SkillEffectType.Resistance:
            {
                m_resChanged = true;
                break;
            }
            case SkillEffectType.DelayedDamage:
                {
                    // On the owner's last turn, a fresh crit roll is made, the stored damage is
                    // applied, and the effect removes itself.
                    if (myTurn && skillEffectData.isLastTurn)
                    {
                        bool isCriticalHit = Util.BattleUtil.CheckCriticalHit(caster, battleCharCtrl);
                        AttrValueSet damageSet = CalDamageSet(caster, dmgAttrType, dmgRate, dmgValue, isCriticalHit);
                        AddDamage(damageSet, caster);

                        RemoveSkillEffect(skillEffectData, false);
                    }
                    break;
                }
            case SkillEffectType.ImmuneDamage:
            case SkillEffectType.IgnoreDeath:
            {
                break;
            }
            case SkillEffectType.HealByCritical:
                {
                    m_healByCriticalChanged = true;
                    break;
                }
            case SkillEffectType.DefByHp:
                {
                    m_defChanged = true;
                    break;
                }
            case SkillEffectType.AtkOnAttack:
            {
                break;
            }
            case SkillEffectType.BuffDuration:
                {
                    m_bonusBuffDurationChanged = true;
                    break;
                }
            case SkillEffectType.SealTurn:
           {
                break;
            }
            case SkillEffectType.SuperSophia:
                {
                    m_dmgReflectionChanged = true;
                    break;
                }
            case SkillEffectType.Loyalty:
            case SkillEffectType.CommandFriend:
            case SkillEffectType.PurifyFriend:
           {
                break;
            }
            case SkillEffectType.BloodSuckingByDamage:
                {
                    m_bloodSuckingChangedByDamage = true;
                    break;
                }
            }

            // Lifetimes count down only on the owner's own-turn replays, and only for types
            // IsActiveBuff accepts. Expired effects are removed without counting as dispelled.
            if (myTurn && !isStartTurn && Util.SkillUtil.IsActiveBuff(infoSkillEffect.skillEffect)) {
                skillEffectData.ttl--;
                if (skillEffectData.isExpired) {
                    RemoveSkillEffect(skillEffectData, false);
                }
            }
        }

        /// <summary>
        /// Removes every set-up effect in uid order. With dispelled true, passive effects are kept.
        /// </summary>
        public void RemoveAllSkillEffect(bool dispelled)
        {
            BattleSkillEffectData[] skillEffects = battleCharCtrl.GetAllSkillEffectData();
            foreach (BattleSkillEffectData skillEffect in skillEffects)
            {
                RemoveSkillEffect(skillEffect, dispelled);
            }
        }

        public void RemoveSkillEffect(SkillEffectType skillEffectType, bool dispelled)
        {
            BattleSkillEffectData[] skillEffects = battleCharCtrl.GetAllSkillEffectData(skillEffectType);
            foreach (BattleSkillEffectData skillEffect in skillEffects)
            {
                RemoveSkillEffect(skillEffect, dispelled);
            }
        }

        /// <summary>
        /// Ignores missing or unset data, and refuses dispels of passive effects. Otherwise it
        /// updates the affected caches, drops the looping VFX for that effect type, and destroys
        /// the data.
        /// </summary>
        public void RemoveSkillEffect(BattleSkillEffectData skillEffectData, bool dispelled)
        {
            if (!skillEffectData)
                return;

            if (!skillEffectData.isSetup)
                return;

            if (dispelled && skillEffectData.infoSkill.skillType == SkillType.Passive)
            {
                Debug.Log("Cannot dispell Passive!");
                return;
            }

            // Runs before Destroy so that the matching dirty flags are set while the data is still
            // attached.
            OnRemoveSkillEffect(skillEffectData, dispelled);

            battleCharCtrl.RemoveLoopVFX(skillEffectData.skillEffect);
            skillEffectData.Destroy();
        }

        /// <summary>
        /// Marks the caches tied to the removed effect's type as dirty. MaxHp removal also takes
        /// away any HP above the new maximum.
        /// </summary>
        void OnRemoveSkillEffect(BattleSkillEffectData skillEffectData, bool dispelled)
        {
            switch (skillEffectData.skillEffect)
            {
            case SkillEffectType.Atk:
            case SkillEffectType.AttackReduction:
            {
                SetAtkChanged(AttrType.All, true);
                break;
            }
            case SkillEffectType.Def:
            {
                m_defChanged = true;
                break;
            }
            case SkillEffectType.DmgReflection:
            {
                m_dmgReflectionChanged = true;
                break;
            }
            case SkillEffectType.MaxHp:
            {
                m_maxHpChanged = true;

                // Whatever hp sits above maxHp as read here is taken off as damage. For example,
                // hp 1150 against a maximum of 1000 loses 150, recorded with this character as the
                // attacker.
                int overHealedAmount = hp - maxHp;
                if(overHealedAmount > 0)
                {
                    AddDamage(overHealedAmount, battleCharCtrl);
                }

                break;
            }
            case SkillEffectType.HitRate:
            {
                m_missRateChanged = true;
                break;
            }
            case SkillEffectType.DodgeRate:
            {
                m_dodgeRateChanged = true;
                break;
            }
            case SkillEffectType.CritRate:
            {
                m_critRateChanged = true;
                break;
            }
            case SkillEffectType.Speed:
            {
                m_speedChanged = true;
                break;
            }
            case SkillEffectType.Heal:
                break;
            case SkillEffectType.BloodSuckingByAtk:
            {
                    m_bloodSuckingChangedByAtk = true;
                    break;
            }
            case SkillEffectType.Stun:
            {
                break;
            }
            case SkillEffectType.AttributeCurse:
            {
                m_resChanged = true;
                break;
            }
            case SkillEffectType.Bleeding:
            case SkillEffectType.BuffDispel:
            case SkillEffectType.DebuffDispel:
            case SkillEffectType.NotDispel:
            case SkillEffectType.Damage:
            case SkillEffectType.Revival:
            case SkillEffectType.ImdSpeed:
            case SkillEffectType.Kill:
            case SkillEffectType.GiveTurn:
            case SkillEffectType.Silence:
            {
                break;
            }
            case SkillEffectType.SkillCooldown:
                break;
            case SkillEffectType.FixedDamage:
            case SkillEffectType.SetHpAsAtk:
            {
                break;
            }
            case SkillEffectType.SetAtkAsHp:
            {
                    SetAtkChanged(AttrType.All, true);
                    break;
            }
            case SkillEffectType.ChangeAttr:
            {
                    SetAtkChanged(AttrType.All, true);
                    break;
            }
            case SkillEffectType.IgnoreDef:
            case SkillEffectType.Sleep:
            case SkillEffectType.WideAttack:
            case SkillEffectType.Confuse:
            case SkillEffectType.Provocation:
            case SkillEffectType.SwitchPos:
            case SkillEffectType.AutoCounter:
            {
                break;
            }
            case SkillEffectType.Resistance:
            {
                m_resChanged = true;
                break;
            }
            case SkillEffectType.DelayedDamage:
            case SkillEffectType.ImmuneDamage:
            case SkillEffectType.IgnoreDeath:
            {
                break;
            }
            case SkillEffectType.HealByCritical:
            {
                    m_healByCriticalChanged = true;
                    break;
            }
            case SkillEffectType.DefByHp:
            {
                m_defChanged = true;
                break;
            }
            case SkillEffectType.AtkOnAttack:
            {
                break;
            }
            case SkillEffectType.BuffDuration:
            {
                m_bonusBuffDurationChanged = true;
                break;
            }
            case SkillEffectType.SealTurn:
            {
                    break;
            }
            case SkillEffectType.SuperSophia:
            {
                m_dmgReflectionChanged = true;
                break;
            }
            case SkillEffectType.Loyalty:
            case SkillEffectType.CommandFriend:
            case SkillEffectType.PurifyFriend:
            {
                break;
            }
            case SkillEffectType.BloodSuckingByDamage:
            {
                    m_bloodSuckingChangedByDamage = true;
                    break;
            }
            }
        }

        /// <summary>
        /// Replays every set-up effect through the duration handler with isStartTurn false. Refresh
        /// calls it right after ClearBuffStatus so the caches get re-flagged, and on the owner's
        /// turn the per-turn effects tick.
        /// </summary>
        public void SetBuffStatus(bool myTurn)
        {
            BattleSkillEffectData[] datas = GetComponents<BattleSkillEffectData>();
            // Sorting by uid replays effects in the order they were added.
            Array.Sort(datas, (x, y) => { return x.uid - y.uid; });

            foreach (BattleSkillEffectData data in datas)
            {
                if (!data || !data.isSetup)
                    continue;

                SetDurationSkillEffect(data, myTurn, false);
            }
        }

        /// <summary>
        /// Rolls the skill's damage rate as a float between its minimum and maximum, and a flat
        /// value between its integer minimum and maximum. The attack of every attribute is used.
        /// </summary>
        AttrValueSet CalDamageSet(BattleCharCtrl attacker, InfoSkill infoSkill, bool isCriticalHit)
        {
            AttrType damageAttrType = AttrType.All;
            float damageRate = UnityEngine.Random.Range(infoSkill.minDamageRate, infoSkill.maxDamageRate);
            // Integer Range excludes its upper bound, so the +1 makes maxDamageValue itself a
            // possible result.
            int damageValue = UnityEngine.Random.Range(infoSkill.minDamageValue, infoSkill.maxDamageValue + 1);

            return CalDamageSet(attacker, damageAttrType, damageRate, damageValue, isCriticalHit);
        }

        AttrValueSet CalDamageSet(BattleCharCtrl attacker, AttrType damageAttrType, float damageRate, int damageValue, bool isCriticalHit)
        {
            // The attacker's attack against this character is scaled by the rate, the flat value
            // is added, and the set is then narrowed by Only to the damage attribute.
            AttrValueSet atkSet = (attacker.status.GetAtkVs(this) * damageRate) + (float)damageValue;
            atkSet.Only(damageAttrType);

            // IgnoreDef is taken from the attacker's active effects.
            bool ignoreDef = attacker.status.HasActiveSkillEffect(SkillEffectType.IgnoreDef);

            return CalDamageSet(atkSet, isCriticalHit, ignoreDef);
        }

        /// <summary>
        /// Turns an attack set into damage in a fixed order: resistance, attribute bonus, critical
        /// multiplier, then defense.
        /// </summary>
        AttrValueSet CalDamageSet(AttrValueSet atkSet, bool isCriticalHit, bool ignoreDef)
        {
            // Works on a clone so the caller's attack set is left unchanged.
            AttrValueSet damageSet = atkSet.Clone();
            // Resistance removes a share plus a flat amount per attribute. For example, 200 fire
            // against a fire rate of 0.15 and value 10 leaves 200 - (30 + 10) = 160.
            damageSet -= ((damageSet * resRate) + resValue);

            if (infoCharacter.attribution != AttrType.None)
            {
                // The bonus set for the defender's attribution multiplies the damage. A character
                // with attribution None skips it.
                AttrValueSet attributionBonus = Util.BattleUtil.GetAttributionBonus(infoCharacter.attribution);
                damageSet *= attributionBonus;
            }

            if (isCriticalHit)
            {
                float criticalDamageBonusRate = BaseBehaviour.infoManager.infoBattle.criticalDamageRate;
                // The hero buff is looked up for the enemy side when this character's user serial
                // differs from the local user's.
                bool isEnemy = (GetUserSN() != BaseBehaviour.dataManager.usn);
                float hpCriticalDamage = Util.HeroUtil.GetHeroHaveBuffValue(Util.HeroUtil.HERO_BUFF_CODE.ALL_HERO_CDAMAGE, isEnemy);
                if (hpCriticalDamage > 0f) {
                    // The hero buff is a percentage added to the base multiplier: a buff of 20
                    // turns 1.5 into 1.7.
                    criticalDamageBonusRate += hpCriticalDamage * 0.01f;
                }
                damageSet *= criticalDamageBonusRate;
            }

            if (!ignoreDef)
            {
                // Defense is subtracted from the set. The result can be negative, and AddDamage
                // later clamps the total at zero.
                damageSet -= defValue;
            }

            return damageSet;
        }

        /// <summary>
        /// Replaces, rather than adds to, the action's damage amount and lowers hp. It does not set
        /// the damaged flag, record statistics, or clamp.
        /// </summary>
        public void SetDamage(int damage)
        {
            m_damagedAmount = damage;
            hp -= damage;
        }

        /// <summary>
        /// Records per-attribute damage statistics for the attacker's side, then applies the summed
        /// total. A null set applies 0 damage.
        /// </summary>
        public void AddDamage(AttrValueSet damageSet, BattleCharCtrl attacker)
        {
            int damagedAmount = (damageSet != null) ? damageSet.sumToInt : 0;
            if (damagedAmount > 0)
            {
                if (BaseBehaviour.battleManager.IsPlayerParty(attacker))
                {
                    BaseBehaviour.battleManager.AddStatistics(BattleStatistics.Type.PlayerEarthDamageAmount, (int)damageSet.earth);
                    BaseBehaviour.battleManager.AddStatistics(BattleStatistics.Type.PlayerFireDamageAmount, (int)damageSet.fire);
                    BaseBehaviour.battleManager.AddStatistics(BattleStatistics.Type.PlayerAirDamageAmount, (int)damageSet.air);
                    BaseBehaviour.battleManager.AddStatistics(BattleStatistics.Type.PlayerWatersDamageAmount, (int)damageSet.water);
                }
                else if (BaseBehaviour.battleManager.IsEnemyParty(attacker))
                {
                    BaseBehaviour.battleManager.AddStatistics(BattleStatistics.Type.EnemyEarthDamageAmount, (int)damageSet.earth);
                    BaseBehaviour.battleManager.AddStatistics(BattleStatistics.Type.EnemyFireDamageAmount, (int)damageSet.fire);
                    BaseBehaviour.battleManager.AddStatistics(BattleStatistics.Type.EnemyAirDamageAmount, (int)damageSet.air);
                    BaseBehaviour.battleManager.AddStatistics(BattleStatistics.Type.EnemyWatersDamageAmount, (int)damageSet.water);
                }
            }

            AddDamage(damagedAmount);
        }

        /// <summary>
        /// Records the total damage for the attacker's side, then applies it. Zero or negative
        /// amounts add no statistics.
        /// </summary>
        void AddDamage(int damagedAmount, BattleCharCtrl attacker)
        {
            if (damagedAmount > 0)
            {
                if (BaseBehaviour.battleManager.IsPlayerParty(attacker))
                {
                    BaseBehaviour.battleManager.AddStatistics(BattleStatistics.Type.PlayerTotalDamageAmount, damagedAmount);
                }
                else if (BaseBehaviour.battleManager.IsEnemyParty(attacker))
                {
                    BaseBehaviour.battleManager.AddStatistics(BattleStatistics.Type.EnemyTotalDamageAmount, damagedAmount);
                }
            }

            AddDamage(damagedAmount);
        }

        /// <summary>
        /// Negative amounts become 0, yet the damaged flag is still set and Sleep still removed. So
        /// even a fully blocked hit wakes a sleeping character.
        /// </summary>
        void AddDamage(int damagedAmount)
        {
            damagedAmount = Mathf.Max(0, damagedAmount);

            m_damaged = true;
            m_damagedAmount += damagedAmount;
            m_totalDamageAmount += damagedAmount;
            hp -= damagedAmount;

            // Passing dispelled true keeps Sleep effects that came from passive skills.
            RemoveSkillEffect(SkillEffectType.Sleep, true);
        }

        /// <summary>
        /// Statistics record the amount as passed in, before the private overload clamps negatives
        /// to zero.
        /// </summary>
        public void AddHeal(int healedAmount, BattleCharCtrl caster) 
        {
            if (BaseBehaviour.battleManager.IsPlayerParty(caster))
            {
                BaseBehaviour.battleManager.AddStatistics(BattleStatistics.Type.PlayerHealedAmount, healedAmount);
            }
            else if (BaseBehaviour.battleManager.IsEnemyParty(caster))
            {
                BaseBehaviour.battleManager.AddStatistics(BattleStatistics.Type.EnemyHealedAmount, healedAmount);
            }

            AddHeal(healedAmount);
        }

        /// <summary>
        /// hp may exceed maxHp after this. ClearDHp caps it at the next Refresh.
        /// </summary>
        void AddHeal(int healedAmount)
        {
            healedAmount = Mathf.Max(0, healedAmount);

            m_healed = true;
            m_healedAmount += healedAmount;
            m_totalHealedAmount += healedAmount;
            hp += healedAmount;
        }

        /// <summary>
        /// Clears the deltas that animate uiHp and caps hp at the current maximum. hp is not raised
        /// from below zero.
        /// </summary>
        public void ClearDHp()
        {
            m_healed = false;
            m_healedAmount = 0;
            m_damaged = false;
            m_damagedAmount = 0;

            hp = Mathf.Min(hp, maxHp);
        }

        public int GetSN() { return Character.Get_uhsn ( m_character ) ; }
        
        /// <summary>기본 캐릭터 아이디.</summary>
        public int GetInfoSN() { return InfoCharacter.Get_sn ( m_infoCharacter ) ; }
        /// <summary>캐릭터의 유저키(UserID)</summary>
        public int GetUserSN() { return Character.Get_usn ( m_character ) ; }
        /// <summary>캐릭터의 캐릭터명(Name)</summary>
        public string GetCharacterName() { return InfoCharacter.Get_name ( m_infoCharacter ) ; }

        /// <summary>
        /// Builds a snapshot of the current HP, derived stats, spent time and set-up effects.
        /// Reading the properties forces any dirty caches to recompute first.
        /// </summary>
        public JObject ToJObject()
        {
            JObject jObject = new JObject();

            jObject.Add("hp", hp);

            // Each access calls GetAtkVs again, so the values include the battle's damage bonus
            // ratio when a battle is running.
            AddToJObject(jObject, "atkEarth", atk.earth);
            AddToJObject(jObject, "atkFire", atk.fire);
            AddToJObject(jObject, "atkAir", atk.air);
            AddToJObject(jObject, "atkWater", atk.water);

            AddToJObject(jObject, "defValue", defValue);

            AddToJObject(jObject, "resRateEarth", resRate.earth);
            AddToJObject(jObject, "resRateFire", resRate.fire);
            AddToJObject(jObject, "resRateAir", resRate.air);
            AddToJObject(jObject, "resRateWater", resRate.water);

            AddToJObject(jObject, "resValueEarth", resValue.earth);
            AddToJObject(jObject, "resValueFire", resValue.fire);
            AddToJObject(jObject, "resValueAir", resValue.air);
            AddToJObject(jObject, "resValueWater", resValue.water);

            AddToJObject(jObject, "critRate", critRate);
            AddToJObject(jObject, "missRate", missRate);
            AddToJObject(jObject, "dodgeRate", dodgeRate);
            AddToJObject(jObject, "speed", speed);

            // Reflection, lifesteal and heal-on-crit values are read straight from their fields,
            // so each cache is refreshed explicitly beforehand.
            if (m_dmgReflectionChanged)
                OnDmgReflectionChanged();

            AddToJObject(jObject, "dmgReflectionRate", (float)m_dmgReflectionRate);
            AddToJObject(jObject, "dmgReflectionValue", (int)m_dmgReflectionValue);
            
            // GetBloodSucking(0) is called only to refresh both lifesteal caches; its result is
            // discarded. Without either effect active, the fields keep their last computed values.
            if (hasBloodSuckingByAtk || hasBloodSuckingByDamage)
                GetBloodSucking(0);

            AddToJObject(jObject, "bloodSuckingByAtkRate", (float)m_bloodSuckingByAtkRate);
            AddToJObject(jObject, "bloodSuckingByAtkValue", (int)m_bloodSuckingByAtkValue);

            AddToJObject(jObject, "bloodSuckingByDamageRate", (float)m_bloodSuckingByDamageRate);
            AddToJObject(jObject, "bloodSuckingByDamageValue", (int)m_bloodSuckingByDamageValue);

            if (m_healByCriticalChanged)
                OnHealByCriticalChanged();

            AddToJObject(jObject, "healByCriticalRate", (float)m_healByCriticalRate);
            AddToJObject(jObject, "healByCriticalValue", (int)m_healByCriticalValue);

            AddToJObject(jObject, "spentTime", spentTime);

            // Created lazily, so the array stays null when no set-up effect exists.
            JArray skillEffectDatas = null;
            BattleSkillEffectData[] datas = gameObject.GetComponents<BattleSkillEffectData>();
            foreach (BattleSkillEffectData data in datas)
            {
                if (!data)
                    continue;

                if (!data.isSetup)
                    continue;

                if (skillEffectDatas == null)
                    skillEffectDatas = new JArray();

                skillEffectDatas.Add(data.ToJObject());
            }

            AddToJObject(jObject, "skillEffectData", skillEffectDatas);

            return jObject;
        }

        /// <summary>
        /// Every overload skips a null object. Otherwise each adds the key, and JObject.Add rejects
        /// a key that is already present.
        /// </summary>
        void AddToJObject(JObject jObject, string key, JArray value)
        {
            if (jObject == null)
                return;

            jObject.Add(key, value);
        }

        void AddToJObject(JObject jObject, string key, int value)
        {
            if (jObject == null)
                return;

            jObject.Add(key, value);
        }

        void AddToJObject(JObject jObject, string key, float value)
        {
            if (jObject == null)
                return;

            jObject.Add(key, value);
        }

        void AddToJObject(JObject jObject, string key, bool value)
        {
            if (jObject == null)
                return;

            jObject.Add(key, value);
        }

        /// <summary>
        /// Serializes the snapshot as compact JSON with no indentation.
        /// </summary>
        public string Store()
        {
            JObject jObject = ToJObject();
            return jObject.ToString(Formatting.None);
        }
        #endregion Data
    }
}
