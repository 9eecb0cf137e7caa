/*
 * Quest condition kinds: None is 0, then turn counts and bans count up to 13.
 */
namespace Enum
{
	public enum QuestCategory
	{
		None = 0,
		PlayerTurnCount,
		TotalTurnCount,
		NotDead,
		NoHeal,
		NoFriend,
		CharCount,
		AvoidSpecificMonster,
		NoUltimate,
		NormalAttackOnly,
		NoFireDamage,
		NoEarthDamage,
		NoWaterDamage,
		NoAirDamage,
	}
}
