/*
 * Keeps a clock aligned with the server. SetServerTime or AddServerTime store the difference
 * between server and device seconds, and now adds that gap to the device's Unix time. The DateTime
 * helpers apply the same gap. For the server kind they also add the server's time zone offset, so
 * formatting and the daily reset follow the server's local day. The rest turn timestamps into
 * formatted dates, relative ages and countdowns with localized scripts.
 */
using System;
using System.Text;

namespace Util
{
    public abstract class TimeUtil : UtilBase
    {
        /// <summary>
        /// Both fields mark the Unix epoch in UTC, once as a DateTime and once as ticks;
        /// GetDateTime builds from the ticks.
        /// </summary>
        private static readonly DateTime s_unixStartTime = new DateTime(1970, 1, 1, 0, 0, 0, System.DateTimeKind.Utc);
        private static readonly long s_unixStartTimeTicks = new DateTime(1970, 1, 1, 0, 0, 0, System.DateTimeKind.Utc).Ticks;
        public const int MAX_TIMESTAMP = 1577804400;    //    2020.01.01 00:00:00 UTC+9
        public const int NULL_TIMESTAMP = 943887600;    //    1999.11.30 00:00:00 UTC+9

        private const long TicksPerSecond = 10000000L;

        /// <summary>
        /// Holds the last server timestamp received. s_serverTimeGap is server minus device
        /// seconds, added by now. s_serverTimeZoneOffset is the server zone in seconds.
        /// </summary>
        private static int s_serverTime = 0;
        private static int s_serverTimeGap = 0;
        private static int s_serverTimeZoneOffset = 0;

        /// <summary>
        /// Shifts the clock by whole hours on top of the existing gap. Example: with gap 100 and
        /// hour 2, the target is now + 7200. The gap is then zeroed so now reads raw device time,
        /// and the new gap is 7300.
        /// </summary>
        public static void AddServerTime(int hour)
        {
            s_serverTime = TimeUtil.now + 3600 * hour;
            s_serverTimeGap = 0;
            s_serverTimeGap = s_serverTime - TimeUtil.now;
        }

        /// <summary>
        /// The gap must be zeroed first because now already includes it; the gap then becomes
        /// server time minus raw device time. serverTimeZone is in hours, so 9 gives 32400.
        /// </summary>
        public static void SetServerTime(int serverTime, int serverTimeZone)
        {
            s_serverTime = serverTime;
            s_serverTimeGap = 0;
            s_serverTimeGap = s_serverTime - TimeUtil.now;
            s_serverTimeZoneOffset = serverTimeZone * 3600;
            UnityEngine.Debug.Log(string.Format("<b>SetServerTime : TimeGap = {0}, TimeZone = {1}</b>", s_serverTimeGap, serverTimeZone));
        }

        /// <summary>
        /// Device Unix seconds, truncated to int, plus the server gap.
        /// </summary>
        public static int now
        {
            get
            {
                TimeSpan ts = DateTime.UtcNow - s_unixStartTime;
                return (int)ts.TotalSeconds + s_serverTimeGap;
            }
        }

        public static DateTime GetServerNowDateTime()
        {
            return GetNowDateTime(DateTimeKind.Server);
        }

        /// <summary>
        /// Returns UTC shifted by the server gap. With the Server kind it is also shifted into the
        /// server's local time, though the DateTime still carries Utc kind.
        /// </summary>
        public static DateTime GetNowDateTime(DateTimeKind dateTimeKind)
        {
            var nowDateTime = DateTime.UtcNow;
            nowDateTime = nowDateTime.AddSeconds(s_serverTimeGap);

            if (dateTimeKind == DateTimeKind.Server)
            {
                nowDateTime = nowDateTime.AddSeconds(s_serverTimeZoneOffset);
            }

            return nowDateTime;
        }

        /// <summary>
        /// Subtracts the epoch without any zone conversion, so a DateTime from
        /// GetNowDateTime(Server) gives a timestamp shifted by the zone offset.
        /// </summary>
        public static int DateTime2TimeStamp(DateTime dateTime)
        {
            TimeSpan ts = dateTime - s_unixStartTime;
            return (int)ts.TotalSeconds;
        }

        public static DateTime GetServerDateTime(long timeStamp)
        {
            return GetDateTime(timeStamp, DateTimeKind.Server);
        }

        /// <summary>
        /// Converts Unix seconds to a DateTime and adds the zone offset for the Server kind; the
        /// server gap is not applied here.
        /// </summary>
        public static DateTime GetDateTime(long timeStamp, DateTimeKind dateTimeKind)
        {
            var dateTime = new DateTime(s_unixStartTimeTicks, System.DateTimeKind.Utc);
            dateTime = dateTime.AddSeconds(timeStamp);

            if (dateTimeKind == DateTimeKind.Server)
            {
                dateTime = dateTime.AddSeconds(s_serverTimeZoneOffset);
            }

            return dateTime;
        }

        /// <summary>
        /// Each timestamp overload formats in server local time.
        /// </summary>
        public static string To_yyyyMMdd(long timeStamp)
        {
            return To_yyyyMMdd(GetDateTime(timeStamp, DateTimeKind.Server));
        }

        public static string To_yyyyMMdd(DateTime dateTime)
        {
            return dateTime.ToString("yyyy.MM.dd");
        }

        public static string To_yyyyMMddHHmmss(long timeStamp)
        {
            return To_yyyyMMddHHmmss(GetDateTime(timeStamp, DateTimeKind.Server));
        }

        public static string To_yyyyMMddHHmmss(DateTime dateTime)
        {
            return dateTime.ToString("yyyy.MM.dd HH:mm:ss");
        }

        public static string To_MMddHHmm(long timeStamp)
        {
            return To_MMddHHmm(GetDateTime(timeStamp, DateTimeKind.Server));
        }

        public static string To_MMddHHmm(DateTime dateTime)
        {
            return dateTime.ToString("MM.dd HH:mm");
        }

        /// <summary>
        /// Picks the largest non-zero unit and truncates: 90000 s is 1 day 1 hour and gives the day
        /// text with 1. A future lastLoginTime gives a span whose parts are all negative, so it
        /// falls to the not-long-ago text. The chosen text is then wrapped in the last-login
        /// format.
        /// </summary>
        public static string GetLastLoginTimeString(int lastLoginTime)
        {
            int lastTimeSec = now - lastLoginTime;
            var lastTimeSpan = new TimeSpan(0, 0, lastTimeSec);
            string str = null;
            if (lastTimeSpan.Days >= 1)
            {
                str = FormatScript(Script.COMMON_DAY, (int)lastTimeSpan.TotalDays);
            }
            else if (lastTimeSpan.Hours >= 1)
            {
                str = FormatScript(Script.COMMON_HOUR, (int)lastTimeSpan.TotalHours);
            }
            else if (lastTimeSpan.Minutes >= 1)
            {
                str = FormatScript(Script.COMMON_MINUTE, (int)lastTimeSpan.TotalMinutes);
            }
            else if (lastTimeSpan.Seconds >= 1)
            {
                str = FormatScript(Script.COMMON_SECOND, (int)lastTimeSpan.TotalSeconds);
            }
            else
            {
                str = GetScript(Script.COMMON_NOT_LONG_AGO);
            }
            str = FormatScript(Script.COMMON_LAST_LOGIN_TIME, str);
            return str;
        }

        /// <summary>
        /// Timestamp of the start of the current server-local day: now minus the seconds elapsed
        /// since server midnight. Example: at 03:00:00 server time it is now - 10800, plus 1.
        /// </summary>
        public static int GetResetTime()
        {
            int gap = 0;
            gap = now;
            gap -= GetNowDateTime(DateTimeKind.Server).Hour * 3600 + GetNowDateTime(DateTimeKind.Server).Minute * 60 + GetNowDateTime(DateTimeKind.Server).Second;
            return gap + 1; //1초의 간격을 둔다
        }

        public static bool IsDailyFirst(int timeStamp)
        {
            int start = GetResetTime();
            // timestamp가 기준시간보다 이전에 있을때 true
            return (timeStamp < start);
        }

        /// <summary>
        /// Half-open window: true from start up to, but not including, end.
        /// </summary>
        public static bool InTime(int start, int end)
        {
            int now = TimeUtil.now;
            return start <= now && now < end;
        }

        /// <summary>
        /// Elapsed seconds since timeStamp; negative for a future stamp.
        /// </summary>
        public static TimeSpan GetPostTime(int timeStamp)
        {
            int now = TimeUtil.now;
            int diff = now - timeStamp;
            return TimeSpan.FromSeconds(diff);
        }

        public static string GetPostTimeText(int timeStamp)
        {
            TimeSpan ts = GetPostTime(timeStamp);
            return GetTimeText(ts);
        }

        /// <summary>
        /// Seconds until timeStamp; negative once it has passed.
        /// </summary>
        public static TimeSpan GetRemainingTime(int timeStamp)
        {
            int now = TimeUtil.now;
            int diff = timeStamp - now;
            return TimeSpan.FromSeconds(diff);
        }

        public static string GetRemainingTimeText(int timeStamp)
        {
            TimeSpan ts = GetRemainingTime(timeStamp);
            return GetTimeText(ts);
        }

        /// <summary>
        /// Joins days, hours and minutes with spaces, skipping zero parts and dropping seconds.
        /// Example: 1 day 0 h 5 min gives the day and minute texts. Anything under a minute, or a
        /// negative span, shows as 1 minute.
        /// </summary>
        public static string GetTimeText(TimeSpan timeSpan)
        {
            var sb = new StringBuilder();
            if (timeSpan.Days > 0)
            {
                sb.AppendFormat(GetScript("COMMON_DAY"), timeSpan.Days);
            }
            if (timeSpan.Hours > 0)
            {
                if (sb.Length > 0) sb.Append(' ');
                sb.AppendFormat(GetScript("COMMON_HOUR"), timeSpan.Hours);
            }
            if (timeSpan.Minutes > 0)
            {
                if (sb.Length > 0) sb.Append(' ');
                sb.AppendFormat(GetScript("COMMON_MINUTE"), timeSpan.Minutes);
            }
            if (sb.Length == 0)
            {
                sb.AppendFormat(GetScript("COMMON_MINUTE"), 1);
            }
            return sb.ToString();
        }
    }
}
