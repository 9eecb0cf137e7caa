/*
 * Ultimate skill entry that calls the base Set only when an InfoSkill is given; without one, the
 * base Set is skipped and the object keeps its earlier state.
 */
using UnityEngine;
using SecureTypeForUnity;
using Data;
using Util;

namespace Battle
{
    [System.Serializable]
    public class BattleUltimateSkillData : BattleSkillData
    {
        public BattleUltimateSkillData() : base() { }

        public override void Set(Command command, Info.InfoSkill infoSkill, int skillLevel)
        {
            if (infoSkill)
            {
                base.Set(command, infoSkill, skillLevel);
            }
            else
            {
                command = Command.None;
            }
        }
    }
}
