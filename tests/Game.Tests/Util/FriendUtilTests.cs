/*
 * Tests FriendUtil's battle checks, the party friend list, the day's gift counts and the marks for
 * friends not yet seen. Each test runs against friend rows loaded into the shared data manager.
 * The battle and gift tests fix the server clock, since both count from the daily reset.
 */
using System.Linq;
using Data;
using Util;
using Xunit;
using FriendBattleState = Util.FriendUtil.FriendBattleState;

namespace Game.Tests
{
	// FriendUtil: which friends can be battled or lent to a party, the day's gifts and the friends not seen yet.
	// The friends' times are set against a server clock of 2024-01-10 12:00.
	public class FriendUtilTests
	{
		[Fact]
		public void FriendCanBeBattledOnceADayAndOnlyAfterALoginWithin24Hours()
		{
			GameFixture.LoadTablesAndUser();
			using (new ServerClock(2024, 1, 10, 12, 0))
			using (new TestRows().Load(BaseBehaviour.dataManager.fDataMap, "t2/FriendData"))
			{
				// 9001 may be battled, but 9002 was already battled today.
				Assert.True(FriendUtil.CanBattle(9001));
				Assert.False(FriendUtil.CanBattle(9002));
				Assert.Equal(FriendBattleState.AlreadyBattleToday, FriendUtil.CheckBattle(BaseBehaviour.dataManager.fDataMap[9002]));
				// 9005 has not logged in within the day. A null friend gets the same NotLoginToday
				// answer.
				Assert.Equal(FriendBattleState.NotLoginToday, FriendUtil.CheckBattle(BaseBehaviour.dataManager.fDataMap[9005]));
				Assert.Equal(FriendBattleState.NotLoginToday, FriendUtil.CheckBattle(null));
			}
		}

		[Fact]
		public void PartyFriendsAreUsableFavouritesFirstThenStrongestThenCoolingDownThenTooStrong()
		{
			GameFixture.LoadTablesAndUser();
			using (new ServerClock(2024, 1, 10, 12, 0))
			using (new TestRows().Load(BaseBehaviour.dataManager.fDataMap, "t2/FriendData"))
			{
				// As the party screen lists the friends who may help (the player's best hero is level 1, the gap 10).
				var friends = FriendUtil.GetPartyFriendList(3);

				// Only friends above 9000 are compared, so other friends in the list do not
				// disturb the expected order.
				Assert.Equal(new[] { 9001, 9002, 9003, 9004 }, friends.Select(f => f.f_usn).Where(usn => usn > 9000).ToArray());
			}
		}

		[Fact]
		public void GiftsCountedTodayAreOnlyThoseSinceTheDailyReset()
		{
			GameFixture.LoadTablesAndUser();
			User user = BaseBehaviour.dataManager.myUser;
			using (new ServerClock(2024, 1, 10, 12, 0))
			using (new TestRows().Load(BaseBehaviour.dataManager.fDataMap, "t2/FriendData").Keep(user))
			{
				// Two friend points have been given today.
				Assert.Equal(2, FriendUtil.GetGiveFpCnt());

				user.today_es_cnt = 3;
				user.es_gift_time = 1704850000;
				// The stamina stone count holds 3 while the gift time is after the reset and reads
				// 0 once it falls before it.
				Assert.Equal(3, FriendUtil.GetGiveStaminaStoneCnt());
				user.es_gift_time = 1704800000;
				Assert.Equal(0, FriendUtil.GetGiveStaminaStoneCnt());
			}
		}

		[Fact]
		public void FriendIsNewUntilFirstShownAndAgainAfterBeingDeleted()
		{
			GameFixture.LoadTablesAndUser();
			using (new TestRows().Load(BaseBehaviour.dataManager.fDataMap, "t2/FriendData").Undo(() => FriendUtil.DeleteFriend(9001)))
			{
				// Deleting first clears any earlier seen mark, so the next IsNewFriend call sees
				// 9001 as new.
				FriendUtil.DeleteFriend(9001);
				int unseen = FriendUtil.NewFriendCount();

				Assert.True(FriendUtil.IsNewFriend(9001));
				// The first call marked 9001 as seen, so the second returns false and the unseen
				// count drops by one.
				Assert.False(FriendUtil.IsNewFriend(9001));
				Assert.Equal(unseen - 1, FriendUtil.NewFriendCount());

				FriendUtil.DeleteFriend(9001);
				// Deleting again makes 9001 new once more.
				Assert.True(FriendUtil.IsNewFriend(9001));
			}
		}
	}
}
