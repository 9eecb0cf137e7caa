/*
 * Splits a precomposed Hangul syllable into its initial consonant, vowel and final consonant using
 * the Unicode layout, where each syllable code is 44032 + (lead × 21 + vowel) × 28 + tail. It then
 * uses the final consonant of a string's last character to pick the matching Korean particle. The
 * Get* particle methods return an empty string unless gameManager reports the language code "ko",
 * and the Add* methods append that result to the input.
 */
using Data;
using Enum;
using Info;
using UnityEngine;

namespace Util
{
	public class HangleUtil : UtilBase
	{
		/// <summary>
		/// Lead and Vowel values sit one above the Unicode index so that 0 stays None, which is why
		/// GetLead and GetVowel add 1.
		/// </summary>
		public enum Lead
		{
			
			None,
			
			G,
			
			GG,
			
			N,
			
			D,
			
			DD,
			
			R,
			
			M,
			
			B,
			
			BB,
			
			S,
			
			SS,
			
			O,
			
			J,
			
			JJ,
			
			C,
			
			K,
			
			T,
			
			P,
			
			H
		}

		
		
		public enum Vowel
		{
			
			None,
			
			A,
			
			AE,
			
			YA,
			
			YAE,
			
			EO,
			
			E,
			
			YEO,
			
			YE,
			
			O,
			
			WA,
			
			WAE,
			
			OE,
			
			YO,
			
			U,
			
			WEO,
			
			WE,
			
			WI,
			
			YU,
			
			EU,
			
			YI,
			
			I
		}

		
		
		public enum Tail
		{
			
			None,
			
			G,
			
			GG,
			
			GS,
			
			N,
			
			NJ,
			
			NH,
			
			D,
			
			L,
			
			LG,
			
			LM,
			
			LB,
			
			LS,
			
			LT,
			
			LP,
			
			LH,
			
			M,
			
			B,
			
			BS,
			
			S,
			
			SS,
			
			NG,
			
			J,
			
			C,
			
			K,
			
			T,
			
			P,
			
			H
		}

		
		/// <summary>
		/// The offset mod 28 is the final-consonant index, and index 0 (no final) maps straight to
		/// None. Example: '한' is 54620, offset 10588, 10588 % 28 = 4, giving Tail.N. Results are
		/// meaningful only for characters in the Hangul syllable block.
		/// </summary>
		public static HangleUtil.Tail GetTail(char c)
		{
			int num = (int)c;
			int num2 = (num - 44032) % 28;
			return (HangleUtil.Tail)num2;
		}

		
		public static HangleUtil.Vowel GetVowel(char c)
		{
			int num = (int)c;
			int num2 = (num - 44032) % 28;
			// Subtracting the tail and taking the offset mod 588 (21 vowels × 28 tails) leaves
			// vowel × 28. For '한' that is 0, so the result is 1, Vowel.A.
			int num3 = 1 + (num - 44032 - num2) % 588 / 28;
			return (HangleUtil.Vowel)num3;
		}

		
		public static HangleUtil.Lead GetLead(char c)
		{
			int num = (int)c;
			// For '한', 10588 / 588 = 18, so the result is 19, Lead.H.
			int num2 = 1 + (num - 44032) / 588;
			return (HangleUtil.Lead)num2;
		}

		
		public static char GetLastChar(string s)
		{
			if (string.IsNullOrEmpty(s))
			{
				return '\0';
			}
			return s[s.Length - 1];
		}

		
		public static HangleUtil.Tail GetTail(string s)
		{
			char lastChar = HangleUtil.GetLastChar(s);
			return HangleUtil.GetTail(lastChar);
		}

		
		public static bool CheckEuRo(string s)
		{
			HangleUtil.Tail tail = HangleUtil.GetTail(s);
			// A final ㄹ takes 로 like a syllable with no final, so both None and L choose the short
			// form.
			return tail != HangleUtil.Tail.None && tail != HangleUtil.Tail.L;
		}

		
		public static bool CheckEuL(string s)
		{
			HangleUtil.Tail tail = HangleUtil.GetTail(s);
			return tail != HangleUtil.Tail.None;
		}

		
		public static bool CheckI(string s)
		{
			HangleUtil.Tail tail = HangleUtil.GetTail(s);
			return tail != HangleUtil.Tail.None;
		}

		
		public static string AddEuL(string s)
		{
			return s + HangleUtil.GetEuL(s);
		}

		
		public static string GetEuL(string s)
		{
			if (HangleUtil.gameManager.getLangCode(false) != "ko")
			{
				return string.Empty;
			}
			if (HangleUtil.CheckEuL(s))
			{
				return "을";
			}
			return "를";
		}

		
		public static string AddEuRo(string s)
		{
			return s + HangleUtil.GetEuRo(s);
		}

		
		public static string GetEuRo(string s)
		{
			if (HangleUtil.gameManager.getLangCode(false) != "ko")
			{
				return string.Empty;
			}
			if (HangleUtil.CheckEuRo(s))
			{
				return "으로";
			}
			return "로";
		}

		
		public static string AddIGa(string s)
		{
			return s + HangleUtil.GetIGa(s);
		}

		
		public static string GetIGa(string s)
		{
			if (HangleUtil.gameManager.getLangCode(false) != "ko")
			{
				return string.Empty;
			}
			if (HangleUtil.CheckI(s))
			{
				return "이";
			}
			return "가";
		}

		
		public static string AddEunNun(string s)
		{
			return s + HangleUtil.GetEunNun(s);
		}

		
		public static string GetEunNun(string s)
		{
			if (HangleUtil.gameManager.getLangCode(false) != "ko")
			{
				return string.Empty;
			}
			if (HangleUtil.CheckI(s))
			{
				return "은";
			}
			return "는";
		}
	}
}
