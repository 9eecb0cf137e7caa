/*
 * Reward categories start at 1, so no member is 0 and default(RewardCategory) is unnamed.
 */
namespace Enum
{
	public enum RewardCategory
	{
		TotalRanking = 1,
		FriendRanking,
		Join,
	}
}
