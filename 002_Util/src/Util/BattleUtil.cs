/*
 * Static battle helpers for a Unity game: they build elemental damage multipliers from battle
 * settings, roll miss, dodge, critical and skill-effect checks, and map skills to animations,
 * attack ranges and attributes. The four attribute multiplier sets are built lazily on first
 * access and kept in static fields, and GetAttributionBonus hands them out. The roll checks follow
 * one pattern: derive a rate, clamp it to the infoBattle bounds, then compare it with
 * UnityEngine.Random.value. Battle options are stored either in PlayerPrefs under a key with the
 * user's USN appended, or in LocalCache under a key per battle type.
 */
using UnityEngine;
using System;
using Battle;
using Info;


namespace Util
{
public abstract class BattleUtil : UtilBase
{
	protected BattleUtil() { }

	/// <summary>
	/// Neutral multipliers, used for None or unknown attributes so damage is unchanged.
	/// </summary>
	private static AttrValueSet s_attrBonusNone = new AttrValueSet(1f, 1f, 1f, 1f);
	private static AttrValueSet s_attrBonusEarth = null;
	private static AttrValueSet s_attrBonusFire = null;
	private static AttrValueSet s_attrBonusAir = null;
	private static AttrValueSet s_attrBonusWater = null;

	public static Action<bool> onChange_showAttrGuide = null;
	public static Action<bool> onChange_showSkillProduction = null;

	public static AttrValueSet attrBonusNone { get { return s_attrBonusNone; } }
	/// <summary>
	/// Multipliers for an Earth attacker against each defending attribute: strengthDamageRate where
	/// IsUp(Earth, x) holds (Air), weaknessDamageRate where IsDown holds (Fire), and 1 otherwise;
	/// the rates read on first access are kept for the rest of the process.
	/// </summary>
	public static AttrValueSet attrBonusEarth
	{
		get
		{
			if (s_attrBonusEarth == null)
			{
				s_attrBonusEarth = new AttrValueSet();
				s_attrBonusEarth.earth = 1;
				s_attrBonusEarth.fire = infoManager.infoBattle.weaknessDamageRate;
				s_attrBonusEarth.air = infoManager.infoBattle.strengthDamageRate;
				s_attrBonusEarth.water = 1;
			}
			return s_attrBonusEarth;
		}
	}

	/// <summary>
	/// Same rule for Fire: strength against Earth, weakness against Water.
	/// </summary>
	public static AttrValueSet attrBonusFire
	{
		get
		{
			if (s_attrBonusFire == null)
			{
				s_attrBonusFire = new AttrValueSet();
				s_attrBonusFire.earth = infoManager.infoBattle.strengthDamageRate;
				s_attrBonusFire.fire = 1;
				s_attrBonusFire.air = 1;
				s_attrBonusFire.water = infoManager.infoBattle.weaknessDamageRate;
			}
			return s_attrBonusFire;
		}
	}

	/// <summary>
	/// Same rule for Air: strength against Water, weakness against Earth.
	/// </summary>
	public static AttrValueSet attrBonusAir
	{
		get
		{
			if (s_attrBonusAir == null)
			{
				s_attrBonusAir = new AttrValueSet();
				s_attrBonusAir.earth = infoManager.infoBattle.weaknessDamageRate;
				s_attrBonusAir.fire = 1;
				s_attrBonusAir.air = 1;
				s_attrBonusAir.water = infoManager.infoBattle.strengthDamageRate;
			}
			return s_attrBonusAir;
		}
	}

	/// <summary>
	/// Same rule for Water: strength against Fire, weakness against Air.
	/// </summary>
	public static AttrValueSet attrBonusWater
	{
		get
		{
			if (s_attrBonusWater == null)
			{
				s_attrBonusWater = new AttrValueSet();
				s_attrBonusWater.earth = 1;
				s_attrBonusWater.fire = infoManager.infoBattle.strengthDamageRate;
				s_attrBonusWater.air = infoManager.infoBattle.weaknessDamageRate;
				s_attrBonusWater.water = 1;
			}
			return s_attrBonusWater;
		}
	}

	public static AttrType GetRandomAttrType()
	{
		// The int overload of Random.Range excludes its upper bound, so the +1 lets Water be
		// drawn.
		AttrType attrType = (AttrType)UnityEngine.Random.Range((int)AttrType.Earth, (int)AttrType.Water + 1);
		Debug.Log(string.Format("<b>Select Random AttrType : {0}</b>", attrType));
		return attrType;
	}

	/// <summary>
	/// Returns the attribute that IsUp rates above the target. Unknown input gives NULL.
	/// </summary>
	public static AttrType GetCounterAttrType(AttrType targetAttrType)
	{
		AttrType retAttrType;

		if (targetAttrType == AttrType.Earth)
		{
			retAttrType = AttrType.Fire;
		}
		else if (targetAttrType == AttrType.Fire)
		{
			retAttrType = AttrType.Water;
		}
		else if (targetAttrType == AttrType.Air)
		{
			retAttrType = AttrType.Earth;
		}
		else if (targetAttrType == AttrType.Water)
		{
			retAttrType = AttrType.Air;
		}
		else
		{
			// Any input outside the four elements, None included, yields AttrType.None.
			retAttrType = AttrType.None;
		}
		Debug.Log(string.Format("<b>Select Counter AttrType : {0}( => {1})</b>", retAttrType, targetAttrType));
		return retAttrType;
	}

	public static bool CheckMissed(BattleCharCtrl attacker, InfoSkill infoSkill, BattleCharCtrl target)
	{
		// Spell skills can never miss.
		if (infoSkill && infoSkill.skillType == SkillType.Spell)
		{
			return false;
		}

		int attackerLevel = attacker.status.level;
		int targetLevel = target.status.level;
		float baseMissRate = attacker.status.missRate;
		// Each level the target is above the attacker adds 0.5% to the miss chance. Example: base
		// 0.05, target level 30, attacker level 20 gives 0.05 + 10 * 0.005 = 0.10 before clamping.
		float modMissRate = baseMissRate + (targetLevel - attackerLevel) * 0.005f;

		float minMissRate = infoManager.infoBattle.minMissRate;
		float maxMissRate = infoManager.infoBattle.maxMissRate;
		modMissRate = Mathf.Clamp(modMissRate, minMissRate, maxMissRate);

		float r = UnityEngine.Random.value;
		// The clamped rate is a probability; a rate at or below 0 never misses.
		bool isMissed = (r < modMissRate);
		Debug.Log(string.Format(
			"missRate={0} = baseMissRate={1} + (targetLevel={2} - attackerLevel={3}) * 0.005f\n"
			+ "r={4}, isMissed=<font color={5}>{6}</font>"
			, modMissRate, baseMissRate, targetLevel, attackerLevel
			, r, isMissed ? "green" : "red", isMissed
			));

		return isMissed;
	}

	public static bool CheckDodged(BattleCharCtrl attacker, InfoSkill infoSkill, BattleCharCtrl target)
	{
		// A target never dodges a spell, and never dodges while stunned or while reflecting
		// damage; only after these checks does the target's own dodgeRate apply.
		if (infoSkill && infoSkill.skillType == SkillType.Spell)
		{
			return false;
		}

		if (target.status.isStunned)
		{
			// 기절 상태에는 회피 하지 않음
			return false;
		}

		if (target.status.HasActiveSkillEffect(SkillEffectType.DmgReflection))
		{
			// 반사중인 상태에는 회피 하지 않음
			return false;
		}

		float baseDodgeRate = target.status.dodgeRate;
		float modDodgeRate = baseDodgeRate;

		float minDodgeRate = infoManager.infoBattle.minDodgeRate;
		float maxDodgeRate = infoManager.infoBattle.maxDodgeRate;
		modDodgeRate = Mathf.Clamp(modDodgeRate, minDodgeRate, maxDodgeRate);
		float r = UnityEngine.Random.value;
		bool isDodged = (r < modDodgeRate);
		Debug.Log(string.Format(
			"dodgeRate={0} = baseDodgeRate={1}\n"
			+ "r={2}, isDodged=<font color={3}>{4}</font>"
			, modDodgeRate, baseDodgeRate
			, r, isDodged ? "green" : "red", isDodged
			));

		return isDodged;
	}

	public static bool CheckCriticalHit(BattleCharCtrl attacker, BattleCharCtrl target)
		{
			int attackerLevel = attacker.status.level;
			int targetLevel = target.status.level;
			float baseCritRate = attacker.status.critRate;
		// The hero crit buff applies only while a battle instance exists; the attacker counts as
		// an enemy when its userSN differs from the local user's USN.
		if (BattleManager.currentInstance)
		{
			bool isEnemy = (attacker.userSN != dataManager.usn);
			float heroCriticalRateBuff = HeroUtil.GetHeroHaveBuffValue(HeroUtil.HERO_BUFF_CODE.ALL_HERO_CRITRATE, isEnemy);
			if (heroCriticalRateBuff > 0f)
			{
				// The buff is a percentage, so a value of 5 adds 0.05 to the crit rate.
				baseCritRate += heroCriticalRateBuff * 0.01f;
			}
		}
			// This mirrors the miss check with the levels swapped, so a higher-level attacker
			// crits more often. Example: base 0.1 plus buff 5 gives 0.15; attacker 25 against
			// target 20 adds 0.025, giving 0.175 before clamping.
			float modCritRate = baseCritRate + (attackerLevel - targetLevel) * 0.005f;
		
			float minCriticalRate = infoManager.infoBattle.minCriticalRate;
			float maxCriticalRate = infoManager.infoBattle.maxCriticalRate;
			modCritRate = Mathf.Clamp(modCritRate, minCriticalRate, maxCriticalRate);
		
			float r = UnityEngine.Random.value;
			bool isCriticalHit = (r < modCritRate);
		Debug.Log(string.Format(
			"critRate={0} = baseCritRate={1} + (attackerLevel={2} - targetLevel={3}) * 0.005f\n"
			+ "r={4}, isCriticalHit=<font color={5}>{6}</font>"
			, modCritRate, baseCritRate, attackerLevel, targetLevel
				, r, isCriticalHit ? "green" : "red", isCriticalHit
			));

		return isCriticalHit;
	}

	public static bool CheckSkillEffcetRes(BattleCharCtrl attacker
		, InfoSkillEffect infoSkillEffect
		, BattleCharCtrl target
		, out bool isImmune
		)
	{
		bool isAffectedPossible = false;
			// The table value is looked up by the target character's sn and the effect type, and
			// is read as a percentage.
			int resValue = infoManager.infoSkillEffectResMap[target.infoCharacter.sn][infoSkillEffect.skillEffect];
			if (resValue < 100)
			{
				// The roll is between 0 and 99, so a value of 30 lands about 30% of the time and a
				// value of 0 or less never does.
				int randomValue = UnityEngine.Random.Range(0, 100);
				isAffectedPossible = (randomValue < resValue);
				isImmune = false;
			}
			else
			{
				// At 100 or above no roll is made: the result is true and isImmune is set, so
				// callers must check isImmune as well as the return value.
				isAffectedPossible = true;
				isImmune = true;
			}

		return isAffectedPossible;
	}


	public static AttrValueSet UnionAttributionValueSet(AttrValueSet value)
	{
		return new AttrValueSet(value.maxAttribution, value.sum);
	}

	public static AttrValueSet GetAttributionBonus(AttrType attrtype)
	{
		AttrValueSet retValue;

		switch (attrtype)
		{
			case AttrType.Earth: retValue = attrBonusEarth; break;
			case AttrType.Fire: retValue = attrBonusFire; break;
			case AttrType.Air: retValue = attrBonusAir; break;
			case AttrType.Water: retValue = attrBonusWater; break;
			default: retValue = attrBonusNone; break;
		}

		return retValue;
	}

	public static Range GetSkillAtkValueRange(InfoSkill infoSkill)
	{
		// A missing skill gives a default Range for the flat damage and a 1..1 rate, which is a
		// neutral multiplier.
		return infoSkill ? new Range(infoSkill.minDamageValue, infoSkill.maxDamageValue) : new Range();
	}

	public static Range GetSkillAtkRateRange(InfoSkill infoSkill)
	{
		return infoSkill ? new Range(infoSkill.minDamageRate, infoSkill.maxDamageRate) : new Range(1f, 1f);
	}

	// 원속성이 대상의 상성 속성보다 높은 경우
	public static bool IsUp(AttrType a, AttrType b)
	{
		if (a == AttrType.Earth && b == AttrType.Air) return true;
		if (a == AttrType.Fire && b == AttrType.Earth) return true;
		if (a == AttrType.Air && b == AttrType.Water) return true;
		if (a == AttrType.Water && b == AttrType.Fire) return true;
		return false;
	}

	// 원속성이 대상의 상성 속성와 같은 경우
	public static bool IsEqual(AttrType a, AttrType b)
	{
		// True for any pair with no IsUp or IsDown relation, which covers the same element,
		// Earth/Water, Fire/Air, and any pair with None.
		if (IsUp(a, b) == false && IsDown(a, b) == false) return true;
		return false;
	}

	// 원속성이 대상의 상성 속성보다 낮은 경우
	public static bool IsDown(AttrType a, AttrType b)
	{
		if (a == AttrType.Earth && b == AttrType.Fire) return true;
		if (a == AttrType.Fire && b == AttrType.Water) return true;
		if (a == AttrType.Air && b == AttrType.Earth) return true;
		if (a == AttrType.Water && b == AttrType.Air) return true;
		return false;
	}

	public static EffectDummyType ParseEffectDummyType(string effectDummyName)
	{
		// Enum.Parse is case-sensitive and throws when the name is not a defined member or is
		// null.
		return (EffectDummyType)System.Enum.Parse(typeof(EffectDummyType), effectDummyName);
	}

	public static AnimationType GetAnimationType(InfoSkill infoSkill, AnimationType defaultAnimationType)
	{
		return GetAnimationType(InfoSkill.Get_skillType(infoSkill), defaultAnimationType);
	}

	public static AnimationType GetAnimationType(SkillType skillType, AnimationType defaultAnimationType)
	{
		switch (skillType)
		{
			case SkillType.Attack: return AnimationType.attack;
			case SkillType.Smash: return AnimationType.skill;
			// Ultimate and FINISH share the ultimate animation; any skill type not listed falls
			// back to the caller's default.
			case SkillType.Ultimate:
			case SkillType.FINISH: return AnimationType.ultimate;
			case SkillType.Spell: return AnimationType.buff;
		}
		return defaultAnimationType;
	}

	public static bool showAttrGuide
	{
		get
		{
			// The key ends with the user's USN, so each account on the device keeps its own
			// setting; it is on when nothing is stored.
			int prefValue = PlayerPrefs.GetInt("BattleOption_showAttrGuide_" + dataManager.GetUSN(), 1); // default is 1.
			return prefValue != 0;
		}
		set
		{
			PlayerPrefs.SetInt("BattleOption_showAttrGuide_" + dataManager.GetUSN(), (value ? 1 : 0));
			// Listeners are told about every assignment, including one that does not change the
			// stored value.
			if (onChange_showAttrGuide != null) onChange_showAttrGuide(value);
		}
	}

	public static bool showSkillProduction
	{
		get
		{
			int prefValue = PlayerPrefs.GetInt("BattleOption_showSkillProduction_" + dataManager.GetUSN(), 1); // default is 1.
			return prefValue != 0;
		}
		set
		{
			PlayerPrefs.SetInt("BattleOption_showSkillProduction_" + dataManager.GetUSN(), (value ? 1 : 0));
			if (onChange_showSkillProduction != null) onChange_showSkillProduction(value);
		}
	}

	public static string GetTargetHint(SkillTargetType skillTargetType)
	{
		// The localization key is built from the enum member's name.
		return BaseBehaviour.GetScript(string.Format("HINT_SKILL_TARGET_TYPE_{0}", skillTargetType));
	}

	public static bool IsEnemyTarget(InfoSkill infoSkill)
	{
		// Only RandomEnemy and AllEnemy count as enemy-targeting; every other target type returns
		// false.
		switch(infoSkill.skillTarget)
		{
			case SkillTargetType.RandomEnemy:
			case SkillTargetType.AllEnemy:
			return true;
		}
		return false;
	}

	public static AttrRangeSet GetEffectAtk(AttrValueSet baseAtk, InfoSkillEffect infoSkillEffect, int skillLevel)
	{
		// Only immediate DIRECT_HIT and DIRECT_HIT_DEFLATION effects deal damage here; any other
		// effect, or a missing one, gives an empty AttrRangeSet.
		if (infoSkillEffect && infoSkillEffect.applyType == EffectApplyType.IMMEDIATE && (infoSkillEffect.skillEffect == SkillEffectType.DIRECT_HIT || infoSkillEffect.skillEffect == SkillEffectType.DIRECT_HIT_DEFLATION))
		{
			// effect_ratio_growth holds a percentage for the skill level, so 50 becomes a 0.5
			// multiplier of base attack.
			float effect_ratio_growth = 0.01f * infoSkillEffect.effect_ratio_growth.GetAt(skillLevel);
			float effect_value_growth = infoSkillEffect.effect_value_growth.GetAt(skillLevel);

			AttrType attributeType = infoSkillEffect.attributeType;
			Range effectRateRange = new Range(effect_ratio_growth);
			Range effectValueRange = new Range(effect_value_growth);
			bool attackReduction = (infoSkillEffect.skillEffect == SkillEffectType.DIRECT_HIT_DEFLATION);

			return GetEffectAtk(baseAtk, attributeType, effectRateRange, effectValueRange, attackReduction);
		}

		return new AttrRangeSet();
	}

	public static AttrRangeSet GetEffectAtk(AttrValueSet baseAtk, AttrType attr, Range effectRateRange, Range effectValueRange, bool attackReduction)
	{
		if (attackReduction)
		{
			// Deflation uses the same amount with both bounds negated, so the result lowers attack
			// instead of adding damage.
			effectRateRange = -effectRateRange;
			effectValueRange = -effectValueRange;
		}
		// Each bound is the flat value plus the base attack of that one attribute times the rate.
		// Example: fire attack 200, rate 0.5 and value 30 give 30 + 100 = 130, or -130 under
		// deflation.
		AttrValueSet valueMin = new AttrValueSet(attr, effectValueRange.min);
		valueMin.Add(attr, baseAtk.Get(attr) * effectRateRange.min);

		AttrValueSet valueMax = new AttrValueSet(attr, effectValueRange.max);
		valueMax.Add(attr, baseAtk.Get(attr) * effectRateRange.max);
		return new AttrRangeSet(valueMin, valueMax);
	}

	public static Data.Item GetItem()
	{
		// The current user's iisn picks the item; the map indexer is used directly, so the entry
		// has to be present.
		int iisn = dataManager.myUser.iisn;
		return dataManager.itemMap[iisn];
	}

	public static Info.InfoItem GetInfoItem()
	{
		int iisn = dataManager.myUser.iisn;
		return infoManager.infoItemMap[iisn];
	}

	public static Info.InfoSkill GetInfoItemSkill()
	{
		Info.InfoItem infoItem = GetInfoItem();
		// When no item info is found, null is returned before the skill map is used.
		if (infoItem == false) return null;
		// The item's itemeffect_val is truncated to an int and used as the skill sn.
		return infoManager.infoSkillMap[(int)infoItem.itemeffect_val];
	}

	public static bool GetAutoMode(BattleType battleType)
	{
		return LocalCache.GetBool(string.Format("AutoMode_{0}", battleType));
	}

	public static void SetAutoMode(BattleType battleType, bool value)
	{
		// Turning auto on for PvP is not saved, while turning it off is, so PvP reads back as off
		// unless something else stored true.
		if (value && (battleType == BattleType.PvP))
		{
			return; // Don't save auto on PVP
		}
		LocalCache.SetBool(string.Format("AutoMode_{0}", battleType), value);
	}

	public static bool GetFastMode(BattleType battleType)
	{
		return LocalCache.GetBool(string.Format("FastMode_{0}", battleType));
	}

	public static void SetFastMode(BattleType battleType, bool value)
	{
		LocalCache.SetBool(string.Format("FastMode_{0}", battleType), value);
	}

	public static bool notifyBattleEnd
	{
		get
		{
			// Battle-end notification is on when nothing is stored.
			return LocalCache.GetBool(LocalCache.Keys.NotifyBattleEnd, true);
		}
		set
		{
			// Assigning the current value does nothing, so the device vibrates only when the
			// setting really changes from off to on.
			if (notifyBattleEnd == value)
			{
				return;
			}
			if (value)
			{
				Handheld.Vibrate();
			}
			LocalCache.SetBool(LocalCache.Keys.NotifyBattleEnd, value);
		}
	}

}
} // namespace Util
