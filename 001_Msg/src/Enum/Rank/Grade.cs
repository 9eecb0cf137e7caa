namespace Enum.Rank
{
	/// <summary>
	/// Grade of an infinite-dungeon phase (InfoInfiniteDungeonPhase.rank_grade); a phase with no grade is bronze.
	/// </summary>
	public enum Grade
	{
		BRONZE = 0,
		SILVER,
		GOLD,
	}
}
