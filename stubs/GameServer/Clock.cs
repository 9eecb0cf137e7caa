// Stand-in for the game server's clock: the time the server stand-in sends (ReqGetInfoVersion's server_time, which
// the game takes for its own clock) and that "$now" in an answer gives. It is this machine's, unless GAMESERVER_TIME
// (or the stand-in's option --time) names a time, server time (UTC: the settings' server_time_zone is 0), e.g.
// 2024-01-01T12:30:00Z; then each start (its first request, ReqGetInfoVersion) begins at that time, and the clock
// runs on from there as a server's does. Read at each start, so a process that sets another time before a start (the
// tests do) has that start begin there.
using System;
using System.Globalization;

namespace GameServer
{
	public static class Clock
	{
		static readonly object s_lock = new object();
		static long s_set;
		static DateTimeOffset s_setAt;
		static bool s_isSet;

		// A start's first request: the clock begins at the time named, if one is.
		public static int Start()
		{
			string time = Environment.GetEnvironmentVariable("GAMESERVER_TIME");
			lock (s_lock)
			{
				s_isSet = !string.IsNullOrEmpty(time);
				if (s_isSet)
				{
					s_set = DateTimeOffset.Parse(time, CultureInfo.InvariantCulture, DateTimeStyles.AssumeUniversal).ToUnixTimeSeconds();
					s_setAt = DateTimeOffset.UtcNow;
				}
			}
			return Now;
		}

		// The server's time now (Unix seconds).
		public static int Now
		{
			get
			{
				lock (s_lock)
				{
					if (!s_isSet) return (int)DateTimeOffset.UtcNow.ToUnixTimeSeconds();
					return (int)(s_set + (long)(DateTimeOffset.UtcNow - s_setAt).TotalSeconds);
				}
			}
		}
	}
}
