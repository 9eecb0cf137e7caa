/*
 * Sets the invariant culture and a server clock nine hours ahead of UTC, so the expected
 * separators and post times do not depend on the machine. The caller's culture is put back in
 * finally.
 */
using System;
using System.Globalization;
using Util;
using Xunit;

namespace Game.Tests
{
	// Formatter: money and hit points with thousands separators, and post times in server time.
	public class FormatterTests
	{
		[Fact]
		public void MoneyHpAndPostTimesAreFormattedAsShown()
		{
			CultureInfo culture = CultureInfo.CurrentCulture;
			using (new ServerClock())
			{
				try
				{
					CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
					TimeUtil.SetServerTime((int)DateTimeOffset.UtcNow.ToUnixTimeSeconds(), 9);

					Assert.Equal("1,234,567", Formatter.Currency(1234567));
					Assert.Equal("12,345,678,901", Formatter.Currency(12345678901L));
					// 1234.6 gives 1,235, so the float is rounded, not cut off.
					Assert.Equal("1,235", Formatter.Int(1234.6f));
					// 2024-01-01 15:30:00 UTC is 2024-01-02 00:30:00 in UTC+9.
					Assert.Equal("2024/01/02 00:30:00", Formatter.YMDHMS(1704123000));
					Assert.Equal("24/01/02 00:30:00", Formatter.YMDHMS_Ex(1704123000));
				}
				finally
				{
					CultureInfo.CurrentCulture = culture;
				}
			}
		}
	}
}
