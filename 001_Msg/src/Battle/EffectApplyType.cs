/*
 * Three explicitly numbered timing values: BeforeSkill 0, AfterSkill 1 and IMMEDIATE 2.
 */
using UnityEngine;

namespace Battle
{
	public enum EffectApplyType
	{
		BeforeSkill = 0,
		AfterSkill = 1,
		IMMEDIATE = 2,
	}
}
