/*
 * Explicitly numbered skill target choices from 0 to 24, covering self, party, enemy, dead-unit
 * and random picks, with upper-case names from 20 on.
 */
namespace Battle
{
	public enum SkillTargetType
	{
		None = 0,
		Self = 1,
		AllParty = 2,
		OneEnemy = 3,
		AllEnemy = 4,
		OneParty = 5,
		OneDeadParty = 6,
		AllDeadParty = 7,
		AnyOne = 8,
		AnyOther = 9,
		All = 10,
		OneDeadEnemy = 11,
		AllDeadEnemy = 12,
		OneDead = 13,
		AllDead = 14,
		RandomAnyone = 15,
		RandomParty = 16,
		RandomEnemy = 17,
		OnePartyButMe = 18,
		AllPartyButMe = 19,
		DEAD_SELF = 20,
		REVERSED_SIDE = 21,
		PURGE = 22,
		REVIVE = 23,
		ALL_OTHERS = 24,
	}
}
