/*
 * Marks a character as Player or Enemy; None, the default, is 0.
 */
namespace Battle
{
	public enum CharacterOwner
	{
		None = 0,
		Player,
		Enemy,
	}
}
