/*
 * Four explicitly numbered item enums: item type, subtype, use duration and money kind.
 */
namespace Enum
{
	public enum ItemType
	{
		None = 0,
		Normal = 1,
		Material = 2,
		Battle = 3,
		Charge = 4,
		GuildBuff = 5,
		GameMoney = 6,
		Booster = 7,
		GachaTicket = 8,
		StaminaStone = 9,
	}

	public enum ItemSubType
	{
		None = 0,
		ExpBooster = 1,
		GoldBooster = 2,
		UseInBattle = 3,
		ChargeStamina = 4,
		ChargeCash = 5,
		ChargeGold = 6,
		ChargeGC = 7,
		ChargeFP = 8,
		GuardianEnergy = 9,
		Spirit = 10,
		BattleAccelerator = 11,
		GuildBuff = 12,
		GuardianNameTicket = 13,
		/// <summary>
		/// Shared names differ in number: GachaTicket is 8 in ItemType but 14 here, so casting
		/// between the two enums does not match names.
		/// </summary>
		GachaTicket = 14,
		ArenaTicket = 15,
		DungeonKey = 16,
		Elune = 17,
		AutoBooster = 18,
	}

	public enum ItemUseType
	{
		None = 0,
		Permanent = 1,
		Period = 2,
		Instant = 3
	}

	/// <summary>
	/// MoneyType skips 4, 5 and 8 and has no 0 member, so default(MoneyType) is an unnamed value.
	/// </summary>
	public enum MoneyType
	{
		Cash = 1,
		Gold = 2,
		FP = 3,
		Ticket = 6,
		GC = 7,
		StaminaStone = 9,
	}
}
