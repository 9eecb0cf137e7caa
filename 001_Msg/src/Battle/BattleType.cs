/*
 * BattleType values, with None fixed at 0 and the others counting up from 1.
 */
namespace Battle
{
	public enum BattleType
	{
		None = 0,
		Story,
		Mission,
		Dungeon,
		Guild,
		PvP,
		Infinite,
		Simulator,
	}
}
