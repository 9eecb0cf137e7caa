/*
 * Static helpers that resolve characters, their six card slots, skills, experience, stats, costs
 * and ranks from the shared dataManager (per-user character, card and slot maps) and infoManager
 * (static tables). Load merges incoming character data into the own or other-user cache, and most
 * other methods then look characters up there. Stats are built in layers: GetValueByGrowthType
 * scales a table maximum by a level growth rate, GetCardsHp and GetCardsAtk add per-slot card
 * values with attribute and set-effect bonuses, and GetTotalHp and GetTotalAtk sum them. Those
 * totals feed GetDeckRankNumber, which picks the weapon effect name, and the cost helpers compare
 * equipped card costs against the character's level-based cost limit.
 */
using UnityEngine;
using System;
using System.Linq;
using System.Collections.Generic;
using ICSharpCode.SharpZipLib.GZip;
using Newtonsoft.Json;

namespace Util
{
    public partial class CharacterUtil : UtilBase
    {
        /// <summary>
        /// 히어로 최대 소유 수
        /// </summary>
        public  static int MAX_HERO_NUM = 100;

        /// <summary>
        /// 히어로 장착 가능 슬롯 수
        /// </summary>
        public static int MAX_SLOT = 6;

        #region GrowthType
        /// <summary>
        /// Growth types are stored in InfoCharacter.growthType. GetValueByGrowthType reads the
        /// type1 rate column for this value, type2 for GROWTHTYPE_MON and type3 for GROWTHTYPE_GDG,
        /// and returns 0 for any other type.
        /// </summary>
        public const int GROWTHTYPE_HERO = 1;

        public const int GROWTHTYPE_MON = 2;

        public const int GROWTHTYPE_GDG = 3;
        #endregion

        /// <summary>
        /// Merges a character for any user into the cache. The cache map is chosen by comparing
        /// value.usn with the local user's usn. An existing cached object is updated in place
        /// through CopyFrom, so references already held elsewhere see the new values; otherwise the
        /// incoming object itself is stored. Callers should use the returned object, which may
        /// differ from value.
        /// </summary>
        public static Data.Character Load(Data.Character value)
        {
            if (value == null)
                return null;

            var usn = dataManager.GetUSN();
            // Characters whose usn differs from the local user's go to otherUserCharacterMap,
            // keyed by uhsn just like the own map.
            var FO = value.usn == usn ?
                dataManager.myCharacterMap :
                dataManager.otherUserCharacterMap;

            Data.Character ret;
            // A key that is present with a null value is treated as absent, so the incoming object
            // replaces it.
            if (FO.TryGetValue(value.uhsn, out ret) && ret != null)
            {
                ret.CopyFrom(value);
            }
            else
            {
                ret = value;
                FO[ret.uhsn] = ret;
            }
            // Gold costume unlocking is checked only for the local user's characters, after the
            // cache already holds the merged data.
            if (ret.usn == usn)
            {
                HeroUtil.CheckGoldCostumeUnlock(ret);
            }
            return ret;
        }

        /// <summary>
        /// Loads every non-null entry through Load(Data.Character). It returns false only for a
        /// null map, and true even when entries were skipped.
        /// </summary>
        public static bool Load(Data.CharacterMap value)
        {
            if (value == null)
                return false;

            foreach (var elem in value.Values)
            {
                if (elem == null)
                    continue;
                Load(elem);
            }
            return true;
        }

        public static Info.InfoCharacter GetInfo(Data.Character chData)
        {
            Info.InfoCharacter info;
            // Returns null when the table has no entry, since TryGetValue leaves the out value at
            // its default.
            infoManager.infoCharacterMap.TryGetValue(Data.Character.Get_ihsn(chData), out info);

            return info;
        }

        public static Info.InfoCharacter GetInfo(int infoCharacterSN)
        {
            Info.InfoCharacter info;
            infoManager.infoCharacterMap.TryGetValue(infoCharacterSN, out info);

            return info;
        }

        /// <summary>
        /// Returns the level table row for the character's level. When the lookup yields null it
        /// falls back to the last row in the map's enumeration, so a level beyond the table reads
        /// the final row. GetInfoLevel(int) has no such fallback.
        /// </summary>
        public static Info.InfoCharacterLevel GetInfoLevel(Data.Character chData)
        {
            return infoManager.infoCharacterLevelMap[chData.level] ??
                //레벨정보가 없으면 마지막 레벨로
                infoManager.infoCharacterLevelMap.Values.LastOrDefault();
        }

        public static Info.InfoCharacterLevel GetInfoLevel(int level)
        {
            return infoManager.infoCharacterLevelMap[level];
        }

        /// <summary>
        /// Linear scan of the character table that returns the first entry whose name matches
        /// exactly, or null when none does. With duplicate names, the map's enumeration order
        /// decides which entry is returned.
        /// </summary>
        public static Info.InfoCharacter GetInfoByName(string name)
        {
            foreach (var item in infoManager.infoCharacterMap)
            {
                if (item.Value.name == name)
                {
                    return infoManager.infoCharacterMap[item.Key];
                }
            }
            return null;
        }

        /// <summary>
        /// Returns the first own card slot whose ihsn matches, so it finds a slot by character
        /// type, not by owned-character serial.
        /// </summary>
        public static Data.CharCardSlot GetMyCardSlot(int ihsn)
        {
            return dataManager.myCharCardSlotMap.Values.FirstOrDefault(slot => slot.ihsn == ihsn);
        }

        /// <summary>
        /// Slots are held per user and keyed by the owned-character serial uhsn, so another user's
        /// character resolves against that user's slot map.
        /// </summary>
        public static Data.CharCardSlot GetCardSlot(Data.Character chData)
        {
            if (chData == null)
                return null;

            return dataManager.GetCharCardSlotMap(chData.usn)[chData.uhsn];
        }

        /// <summary>
        /// Chains GetCardSlot, SlotSkillType2SlotNum and GetSlotCard(slot, slotNum, usn): character
        /// to slot record, skill type to slot number, and slot number to the equipped card in the
        /// owner's card map.
        /// </summary>
        public static Data.Card GetSlotCard(Data.Character chData, Battle.SkillType skillType)
        {
            var charCardSlot = GetCardSlot(chData);

            return GetSlotCard(charCardSlot, skillType, chData.ihsn, chData.usn);
        }

        public static Data.Card GetSlotCard(Data.Character chData, int slotNum)
        {
            var charCardSlot = GetCardSlot(chData);

            return GetSlotCard(charCardSlot, slotNum, chData.usn);
        }

        public static Data.Card GetSlotCard(Data.CharCardSlot slot, Battle.SkillType skillType, int ihsn, int usn)
        {
            var slotNum = SlotSkillType2SlotNum(ihsn, slot, skillType);

            return GetSlotCard(slot, slotNum, usn);
        }

        /// <summary>
        /// Maps a skill type to its slot number through infoHeroCardSlotMap2, which is keyed first
        /// by the slot record's own ihsn and then by skill type. Returns -1 when the slot record or
        /// the table row is missing; callers pass -1 on to GetSlotCardSN, whose default branch also
        /// yields -1.
        /// </summary>
        public static int SlotSkillType2SlotNum(int ihsn, Data.CharCardSlot slot, Battle.SkillType skillType)
        {
            if (slot == null)
                return -1;

            var inforHeroCardSlot = infoManager.infoHeroCardSlotMap2[slot.ihsn][skillType];
            if (inforHeroCardSlot == null)
                return -1;
            return inforHeroCardSlot.slot_num;
        }

        /// <summary>
        /// Skill-type counterpart that returns the stored serial instead of the card, or -1 when
        /// the type has no slot.
        /// </summary>
        public static int GetSlotCardSN(Data.CharCardSlot slot, Battle.SkillType skillType, int ihsn)
        {
            var slotNum = SlotSkillType2SlotNum(ihsn, slot, skillType);

            return GetSlotCardSN(slot, slotNum);
        }

        /// <summary>
        /// Reads the card serial stored in slot 1 to 6. Returns -1 for a null slot or a slot number
        /// outside 1..6, whereas GetSlotCardNum returns 0 in those cases. Example: slotNum 3
        /// returns slot_ucsn3; slotNum -1 returns -1.
        /// </summary>
        public static int GetSlotCardSN(Data.CharCardSlot slot, int slotNum)
        {
            if (slot == null)
                return -1;

            int cardSN = -1;
            switch (slotNum)
            {
                case 1:
                    cardSN = slot.slot_ucsn1;
                    break;
                case 2:
                    cardSN = slot.slot_ucsn2;
                    break;
                case 3:
                    cardSN = slot.slot_ucsn3;
                    break;
                case 4:
                    cardSN = slot.slot_ucsn4;
                    break;
                case 5:
                    cardSN = slot.slot_ucsn5;
                    break;
                case 6:
                    cardSN = slot.slot_ucsn6;
                    break;
                default:
                    break;
            }
            return cardSN;
        }

        /// <summary>
        /// The card map is chosen by owner usn and indexed by the stored serial. An empty slot or a
        /// -1 serial is therefore passed as the key, and the result depends on how that map answers
        /// a key it does not hold.
        /// </summary>
        public static Data.Card GetSlotCard(Data.CharCardSlot slot, int slotNum, int usn)
        {
            if (slot == null)
                return null;

            int cardSN = GetSlotCardSN(slot, slotNum);

            return dataManager.GetCardMap(usn)[cardSN];
        }

        /// <summary>
        /// The basic attack skill comes from the character table (attack_issn), not from any
        /// equipped card, so no slot data is needed.
        /// </summary>
        public static Info.InfoSkill GetInfoAttackSkill(Data.Character chData)
        {
            if (chData == null)
                return null;

            var infoChar = infoManager.infoCharacterMap[chData.ihsn];
            if (infoChar == null)
                return null;

            return infoManager.infoSkillMap[infoChar.attack_issn];
        }

        /// <summary>
        /// Reads the slot through dataManager.GetCharCardSlot by uhsn alone, then resolves the
        /// Smash slot card; the skill row is looked up by that card's issn.
        /// </summary>
        public static Info.InfoSkill GetInfoSmashSkill(Data.Character chData)
        {
            if (chData == null)
                return null;

            var charCardSlot = dataManager.GetCharCardSlot(chData.uhsn);

            return GetInfoSmashSkill(chData.usn, chData.ihsn, charCardSlot);
        }

        public static Info.InfoSkill GetInfoSmashSkill(int usn, int ihsn, Data.CharCardSlot charCardSlot)
        {
            if (charCardSlot == null)
                return null;

            // The variable holds the equipped card. A null card (empty or unresolved slot) yields
            // null; otherwise the card's issn keys the skill table.
            var issn = GetSlotCard(charCardSlot, Battle.SkillType.Smash, ihsn, usn);
            if (issn == null)
            {
                return null;
            }

            return infoManager.infoSkillMap[issn.issn];
        }

        /// <summary>
        /// Same path as GetInfoSmashSkill, but through the Spell slot.
        /// </summary>
        public static Info.InfoSkill GetInfoSpellSkill(Data.Character chData)
        {
            if (chData == null)
                return null;

            var charCardSlot = dataManager.GetCharCardSlot(chData.uhsn);

            return GetInfoSpellSkill(chData.usn, chData.ihsn, charCardSlot);
        }

        public static Info.InfoSkill GetInfoSpellSkill(int usn, int ihsn, Data.CharCardSlot charCardSlot)
        {
            if (charCardSlot == null)
                return null;

            var issn = GetSlotCard(charCardSlot, Battle.SkillType.Spell, ihsn, usn);
            if (issn == null)
            {
                return null;
            }

            return infoManager.infoSkillMap[issn.issn];
        }

        /// <summary>
        /// Like the attack skill, the ultimate comes from the character table (ultimate_issn) and
        /// ignores equipped cards.
        /// </summary>
        public static Info.InfoSkill GetInfoUltimateSkill(Data.Character chData)
        {
            if (chData == null)
                return null;

            var infoChar = infoManager.infoCharacterMap[chData.ihsn];
            if (infoChar == null)
                return null;

            return infoManager.infoSkillMap[infoChar.ultimate_issn];
        }

        /// <summary>
        /// 필살기 잠금해제 여부
        /// </summary>
        public static bool IsUltimateSkillUnlocked(Data.Character chData)
        {
            if (!chData)
                return false;

            // The slot info is keyed by the ultimate slot's number, not by the card equipped in it.
            var slotNum = CharacterUtil.SlotSkillType2SlotNum(chData.ihsn, CharacterUtil.GetCardSlot(chData), Battle.SkillType.Ultimate);
            // Unlocked means only that the hero's slot table has a row for the ultimate slot
            // number; any existing row counts, with no level check.
            var slot = infoManager.infoHeroCardSlotMap[chData.ihsn][slotNum];
            if (!slot)
                return false;

            return true;
        }

        /// <summary>
        /// Active means the Smash slot and passive the Spell slot; all three wrappers share
        /// GetSkillSlotInfo.
        /// </summary>
        public static Info.InfoHeroCardSlot GetActiveSkillSlotInfo(int iCharSN)
        {
            return CharacterUtil.GetSkillSlotInfo(iCharSN, Battle.SkillType.Smash);
        }

        public static Info.InfoHeroCardSlot GetPassiveSkillSlotInfo(int iCharSN)
        {
            return CharacterUtil.GetSkillSlotInfo(iCharSN, Battle.SkillType.Spell);
        }

        public static Info.InfoHeroCardSlot GetUltimateSkillSlotInfo(int iCharSN)
        {
            return CharacterUtil.GetSkillSlotInfo(iCharSN, Battle.SkillType.Ultimate);
        }

        /// <summary>
        /// Scans the hero's slot rows and returns the first non-null row of the requested skill
        /// type, or null. It walks infoHeroCardSlotMap rather than infoHeroCardSlotMap2, so if two
        /// rows share a type, enumeration order decides.
        /// </summary>
        public static Info.InfoHeroCardSlot GetSkillSlotInfo(int icsn, Battle.SkillType skillType)
        {
            foreach (var skillSlot in infoManager.infoHeroCardSlotMap[icsn].Values)
            {
                if ((bool)skillSlot &&
                    skillSlot.skilltype == skillType)
                {
                    return skillSlot;
                }
            }

            return null;
        }

        /// <summary>
        /// 캐릭터의 해당 스킬타입에 해당하는 장비카드를 조회합니다.
        /// </summary>
        /// <param name="chData">캐릭터</param>
        /// <param name="skillType">스킬타입</param>
        /// <returns>장비카드가 없으면 null을 반환한다.</returns>
        public static Data.Card GetSkillSlotCard(Data.Character chData, Battle.SkillType skillType)
        {
            if (chData == null)
                return null;

            var charCardSlot = GetCardSlot(chData);

            if (charCardSlot == null)
                return null;

            var ihsn = chData.ihsn;

            // The slot row supplies the slot number. GetSlotCardNum turns it into the stored card
            // serial (0 when empty), despite the variable's name.
            var inforHeroCardSlot = infoManager.infoHeroCardSlotMap2[ihsn][skillType];
            if (inforHeroCardSlot == null)
                return null;

            var slotNum = GetSlotCardNum(inforHeroCardSlot.slot_num, charCardSlot);
            // The card is always looked up in the local user's card map, whatever the character's
            // owner.
            return dataManager.myCardMap[slotNum];
        }

        /// <summary>
        /// 캐릭터의 해당 스킬타입에 장비카드를 조회하여 반환합니다.
        /// </summary>
        /// <param name="chData">캐릭터 고유정보</param>
        /// <param name="skillType">스킬타입</param>
        /// <returns>장비카드가 없으면 null을 반환한다.</returns>
        public static Info.InfoSkill GetInfoSkill(Data.Character chData, Battle.SkillType skillType)
        {
            // Only Smash and Spell slots hold skill cards here; Ultimate and other types return
            // null before any lookup.
            if (skillType != Battle.SkillType.Smash &&
                skillType != Battle.SkillType.Spell)
            {
                return null;
            }

            var card = CharacterUtil.GetSkillSlotCard(chData, skillType);
            
            if (card == null)
                return null;

            Info.InfoSkill infoSkill;

            // The second argument to CardUtil.GetCardSkill differs by skill type: true for Smash,
            // false for Spell.
            if (skillType == Battle.SkillType.Smash)
            {
                infoSkill = CardUtil.GetCardSkill(card.ucsn, true);
            }
            else if (skillType == Battle.SkillType.Spell)
            {
                infoSkill = CardUtil.GetCardSkill(card.ucsn, false);
            }
            else
            {
                infoSkill = null;
            }

            return infoSkill;
        }

        /// <summary>
        /// 히어로 정보를 조회합니다.
        /// </summary>
        /// <param name="infoCharacter">캐릭터 정보</param>
        public static Info.InfoHero2 GetInfoHero(Info.InfoCharacter infoCharacter)
        {
            // Linear scan of the hero table for the row whose ihsn equals the character's sn;
            // returns null when the character is not a hero.
            if (infoCharacter == null)
                return null;

            var infoCharacterSN = infoCharacter.sn;

            return infoManager.infoHeroMap.Values.FirstOrDefault(info => info.ihsn == infoCharacterSN);
        }

        /// <summary>
        /// 히어로 여부를 반환합니다.
        /// </summary>
        /// <param name="infoCharacter">캐릭터 정보</param>
        public static bool IsHero(Info.InfoCharacter infoCharacter)
        {
            //히어로 소환에 티르사를 포함 하였기 때문에 티르사(10004)는 예외로 처리
            if (infoCharacter.sn == 10004)
                return true;

            // infoCharacter must not be null, because its sn is read before GetInfoHero's null
            // check. Any other character counts as a hero only if the hero table has a row for it.
            var info = GetInfoHero(infoCharacter);
            return ((info == null) ? false : true);
        }

        /// <summary>
        /// Finds the highest level whose cumulative requirement the exp reaches, after clamping
        /// negative exp to 0, and returns 1 when no row qualifies. Example with rows 1 (0), 2 (100)
        /// and 3 (300): exp 150 yields level 2, and exp 300 yields 3.
        /// </summary>
        public static int GetLevel(int exp)
        {
            int ret = 1;

            var FO = infoManager.infoCharacterLevelMap;
            exp = Mathf.Max(exp, 0);
            // Sorting by level in descending order makes the first qualifying row the highest
            // level reached, whatever the map's own order.
            var elem = FO.Values.OrderByDescending((info) => info.level).FirstOrDefault((info) => exp >= info.accReqExp);
            if (elem)
            {
                ret = elem.level;
            }

            return ret;
        }

        public static int GetLevel(Data.Character chData)
        {
            if (chData == null)
                return 0;

            return chData.level;
        }

        /// <summary>
        /// Exp earned inside the current level: total exp minus the level's cumulative requirement.
        /// Example: accReqExp 300 and exp 420 give 120. Uses GetInfoLevel(int), so a level missing
        /// from the table yields 0.
        /// </summary>
        public static int GetCurrentExp(Data.Character chData)
        {
            if (chData == null)
                return 0;

            var infoLevel = GetInfoLevel(chData.level);
            if (infoLevel == null)
                return 0;

            return chData.exp - infoLevel.accReqExp;
        }

        /// <summary>
        /// Exp span of the current level, nextAccReqExp minus accReqExp, clamped at 0. Example: 300
        /// and 550 give 250; a last level whose next value does not exceed its own gives 0.
        /// </summary>
        public static int GetNextExp(Data.Character chData)
        {
            if (chData == null)
                return 0;

            var infoLevel = GetInfoLevel(chData.level);
            if (infoLevel == null)
                return 0;

            return Mathf.Max(0, infoLevel.nextAccReqExp - infoLevel.accReqExp);
        }

        /// <summary>
        /// Progress through the current level as a value from 0 to 1. Example: accReqExp 100,
        /// nextAccReqExp 250 and exp 175 give 75 / 150 = 0.5.
        /// </summary>
        public static float GetExpRatio(Data.Character chData)
        {
            var level = chData.level;
            var exp = chData.exp;

            var chInfoLv = GetInfoLevel(level);
            var accReqExp = Info.InfoCharacterLevel.Get_accReqExp(chInfoLv);
            var nextAccReqExp = Info.InfoCharacterLevel.Get_nextAccReqExp(chInfoLv);

            var expRatio = (float)(exp - accReqExp) / (nextAccReqExp - accReqExp);
            // A zero span divides by zero. A non-zero numerator gives infinity of either sign,
            // treated as full (1); 0 / 0 gives NaN, treated as empty (0). Clamp01 then bounds
            // ordinary values, such as exp below accReqExp.
            if (float.IsInfinity(expRatio))
            {
                expRatio = 1.0f;
            }
            else if (float.IsNaN(expRatio))
            {
                expRatio = 0.0f;
            }
            expRatio = Mathf.Clamp01(expRatio);
            return expRatio;
        }

        /// <summary>
        /// Cumulative exp required to reach the level, or 0 when the table has no row for it.
        /// </summary>
        public static int GetNeedExp(int level)
        {
            var infoLevel = GetInfoLevel(level);
            if (infoLevel == null) return 0;

            return infoLevel.accReqExp;
        }

        /// <summary>
        /// 캐릭터 정보와 레벨로 Data.Character를 생성합니다.
        /// </summary>
        /// <param name="infoCharacterSN">캐릭터 정보 SN</param>
        /// <param name="level">캐릭터 레벨</param>
        public static Data.Character CreateCharacter(int infoCharacterSN, int level)
        {
            // TryGetValue leaves chInfo null for an unknown serial, which the overload below turns
            // into a null result.
            Info.InfoCharacter chInfo;
            infoManager.infoCharacterMap.TryGetValue(infoCharacterSN, out chInfo);

            return CreateCharacter(chInfo, level);
        }

        /// <summary>
        /// 캐릭터 정보와 레벨로 Data.Character를 생성합니다.
        /// </summary>
        /// <param name="chInfo">캐릭터 정보</param>
        /// <param name="level">캐릭터 레벨</param>
        public static Data.Character CreateCharacter(Info.InfoCharacter chInfo, int level)
        {
            // Builds a character that is not cached and belongs to no user (usn 0). Exp is set to
            // the cumulative requirement of the level, stats come from the growth-rate table, and
            // cost is interpolated between minCost and maxCost over minLv..maxLv.
            if (chInfo == null)
                return null;

            // Guardians take their starting exp from the guild level table and get uhsn 0, while
            // other characters reuse ihsn as uhsn. Because the single-argument GetTotalHp and
            // GetTotalAtk skip card bonuses for uhsn 0 or below, a guardian built here has base
            // stats only.
            var isGuardian = GuildUtil.IsGuardian(chInfo.sn);
            int exp = 0;
            // 가디언은 있는 상태인 guild_level 기준으로
            if(isGuardian)
            {
                exp = GuildUtil.GetInfoLevel(level).accreq_exp;
            }
            else
            {
                exp = GetInfoLevel(level).accReqExp;
            }

            var ihsn = Info.InfoCharacter.Get_sn(chInfo);
            var ret = new Data.Character();
            ret.uhsn = isGuardian ? 0 : ihsn;
            ret.usn = 0;
            ret.ihsn = ihsn;
            ret.level = level;
            ret.exp = exp;

            int minLevel = chInfo.minLv;
            int maxLevel = chInfo.maxLv;

            // Each stat is the table maximum scaled by the level's growth rate; see
            // GetValueByGrowthType for the rounding.
            ret.hp = GetValueByGrowthType(level, chInfo.maxHp, chInfo.growthType);
            ret.def = GetValueByGrowthType(level, chInfo.maxDef, chInfo.growthType);
            ret.atk_earth = GetValueByGrowthType(level, chInfo.maxEarthAtk, chInfo.growthType);
            ret.atk_fire = GetValueByGrowthType(level, chInfo.maxFireAtk, chInfo.growthType);
            ret.atk_air = GetValueByGrowthType(level, chInfo.maxAirAtk, chInfo.growthType);
            ret.atk_water = GetValueByGrowthType(level, chInfo.maxWaterAtk, chInfo.growthType);
            ret.cost = MathUtil.LerpByLevel(chInfo.minCost, chInfo.maxCost, level, minLevel, maxLevel);

            return ret;
        }

        /// <summary>
        /// Scales maxVal by the growth-rate column for growthType at the given level, truncating
        /// toward zero. Returns 0 when the level has no growth row or the type matches none of the
        /// three constants. Example: maxVal 1000 with rate 0.45 gives 450; with 0.4567 it gives
        /// 456.
        /// </summary>
        public static int GetValueByGrowthType(int level, int maxVal, int growthType)
        {
            if (!infoManager.infoCharacterGrowthRateMap.ContainsKey(level))
            {
                return 0;
            }

            if (growthType == GROWTHTYPE_HERO)
            {
                return (int)(maxVal * infoManager.infoCharacterGrowthRateMap[level].type1);
            }
            else if (growthType == GROWTHTYPE_MON)
            {
                return (int)(maxVal * infoManager.infoCharacterGrowthRateMap[level].type2);
            }
            else if (growthType == GROWTHTYPE_GDG)
            {
                return (int)(maxVal * infoManager.infoCharacterGrowthRateMap[level].type3);
            }

            return 0;
        }

        /// <summary>
        /// 캐릭터 총 체력 조회
        /// </summary>
        public static int GetTotalHp(Data.Character chData)
        {
            // Characters with uhsn 0 or below, such as guardians built by CreateCharacter, get
            // base hp only, without any card lookups. Unlike the overload below, this one applies
            // no guild buff.
            int baseHp = GetCharHp(chData);
            if (chData.uhsn <= 0)
            {
                return baseHp;
            }
            
            int additionalHp = GetCardsHp(chData);

            return baseHp + additionalHp;
        }

        /// <summary>
        /// 캐릭터 총 체력을 구한다. 특정 카드를 장착해제하거나 교체를 가정할 때 이용합니다.
        /// </summary>
        public static int GetTotalHp(Data.Character chData, int exceptCard, int exceptCard2)
        {
            // This overload always adds card hp and then applies the guild hp percentage. Example:
            // base 1000 and cards 500 give 1500; a 10 percent buff adds 1500 * 10 / 100 = 150, for
            // a total of 1650. The integer division drops fractional points.
            int baseHp = GetCharHp(chData);
            int additionalHp = GetCardsHp(chData, exceptCard, exceptCard2);

            int totalHp = baseHp + additionalHp;
            totalHp += (totalHp * GetGuildBuffHP() / 100);
            return totalHp;
        }

        /// <summary>
        /// 길드 버프 중 체력 증가 버프를 반환합니다.
        /// </summary>
        /// <returns>체력 증가 수치 값</returns>
        public static int GetGuildBuffHP()
        {
            // Without a guild (gsn 0 or below) there is no buff. Otherwise the guild guardian's
            // buff skill is checked effect by effect, in the order 1, 2, 3. The first effect of
            // type MaxHp supplies its value at skill level 1, and later MaxHp effects are ignored;
            // GetTotalHp treats the value as a percentage.
            if (dataManager.myGuild.gsn <= 0)
                return 0;

            Info.InfoSkill skillInfo = GuildUtil.GetGuildBuff(dataManager.myGuild.guardian_icsn);
            if (skillInfo == null)
                return 0;

            int skillLevel = 1; //길드 버프는 1~MAX까지 있지만 일단 1레벨로 고정합니다.

            Info.InfoSkillEffect effectInfo = infoManager.infoSkillEffectMap[skillInfo.skillEffectSN1];
            if (effectInfo && effectInfo.skillEffect == Battle.SkillEffectType.MaxHp)
            {
                return effectInfo.effect_value_growth.GetAt(skillLevel);
            }

            effectInfo = infoManager.infoSkillEffectMap[skillInfo.skillEffectSN2];
            if (effectInfo && effectInfo.skillEffect == Battle.SkillEffectType.MaxHp)
            {
                return effectInfo.effect_value_growth.GetAt(skillLevel);
            }

            effectInfo = infoManager.infoSkillEffectMap[skillInfo.skillEffectSN3];
            if (effectInfo && effectInfo.skillEffect == Battle.SkillEffectType.MaxHp)
            {
                return effectInfo.effect_value_growth.GetAt(skillLevel);
            }

            return 0;
        }

        /// <summary>
        /// 캐릭터 체력을 구한다.
        /// </summary>
        public static int GetCharHp(Data.Character chData)
        {
            // Returns the stored hp, which already includes level growth as set by CreateCharacter
            // or copied in through Load.
            return chData.hp;
        }

        /// <summary>
        /// 캐릭터 체력을 구한다.
        /// </summary>
        /// <param name="chInfo">캐릭터 정보</param>
        /// <param name="level">캐릭터 레벨</param>
        /// <returns>캐릭터 체력</returns>
        public static int GetCharHp(Info.InfoCharacter chInfo, int level)
        {
            // Recomputes hp from the table rather than from stored data: growth-scaled maxHp plus
            // the hero row's flat add_hp, which stays 0 for non-heroes.
            int maxHp = Info.InfoCharacter.Get_maxHp(chInfo);
            int hp = GetValueByGrowthType(level, maxHp, chInfo.growthType);

            int addHp = 0;
            Info.InfoHero2 info = infoManager.infoHeroMap[chInfo.sn];
            if (info != null)
            {
                addHp = info.add_hp;
            }

            return hp + addHp;
        }

        /// <summary>
        /// 캐릭터 장비카드로 인한 추가 체력을 구한다.
        /// </summary>
        public static int GetCardsHp(Data.Character chData)
        {    
            return GetCardsHp(chData, 0, 0);
        }

        /// <summary>
        /// 캐릭터 장비카드로 인한 추가 체력을 구한다. 특정 카드를 장착해제하거나 교체를 가정할 때 이용합니다.
        /// </summary>
        public static int GetCardsHp(Data.Character chData, int exceptCardSN, int exceptCardSN2)
        {
            // Per-slot results go into a six-element array, so each slot contributes independently
            // and the reverse loop order does not change the sum. A character with no slot record
            // contributes 0. Cards whose ucsn equals either exception serial are left out; the
            // default 0 excludes only a card whose serial is 0.
            int[] additionalHp = new int[6];
            // The slot record and cards are resolved through dataManager.GetCharCardSlot and
            // GetCard by serial alone; no user map is chosen here.
            Data.CharCardSlot charSlot = dataManager.GetCharCardSlot(chData.uhsn);
            if ((bool)charSlot)
            {
                Data.Card[] cards = new Data.Card[6]{
                dataManager.GetCard(charSlot.slot_ucsn1),
                dataManager.GetCard(charSlot.slot_ucsn2),
                dataManager.GetCard(charSlot.slot_ucsn3),
                dataManager.GetCard(charSlot.slot_ucsn4),
                dataManager.GetCard(charSlot.slot_ucsn5),
                dataManager.GetCard(charSlot.slot_ucsn6) };
                Info.InfoHeroSetEffect infoEffect = null;
                // The set bonus is prepared only when every required slot meets the set
                // conditions; see IsSetEnable.
                if (IsSetEnable(chData))
                {
                    infoEffect = GetInfoHeroSetEffect(chData);
                }
                for (int i = cards.Length - 1; i >= 0; i--)
                {
                    Data.Card card = cards[i];
                    if (!card)
                    {
                        continue;
                    }
                    if ((card.ucsn == exceptCardSN) || (card.ucsn == exceptCardSN2))
                    {
                        continue;
                    }

                    Info.InfoCard infoCard = infoManager.infoCardMap[card.icsn];
                    if (!infoCard)
                    {
                        continue;
                    }

                    // cards[i] sits in slot i + 1, matching the 1-based slot numbers of
                    // infoHeroCardSlotMap; a slot with no table row adds nothing.
                    Info.InfoHeroCardSlot infoCslot = infoManager.infoHeroCardSlotMap[charSlot.ihsn][i + 1];
                    if (!infoCslot)
                    {
                        continue;
                    }

                    var slotBuf = CharacterUtil.GetCardSlotBufHP(chData.ihsn, i + 1);

                    // When the card's attribute matches the slot's attribute, the hp gets the
                    // slot's percentage bonus and is floored. Example: card hp 200, slot buff 1.0
                    // and slot_attr_addhp_ratio 10 give floor(200 * 1.1) = 220; a mismatched
                    // attribute gives 200.
                    if (infoCard.attrtype == infoCslot.attrtype)
                    {
                        additionalHp[i] = Mathf.FloorToInt((float)card.hp * slotBuf * (1 + infoCslot.slot_attr_addhp_ratio / 100f));
                    }
                    else
                    {
                        additionalHp[i] = Mathf.FloorToInt((float)card.hp * slotBuf);
                    }

                    // The set bonus then multiplies the per-slot value and truncates. Example: 220
                    // with eff_hp 20 gives (int)(220 * 1.2) = 264. Cards that fail IsSetEffectCard
                    // keep their value.
                    if (infoEffect != null && infoEffect.eff_hp > 0 &&
                        IsSetEffectCard(card, infoCard, infoEffect))
                    {
                        additionalHp[i] = (int)(additionalHp[i] * (1 + infoEffect.eff_hp / 100f));
                    }
                }
            }
            return (additionalHp[0] + additionalHp[1] + additionalHp[2] + additionalHp[3] + additionalHp[4] + additionalHp[5]);
        }

        /// <summary>
        /// Decides whether one card receives the set bonus. eff_rarity 0 accepts any rarity; a
        /// positive value is a minimum, and a negative value is a maximum by its magnitude.
        /// Example: -3 accepts rarity 3 and rejects 4, while 3 accepts 3 and rejects 2. A non-None
        /// eff_attrtype must equal the card's attribute, and con_is_maxlv "Y" requires the card to
        /// be at its maximum level.
        /// </summary>
        public static bool IsSetEffectCard(Data.Card cData, Info.InfoCard cInfo, Info.InfoHeroSetEffect infoEffect)
        {
            if (infoEffect.eff_rarity != 0)
            {
                if (infoEffect.eff_rarity < 0 && cInfo.rarity > infoEffect.eff_rarity * -1)
                {
                    return false;
                }
                if (infoEffect.eff_rarity > 0 && cInfo.rarity < infoEffect.eff_rarity)
                {
                    return false;
                }
            }
            if (infoEffect.eff_attrtype != global::AttrType.None &&
                infoEffect.eff_attrtype != cInfo.attrtype)
            {
                return false;
            }
            if (infoEffect.con_is_maxlv == "Y" &&
                cData.level < cData.level_max)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// PassiveSkill에 의해 증가된 체력을 구한다.
        /// </summary>
        public static int GetPassiveSkillHp(Data.Character chData)
        {
            // Resolves the Spell slot card (from the local user's card map, through
            // GetSkillSlotCard) and its skill, then sums the skill's MaxHp effects at the card's
            // skill level.
            Data.Card card = GetSkillSlotCard(chData, Battle.SkillType.Spell);
            if (card == null)
                return 0;

            Info.InfoSkill infoSkill = CardUtil.GetCardSkill(card.ucsn, false);
            if (infoSkill == null)
                return 0;

            return GetSkillHp(chData, infoSkill, card.skill_lv);
        }

        /// <summary>
        /// Sums up to three effect rows; each row that is missing or not of type MaxHp adds 0.
        /// </summary>
        public static int GetSkillHp(Data.Character chData, Info.InfoSkill infoSkill, int skillLevel)
        {
            if (chData == null)
                return 0;

            if (infoSkill == null)
                return 0;

            Info.InfoSkillEffect infoFirst = SkillUtil.GetInfoSkillEffect1(infoSkill);
            Info.InfoSkillEffect infoSecond = SkillUtil.GetInfoSkillEffect2(infoSkill);
            Info.InfoSkillEffect infoThird = SkillUtil.GetInfoSkillEffect3(infoSkill);

            int firstHp = GetSkillEffectHp(chData, infoFirst, skillLevel);
            int secondHp = GetSkillEffectHp(chData, infoSecond, skillLevel);
            int thirdHp = GetSkillEffectHp(chData, infoThird, skillLevel);

            return firstHp + secondHp + thirdHp;
        }

        /// <summary>
        /// A MaxHp effect adds a percentage of base plus card hp, and then a flat value. Example:
        /// total 2000, ratio growth 5 at the skill level and value 30 give (int)(2000 * 0.05) + 30
        /// = 130. The percentage base excludes the guild buff and other skill effects.
        /// </summary>
        public static int GetSkillEffectHp(Data.Character chData, Info.InfoSkillEffect infoSkillEffect, int skillLevel)
        {
            if (chData == null)
                return 0;

            if (infoSkillEffect == null)
                return 0;

            if (infoSkillEffect.skillEffect != Battle.SkillEffectType.MaxHp)
                return 0;

            int baseHp = GetCharHp(chData);
            int cardHp = GetCardsHp(chData);
            int totalHp = baseHp + cardHp;

            float effRatio = 0.01f * infoSkillEffect.effect_ratio_growth.GetAt(skillLevel);
            int effValue = infoSkillEffect.effect_value_growth.GetAt(skillLevel);
            return (int)(totalHp * effRatio) + effValue;
        }

        /// <summary>
        /// 캐릭터의 총 공격력을 구한다.
        /// </summary>
        public static AttrValueSet GetTotalAtk(Data.Character chData)
        {
            // Same shape as GetTotalHp: uhsn 0 or below returns base attack only. Neither overload
            // applies a guild buff to attack.
            var baseAtk = GetBaseAtk(chData);
            if (chData.uhsn <= 0)
            {
                return baseAtk;
            }

            var additionalAtk = GetCardsAtk(chData);

            return baseAtk + additionalAtk;
        }

        /// <summary>
        /// 캐릭터의 총 공격력을 구한다. 특정 카드를 장착해제하거나 교체를 가정할 때 이용합니다.
        /// </summary>
        public static AttrValueSet GetTotalAtk(Data.Character chData, int exceptionCard, int exceptionCard2)
        {
            // Always adds card attack, excluding the two given card serials, so callers can
            // preview an unequip or a swap.
            var baseAtk = GetBaseAtk(chData);
            var additionalAtk = GetCardsAtk(chData, exceptionCard, exceptionCard2);
            return baseAtk + additionalAtk;
        }

        /// <summary>
        /// Packs the four stored attributes into an AttrValueSet in the order earth, fire, air,
        /// water, the same order the table-based overload uses.
        /// </summary>
        public static AttrValueSet GetBaseAtk(Data.Character chData)
        {
            return new AttrValueSet(
                (float)chData.atk_earth,
                (float)chData.atk_fire,
                (float)chData.atk_air,
                (float)chData.atk_water);
        }

        /// <summary>
        /// Builds attack from the table for any level, one attribute at a time; see
        /// GetBaseAtk(AttrType, InfoCharacter, int).
        /// </summary>
        public static AttrValueSet GetBaseAtk(Info.InfoCharacter infoCharacter, int level)
        {
            int atkEarth = GetBaseAtk(AttrType.Earth, infoCharacter, level);
            int atkFire = GetBaseAtk(AttrType.Fire, infoCharacter, level);
            int atkAir = GetBaseAtk(AttrType.Air, infoCharacter, level);
            int atkWater = GetBaseAtk(AttrType.Water, infoCharacter, level);

            return new AttrValueSet(
                (float)atkEarth,
                (float)atkFire,
                (float)atkAir,
                (float)atkWater);
        }

        /// <summary>
        /// Attributes other than the four elements return 0.
        /// </summary>
        public static int GetBaseAtk(AttrType attrtype, Data.Character chData)
        {
            int val = 0;
            switch (attrtype)
            {
                case AttrType.Earth:
                    val = chData.atk_earth;
                    break;
                case AttrType.Fire:
                    val = chData.atk_fire;
                    break;
                case AttrType.Air:
                    val = chData.atk_air;
                    break;
                case AttrType.Water:
                    val = chData.atk_water;
                    break;
            }
            return val;
        }

        /// <summary>
        /// The result applies the growth rate at the given level to maxVal and adds the hero row's
        /// flat bonus. That bonus stays 0 for non-heroes and for attributes outside the four
        /// elements.
        /// </summary>
        public static int GetBaseAtk(AttrType attrtype, Info.InfoCharacter chInfo, int level)
        {
            int minLevel = Info.InfoCharacter.Get_minLv(chInfo);
            int maxLevel = Info.InfoCharacter.Get_maxLv(chInfo);
            int minVal;
            int maxVal;

            int addVal = 0;
            Info.InfoHero2 info = infoManager.infoHeroMap[chInfo.sn];
            switch (attrtype)
            {
                case AttrType.Earth:
                    minVal = GetValueByGrowthType(minLevel, chInfo.maxEarthAtk, chInfo.growthType);
                    maxVal = GetValueByGrowthType(maxLevel, chInfo.maxEarthAtk, chInfo.growthType);
                    if (info != null)
                    {
                        addVal = info.add_atk_earth;
                    }
                    break;

                case AttrType.Fire:
                    minVal = GetValueByGrowthType(minLevel, chInfo.maxFireAtk, chInfo.growthType);
                    maxVal = GetValueByGrowthType(maxLevel, chInfo.maxFireAtk, chInfo.growthType);
                    if (info != null)
                    {
                        addVal = info.add_atk_fire;
                    }
                    break;

                case AttrType.Air:
                    minVal = GetValueByGrowthType(minLevel, chInfo.maxAirAtk, chInfo.growthType);
                    maxVal = GetValueByGrowthType(maxLevel, chInfo.maxAirAtk, chInfo.growthType);
                    if (info != null)
                    {
                        addVal = info.add_atk_air;
                    }
                    break;

                case AttrType.Water:
                    minVal = GetValueByGrowthType(minLevel, chInfo.maxWaterAtk, chInfo.growthType);
                    maxVal = GetValueByGrowthType(maxLevel, chInfo.maxWaterAtk, chInfo.growthType);
                    if (info != null)
                    {
                        addVal = info.add_atk_water;
                    }
                    break;

                default:
                    minVal = 0;
                    maxVal = 0;
                    addVal = 0;
                    break;
            }

            return GetValueByGrowthType(level, maxVal, chInfo.growthType) + addVal;
        }

        /// <summary>
        /// 캐릭터 장비카드로 인한 추가 공격력을 구한다.
        /// </summary>
        public static AttrValueSet GetCardsAtk(Data.Character chData)
        {
            return GetCardsAtk(chData, 0, 0);
        }

        /// <summary>
        /// 캐릭터 장비카드로 인한 추가 공격력을 구한다. 특정 카드를 장착해제하거나 교체를 가정할 때 이용합니다.
        /// </summary>
        public static AttrValueSet GetCardsAtk(Data.Character chData, int exceptionCardSN, int exceptionCardSN2)
        {
            // Same slot walk as GetCardsHp, but per attribute. Each card adds its atk to its own
            // attribute in that slot's AttrValueSet, so one slot never spreads attack across
            // attributes.
            AttrValueSet[] additionalAtk = new AttrValueSet[6];
            additionalAtk[0] = new AttrValueSet();
            additionalAtk[1] = new AttrValueSet();
            additionalAtk[2] = new AttrValueSet();
            additionalAtk[3] = new AttrValueSet();
            additionalAtk[4] = new AttrValueSet();
            additionalAtk[5] = new AttrValueSet();

            var charSlot = dataManager.GetCharCardSlot(chData.uhsn);
            if ((bool)charSlot)
            {
                Data.Card[] cards = new Data.Card[6]{
                dataManager.GetCard(charSlot.slot_ucsn1),
                dataManager.GetCard(charSlot.slot_ucsn2),
                dataManager.GetCard(charSlot.slot_ucsn3),
                dataManager.GetCard(charSlot.slot_ucsn4),
                dataManager.GetCard(charSlot.slot_ucsn5),
                dataManager.GetCard(charSlot.slot_ucsn6) };
                Info.InfoHeroSetEffect infoEffect = null;
                if (IsSetEnable(chData))
                {
                    infoEffect = GetInfoHeroSetEffect(chData);
                }
                for (int i = cards.Length - 1; i >= 0; i--)
                {
                    Data.Card card = cards[i];
                    if (!card)
                    {
                        continue;
                    }
                    if ((card.ucsn == exceptionCardSN) || (card.ucsn == exceptionCardSN2))
                    {
                        continue;
                    }

                    Info.InfoCard infoCard = infoManager.infoCardMap[card.icsn];
                    if (!infoCard)
                    {
                        continue;
                    }

                    Info.InfoHeroCardSlot infoCslot = infoManager.infoHeroCardSlotMap[charSlot.ihsn][i + 1];
                    if (!infoCslot)
                    {
                        continue;
                    }

                    var slotBuf = CharacterUtil.GetCardSlotBufAtk(chData.ihsn, i + 1);

                    // On an attribute match with the slot, the value gets slot_attr_addatk_ratio
                    // percent and is floored; on a mismatch it is added unfloored, so fractions
                    // can carry into the total. Example: atk 150 with ratio 20 gives 180 on a
                    // match and 150 otherwise.
                    if (infoCard.attrtype == infoCslot.attrtype)
                    {
                        additionalAtk[i].Add(infoCard.attrtype, Mathf.FloorToInt((float)card.atk * slotBuf * (1 + infoCslot.slot_attr_addatk_ratio / 100f)));
                    }
                    else
                    {
                        additionalAtk[i].Add(infoCard.attrtype, (float)card.atk * slotBuf);
                    }
                    // The set bonus scales the whole slot set by (1 + eff_atk / 100) without
                    // truncation. Example: 180 with eff_atk 10 becomes 198.
                    if (infoEffect != null && infoEffect.eff_atk > 0 &&
                        IsSetEffectCard(card, infoCard, infoEffect))
                    {
                        additionalAtk[i] = additionalAtk[i] * (1 + infoEffect.eff_atk / 100f);
                    }
                }
            }
            return (additionalAtk[0] + additionalAtk[1] + additionalAtk[2] + additionalAtk[3] + additionalAtk[4] + additionalAtk[5]);
        }

        /// <summary>
        /// 슬롯에 세팅된 카드의 sn을 얻는다.(May be 0).
        /// </summary>
        public static int GetSlotCardNum(int slotNum, Data.CharCardSlot charCardSlot)
        {
            // Returns the serial in slot 1..6, or 0 for a null slot record or an out-of-range
            // number; GetSlotCardSN returns -1 in those cases instead.
            int ucsn;
            if (charCardSlot != null)
            {
                switch (slotNum)
                {
                    case 1:
                        ucsn = charCardSlot.slot_ucsn1;
                        break;
                    case 2:
                        ucsn = charCardSlot.slot_ucsn2;
                        break;
                    case 3:
                        ucsn = charCardSlot.slot_ucsn3;
                        break;
                    case 4:
                        ucsn = charCardSlot.slot_ucsn4;
                        break;
                    case 5:
                        ucsn = charCardSlot.slot_ucsn5;
                        break;
                    case 6:
                        ucsn = charCardSlot.slot_ucsn6;
                        break;

                    default:
                        ucsn = 0;
                        break;
                }
            }
            else
            {
                ucsn = 0;
            }
            return ucsn;
        }

        /// <summary>
        /// Sets the slot card number.
        /// </summary>
        public static Data.CharCardSlot SetSlotCardNum(int cardSN, int slotNum, Data.CharCardSlot charCardSlot)
        {
            // Writes in place and returns the same object for chaining. A slot number outside 1..6
            // changes nothing, and charCardSlot must not be null.
            if (slotNum == 1)
            {
                charCardSlot.slot_ucsn1 = cardSN;
            }
            else if (slotNum == 2)
            {
                charCardSlot.slot_ucsn2 = cardSN;
            }
            else if (slotNum == 3)
            {
                charCardSlot.slot_ucsn3 = cardSN;
            }
            else if (slotNum == 4)
            {
                charCardSlot.slot_ucsn4 = cardSN;
            }
            else if (slotNum == 5)
            {
                charCardSlot.slot_ucsn5 = cardSN;
            }
            else if (slotNum == 6)
            {
                charCardSlot.slot_ucsn6 = cardSN;
            }
            return charCardSlot;
        }

        /// <summary>
        /// Kept as an alias that forwards to GetCharacterDataByIHSN.
        /// </summary>
        [System.Obsolete("Use GetCharacterDataByIHSN")]
        public static Data.Character GetCharacterDataByInfoCharSN(int ihsn)
        {
            return GetCharacterDataByIHSN(ihsn);
        }

        /// <summary>
        /// Returns the first owned character of that type in the map's enumeration order, or null;
        /// several owned characters sharing an ihsn are not distinguished.
        /// </summary>
        public static Data.Character GetCharacterDataByIHSN(int ihsn)
        {
            foreach (Data.Character data in dataManager.myCharacterMap.Values)
            {
                if (data.ihsn == ihsn)
                {
                    return data;
                }
            }
            return null;
        }

        /// <summary>
        /// Falls back to the first owned character when main_uhsn has no entry, and logs a warning
        /// when nothing is owned; the result can still be null.
        /// </summary>
        public static Data.Character GetMainCharacter()
        {
            int uhsn = dataManager.myUser.main_uhsn;
            var chData = dataManager.myCharacterMap[uhsn] ??
                dataManager.myCharacterMap.Values.FirstOrDefault();
            if (!chData)
            {
                Debug.LogWarning("CharacterUtil.GetMainCharacter() : Note found!");
            }
            return chData;
        }

        /// <summary>
        /// Only sets main_uhsn on the local user record, which GetMainCharacter reads on its next
        /// call.
        /// </summary>
        public static void ResetMainChar(int uhsn)
        {
            dataManager.myUser.main_uhsn = uhsn;
        }

        public static Data.Character GetCharacterData(int uhsn)
        {
            return dataManager.myCharacterMap[uhsn];
        }

        /// <summary>
        /// Same linear scan as GetCharacterDataByIHSN.
        /// </summary>
        public static Data.Character GetCharacterDataByInfoSN(int ihsn)
        {
            foreach (Data.Character data in dataManager.myCharacterMap.Values)
            {
                if (data.ihsn == ihsn)
                {
                    return data;
                }
            }
            return null;
        }

        /// <summary>
        /// Returns -1 when the uhsn is not owned. It scans values instead of indexing the map by
        /// uhsn.
        /// </summary>
        public static int GetCharacterInfoSN(int uhsn)
        {
            foreach (Data.Character data in dataManager.myCharacterMap.Values)
            {
                if (data.uhsn == uhsn)
                {
                    return data.ihsn;
                }
            }
            return -1;
        }

        /// <summary>
        /// 캐릭터의 수급비용을 조회합니다.
        /// </summary>
        public static int GetCharacterCost(int uhsn)
        {
            // Looks in own characters first and then in other users', returning 0 when neither
            // holds the uhsn; the cost itself depends only on type and level.
            var chData = dataManager.myCharacterMap[uhsn];
            if (chData == null)
            {
                chData = dataManager.otherUserCharacterMap[uhsn];
            }

            if (chData == null)
                return 0;

            return GetCharacterCost(chData.ihsn, chData.level);
        }

        /// <summary>
        /// 캐릭터의 수급비용을 조회합니다.
        /// </summary>
        public static int GetCharacterCost(int ihsn, int level)
        {
            // Interpolates between the table's minCost and maxCost by level within minLv..maxLv,
            // through MathUtil.LerpByLevel.
            var chInfo = infoManager.infoCharacterMap[ihsn];

            return MathUtil.LerpByLevel(chInfo.minCost, chInfo.maxCost, level, chInfo.minLv, chInfo.maxLv);
        }

        /// <summary>
        /// Cost of one card, looked up first in own cards and then in other users' cards; returns 0
        /// when the card or its table row is missing. With revise 0, a negative table cost reports
        /// 0 and any other cost is returned as is. Example: cost -2 gives 0, and cost 5 gives 5.
        /// </summary>
        public static int GetUserCardCost(int cardSN, int infoCharSN, int slotNum)
        {
            int revise = 0;

            var cardSlotInfo = infoManager.infoHeroCardSlotMap[infoCharSN][slotNum];

            var cardData = dataManager.myCardMap[cardSN];
            if (cardData == null)
            {
                cardData = dataManager.otherUserCardMap[cardSN];
            }

            if (cardData == null)
                return 0;

            var cardInfo = infoManager.infoCardMap[cardData.icsn];

            if (cardInfo != null)
            {
                //수급비용이 (-) 제한을 넘지 않도록 제한
                return cardInfo.cost < -revise ?
                    0 : cardInfo.cost + revise;
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// 현재 장착중인 카드의 사용비용합
        /// </summary>
        public static int GetCurEquipCost(int ihsn, Data.CharCardSlot charCardSlot)
        {
            // Adds costs only for slots holding a positive serial that the local user owns; empty
            // slots and other users' cards add nothing.
            int cost = 0;
            if (charCardSlot.slot_ucsn1 > 0 && dataManager.myCardMap.ContainsKey(charCardSlot.slot_ucsn1))
            {
                cost += GetUserCardCost(charCardSlot.slot_ucsn1, ihsn, 1);
            }
            if (charCardSlot.slot_ucsn2 > 0 && dataManager.myCardMap.ContainsKey(charCardSlot.slot_ucsn2))
            {
                cost += GetUserCardCost(charCardSlot.slot_ucsn2, ihsn, 2);
            }
            if (charCardSlot.slot_ucsn3 > 0 && dataManager.myCardMap.ContainsKey(charCardSlot.slot_ucsn3))
            {
                cost += GetUserCardCost(charCardSlot.slot_ucsn3, ihsn, 3);
            }
            if (charCardSlot.slot_ucsn4 > 0 && dataManager.myCardMap.ContainsKey(charCardSlot.slot_ucsn4))
            {
                cost += GetUserCardCost(charCardSlot.slot_ucsn4, ihsn, 4);
            }
            if (charCardSlot.slot_ucsn5 > 0 && dataManager.myCardMap.ContainsKey(charCardSlot.slot_ucsn5))
            {
                cost += GetUserCardCost(charCardSlot.slot_ucsn5, ihsn, 5);
            }
            if (charCardSlot.slot_ucsn6 > 0 && dataManager.myCardMap.ContainsKey(charCardSlot.slot_ucsn6))
            {
                cost += GetUserCardCost(charCardSlot.slot_ucsn6, ihsn, 6);
            }
            return cost;
        }

        /// <summary>
        /// 사용자 장비카드의 코스트를 계산합니다.
        /// </summary>
        public static bool CheckCost(int slotNum, int ucsn, Data.CharCardSlot chSlotData)
        {
            // Checks whether placing ucsn into slotNum keeps the character within its cost limit.
            // That slot counts the new card, every other slot counts its current card, and the sum
            // must not exceed the character's cost. Example: limit 30 with other slots at 22 and a
            // 7-cost card gives 29 and passes; a 9-cost card gives 31 and fails. A card the local
            // user does not own fails at once.
            int charCost = GetCharacterCost(chSlotData.uhsn);
            var card = dataManager.myCardMap[ucsn];
            if (card == null)
                return false;
            int totalCardCost = 0;

            if (slotNum == 1)
            {
                totalCardCost += GetUserCardCost(ucsn, chSlotData.ihsn, 1);
            }
            else
            {
                totalCardCost += GetUserCardCost(chSlotData.slot_ucsn1, chSlotData.ihsn, 1);
            }

            if (slotNum == 2)
            {
                totalCardCost += GetUserCardCost(ucsn, chSlotData.ihsn, 2);
            }
            else
            {
                totalCardCost += GetUserCardCost(chSlotData.slot_ucsn2, chSlotData.ihsn, 2);
            }

            if (slotNum == 3)
            {
                totalCardCost += GetUserCardCost(ucsn, chSlotData.ihsn, 3);
            }
            else
            {
                totalCardCost += GetUserCardCost(chSlotData.slot_ucsn3, chSlotData.ihsn, 3);
            }

            if (slotNum == 4)
            {
                totalCardCost += GetUserCardCost(ucsn, chSlotData.ihsn, 4);
            }
            else
            {
                totalCardCost += GetUserCardCost(chSlotData.slot_ucsn4, chSlotData.ihsn, 4);
            }

            if (slotNum == 5)
            {
                totalCardCost += GetUserCardCost(ucsn, chSlotData.ihsn, 5);
            }
            else
            {
                totalCardCost += GetUserCardCost(chSlotData.slot_ucsn5, chSlotData.ihsn, 5);
            }

            if (slotNum == 6)
            {
                totalCardCost += GetUserCardCost(ucsn, chSlotData.ihsn, 6);
            }
            else
            {
                totalCardCost += GetUserCardCost(chSlotData.slot_ucsn6, chSlotData.ihsn, 6);
            }

            // The limit comes from GetCharacterCost(int uhsn), which returns 0 for an unknown
            // uhsn, so then only a zero-cost set passes.
            int limitCost = GetCharacterCost(chSlotData.uhsn);

            if (totalCardCost <= limitCost)
            {
                //착용가능
                return true;
            }
            return false;
        }

        /// <summary>
        /// Resolves the character through dataManager.GetCharacter and returns the serial of its
        /// table ultimate skill.
        /// </summary>
        public static int GetUltimateSkill(int charSN)
        {
            Data.Character chData = dataManager.GetCharacter(charSN);
            Info.InfoSkill skillInfo = CharacterUtil.GetInfoUltimateSkill(chData);
            return Info.InfoSkill.Get_sn(skillInfo);
        }

        /// <summary>
        /// 현재 사용중인 총 코스트
        /// </summary>
        /// <param name="uhsn">캐릭터 유저hsn</param>
        /// <param name="exceptSlot">값을 제외할 카드슬롯(카드장착 변경 플로우에서 적용)</param>
        /// <param name="exceptCardSN">값을 제외할 카드유저sn(카드장착 변경 플로우에서 적용)</param>
        public static int GetCurTotalCost(int uhsn, int exceptSlot = 0, int exceptCardSN = 0)
        {
            // Sums equipped card costs, skipping the slot numbered exceptSlot and any slot holding
            // exceptCardSN. Because exceptCardSN defaults to 0, slots storing 0 are skipped as
            // well. Example: exceptSlot 3 and exceptCardSN 57 skip slot 3 and whichever slot holds
            // card 57.
            var charCardSlot = dataManager.myCharCardSlotMap[uhsn];
            if (charCardSlot == null)
            {
                charCardSlot = dataManager.otherUserCharCardSlotMap[uhsn];
            }

            if (charCardSlot == null)
            {
                return 0;
            }

            // Both the slot record and the character must be found, in the own or other-user maps,
            // or the total is 0; the character supplies ihsn for the per-slot lookups.
            var chData = dataManager.myCharacterMap[uhsn];
            if (chData == null)
            {
                chData = dataManager.otherUserCharacterMap[uhsn];
            }

            if (chData == null)
            {
                return 0;
            }

            int curCost = 0;
            if (exceptSlot != 1 && charCardSlot.slot_ucsn1 != exceptCardSN)
            {
                curCost += GetUserCardCost(charCardSlot.slot_ucsn1, chData.ihsn, 1);
            }
            if (exceptSlot != 2 && charCardSlot.slot_ucsn2 != exceptCardSN)
            {
                curCost += GetUserCardCost(charCardSlot.slot_ucsn2, chData.ihsn, 2);
            }
            if (exceptSlot != 3 && charCardSlot.slot_ucsn3 != exceptCardSN)
            {
                curCost += GetUserCardCost(charCardSlot.slot_ucsn3, chData.ihsn, 3);
            }
            if (exceptSlot != 4 && charCardSlot.slot_ucsn4 != exceptCardSN)
            {
                curCost += GetUserCardCost(charCardSlot.slot_ucsn4, chData.ihsn, 4);
            }
            if (exceptSlot != 5 && charCardSlot.slot_ucsn5 != exceptCardSN)
            {
                curCost += GetUserCardCost(charCardSlot.slot_ucsn5, chData.ihsn, 5);
            }
            if (exceptSlot != 6 && charCardSlot.slot_ucsn6 != exceptCardSN)
            {
                curCost += GetUserCardCost(charCardSlot.slot_ucsn6, chData.ihsn, 6);
            }

            return curCost;
        }

        /// <summary>
        /// Returns the card serial in the slot for this skill type: -1 when the slot record or the
        /// slot row is missing, and 0 when the slot is empty.
        /// </summary>
        public static int GetSlotCardNum(Data.Character chData, Battle.SkillType skillType)
        {
            var charCardSlot = GetCardSlot(chData);
            if (charCardSlot == null)
                return -1;

            Info.InfoHeroCardSlot inforHeroCardSlot = infoManager.infoHeroCardSlotMap2[chData.ihsn][skillType];
            if (inforHeroCardSlot == null)
                return -1;

            return CharacterUtil.GetSlotCardNum(inforHeroCardSlot.slot_num, charCardSlot);
        }

        /// <summary>
        /// Comparison for sorting characters by ihsn in ascending order, with nulls placed after
        /// every non-null entry. Example: ihsn 5 against 8 returns -3, so 5 sorts first.
        /// </summary>
        public static int OrderBySN(Data.Character x, Data.Character y)
        {
            if (x == y)
            {
                return 0;
            }
            if ((x == null) && (y != null))
            {
                return 1;
            }
            if ((x != null) && (y == null))
            {
                return -1;
            }
            return (x.ihsn - y.ihsn);
        }

        /// <summary>
        /// Opens the shop popup on the SECRET category.
        /// </summary>
        private static void OnLackSoulStone(GameObject go)
        {
            ShopMainPopup.Show(Enum.ShopCategory.SECRET);
        }

        /// <summary>
        /// Get main attack attribute of character
        /// </summary>
        public static AttrType GetMainAtkAttribute(Data.Character charData)
        {
            // The attribute with the largest total attack, card bonuses included, as reported by
            // AttrValueSet.maxAttribution.
            var totalAtk = GetTotalAtk(charData);
            return totalAtk.maxAttribution;
        }

        /// <summary>
        /// Returns 1.0, so the slot multiplier in GetCardsHp leaves card hp unchanged.
        /// </summary>
        public static float GetCardSlotBufHP(int infoCharSN, int slotNum)
        {
            var result = 1.0f;

            var charSlot = infoManager.infoHeroCardSlotMap[infoCharSN][slotNum];

            return result;
        }

        /// <summary>
        /// Returns 1.0, so the slot multiplier in GetCardsAtk leaves card attack unchanged.
        /// </summary>
        public static float GetCardSlotBufAtk(int infoCharSN, int slotNum)
        {
            var result = 1.0f;

            var charSlot = infoManager.infoHeroCardSlotMap[infoCharSN][slotNum];

            return result;
        }

        /// <summary>
        /// Highest level among owned characters, or 0 when none are owned.
        /// </summary>
        public static int GetMaxHeroLevel()
        {
            var maxLevel = 0;
            foreach (var charData in dataManager.myCharacterMap.Values)
            {
                if (charData.level > maxLevel)
                {
                    maxLevel = charData.level;
                }
            }
            return maxLevel;
        }

        /// <summary>
        /// True when an owned character with ihsn 1 has reached targetLevel.
        /// </summary>
        public static bool CheckTyrLevel(int targetLevel)
        {
            foreach (var charData in dataManager.myCharacterMap.Values)
            {
                if (charData.ihsn == 1 && charData.level >= targetLevel)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// True when at least one of the six slots holds a positive card serial.
        /// </summary>
        public static bool IsEquipCard(Data.CharCardSlot charSlot)
        {
            if ((charSlot.slot_ucsn1 <= 0) && (charSlot.slot_ucsn2 <= 0) && (charSlot.slot_ucsn3 <= 0) &&
                (charSlot.slot_ucsn4 <= 0) && (charSlot.slot_ucsn5 <= 0) && (charSlot.slot_ucsn6 <= 0))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Returns the first slot, 1 to 6, that holds ucsn in the local user's slot record, or 0.
        /// Passing 0 matches the first slot that stores 0.
        /// </summary>
        public static int GetCardSlotNumber(int uhsn, int ucsn)
        {
            var slot = dataManager.myCharCardSlotMap[uhsn];
            if (slot == null)
                return 0;

            if (slot.slot_ucsn1 == ucsn)
            {
                return 1;
            }
            if (slot.slot_ucsn2 == ucsn)
            {
                return 2;
            }
            if (slot.slot_ucsn3 == ucsn)
            {
                return 3;
            }
            if (slot.slot_ucsn4 == ucsn)
            {
                return 4;
            }
            if (slot.slot_ucsn5 == ucsn)
            {
                return 5;
            }
            if (slot.slot_ucsn6 == ucsn)
            {
                return 6;
            }

            return 0;
        }

        /// <summary>
        /// Returns an empty string for a character that fails the bool check or when effect quality
        /// is Low. Otherwise the deck rank from the character's total stats picks the weapon effect
        /// row.
        /// </summary>
        public static string GetWeaponEffectName(Data.Character chData, AttrType attrType)
        {
            if (!chData)
                return string.Empty;

            if (gameManager.gq_ef == GameManager.GQ_EF.Low)
            {
                return string.Empty;
            }

            var deckRank = GetDeckRankNumber(chData);

            return GetWeaponEffectName(chData.ihsn, deckRank, attrType);
        }

        public static string GetWeaponEffectName(int ihsn, int deckRank, AttrType attrType)
        {
            if (gameManager.gq_ef == GameManager.GQ_EF.Low)
            {
                return string.Empty;
            }

            // Rows are keyed by ihsn and then by deck rank 0..5. A missing row gives an empty
            // name, and an attribute outside the four elements falls back to the generic effect.
            var charWeaponEffectInfo = infoManager.infoCharWeaponEffectMap[ihsn][deckRank];
            if(!charWeaponEffectInfo)
            {
                return string.Empty;
            }

            switch (attrType)
            {
                case AttrType.Earth:
                    return charWeaponEffectInfo.effect_earth;
                case AttrType.Fire:
                    return charWeaponEffectInfo.effect_fire;
                case AttrType.Air:
                    return charWeaponEffectInfo.effect_air;
                case AttrType.Water:
                    return charWeaponEffectInfo.effect_water;
            }

            return charWeaponEffectInfo.effect;
        }

        /// <summary>
        /// 현재 보유중인 유닛인지 조회합니다.
        /// </summary>
        public static bool IsMyCharacter(int uhsn)
        {
            // Linear scan of own characters by uhsn rather than a keyed lookup.
            foreach (var data in dataManager.myCharacterMap.Values)
            {
                if (data.uhsn == uhsn)
                    return true;
            }

            return false;
        }

        /// <summary>
        /// 히어로 소유 여부
        /// </summary>
        public static bool HasCharacter(int ihsn)
        {
            foreach (var data in dataManager.myCharacterMap.Values)
            {
                if (data.ihsn == ihsn)
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Checks myCharHaveMap by ihsn, independently of which characters are currently owned.
        /// </summary>
        public static bool HasCostume(int ihsn)
        {
            return dataManager.myCharHaveMap.ContainsKey(ihsn);
        }

        public static int GetHeroOrder(int infoCharSN)
        {
            foreach (var hero_info in infoManager.infoHeroMap.Values)
            {
            }
            return 0;
        }

        /// <summary>
        /// Lists character rows for heroes, ordered by their hero group's sort value; heroes with
        /// no character row are dropped. List.Sort is not stable, so heroes in groups with equal
        /// sort may appear in any order.
        /// </summary>
        public static List<Info.InfoCharacter> GetSortedInfoCharacterList()
        {
            List<Info.InfoHero2> hero_info_list = new List<Info.InfoHero2>();
            foreach (var hero_info in infoManager.infoHeroMap.Values)
            {
                hero_info_list.Add(hero_info);
            }

            hero_info_list.Sort(SortByOrder);

            List<Info.InfoCharacter> info_character_list = new List<Info.InfoCharacter>();
            foreach (var hero_info in hero_info_list)
            {
                var info_character = infoManager.infoCharacterMap[hero_info.ihsn];
                if (!info_character)
                {
                    continue;
                }

                info_character_list.Add(info_character);
            }
            return info_character_list;
        }

        /// <summary>
        /// Both heroes must have a group row, since the comparison reads sort from each.
        /// </summary>
        public static int SortByOrder(Info.InfoHero2 a, Info.InfoHero2 b)
        {
            var v1 = infoManager.infoHeroGroupMap[a.ihgsn];
            var v2 = infoManager.infoHeroGroupMap[b.ihgsn];
            return v1.sort.CompareTo(v2.sort);
        }

        /// <summary>
        /// Rank 5 is the lowest and 0 the highest, and a null character gets 5. The stat sum is
        /// total hp plus all attack attributes.
        /// </summary>
        public static int GetDeckRankNumber(Data.Character chData)
        {
            int number = 5;

            if (chData == null)
            {
                return number;
            }

            var atk = GetTotalAtk(chData);
            var statSum = GetTotalHp(chData) + atk.sumToInt;
            return GetDeckRankNumber(chData.level, statSum);
        }

        /// <summary>
        /// Thresholds rank01..rank05 are compared in ascending order, and each one reached lowers
        /// the rank by one. Example: thresholds 1000, 2000, 3000, 4000, 5000 and statSum 2500 give
        /// 3, while statSum 5000 or more gives 0. A level without a row gives 5.
        /// </summary>
        public static int GetDeckRankNumber(int level, int statSum)
        {
            int number = 5;

            var deckRankInfo = infoManager.infoDeckRankMap[level];
            if (deckRankInfo == null)
            {
                return number;
            }

            if (statSum < deckRankInfo.rank01)
            {
                return number;
            }
            else if (statSum < deckRankInfo.rank02)
            {
                return (number - 1);
            }
            else if (statSum < deckRankInfo.rank03)
            {
                return (number - 2);
            }
            else if (statSum < deckRankInfo.rank04)
            {
                return (number - 3);
            }
            else if (statSum < deckRankInfo.rank05)
            {
                return (number - 4);
            }
            else
            {
                return (number - 5);
            }
        }

        /// <summary>
        /// True when the hero has a set effect and each of the first cardMaxCnt slots holds a card
        /// meeting every condition. The slot record and cards come from the own maps when the uhsn
        /// is owned, and from the other-user maps otherwise. If cardMaxCnt is 0, the loop is
        /// skipped and the set counts as enabled.
        /// </summary>
        public static bool IsSetEnable(Data.Character chData)
        {
            if (chData == null)
            {
                return false;
            }

            Info.InfoHeroSetEffect infoEffect = GetInfoHeroSetEffect(chData);
            Data.CharCardSlot charSlot = null;
            bool myCharData = IsMyCharacter(chData.uhsn);
            if (myCharData)
            {
                charSlot = dataManager.myCharCardSlotMap[chData.uhsn];
            }
            else
            {
                charSlot = dataManager.otherUserCharCardSlotMap[chData.uhsn];
            }

            if ((infoEffect == null) || (charSlot == null))
            {
                return false;
            }

            // 착용가능한 카드수
            int cardMaxCnt = CardUtil.GetCardSlotMaxCnt(charSlot);
            int[] slotCards = new int[] { charSlot.slot_ucsn1,
                                        charSlot.slot_ucsn2,
                                        charSlot.slot_ucsn3, charSlot.slot_ucsn4,
                                        charSlot.slot_ucsn5, charSlot.slot_ucsn6 };
            Data.Card[] cards = new Data.Card[6];
            for (int i = 0; i < 6; i++)
            {
                if (myCharData)
                {
                    cards[i] = dataManager.myCardMap[slotCards[i]];
                }
                else
                {
                    cards[i] = dataManager.otherUserCardMap[slotCards[i]];
                }
            }
            for (int i = 0; i < cardMaxCnt; i++)
            {
                if (cards[i] == null)
                {
                    return false;
                }

                Info.InfoCard infoCard = infoManager.infoCardMap[cards[i].icsn];
                if (infoCard == null)
                {
                    return false;
                }

                // con_rarity works like eff_rarity in IsSetEffectCard: a positive value is a
                // minimum, a negative value is a maximum by its magnitude, and 0 accepts any
                // rarity.
                if (infoEffect.con_rarity != 0)
                {
                    if (infoEffect.con_rarity > 0 && infoCard.rarity < infoEffect.con_rarity)
                    {
                        return false;
                    }
                    else if (infoEffect.con_rarity < 0 && infoCard.rarity > -infoEffect.con_rarity)
                    {
                        return false;
                    }
                }

                // None and Random both accept any attribute.
                if (infoEffect.con_attrtype != AttrType.None &&
                    infoEffect.con_attrtype != AttrType.Random &&
                    infoCard.attrtype != infoEffect.con_attrtype)
                {
                    return false;
                }

                if (infoEffect.con_is_maxlv == "Y" && cards[i].level < cards[i].level_max)
                {
                    return false;
                }
            }

            return true;
        }

        public static Info.InfoHeroSetEffect GetInfoHeroSetEffect(Data.Character chData)
        {
            // chData must not be null; callers such as IsSetEnable check it first. Returns null
            // for non-heroes.
            Info.InfoHero2 info = infoManager.infoHeroMap[chData.ihsn];
            if (info == null) return null;

            return infoManager.infoHeroSetEffectMap[info.ihsesn];
        }

        /// <summary>
        /// 캐릭터의 모델링 프리팹 이름을 조회합니다.
        /// </summary>
        public static string GetModelingName(Data.Character chData)
        {
            // Returns the prefab name from the character table, or an empty string when the
            // character or its row fails the bool check.
            if (!(bool)chData)
                return string.Empty;

            var charInfo = infoManager.infoCharacterMap[chData.ihsn];
            if (!(bool)charInfo)
                return string.Empty;

            return charInfo.modeling;
        }
    }
}
