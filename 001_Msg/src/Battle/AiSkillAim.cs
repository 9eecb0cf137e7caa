/*
 * Explicitly numbered AI aim choices from 0 to 14: stat extremes, positions 1 to 5, rows and
 * previous-turn picks.
 */
namespace Battle
{
	public enum AiSkillAim
	{
		None = 0,
		HpMin = 1,
		HpMax = 2,
		AtkMax = 3,
		AtkMin = 4,
		Position1 = 5,
		Position2 = 6,
		Position3 = 7,
		Position4 = 8,
		Position5 = 9,
		BackRow = 10,
		FrontRow = 11,
		PrevTurn = 12,
		PrevTurnParty = 13,
		PrevTurnEnemy = 14,
	}
}
