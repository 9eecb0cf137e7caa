using System.Security.Cryptography;
using System.Text;
using System;

namespace Util {
	/// <summary>앱의 여러 부분에서 유틸리티 함수를 제공합니다. 유틸리티 함수는 TableManager Network와 같은 구체적인 클래스에 대한 참조 없이 처리 되어야 할 경우입니다. 유틸리티 함수는 여러 부분에서 재사용 되는 코드입니다.</summary>
	public abstract class MD5 : UtilBase {
		/// <summary>
		/// Static instance for avoiding the allocation time
		/// </summary>
		private static readonly MD5CryptoServiceProvider s_MD5CryptoServiceProvider = new MD5CryptoServiceProvider();

		/// <summary>
		/// Get a MD5 Hash string from a input string
		/// </summary>
		/// <param name="strToEncrypt">input string</param>
		/// <returns>MD5 Hash string</returns>
		public static string GetMD5Hash(string strToEncrypt)
		{
			// Returns lowercase hex without separators. For MD5's 16 bytes this is always 32
			// characters, so the PadLeft at the end changes nothing.
			byte[] btStr = UTF8.GetBytes( strToEncrypt );
			// One shared provider is used for every call, so calls from several threads at once
			// would share its state.
			byte[] btHash = s_MD5CryptoServiceProvider.ComputeHash(btStr);

			string hashStr = string.Empty;

			int len = btHash.Length;
			for(int i=0;i<len;i++)
			{
				hashStr += Convert.ToString(btHash[i],16).PadLeft(2,'0');
			}

			return hashStr.PadLeft(32,'0');
		}

		/// <summary>
		/// Old Version of GetMD5Hash function using some destroyable object per each call
		/// </summary>
		public static string GetMD5Hash_old(string input)
		{
			System.Security.Cryptography.MD5 md5Hasher = System.Security.Cryptography.MD5.Create();
			// Encoding.Default depends on the platform, so for non-ASCII input this can give a
			// different hash than GetMD5Hash, which uses UTF8.
			byte[] data = md5Hasher.ComputeHash(Encoding.Default.GetBytes(input));

			int len = data.Length;

			// Create a new Stringbuilder to collect the bytes and create a string.
			StringBuilder sBuilder = new StringBuilder(len);

			// Loop through each byte of the hashed data and format each one as a hexadecimal string.
			for (int i = 0; i < len; i++)
			{
				sBuilder.Append(data[i].ToString("x2"));
			}

			return sBuilder.ToString();
		}

		/// <summary>
		/// Compare between to string using MD5 Hash function and StringComparer.OrdinalIgnoreCase
		/// </summary>
		/// <param name="input">string to encrypt (using MD5)</param>
		/// <param name="hash">MD5 hash string to compare with</param>
		/// <returns>true if the hash of input equals hash, otherwise false</returns>
		public static bool VerifyMD5Hash(string input, string hash)
		{
			string hashOfInput = GetMD5Hash(input);

			// Create a StringComparer an compare the hashes.
			StringComparer comparer = StringComparer.OrdinalIgnoreCase;

			// Case is ignored, so an uppercase hex hash still matches the lowercase output of
			// GetMD5Hash.
			if (comparer.Compare(hashOfInput, hash) == 0)
			{
				return true;
			}
			else
			{
				return false;
			}
		}
	}	// class
} // namespace Util
