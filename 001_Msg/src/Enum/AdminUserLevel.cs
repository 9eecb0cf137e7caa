/*
 * Four admin levels, implicitly numbered Dev 0, OP 1, QA 2 and Temp 3.
 */
namespace Enum
{
	public enum AdminUserLevel
	{
		Dev,
		OP,
		QA,
		Temp,
	}
}
