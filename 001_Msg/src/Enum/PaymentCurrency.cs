/*
 * Payment currency codes: None 0, USD 1 and KRW 2.
 */
namespace Enum
{
	public enum PaymentCurrency
	{
		None = 0,
		USD,
		KRW,
	}
}
