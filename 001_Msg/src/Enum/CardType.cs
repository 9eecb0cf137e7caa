/*
 * Card kinds from Normal 0 through QUEST 6, implicitly numbered in order.
 */
namespace Enum
{
	public enum CardType
	{
		Normal = 0,
		Material,
		Strengthen,
		Growth,
		Evolution,
		MONSTER,
		QUEST,
	}
}
