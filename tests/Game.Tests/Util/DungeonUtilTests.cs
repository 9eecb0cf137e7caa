/*
 * Tests DungeonUtil's dungeon keys and their price, opening rules, time left, the dungeon shown
 * first and room contents. Each test first loads the base tables and user through GameFixture,
 * then loads its own table rows with TestRows in a using block. Where time matters, the same block
 * fixes the server clock with ServerClock. Fields changed on the shared user or dungeon rows are
 * read back by the utility right after each change, so the order of steps inside a test matters.
 */
using System;
using System.Collections.Generic;
using Data;
using Info;
using Util;
using Xunit;

namespace Game.Tests
{
	// DungeonUtil: dungeon keys, which dungeons are open when, where the player's dungeon run stands and what it
	// holds. The server clock is set to Wednesday 2024-01-10 12:00 unless a test says otherwise.
	public class DungeonUtilTests
	{
		[Fact]
		public void KeysAndKeyPriceStartOverAfterTheDailyReset()
		{
			// Loads the base tables and user first; the next line reads the user this sets up.
			GameFixture.LoadTablesAndUser();
			User user = BaseBehaviour.dataManager.myUser;
			using (new ServerClock(2024, 1, 10, 12, 0))
			using (new TestRows().Load(BaseBehaviour.infoManager.infoChargeDKeyMap, "t2/InfoChargeDKey").Keep(user))
			{
				// As the dungeon entrance shows the keys left and the buy popup the next key's price.
				user.dkey = 2;
				// The last key time decides whether the stored count still holds. With this stamp
				// the 2 stored keys are reported; with the earlier stamp below the count reads 5,
				// so that stamp lies before the day's reset and the count starts over.
				user.last_dkey_time = 1704850000;
				Assert.Equal(2, DungeonUtil.GetKeyCnt());
				user.last_dkey_time = 1704800000;
				Assert.Equal(5, DungeonUtil.GetKeyCnt());

				// The price follows the buy count while the last buy falls after the reset. One
				// buy costs 20 in cash, seven buys cost 3000 in gold, and once the buy time moves
				// before the reset the price drops back to 10.
				user.dkey_buycnt = 1;
				user.last_dkey_buytime = 1704850000;
				Assert.Equal(20, DungeonUtil.GetKeyPrice());
				Assert.Equal("CASH", DungeonUtil.GetKeyPriceType());
				user.dkey_buycnt = 7;
				Assert.Equal(3000, DungeonUtil.GetKeyPrice());
				Assert.Equal("GOLD", DungeonUtil.GetKeyPriceType());
				user.last_dkey_buytime = 1704800000;
				Assert.Equal(10, DungeonUtil.GetKeyPrice());
			}
		}

		[Fact]
		public void DungeonIsOpenOnItsWeekdaysAndWithinItsHoursAndDates()
		{
			GameFixture.LoadTablesAndUser();
			using (new TestRows().Load(BaseBehaviour.infoManager.infoDungeon2Map, "t2/InfoDungeon2"))
			{
				using (new ServerClock(2024, 1, 10, 12, 0))
				{
					// Ids are in the order 901, 904, 905, 906, 907; at noon only 906 is closed.
					Assert.Equal(new[] { true, true, true, false, true }, Open(901, 904, 905, 906, 907));
				}
				using (new ServerClock(2024, 1, 10, 15, 0))
				{
					// Three hours later 905 and 907 have closed too, while 901 and 904 stay open.
					Assert.Equal(new[] { true, true, false, false, false }, Open(901, 904, 905, 906, 907));
				}
				using (new ServerClock(2024, 1, 11, 12, 0))
				{
					// The next day at noon 904 is shut and 905 is open again; 906 and 907 stay
					// closed.
					Assert.Equal(new[] { true, false, true, false, false }, Open(901, 904, 905, 906, 907));
				}
			}
		}

		/// <summary>
		/// Returns the open state of each id's row in the order the ids are given.
		/// </summary>
		static bool[] Open(params int[] idsns)
		{
			return Array.ConvertAll(idsns, idsn => DungeonUtil.IsDungeonOpen(BaseBehaviour.infoManager.infoDungeon2Map[idsn]));
		}

		[Fact]
		public void RemainingTimeRunsToTheEndOfTheOpenDaysTheWindowOrTheEvent()
		{
			GameFixture.LoadTablesAndUser();
			InfoDungeon2Map dungeons = BaseBehaviour.infoManager.infoDungeon2Map;
			using (new TestRows().Load(dungeons, "t2/InfoDungeon2"))
			{
				using (new ServerClock(2024, 1, 10, 12, 0))
				{
					// 905 runs 36 hours more and 907 has 12 left. 906, closed at this time,
					// reports exactly zero rather than a negative span.
					AssertHoursLeft(36, DungeonUtil.GetRemainTime(dungeons[905]));
					AssertHoursLeft(12, DungeonUtil.GetRemainTime(dungeons[907]));
					Assert.Equal(TimeSpan.Zero, DungeonUtil.GetRemainTime(dungeons[906]));
				}
				using (new ServerClock(2024, 1, 9, 11, 0))
				{
					// On the day before at 11:00, 906 is open with 3 hours left.
					AssertHoursLeft(3, DungeonUtil.GetRemainTime(dungeons[906]));
				}
			}
		}

		// The clock has run on for the few moments since it was set.
		static void AssertHoursLeft(int hours, TimeSpan left)
		{
			// The upper bound is the exact count and the lower bound allows 10 seconds of drift.
			// For example, 36 hours accepts 129590 to 129600 seconds.
			Assert.InRange(left.TotalSeconds, hours * 3600 - 10, hours * 3600);
		}

		[Fact]
		public void DungeonShownFirstIsTheOneUnderwayElseTheStrongestUnlocked()
		{
			GameFixture.LoadTablesAndUser();
			using (new ServerClock(2024, 1, 10, 12, 0))
			using (new TestRows().Load(BaseBehaviour.infoManager.infoDungeon2Map, "t2/InfoDungeon2")
				.Load(BaseBehaviour.dataManager.myDungeonMap, "t2/UserDungeon"))
			{
				// With no run underway, the dungeon shown first is 902, the strongest unlocked one
				// in the loaded user rows.
				Assert.Equal(902, DungeonUtil.GetLastPlayableNDungeon().idsn);

				// A room number on 901 marks its run as underway, so both lookups switch from 902
				// to 901.
				BaseBehaviour.dataManager.myDungeonMap[901].last_room_no = 3;
				Assert.Equal(901, DungeonUtil.GetLastPlayableNDungeon().idsn);
				Assert.Equal(901, DungeonUtil.GetCurrPlayingNDungeon().idsn);
			}
		}

		[Fact]
		public void RoomsShowTheNearestEarlierChestAndEachCardOrMonsterOnceAtItsHighestLevel()
		{
			GameFixture.LoadTablesAndUser();
			InfoManager im = BaseBehaviour.infoManager;
			using (new TestRows().Load(im.infoDungeon2Map, "t2/InfoDungeon2").Load(im.infoDungeonRoom2Map, "t2/InfoDungeonRoom2")
				.Load(im.infoDungeonRewardChest2Map, "t2/InfoDungeonRewardChest2").Load(im.infoTreasurePkgCardMap, "t2/InfoTreasurePkgCard"))
			{
				string chest;
				int chestRoom;
				// Looking back from room 4, HasChest finds the wood chest of room 2. Asked from
				// room 2 itself it finds none, so only rooms before the asked one count.
				Assert.True(DungeonUtil.HasChest(901, 4, out chest, out chestRoom));
				Assert.Equal("chest_wood", chest);
				Assert.Equal(2, chestRoom);
				Assert.False(DungeonUtil.HasChest(901, 2, out chest, out chestRoom));

				var drops = DungeonUtil.GetLastRoomDropCardList(im.infoDungeon2Map[901]);
				// Each card id appears once with the highest level it drops at: 501 at 5, 502 at
				// 1, 503 at 2.
				Assert.Equal(new Dictionary<int, int> { { 501, 5 }, { 502, 1 }, { 503, 2 } }, drops);
				var monsters = DungeonUtil.GetMonsterList(im.infoDungeonRoom2Map[901][1]);
				// Room 1 of dungeon 901 holds monster 501 at level 6 and monster 502 at level 4.
				Assert.Equal(new Dictionary<int, int> { { 501, 6 }, { 502, 4 } }, monsters);
			}
		}
	}
}
