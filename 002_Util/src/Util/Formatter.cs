using System;
using System.Linq;

namespace Util
{
    /**
     * @brief 포맷 관리 유틸리티
     * @see 하단 아티클
     * @see http://docs.unity3d.com/ScriptReference/string.Format.html
     * 
     * {<index>[,<alignment>][:<formatString>]}
     * <index>는 array인덱스를 뜻함
     * <alignment>는 앞에 숫자가 붙으면 오른쪽 정렬, 음수가 붙으면 왼쪽 정렬임
     * <formatString>은 처리방식을 뜻함
     * 
     * @for String.Format() 포맷 질의:{0}원, 1000
     * @out String.Format() 포맷 출력:1000원
     * 
     * @for String.Format() 포맷 질의:{0,5}명, 1000
     * @out String.Format() 포맷 출력: 1000명
     * @for String.Format() 포맷 질의:{0,-5}명, 1000
     * @out String.Format() 포맷 출력:1000 명
     * 
     * @for String.Format() 포맷 질의:{0:f1}명, 1000.0
     * @out String.Format() 포맷 출력:1000.0명
     * 
     * @for String.Format() 포맷 질의:{0,5:f1}명, 1000.0
     * @out String.Format() 포맷 출력:1000.0명
     * @for String.Format() 포맷 질의:{0,-5:f1}명, 1000.0
     * @out String.Format() 포맷 출력:1000.0명
     * 
     * @param {C}  통화 기준 표시
     * @param {D}  10진수 (정수에만 적용)
     * @param {E}  지수
     * @param {F}  고정 소수점
     * @param {G}  보통
     * @param {N}  수를 3자리마다 ","로
     * @param {X}  16진수 (정수에만 적용)
     * @param {P}  백분율(*100) + "%"
     * @param {#}  자릿수 표시
     * @param {0}  자릿수 표시
     * @see http://docs.unity3d.com/ScriptReference/String.Format.html
     */
    public abstract class Formatter : UtilBase
    {
        public const string RomanChar_1 = "Ⅰ";
        public const string RomanChar_2 = "Ⅱ";
        public const string RomanChar_3 = "Ⅲ";
        public const string RomanChar_4 = "Ⅳ";
        public const string RomanChar_5 = "Ⅴ";
        public const string RomanChar_6 = "Ⅵ";
        public const string RomanChar_7 = "Ⅶ";
        public const string RomanChar_8 = "Ⅷ";
        public const string RomanChar_9 = "Ⅸ";
        public const string RomanChar_10 = "X";

        /// <summary>
        /// Index 0 is null so IntToRoman falls back to the plain digits for 0; indices 1 to 10 map
        /// directly to their numeral.
        /// </summary>
        public static readonly string[] RomanNumerals = { null, RomanChar_1, RomanChar_2, RomanChar_3, RomanChar_4, RomanChar_5, RomanChar_6, RomanChar_7, RomanChar_8, RomanChar_9, RomanChar_10 };

        private const string IntFormat = "{0:N0}";
        private const string LevelFormat = "Lv. {0}";

        private const string ExpAFormat = "{0}/{1}";
        private const string ExpRFormat = "{0:F0}%";

        /// <summary>
        /// Width 3 right-aligns both numbers with "0" rounding, so 5 and 120 render as "  5/120".
        /// </summary>
        private const string ActionPointFormat = "{0,3:0}/{1,3:0}";
        private const string BattlePointFormat = "{0,3:0}/{1,3:0}";

        private const string CurrencyFormat = "{0:N0}";

        private const string YYMMDDFormat = "{0:D2}{1:D2}{2:D2}";
        private const string YMDHMSFormat = "{0:D4}/{1:D2}/{2:D2} {3:D2}:{4:D2}:{5:D2}";
        private const string MDHMFormat = "{0:D2}/{1:D2} {2:D2}:{3:D2}";
        private const string HMSFormat = "{0:D2}:{1:D2}:{2:D2}";
        private const string MSFormat = "{0:D2}:{1:D2}";
        private const string SFormat = "{0:D2}";

        private const string CardNameWithRareValueFormat = "[ffff00]{0} [ffffff]{1}";
        private const string CardLevelFormat = "Lv.{0}";

        private const string JobFormat = "{0} RANK{1} ({2})";

        private const string CounterFormat = "{0}/{1}";
        private const string StatusFormat = "：{0}";

        /// <summary>
        /// The bracketed hex codes are inline colour tags read by the UI text renderer; "[-]"
        /// closes the colour opened before the current count.
        /// </summary>
        private const string MaterialCardCounterFormat = "([e5c634]{0}[-]/{1})";

        private const string BytesFormat = "{0:N0}bytes";
        private const string KBytesFormat = "{0:N0}KB";
        private const string MBytesFormat = "{0:N0}MB";
        private const string GBytesFormat = "{0:N0}GB";

        /// <summary>
        /// 로마숫자를 리턴
        /// </summary>
        /// <param name="i">0~10</param>
        /// <returns>Roman letter</returns>
        public static string IntToRoman(int i)
        {
            // ElementAtOrDefault returns null for a negative index or one above 10, so any value
            // outside 1..10 is shown with ToString, e.g. 11 gives "11" and -1 gives "-1".
            return RomanNumerals.ElementAtOrDefault(i) ?? i.ToString();
        }

        /// <summary>
        /// 정수 로컬라이징 천단위 표시
        /// </summary>
        public static string Int(int i)
        {
            return string.Format(IntFormat, i);
        }

        /// <summary>
        /// 정수 로컬라이징 천단위 표시
        /// </summary>
        public static string Int(float f)
        {
            // The float overload rounds through the N0 format rather than truncating, so 1234.6 is
            // shown as "1,235".
            return string.Format(IntFormat, f);
        }

        /// <summary>
        /// 레벨 출력
        /// </summary>
        public static string Level(int level)
        {
            return string.Format(LevelFormat, level);
        }

        /// <summary>
        /// 카드 레벨 출력
        /// </summary>
        public static string CardLevel(int level)
        {
            return string.Format(CardLevelFormat, level);
        }

        /// <summary>
        /// 경험치A 출력
        /// </summary>
        public static string ExpA(int currentExp, int nextExp)
        {
            return string.Format(ExpAFormat, currentExp, nextExp);
        }

        /// <summary>
        /// 경험치R 출력
        /// </summary>
        public static string ExpR(float percent)
        {
            return string.Format(ExpRFormat, percent);
        }

        /// <summary>
        /// 돈 출력
        /// </summary>
        public static string Currency(int money)
        {
            return string.Format(CurrencyFormat, money);
        }

        public static string Currency(long money)
        {
            return string.Format(CurrencyFormat, money);
        }

        /// <summary>
        /// 년도월일 출력에 사용됩니다.
        /// </summary>
        public static string YYMMDD(int timeStamp)
        {
            return YYMMDD(TimeUtil.GetServerDateTime(timeStamp));
        }

        /// <summary>
        /// 년도월일 출력에 사용됩니다.
        /// </summary>
        public static string YYMMDD(DateTime dateTime)
        {
            return string.Format(YYMMDDFormat, dateTime.Year, dateTime.Month, dateTime.Day);
        }

        /// <summary>
        /// 년도월일시간분초 출력에 사용됩니다.
        /// </summary>
        public static string YMDHMS(int timeStamp)
        {
            return YMDHMS(TimeUtil.GetServerDateTime(timeStamp));
        }

        /// <summary>
        /// 질문게시판에서 사용중
        /// </summary>
        public static string YMDHMS_Ex(int timeStamp)
        {
            string format = YMDHMS(TimeUtil.GetServerDateTime(timeStamp));
            // Dropping the first two characters turns the four-digit year into two digits, e.g.
            // "2024/01/02 03:04:05" becomes "24/01/02 03:04:05"; this relies on the year always
            // having exactly four digits.
            format = format.Substring(2);
            return format;
        }

        /// <summary>
        /// 년도월일시간분초 출력에 사용됩니다.
        /// </summary>
        public static string YMDHMS(DateTime dateTime)
        {
            return string.Format(YMDHMSFormat, dateTime.Year, dateTime.Month, dateTime.Day, dateTime.Hour, dateTime.Minute, dateTime.Second);
        }

        /// <summary>
        /// 월일시간분 출력에 사용됩니다.
        /// </summary>
        public static string MDHMS(DateTime dateTime)
        {
            // The name says MDHMS but the format has no seconds field, so the output is "MM/DD
            // HH:mm".
            return string.Format(MDHMFormat, dateTime.Month, dateTime.Day, dateTime.Hour, dateTime.Minute);
        }

        /// <summary>
        /// HH:MM:SS 문자열 반환 24:59:59 
        /// </summary>
        public static string HHMMSS(int timeStamp)
        {
            // Hours are not wrapped at 24, so 90061 seconds gives "25:01:01"; negative input
            // yields negative fields.
            return string.Format(HMSFormat, timeStamp / 3600, (timeStamp % 3600) / 60, (timeStamp % 3600) % 60);
        }

        public static string HHMMSS(TimeSpan timeSpan)
        {
            // TotalHours is truncated so durations over a day keep counting hours instead of
            // resetting, e.g. 1 day 2 hours gives "26:00:00".
            return string.Format(HMSFormat, (int)timeSpan.TotalHours, timeSpan.Minutes, timeSpan.Seconds);
        }

        public static string MMSS(int timeStamp)
        {
            return string.Format(MSFormat, timeStamp / 60, timeStamp % 60);
        }

        public static string MMSS(TimeSpan timeSpan)
        {
            // TotalMinutes carries the hours into the minutes field, so 1h 5m 3s gives "65:03".
            return string.Format(MSFormat, (int)timeSpan.TotalMinutes, timeSpan.Seconds);
        }

        public static string SS(int timeStamp)
        {
            return string.Format(SFormat, timeStamp);
        }

        public static string SS(TimeSpan timeSpan)
        {
            return string.Format(SFormat, (int)timeSpan.TotalSeconds);
        }

        /// <summary>
        /// 명칭, 레벨, 경험치 출력에 사용됩니다.
        /// </summary>
        public static string Job(string name, int level, int exp)
        {
            return string.Format(JobFormat, name, level, exp);
        }

        /// <summary>
        /// 체력ap, 전투bp 출력에 사용됩니다.
        /// </summary>
        public static string Counter(int current, int max)
        {
            return string.Format(CounterFormat, current, max);
        }

        public static string Status(int status)
        {
            return string.Format(StatusFormat, status);
        }

        public static string Status(string status)
        {
            return string.Format(StatusFormat, status);
        }

        public static string MaterialCardCounter(int current, int max)
        {
            return string.Format(MaterialCardCounterFormat, current, max);
        }

        /// <summary>
        /// 일부는 마이페이지에 사용됩니다.
        /// </summary>
        public static string PrevConnectTime(int loginTime)
        {
            DateTime dt = TimeUtil.GetServerDateTime(loginTime);
            string str = string.Empty;

            TimeSpan ts = TimeUtil.GetServerNowDateTime() - dt;
            // Anything 30 days or older is capped at a fixed "30" days, and only the single
            // largest nonzero unit is shown.
            if (ts.Days >= 30)
                str += string.Format(GetScript("COMMON_DAY"), "30") + " ";
            else if (ts.Days > 0)
                str += string.Format(GetScript("COMMON_DAY"), ts.Days.ToString()) + " ";
            else if (ts.Hours > 0)
                str += string.Format(GetScript("COMMON_HOUR"), ts.Hours.ToString()) + " ";
            else if (ts.Minutes > 0)
                str += string.Format(GetScript("COMMON_MINUTE"), ts.Minutes.ToString()) + " ";
            else
                str += string.Format(GetScript("COMMON_SECOND"), ts.Seconds.ToString()) + " ";

            // The trailing space added by each branch is trimmed before the text goes into the
            // last-login template.
            str = FormatScript("COMMON_LAST_LOGIN_TIME", str.Trim());
            return str;
        }

        /// <summary>
        /// 가져온 파일 사이즈를 표시한다.
        /// </summary>
        public static string FileSize(long bytes)
        {
            // Each unit is only used once the size exceeds ten of that unit, so figures stay at
            // two or more digits; the shift truncates, e.g. 15 MB plus 900 KB is shown as "15MB".
            if (bytes > 10L*1024*1024*1024) return string.Format(GBytesFormat, bytes >> 30);
            if (bytes > 10*1024*1024) return string.Format(MBytesFormat, bytes >> 20);
            // A value of exactly 10240 bytes still falls through to the bytes format because the
            // comparison is strict.
            if (bytes > 10*1024) return string.Format(KBytesFormat, bytes >> 10);
            return string.Format(BytesFormat, bytes);
        }

        public static bool StringInSymbol(string text)
        {
            return true;
        }
    }

}
