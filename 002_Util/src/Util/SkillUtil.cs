/*
 * Static helpers answer questions about skills and their effects, reading the tables held by
 * infoManager. A skill has up to three effect slots, and most methods resolve those slots through
 * the three GetInfoSkillEffectN methods. They then read level-scaled numbers with
 * GrowthValue.GetAt(skillLevel) and either sum them or write them into text tokens. There is a
 * reverse lookup from an effect to its owning skill, with its own static cache. Buff visuals are
 * chosen from the skill first and then from the effect-type table, by attribute and by buff or
 * debuff. GetAutoCounterBuff is the only method here that writes into infoManager's skill and
 * effect maps.
 */
using System.Linq;
using UnityEngine;
using System.Collections.Generic;
using Battle;
using Info;

namespace Util
{
    /// <summary>
    /// All members are static and the class is abstract, so it is used only through the type name,
    /// with infoManager taken from UtilBase.
    /// </summary>
    public abstract class SkillUtil : UtilBase
    {
        /// <summary>
        /// This token is replaced in names and descriptions with the absolute cooldown value at the
        /// requested level.
        /// </summary>
        private const string __C__ = "__C__";

        #region Fields

        /// <summary>
        /// Token tables: index i belongs to effect slot i + 1, so index 0 serves __E1_*__ and
        /// skillEffectSN1. Each table holds exactly three entries, matching the three slots that
        /// ReplaceReserved walks.
        /// </summary>
        private static readonly string[] __E_V__ = new string[] { "__E1_V__", "__E2_V__", "__E3_V__" };
        private static readonly string[] __E_R__ = new string[] { "__E1_R__", "__E2_R__", "__E3_R__" };
        private static readonly string[] __E_RR__ = new string[] { "__E1_RR__", "__E2_RR__", "__E3_RR__" };
        private static readonly string[] __E_T__ = new string[] { "__E1_T__", "__E2_T__", "__E3_T__" };
        private static readonly string[] __E_AR__ = new string[] { "__E1_AR__", "__E2_AR__", "__E3_AR__" };
        /// <summary>
        /// Reverse-lookup cache from an effect sn to the skill that lists it in any slot. It also
        /// stores null results, so a miss is not searched again. Entries are never removed, so a
        /// skill added to infoSkillMap after an effect's first lookup is not seen for that effect.
        /// </summary>
        private static SafeDictionary<int, InfoSkill> s_infoSKillByISESN = new SafeDictionary<int, InfoSkill>();
        #endregion

        #region Public Methods

        /// <summary>
        /// Finds the owning skill on a cache hit, or else by a linear scan over every skill's three
        /// slots, keeping the first match. If two skills share one effect, the result depends on
        /// the enumeration order of infoSkillMap. A falsy effect returns null and is not cached.
        /// </summary>
        public static InfoSkill GetInfoSKill(InfoSkillEffect infoSkillEffect)
        {
            InfoSkill infoSkill = null;

            if (infoSkillEffect)
            {
                int isesn = infoSkillEffect.sn;

                if (s_infoSKillByISESN.ContainsKey(isesn))
                {
                    infoSkill = s_infoSKillByISESN[isesn];
                }
                else
                {
                    infoSkill = infoManager.infoSkillMap.Values.FirstOrDefault(info => 
                                        info.skillEffectSN1 == isesn || info.skillEffectSN2 == isesn || info.skillEffectSN3 == isesn);
                    // The result is stored even when it is null, which makes later lookups for an
                    // orphan effect constant-time.
                    s_infoSKillByISESN[isesn] = infoSkill;
                }
            }
            return infoSkill;
        }

        public static bool IsAttackSkill(InfoSkill infoSkill)
        {
            if (null == infoSkill)
            {
                return false;
            }
            return infoSkill.skillType == SkillType.Attack;
        }

        public static bool IsSmashSkill(InfoSkill infoSkill)
        {
            if (null == infoSkill)
            {
                return false;
            }
            return infoSkill.skillType == SkillType.Smash;
        }

        public static bool IsSpellSkill(InfoSkill infoSkill)
        {
            if (null == infoSkill)
            {
                return false;
            }
            return infoSkill.skillType == SkillType.Spell;
        }

        public static bool IsUltimateSkill(InfoSkill infoSkill)
        {
            if (null == infoSkill)
            {
                return false;
            }
            return infoSkill.skillType == SkillType.Ultimate;
        }

        /// <summary>
        /// This is a lazy iterator, so the slot lookups run only while the caller enumerates. It
        /// yields the effects of slots 1, 2 and 3 in that order and skips each slot whose lookup is
        /// falsy, so it gives zero to three items.
        /// </summary>
        public static IEnumerable<InfoSkillEffect> GetInfoSkillEffects(InfoSkill infoSkill)
        {
            var infoSkillEffectTmp = GetInfoSkillEffect1(infoSkill);
            if (infoSkillEffectTmp)
            {
                yield return infoSkillEffectTmp;
            }
            infoSkillEffectTmp = GetInfoSkillEffect2(infoSkill);
            if (infoSkillEffectTmp)
            {
                yield return infoSkillEffectTmp;
            }
            infoSkillEffectTmp = GetInfoSkillEffect3(infoSkill);
            if (infoSkillEffectTmp)
            {
                yield return infoSkillEffectTmp;
            }
        }

        /// <summary>
        /// Maps index 0, 1 and 2 to slots 1, 2 and 3. Any other index, negative ones included,
        /// returns null instead of throwing.
        /// </summary>
        public static InfoSkillEffect GetInfoSkillEffect(InfoSkill infoSkill, int index)
        {
            if (index == 0)
            {
                return GetInfoSkillEffect1(infoSkill);
            }
            else if (index == 1)
            {
                return GetInfoSkillEffect2(infoSkill);
            }
            else if (index == 2)
            {
                return GetInfoSkillEffect3(infoSkill);
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// The key comes from InfoSkill's static accessor rather than the field, and is then looked
        /// up in the shared effect map. The next two methods differ only in the slot they read.
        /// </summary>
        public static InfoSkillEffect GetInfoSkillEffect1(InfoSkill infoSkill)
        {
            var key = InfoSkill.Get_skillEffectSN1(infoSkill);
            return infoManager.infoSkillEffectMap[key];
        }

        public static InfoSkillEffect GetInfoSkillEffect2(InfoSkill infoSkill)
        {
            var key = InfoSkill.Get_skillEffectSN2(infoSkill);
            return infoManager.infoSkillEffectMap[key];
        }

        public static InfoSkillEffect GetInfoSkillEffect3(InfoSkill infoSkill)
        {
            var key = InfoSkill.Get_skillEffectSN3(infoSkill);
            return infoManager.infoSkillEffectMap[key];
        }

        // 스킬이 데미지를 주는가?
        public static bool HasDamage(InfoSkill infoSkill)
        {
            if (!infoSkill)
            {
                return false;
            }
            // Either source of damage is enough: a positive rate or a positive flat value makes
            // the result true, while zero or negative values in both mean no damage.
            if (infoSkill.maxDamageRate > 0f)
            {
                return true;
            }
            if (infoSkill.maxDamageValue > 0)
            {
                return true;
            }
            return false;
        }

        // 스킬에 특정 효과가 존재하는가?
        public static bool HasEffect(InfoSkill infoSkill, SkillEffectType skillEffectType)
        {
            // The slots are checked in order and the method returns at the first match, so later
            // slots are not looked up once one matches.
            var infoSkillEffect = GetInfoSkillEffect1(infoSkill);
            if (InfoSkillEffect.Get_skillEffect(infoSkillEffect) == skillEffectType)
            {
                return true;
            }
            infoSkillEffect = GetInfoSkillEffect2(infoSkill);
            if (InfoSkillEffect.Get_skillEffect(infoSkillEffect) == skillEffectType)
            {
                return true;
            }
            infoSkillEffect = GetInfoSkillEffect3(infoSkill);
            if (InfoSkillEffect.Get_skillEffect(infoSkillEffect) == skillEffectType)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// True only for effects whose applyType is BeforeSkill. A falsy effect counts as not
        /// pre-skill.
        /// </summary>
        public static bool IsPreSkillEffect(InfoSkillEffect infoSkillEffect)
        {
            if(!infoSkillEffect)
            {
                return false;
            }
            return infoSkillEffect.applyType == EffectApplyType.BeforeSkill;
        }
         
        // 발동 확률을 구함
        public static float GetEffectRate(InfoSkill infoSkill, int skillLevel)
        {
            return GetEffectRate(infoSkill, skillLevel, SkillEffectType.None);
        }

        /// <summary>
        /// Adds up each matching effect's ratio at the given level, then scales by 0.01. For
        /// example, slot ratios of 30 and 20 sum to 50 and give 0.5f. Passing None turns the filter
        /// off, so every effect counts; effects whose own type is None cannot be selected on their
        /// own.
        /// </summary>
        public static float GetEffectRate(InfoSkill infoSkill, int skillLevel, SkillEffectType skillEffectType)
        {
            int rate = 0;
            bool checkEffectType = (skillEffectType != SkillEffectType.None);
            foreach (var infoSkillEffect in GetInfoSkillEffects(infoSkill))
            {
                // checkEffectType가 true일 때, 원하는 효과라면 체크 조건 투과
                if(checkEffectType && infoSkillEffect.skillEffect != skillEffectType)
                {
                    continue;
                }
                // The sum is an int until the final scaling, so each growth entry is treated as a
                // whole-number percent.
                rate += infoSkillEffect.effect_ratio_growth.GetAt(skillLevel);
            }
            return 0.01f * rate;
        }

        public static int GetEffectValue(InfoSkill infoSkill, int skillLevel)
        {
            return GetEffectValue(infoSkill, skillLevel, SkillEffectType.None);
        }

        /// <summary>
        /// This uses the same filtering as GetEffectRate, but sums effect_value_growth and returns
        /// the raw integer total with no scaling.
        /// </summary>
        public static int GetEffectValue(InfoSkill infoSkill, int skillLevel, SkillEffectType skillEffectType)
        {
            int value = 0;
            bool checkEffectType = (skillEffectType != SkillEffectType.None);
            foreach (var infoSkillEffect in GetInfoSkillEffects(infoSkill))
            {
                // checkEffectType가 true일 때, 원하는 효과라면 체크 조건 투과
                if (checkEffectType && infoSkillEffect.skillEffect != skillEffectType)
                {
                    continue;
                }
                value += infoSkillEffect.effect_value_growth.GetAt(skillLevel);
            }
            return value;
        }

        public static string GetSkillName(BattleSkillData battleSkillData)
        {
            if (!battleSkillData)
            {
                return string.Empty;
            }
            return GetSkillName(battleSkillData.infoSkill, battleSkillData.skillLevel);
        }

        /// <summary>
        /// Without a level, the text is filled with level 1 values. The same applies to the
        /// description overload below.
        /// </summary>
        public static string GetSkillName(InfoSkill infoSkill)
        {
            return GetSkillName(infoSkill, 1);
        }

        public static string GetSkillName(InfoSkill infoSkill, int skillLevel)
        {
            if (!infoSkill)
            {
                return string.Empty;
            }
            return ReplaceReserved(infoSkill.name, infoSkill, skillLevel);
        }

        public static string GetSkillDescription(BattleSkillData battleSkillData)
        {
            if (!battleSkillData)
            {
                return string.Empty;
            }
            return GetSkillDescription(battleSkillData.infoSkill, battleSkillData.skillLevel);
        }
      
        public static string GetSkillDescription(InfoSkill infoSkill)
        {
            return GetSkillDescription(infoSkill, 1);
        }

        public static string GetSkillDescription(InfoSkill infoSkill, int skillLevel)
        {
            if (!infoSkill)
            {
                return string.Empty;
            }
            return ReplaceReserved(infoSkill.description, infoSkill, skillLevel);
        }

        /// <summary>
        /// This fills every token whose slot resolves to an effect and leaves other tokens as
        /// written. Each number is passed through Mathf.Abs, so a negative table value shows
        /// without its sign.
        /// </summary>
        private static string ReplaceReserved(string source, InfoSkill infoSkill, int skillLevel)
        {
            // This is a cheap check first: text with no double underscore cannot hold any token,
            // so no effect lookups are done for it.
            if (source.Contains("__"))
            {
                var key = SkillUtil.__C__;
                if (source.Contains(key))
                {
                    source = source.Replace(key, Mathf.Abs(infoSkill.cooldown_growth.GetAt(skillLevel)).ToString());
                }
                // All three slots are looked up directly by their sn fields. A slot whose lookup
                // is falsy is skipped below, which leaves its tokens unreplaced in the text.
                var infoSkillEffects = new InfoSkillEffect[] {
                    infoManager.infoSkillEffectMap[infoSkill.skillEffectSN1],
                    infoManager.infoSkillEffectMap[infoSkill.skillEffectSN2],
                    infoManager.infoSkillEffectMap[infoSkill.skillEffectSN3]
                };
                for(int i = 0, length = infoSkillEffects.Length; i < length; i++)
                {
                    var effects = infoSkillEffects[i];
                    if(effects)
                    { 
                        // The index is always 0 to 2 here, so ElementAtOrDefault always finds a
                        // token.
                        key = __E_V__.ElementAtOrDefault(i);
                        if(source.Contains(key))
                        {
                            source = source.Replace(key, Mathf.Abs(effects.effect_value_growth.GetAt(skillLevel)).ToString());
                        }
                        key = __E_R__.ElementAtOrDefault(i);
                        if (source.Contains(key))
                        {
                            source = source.Replace(key, Mathf.Abs(effects.effect_ratio_growth.GetAt(skillLevel)).ToString());
                        }
                        key = __E_RR__.ElementAtOrDefault(i);
                        if (source.Contains(key))
                        {
                            // The complement of the ratio is written as an absolute value. A ratio
                            // of 30 shows as 70, and a ratio of 130 shows as 30, not -30.
                            source = source.Replace(key, Mathf.Abs(100 - effects.effect_ratio_growth.GetAt(skillLevel)).ToString());
                        }
                        key = __E_T__.ElementAtOrDefault(i);
                        if (source.Contains(key))
                        {
                            source = source.Replace(key, Mathf.Abs(effects.effect_turn_cnt_growth.GetAt(skillLevel)).ToString());
                        }
                        key = __E_AR__.ElementAtOrDefault(i);
                        if (source.Contains(key))
                        {
                            source = source.Replace(key, Mathf.Abs(effects.activate_ratio_growth.GetAt(skillLevel)).ToString());
                        }
                    }
                }
            }
            return source;
        }

        /// <summary>
        /// This is the single-effect version of ReplaceReserved. It uses the unnumbered tokens
        /// __V__, __R__, __RR__, __T__ and __AR__, which always refer to this effect, again with
        /// absolute values and the 100-minus rule for __RR__.
        /// </summary>
        public static string GetSkillEffectBuffText(InfoSkillEffect infoSkillEffect, int skillLevel)
        {
            if (!infoSkillEffect)
            {
                return string.Empty;
            }

            var description = infoSkillEffect.buffText;
            if(description.Contains("__"))
            { 
                string key = "__V__";
                if (description.Contains(key))
                {
                    description = description.Replace(key, Mathf.Abs(infoSkillEffect.effect_value_growth.GetAt(skillLevel)).ToString());
                }
                key = "__R__";
                if (description.Contains(key))
                {
                    description = description.Replace(key, Mathf.Abs(infoSkillEffect.effect_ratio_growth.GetAt(skillLevel)).ToString());
                }
                key = "__RR__";
                if (description.Contains(key))
                {
                    description = description.Replace(key, Mathf.Abs(100 - infoSkillEffect.effect_ratio_growth.GetAt(skillLevel)).ToString());
                }
                key = "__T__";
                if (description.Contains(key))
                {
                    description = description.Replace(key, Mathf.Abs(infoSkillEffect.effect_turn_cnt_growth.GetAt(skillLevel)).ToString());
                }
                key = "__AR__";
                if (description.Contains(key))
                {
                    description = description.Replace(key, Mathf.Abs(infoSkillEffect.activate_ratio_growth.GetAt(skillLevel)).ToString());
                }
            }
            return description;
        }

        /// <summary>
        /// The skill's own buff_thumbnail wins when it is non-empty. Otherwise the effect-type row
        /// supplies a thumbnail picked by attribute and by the buffEffect flag. An effect with no
        /// owning skill goes straight to the type row.
        /// </summary>
        public static string GetBuffThumbnail(InfoSkillEffect infoSkillEffect)
        {
            if (!infoSkillEffect)
            {
                return string.Empty;
            }
            var infoSkill = GetInfoSKill(infoSkillEffect);
            if (infoSkill && !string.IsNullOrEmpty(infoSkill.buff_thumbnail))
            {
                return infoSkill.buff_thumbnail;
            }
            var infoSkillEffectType = infoManager.infoSkillEffectTypeMap[infoSkillEffect.skillEffect];
            if (!infoSkillEffectType)
            {
                return string.Empty;
            }
            string thumb;
            if (infoSkillEffect.attributeType == AttrType.Earth)
            {
                thumb = infoSkillEffect.buffEffect ? infoSkillEffectType.thumb_buff_earth : infoSkillEffectType.thumb_debuff_earth;
            }
            else if (infoSkillEffect.attributeType == AttrType.Fire)
            {
                thumb = infoSkillEffect.buffEffect ? infoSkillEffectType.thumb_buff_fire : infoSkillEffectType.thumb_debuff_fire;
            }
            else if (infoSkillEffect.attributeType == AttrType.Air)
            {
                thumb = infoSkillEffect.buffEffect ? infoSkillEffectType.thumb_buff_air : infoSkillEffectType.thumb_debuff_air;
            }
            else if (infoSkillEffect.attributeType == AttrType.Water)
            {
                thumb = infoSkillEffect.buffEffect ? infoSkillEffectType.thumb_buff_water : infoSkillEffectType.thumb_debuff_water;
            }
            else
            {
                // Every attribute other than Earth, Fire, Air and Water, All included, uses the
                // _all columns.
                thumb = infoSkillEffect.buffEffect ? infoSkillEffectType.thumb_buff_all : infoSkillEffectType.thumb_debuff_all;
            }
            return thumb;
        }

        /// <summary>
        /// Returns 0 for "no loop fx" in three cases: a falsy effect, any effect that is not
        /// Duration-timed, and a missing effect-type row. Otherwise it follows the same rules as
        /// GetBuffThumbnail: a positive buff_loop_vfx on the skill wins, then the type row by
        /// attribute and by buff or debuff.
        /// </summary>
        public static int GetLoopFxGroup(InfoSkillEffect infoSkillEffect)
        {
            if (!infoSkillEffect)
            {
                return 0;
            }
            if(infoSkillEffect.effectTimeType != SkillEffectTimeType.Duration)
            {
                return 0;
            }
            var infoSkill = GetInfoSKill(infoSkillEffect);
            if (infoSkill && infoSkill.buff_loop_vfx > 0)
            {
                return infoSkill.buff_loop_vfx;
            }

            var infoSkillEffectType = infoManager.infoSkillEffectTypeMap[infoSkillEffect.skillEffect];
            if (!infoSkillEffectType)
            {
                return 0;
            }
            int loopFxGroup;
            if (infoSkillEffect.attributeType == AttrType.Earth)
            {
                loopFxGroup = infoSkillEffect.buffEffect ? infoSkillEffectType.loop_vfxg_buff_earth : infoSkillEffectType.loop_vfxg_debuff_earth;
            }
            else if (infoSkillEffect.attributeType == AttrType.Fire)
            {
                loopFxGroup = infoSkillEffect.buffEffect ? infoSkillEffectType.loop_vfxg_buff_fire : infoSkillEffectType.loop_vfxg_debuff_fire;
            }
            else if (infoSkillEffect.attributeType == AttrType.Air)
            {
                loopFxGroup = infoSkillEffect.buffEffect ? infoSkillEffectType.loop_vfxg_buff_air : infoSkillEffectType.loop_vfxg_debuff_air;
            }
            else if (infoSkillEffect.attributeType == AttrType.Water)
            {
                loopFxGroup = infoSkillEffect.buffEffect ? infoSkillEffectType.loop_vfxg_buff_water : infoSkillEffectType.loop_vfxg_debuff_water;
            }
            else
            {
                loopFxGroup = infoSkillEffect.buffEffect ? infoSkillEffectType.loop_vfxg_buff_all : infoSkillEffectType.loop_vfxg_debuff_all;
            }
            return loopFxGroup;
        }

        // 자동반격스킬에 대한 가상 객체 생성
        public static InfoSkill GetAutoCounterBuff(BattleSkillEffectData autoCounter)
        {
            // The skill and the effect built here share one negative key in their two separate
            // maps. For example, sn 2501 gives -102501.
            int key = -(100000 + autoCounter.infoSkill.sn);
            int effectKey = key;
            int skillLevel = autoCounter.skillLevel;

            // 스킬 생성       
            var infoSkill = infoManager.infoSkillMap[key];
            // The objects are created only on the first call for a given source skill and are then
            // stored in infoManager. Later calls return the stored skill unchanged, whatever
            // skillLevel they carry.
            if(!infoSkill)
            {
                infoSkill = new InfoSkill();
                infoSkill.sn = key;
                infoSkill.skillEffectSN1 = effectKey;
                // The counter skill targets ALL_OTHERS through one Damage effect in slot 1, with
                // attribute All. It always activates (100) and lasts one turn.
                infoSkill.skillTarget = SkillTargetType.ALL_OTHERS;
                infoManager.infoSkillMap[key] = infoSkill;
            }

            // 스킬 효과
            var infoSkillEffect = infoManager.infoSkillEffectMap[effectKey];
            if (!infoSkillEffect)
            {
                infoSkillEffect = new InfoSkillEffect();
                infoSkillEffect.sn = effectKey;
                infoSkillEffect.attributeType = AttrType.All;
                infoSkillEffect.skillEffect = SkillEffectType.Damage;
                infoSkillEffect.activate_ratio_growth = new GrowthValue();
                infoSkillEffect.activate_ratio_growth.Set(new int[] { 100 });
                infoSkillEffect.effectTimeType = SkillEffectTimeType.Duration;
                infoSkillEffect.effect_turn_cnt_growth = new GrowthValue();
                infoSkillEffect.effect_turn_cnt_growth.Set(new int[] { 1 });
                int index = 0;
                infoSkillEffect.effect_ratio_growth = new GrowthValue();
                
                // Each ratio entry is copied as the source ratio minus 100, so a source of 150
                // becomes 50. Entries are matched by position, using a running index over the
                // source's growth values.
                foreach (int effectRatioUnit in autoCounter.infoSkillEffect.effect_ratio_growth)
                {
                    infoSkillEffect.effect_ratio_growth[index] = autoCounter.infoSkillEffect.effect_ratio_growth[index] - 100;
                    index++;
                }
                infoSkillEffect.effect_value_growth = new GrowthValue();
                // Flat values are loaded unchanged from the counter effect. Only the ratio is
                // shifted.
                infoSkillEffect.effect_value_growth.Load(autoCounter.infoSkillEffect.effect_value_growth);
                infoManager.infoSkillEffectMap[effectKey] = infoSkillEffect;
            }
            return infoSkill;
        }

        /// <summary>
        /// This scans every card and returns the first one whose issn equals the skill's sn. A null
        /// skill returns null without scanning.
        /// </summary>
        public static InfoCard GetInfoCard(InfoSkill infoSkill)
        {
            int key = infoSkill ? infoSkill.sn : 0;
            return infoSkill ? infoManager.infoCardMap.Values.FirstOrDefault(i => i.issn == key) : null;
        }

        // 사용할 fx 그룹을 받아 길이를 구함
        public static float GetFxDuration(CharModelData.AnimationFrameData frameData, params int[] fxGroups)
        {
            float length = 0f;
            foreach (int fxg in fxGroups)
            {
                if (!infoManager.infoBattleVFXMap.ContainsKey(fxg))
                {
                    continue;
                }
                foreach (var effect in infoManager.infoBattleVFXMap[fxg].Values)
                {
                    // The end time is delay plus duration, shifted to the hit or return phase. For
                    // example, delay 0.2, duration 0.5 and timing "H" with lastHitTime 1.0 give
                    // 1.7. Any other timing string applies no offset.
                    var temp = effect.delay + effect.duration;
                    if (effect.timing == "H")
                    {
                        temp += frameData.lastHitTime;
                    }
                    else if (effect.timing == "E")
                    {
                        temp += frameData.returnEndTime;
                    }
                    if (length < temp)
                    {
                        length = temp;
                    }
                }
            }
            return length;
        }

        #endregion

        #region target Helper

        public static bool IsTargetParty(InfoSkill infoSkill)
        {
            if (!infoSkill)
            {
                return false;
            }
            return IsTargetParty(infoSkill.skillTarget);
        }

        /// <summary>
        /// Friendly targeting covers self, allies, dead allies and allies other than the caster.
        /// Anything not listed, including unknown values, counts as not a party target.
        /// </summary>
        public static bool IsTargetParty(SkillTargetType skillTargetType)
        {
            switch (skillTargetType)
            {
                // 파티 대상 스킬 (해당 대상 끼리에만 효과를 줌)
                case SkillTargetType.Self:
                case SkillTargetType.DEAD_SELF:
                case SkillTargetType.AllParty:
                case SkillTargetType.OneParty:
                case SkillTargetType.AllDeadParty:
                case SkillTargetType.AllPartyButMe:
                case SkillTargetType.OnePartyButMe:
                    return true;
                default:
                    return false;
            }
        }

        public static bool IsTargetEnemy(InfoSkill infoSkill)
        {
            if (!infoSkill)
            {
                return false;
            }
            return IsTargetEnemy(infoSkill.skillTarget);
        }

        /// <summary>
        /// PURGE counts as an enemy target here and also as a dead target in IsTargetDead, so the
        /// two groups overlap.
        /// </summary>
        public static bool IsTargetEnemy(SkillTargetType skillTargetType)
        {
            switch (skillTargetType)
            {
                // 적 대상 스킬 (상대팀에게만 효과를 줌)
                case SkillTargetType.AllEnemy:
                case SkillTargetType.OneEnemy:
                case SkillTargetType.AllDeadEnemy:
                case SkillTargetType.REVERSED_SIDE:
                case SkillTargetType.PURGE:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// This is the plain negation of IsTargetDead, so a null skill counts as targeting the
        /// living. The same holds for any target type outside the dead list.
        /// </summary>
        public static bool IsTargetAlive(InfoSkill infoSkill)
        {
            return !IsTargetDead(infoSkill);
        }

        public static bool IsTargetAlive(SkillTargetType skillTargetType)
        {
            return !IsTargetDead(skillTargetType);
        }

        public static bool IsTargetDead(InfoSkill infoSkill)
        {
            if (!infoSkill)
            {
                return false;
            }
            return IsTargetDead(infoSkill.skillTarget);
        }

        /// <summary>
        /// DEAD_SELF and AllDeadParty are also party targets, and PURGE is also an enemy target.
        /// REVIVE is a dead target that appears in neither side's list.
        /// </summary>
        public static bool IsTargetDead(SkillTargetType skillTargetType)
        {
            switch (skillTargetType)
            {
                // 죽은자 대상 스킬
                case SkillTargetType.DEAD_SELF:
                case SkillTargetType.AllDeadParty:
                case SkillTargetType.AllDeadEnemy:
                case SkillTargetType.PURGE:
                case SkillTargetType.REVIVE:
                    return true;
                default:
                    return false;
            }
        }
        #endregion

        #region buff Helper

        /// <summary>
        /// Only the three listed effect types are active buffs. Every other type, None included,
        /// returns false.
        /// </summary>
        public static bool IsActiveBuff(SkillEffectType skillEffectType)
        {
            switch (skillEffectType)
            {                
                case SkillEffectType.CHARGE:		//차징
                case SkillEffectType.UP_ULTIMATE:	//초필살기 (X)명중 시 (XX%) 확률로 (X)턴동안 공격력 증가
                case SkillEffectType.POSION: 		//(Value)DOT Damage
                    return true;
                default:
                    return false;
            }
        }
        #endregion
    }
}
