/*
 * Card skill categories: None is 0, then Offense, Defence, Heal and Support count up.
 */
namespace Enum
{
	public enum CardSkillCategory
	{
		None = 0,
		Offense,
		Defence,
		Heal,
		Support,
	}
}
