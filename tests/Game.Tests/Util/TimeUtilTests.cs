using System;
using Util;
using Xunit;

namespace Game.Tests
{
	// TimeUtil: the server clock the login sets, the dates shown in server time, the daily reset.
	public class TimeUtilTests
	{
		// 2024-01-01 15:30:00 UTC, i.e. 2024-01-02 00:30:00 in UTC+9.
		const long Stamp = 1704123000L;

		[Fact]
		public void ClockAndDatesFollowTheServersTimeAndZone()
		{
			using (new ServerClock())
			{
				int device = (int)DateTimeOffset.UtcNow.ToUnixTimeSeconds();

				TimeUtil.SetServerTime(device - 7200, 9);

				Assert.InRange(TimeUtil.now, device - 7200, device - 7200 + 5);
				Assert.Equal("2024.01.02", TimeUtil.To_yyyyMMdd(Stamp));
				Assert.Equal("01.02 00:30", TimeUtil.To_MMddHHmm(Stamp));
			}
		}

		[Fact]
		public void DailyResetIsTheLastServerMidnightAndPeriodsExcludeTheirEnd()
		{
			GameFixture.LoadTablesAndUser();
			using (new ServerClock())
			{
				TimeUtil.SetServerTime((int)DateTimeOffset.UtcNow.ToUnixTimeSeconds(), 9);
				int now = TimeUtil.now;
				DateTimeOffset local = DateTimeOffset.FromUnixTimeSeconds(now).ToOffset(TimeSpan.FromHours(9));
				int midnight = (int)new DateTimeOffset(local.Date, TimeSpan.FromHours(9)).ToUnixTimeSeconds();

				int reset = TimeUtil.GetResetTime();

				Assert.Equal(midnight + 1, reset);
				Assert.True(TimeUtil.IsDailyFirst(reset - 1));
				Assert.False(TimeUtil.IsDailyFirst(reset));
				Assert.True(TimeUtil.InTime(now - 60, now + 60));
				Assert.False(TimeUtil.InTime(now - 60, now));
				// Whole days, hours and minutes are shown; the seconds are left out.
				Assert.Equal("2 days", TimeUtil.GetRemainingTimeText(now + 2 * 86400 + 30));
			}
		}
	}
}
