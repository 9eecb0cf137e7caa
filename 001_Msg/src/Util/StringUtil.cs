/*
 * String helpers: find the first non-empty line, Base64-wrap UTF-8 text while returning the input
 * unchanged on failure, test an int against a fixed set of HangleTail values, and keep only ASCII
 * letters, digits, spaces and periods.
 */
using System;
using System.Text;
using System.Text.RegularExpressions;
using UnityEngine;

namespace Util
{
	public static class StringUtil
	{
		public enum HangleTail
		{
			G = 0,
			GG = 1,
			GS = 2,
			N = 3,
			NJ = 4,
			NH = 5,
			D = 6,
			L = 7,
			LG = 8,
			LM = 9,
			LB = 10,
			LS = 11,
			LT = 12,
			LP = 13,
			LH = 14,
			M = 15,
			B = 16,
			BS = 17,
			S = 18,
			SS = 19,
			NG = 20,
			J = 21,
			C = 22,
			K = 23,
			T = 24,
			P = 25,
			H = 26
		}

		/// <summary>
		/// 비어 있지 않은 첫줄을 구한다, 구분자는 \r 또는 \n
		/// </summary>
		public static string GetFirstLine(string str)
		{
			if (string.IsNullOrEmpty(str) == true)
				return str;

			string result = string.Empty;
			// Splitting on \r and \n separately leaves empty pieces for each \r\n, and these are
			// skipped: "\r\n\r\nabc\r\ndef" gives "abc", and all-blank input gives an empty
			// string.
			string[] split = str.Split('\r', '\n');
			foreach (var text in split)
			{
				if (string.IsNullOrEmpty(text) == false)
				{
					result = text;
					break;
				}//if
			}//foreach
			return result;
		}

		public static string ToBase64String(this string source)
		{
			string result;
			try
			{
				byte[] uniBytes = Encoding.UTF8.GetBytes(source);
				result = Convert.ToBase64String(uniBytes);
			}
			catch (Exception)
			{
				// Any exception, such as a null source, returns the source unchanged.
				result = source;
			}

			return result;
		}

		public static string FromBase64String(this string to)
		{
			string result;
			try
			{
				byte[] result_encode = Convert.FromBase64String(to);
				result = Encoding.UTF8.GetString(result_encode);
			}
			catch (Exception)
			{
				// Input that is not valid Base64 comes back unchanged, so callers can't tell it
				// from decoded text; "aGk=" decodes to "hi".
				result = to;
			}
			return result;
		}

		public static bool HasFinalConsonant(int i)
		{
			// True only for G, GG, N, D, L, LG and LB (0, 1, 3, 6, 7, 8, 10); every other int,
			// out-of-range values included, gives false.
			switch (i)
			{
			case (int)HangleTail.G:
			case (int)HangleTail.GG:
			case (int)HangleTail.N:
			case (int)HangleTail.D:
			case (int)HangleTail.L:
			case (int)HangleTail.LG:
			case (int)HangleTail.LB:
				return true;
			default:
				return false;
			}
		}

		public static string RemoveCtrlChar(string source)
		{
			// Removes every character except ASCII letters, digits, space and period, so "a-b_c.1"
			// becomes "abc.1"; inside the class the period is literal.
			var result = System.Text.RegularExpressions.Regex.Replace(source, @"[^a-zA-Z0-9 .]", string.Empty, System.Text.RegularExpressions.RegexOptions.Singleline);

			return result;
		}
	}
}
