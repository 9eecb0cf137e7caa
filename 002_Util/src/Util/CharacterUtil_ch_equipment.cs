/*
 * Adds to CharacterUtil an equipping check, idle animation sound lookups and fighting power.
 * CanEquipCard asks CheckSlotEmpty about each of the six slots in turn and stops at the first slot
 * that could take a card. The GetFightPower overloads reduce stats to one sum and divide it by the
 * game's fighting power constant.
 */
namespace Util
{
    public partial class CharacterUtil
    {
        /// <summary>
        /// Selects which column of the character animation sound row GetAniSfx returns.
        /// </summary>
        public enum CharAniSfxType
        {
            StatusIdle = 0,
            BattleIdle = 1,
        }

        /// <summary>
        /// True when some slot has a table row, is empty and is unlocked at the character's level,
        /// while the local user owns an unequipped card with a table row. It does not check that
        /// the card suits that slot.
        /// </summary>
        public static bool CanEquipCard(int uhsn)
        {
            var chData = dataManager.myCharacterMap[uhsn];
            if (chData == null)
                return false;

            var charSlot = CharacterUtil.GetCardSlot(chData);
            if (charSlot == null)
                return false;

            return CheckSlotEmpty(chData, 1, charSlot.slot_ucsn1) || CheckSlotEmpty(chData, 2, charSlot.slot_ucsn2) || CheckSlotEmpty(chData, 3, charSlot.slot_ucsn3) || 
            CheckSlotEmpty(chData, 4, charSlot.slot_ucsn4) || CheckSlotEmpty(chData, 5, charSlot.slot_ucsn5) || CheckSlotEmpty(chData, 6, charSlot.slot_ucsn6);
        }

        private static bool CheckSlotEmpty(Data.Character chData, int slotNum, int cardSN)
        {
            var slotInfo = infoManager.infoHeroCardSlotMap[chData.ihsn][slotNum];
            if (slotInfo == null)
                return false;

            if (cardSN > 0)
                return false;

            if (slotInfo.unlock_level > chData.level)
                return false;

            // Any owned card not equipped on a character (GetEquipmentCardChar not above 0) that
            // has a table row counts.
            foreach (var card in dataManager.myCardMap.Values)
            {
                if (CardUtil.GetEquipmentCardChar(card.ucsn) > 0)
                    continue;

                Info.InfoCard cardInfo = infoManager.infoCardMap[card.icsn];
                if (cardInfo != null)
                {
                    return true;
                }
            }

            return false;
        }

        public static string GetAniSfx(Info.InfoHero2 infoHero, CharAniSfxType type)
        {
            // A missing hero row maps to key 0; the hero's icsn, not its ihsn, keys the sound
            // table.
            var icsn = infoHero ? infoHero.icsn : 0;
            return GetAniSfx(icsn, type);
        }

        public static string GetAniSfx(Info.InfoCharacter infoCharacter, CharAniSfxType type)
        {
            var icsn = infoCharacter ? infoCharacter.sn : 0;
            return GetAniSfx(icsn, type);
        }

        /// <summary>
        /// Returns an empty string when there is no row or the type is neither value.
        /// </summary>
        public static string GetAniSfx(int icsn, CharAniSfxType type)
        {
            var ret = string.Empty;
            var infoSfx = infoManager.infoCharAniSfxMap[icsn];
            if ((bool)infoSfx)
            {
                if (type == CharAniSfxType.StatusIdle)
                {
                    ret = infoSfx.status_idle;
                }
                else if (type == CharAniSfxType.BattleIdle)
                {
                    ret = infoSfx.battle_idle;
                }
            }
            return ret;
        }

        public static int GetFightPower(Data.Character character)
        {
            var hp = CharacterUtil.GetTotalHp(character);
            var atk = CharacterUtil.GetTotalAtk(character);
            var sum = hp + atk.sumToInt;
            return CharacterUtil.GetFightPower(sum);
        }

        public static int GetFightPower(int hp, int atkEarth, int atkFire, int atkAir, int atkWater)
        {
            var score = hp + atkEarth + atkFire + atkAir + atkWater;
            return GetFightPower(score);
        }

        public static int GetFightPower(int hp, int totalAtk)
        {
            var score = hp + totalAtk;
            return GetFightPower(score);
        }

        /// <summary>
        /// Example: statSum 5000 with fighting_power_const 12 gives floor(416.67) = 416.
        /// </summary>
        public static int GetFightPower(int statSum)
        {
            return UnityEngine.Mathf.FloorToInt((float)statSum / infoManager.infoGame.fighting_power_const);
        }
    }
}
