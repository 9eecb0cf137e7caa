/*
 * Link targets: None is 0, then gacha, guild, arena and stamina entries in order.
 */
namespace Enum
{
	public enum ItemLinkType
	{
		None = 0,
		GachaMain,
		GuildMain,
		GuildManagement,
		GuildGuardian,
		ArenaMain,
		ChargeStamina,
	}
}
