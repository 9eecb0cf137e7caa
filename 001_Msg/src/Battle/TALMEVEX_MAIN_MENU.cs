namespace Battle
{
	/// <summary>
	/// Passive exists in the skill data but is not used, as the comment notes.
	/// </summary>
	public enum SkillType
	{
		None = 0,
		Attack = 1,		//일반 공격
		Smash = 2,		//강타
		Spell = 3,		//주문(마법)
		Ultimate = 4,	//필살기
		Passive = 5,	//패시브 (스킬데이터엔 있지만 사용되지 않음)
		FINISH = 6,
	}

	/// <summary>
	/// Values 1 to 4 match those of SkillType.
	/// </summary>
	public enum Command
	{
		None = 0,
		Attack = 1,
		Smash = 2,
		Spell = 3,
		Ultimate = 4, 
		Card1 = 5,
		Card2 = 6,
		Card3 = 7,
		Item = 8,
	}
}
