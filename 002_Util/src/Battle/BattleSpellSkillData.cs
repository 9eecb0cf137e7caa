/*
 * Spell skill entry whose lock is decided just before the base Set runs. For a hero, it is locked
 * when CharacterUtil finds no Spell skill slot for the character's ihsn; otherwise, or without a
 * controller, it is unlocked.
 */
using UnityEngine;
using SecureTypeForUnity;
using Data;
using Util;

namespace Battle
{
    [System.Serializable]
    public class BattleSpellSkillData : BattleSkillData
    {
        private SecureBool m_isLocked = true;

        public BattleSpellSkillData() : base() { }

        public override void Set(Command command, Info.InfoSkill infoSkill, int skillLevel)
        {
            if (battleCharCtrl && battleCharCtrl.isHero)
            {
                Character playerCharacter = battleCharCtrl.character;
                Info.InfoHeroCardSlot infoStage2 = CharacterUtil.GetSkillSlotInfo(playerCharacter.ihsn, SkillType.Spell);
                // A missing slot info makes the skill locked.
                m_isLocked = !infoStage2;
            }
            else
            {
                m_isLocked = false;
            }

            base.Set(command, infoSkill, skillLevel);
        }

        public override bool isLocked
        {
            get { return m_isLocked; }
        }
    }
}
