/*
 * Shop categories run from 0 to 8 and badge types from 0 to 5, both implicitly numbered.
 */
namespace Enum
{
	public enum ShopCategory
	{
		None = 0,
		Normal,
		Battle,
		ChargeGold,
		ChargeCash,
		Exchange,
		Package,
		SECRET,
		Consumable,
	}

	public enum ShopBadgeType
	{
		None = 0,
		New,
		Best,
		Event,
		Hot,
		Discount
	}
}
