/*
 * Skill animation timing data with everything inherited, also running in edit mode.
 */
using UnityEngine;

[ExecuteInEditMode]
public class SkillAnimationData : CharacterAnimationData
{
}
