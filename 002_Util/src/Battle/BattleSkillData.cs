/*
 * Holds one skill slot of a battle character: the skill definition, its three effects looked up in
 * infoManager, the skill level, the command it maps to, and cooldown counters. Most of these
 * values are kept in SecureInt and SecureBool fields. Set loads a skill and its cooldowns. canUse
 * and canAutoUse combine the cooldown, lock, equip and silence checks with the battle manager's
 * selectable targets. atkRange derives the attack range from the character's status atk, the skill
 * and its effects. The checks are virtual so subclasses can override them; here isLocked and
 * notEquipped always return false.
 */
using UnityEngine;
using System.Collections.Generic;
using SecureTypeForUnity;
using Data;
using Info;
using Enum;
using Util;

namespace Battle
{
    [System.Serializable]
    public class BattleSkillData : BattleData
    {
        [SerializeField] private InfoSkill m_infoSkill = null;
        [SerializeField] private InfoSkillEffect m_infoSkillEffect1 = null;
        [SerializeField] private InfoSkillEffect m_infoSkillEffect2 = null;
        [SerializeField] private InfoSkillEffect m_infoSkillEffect3 = null;
        /// <summary>
        /// The command is stored as an int and cast back to Command in the property.
        /// </summary>
        [SerializeField] protected SecureInt m_command = (int)Command.None;

        [SerializeField] private SecureInt m_skillLevel = 1;

        [SerializeField] private SecureInt m_currentCooldown = 0;
        [SerializeField] private int m_maxCooldown = 0;
        /// <summary>
        /// Not marked SerializeField, unlike the other counters.
        /// </summary>
        protected SecureBool m_used = false;

        public BattleSkillData() : base() { }

        /// <summary>
        /// Built once on first access and shared by every caller: a single-enemy attack at exactly
        /// 1.0× damage with no flat bonus, cooldown growth "0" and no effects.
        /// </summary>
        private static InfoSkill s_basicAttackSkill = null;
        public static InfoSkill basicAttackSkill
        {
            get
            {
                if (!s_basicAttackSkill)
                {
                    s_basicAttackSkill = new InfoSkill();
                    s_basicAttackSkill.sn = 0;
                    s_basicAttackSkill.name = string.Empty;
                    s_basicAttackSkill.description = string.Empty;
                    s_basicAttackSkill.skillType = SkillType.Attack;
                    s_basicAttackSkill.cooldown_growth = new GrowthValue();
                    s_basicAttackSkill.cooldown_growth.Load("0");
                    s_basicAttackSkill.skillTarget = SkillTargetType.OneEnemy;
                    s_basicAttackSkill.vfxGroup = 0;
                    s_basicAttackSkill.minDamageValue = 0;
                    s_basicAttackSkill.maxDamageValue = 0;
                    s_basicAttackSkill.minDamageRate = 1.0f;
                    s_basicAttackSkill.maxDamageRate = 1.0f;
                    s_basicAttackSkill.skillEffectSN1 = 0;
                    s_basicAttackSkill.skillEffectSN2 = 0;
                    s_basicAttackSkill.skillEffectSN3 = 0;
                    s_basicAttackSkill.thumbnail = string.Empty;
                }
                return s_basicAttackSkill;
            }
        }

        public Command command
        {
            get { return (Command)(int)m_command; }
            protected set { m_command = (int)value; }
        }
        public InfoSkill infoSkill
        {
            get { return m_infoSkill; }
            set { m_infoSkill = value; }
        }
        public int skillLevel
        {
            get { return m_skillLevel; }
        }
        public InfoSkillEffect infoSkillEffect1
        {
            get { return m_infoSkillEffect1; }
        }
        public InfoSkillEffect infoSkillEffect2
        {
            get { return m_infoSkillEffect2; }
        }
        public InfoSkillEffect infoSkillEffect3
        {
            get { return m_infoSkillEffect3; }
        }

        public int currentCooldown
        {
            get { return m_currentCooldown; }
            set { m_currentCooldown = value; }
        }
        public int maxCooldown
        {
            get { return m_maxCooldown; }
            protected set { m_maxCooldown = value; }
        }
        public float cooldownRatio
        {
            // For example, 2 turns left of 4 gives 0.5.
            get { return Mathf.Clamp01((float)currentCooldown / maxCooldown); }
        }

        /// <summary>
        /// The command and level are stored even when the skill is null. A null skill then clears
        /// the skill and effects but leaves both cooldowns untouched. Otherwise the effects are
        /// looked up by the skill's effect sn. The maximum and starting cooldowns are read from the
        /// skill's growth tables at this level.
        /// </summary>
        public virtual void Set(Command command, InfoSkill infoSkill, int skillLevel)
        {
            this.command = command;
            m_infoSkill = infoSkill;
            m_skillLevel = skillLevel;

            if (infoSkill == null)
            {
                Clear();
                return;
            }

            m_infoSkillEffect1 = infoManager.infoSkillEffectMap[m_infoSkill.skillEffectSN1];
            m_infoSkillEffect2 = infoManager.infoSkillEffectMap[m_infoSkill.skillEffectSN2];
            m_infoSkillEffect3 = infoManager.infoSkillEffectMap[m_infoSkill.skillEffectSN3];

            maxCooldown = m_infoSkill.cooldown_growth.GetAt(skillLevel);
            currentCooldown = m_infoSkill.start_cooldown_growth.GetAt(skillLevel);
        }

        /// <summary>
        /// After a use, the skill goes back to the full cooldown and counts as unused; an empty
        /// slot is left as is.
        /// </summary>
        public void ResetCooldown()
        {
            if (m_infoSkill == null)
                return;

            used = false;
            currentCooldown = maxCooldown;
        }

        public void Clear()
        {
            m_infoSkill = null;
            m_infoSkillEffect1 = null;
            m_infoSkillEffect2 = null;
            m_infoSkillEffect3 = null;
        }

        public virtual bool used
        {
            get { return m_used; }
            set { m_used = value; }
        }
        /// <summary>
        /// Besides canUse, a heal that targets living party members is not auto-used when every
        /// selectable target already has full hp.
        /// </summary>
        public virtual bool canAutoUse
        {
            get
            {
                if (!canUse)
                    return false;

                if (m_infoSkill.skillCat == CardSkillCategory.Heal
                    && SkillUtil.IsTargetParty(m_infoSkill) && SkillUtil.IsTargetAlive(m_infoSkill))
                {
                    bool isAllFullHp = true;
                    List<BattleCharCtrl> targets = battleManager.GetSelectableCharacters(battleCharCtrl, m_infoSkill);
                    foreach (BattleCharCtrl target in targets)
                    {
                        if (target.status.isFullHp == false)
                        {
                            isAllFullHp = false;
                            break;
                        }
                    }
                    if (isAllFullHp == true)
                        return false;
                }
                return true;
            }
        }
        /// <summary>
        /// battleCharCtrl is checked first because isSealed and the target query both read it. A
        /// skill also needs at least one selectable target.
        /// </summary>
        public virtual bool canUse
        {
            get
            {
                if (!battleCharCtrl)
                    return false;

                if (!m_infoSkill)
                    return false;

                if (isCoolTime)
                    return false;

                if (notEquipped)
                    return false;

                if (isLocked)
                    return false;

                if (isSealed)
                    return false;

                List<BattleCharCtrl> targets = battleManager.GetSelectableCharacters(battleCharCtrl, infoSkill);
                if (targets.Count <= 0)
                    return false;

                return true;
            }
        }
        public virtual bool isLocked
        {
            get { return false; }
        }

        // 스킬이 쿨타임 중인 경우
        public virtual bool isCoolTime
        {
            // A locked skill never reports a cooldown.
            get { return !isLocked && (currentCooldown > 0); }
        }

        // 스킬 슬롯이 비어 있는 경우
        public virtual bool notEquipped
        {
            get { return false; }
        }

        // 스킬 침묵 상태인 경우
        public virtual bool isSealed
        {
            get { return battleCharCtrl.status.HasActiveSkillEffect(SkillEffectType.Silence); }
        }

        public virtual int openLv
        {
            get { return 1; }
        }
        
        /// <summary>
        /// Starts from the status atk scaled by minDamageRate plus minDamageValue; the max rate and
        /// value are not used here. For a single value, atk 100, rate 1.2 and value 10 give 130.
        /// Each effect present adds a range computed from that scaled atk. A ChangeAttr effect on
        /// the character then unions its attribute type into the result.
        /// </summary>
        public AttrRangeSet atkRange
        {
            get
            {
                // Works on a clone, so the arithmetic starts from a separate copy of the status
                // atk.
                AttrValueSet atk = battleStatus.atk.Clone();
                if(m_infoSkill)
                {
                    atk = atk * m_infoSkill.minDamageRate + m_infoSkill.minDamageValue;
                }
                AttrRangeSet totalAtk = new AttrRangeSet(atk);
                if(m_infoSkillEffect1)
                {
                    totalAtk += BattleUtil.GetEffectAtk(atk, m_infoSkillEffect1, m_skillLevel);
                }
                if(m_infoSkillEffect2)
                {
                    totalAtk += BattleUtil.GetEffectAtk(atk, m_infoSkillEffect2, m_skillLevel);
                }
                if(m_infoSkillEffect3)
                {
                    totalAtk += BattleUtil.GetEffectAtk(atk, m_infoSkillEffect3, m_skillLevel);
                }

                // move_attribute
                BattleSkillEffectData skillEffectData = battleCharCtrl.status.GetSkillEffectData(SkillEffectType.ChangeAttr);
                if (skillEffectData)
                {
                    totalAtk.Union(skillEffectData.GetAttrType());
                }
                return totalAtk;
            }
        }
    }
}
