/*
 * Attack animation data type that adds only an empty constructor to CharacterAnimationData.
 */
using UnityEngine;

public class AttackAnimationData : CharacterAnimationData
{
	public AttackAnimationData()
	{
	}
}
