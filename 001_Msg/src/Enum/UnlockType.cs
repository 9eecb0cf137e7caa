/*
 * Unlock conditions: None is 0, then Mission, NeedHero, Impossible and Level count up.
 */
namespace Enum
{
	public enum UnlockType
	{
		None = 0,
		Mission,
		NeedHero,
		Impossible,
		Level,
	}
}
