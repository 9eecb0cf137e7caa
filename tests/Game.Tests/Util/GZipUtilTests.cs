/*
 * Checks GZipUtil against the framework's own GZipStream. Gzip and Gunzip build and read gzip +
 * Base64 on their own, so a round trip through the helper alone could not hide a format mismatch.
 * The failure cases show that Decompress gives null for bad input.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Text;
using Util;
using Xunit;

namespace Game.Tests
{
	// GZipUtil: tables and the language script arrive from the server as gzip + Base64 and are read
	// with Decompress; the battle history goes to the server through Compress.
	public class GZipUtilTests
	{
		/// <summary>
		/// Non-ASCII text tests the UTF-8 encoding on both sides.
		/// </summary>
		const string Text = "[{\"sn\":1,\"name\":\"용사\"}]";

		[Fact]
		public void ServerDataIsReadAndBattleHistoryIsSentAsGzipBase64()
		{
			Assert.Equal(Text, GZipUtil.Decompress(Gzip(Text)));
			Assert.Equal(Text, Gunzip(GZipUtil.Compress(Text)));
		}

		[Fact]
		public void DecompressKeepsEveryCharacterAndGivesNullForBadInput()
		{
			// An embedded NUL must survive the round trip.
			string text = "a\0b";

			Assert.Equal(text, GZipUtil.Decompress(GZipUtil.Compress(text)));
			Assert.Null(GZipUtil.Decompress("not base64!"));
			// Valid Base64 whose bytes are not gzip also gives null.
			Assert.Null(GZipUtil.Decompress(Convert.ToBase64String(Encoding.UTF8.GetBytes("plain"))));
			Assert.Null(GZipUtil.Decompress(string.Empty));
		}

		static string Gzip(string text)
		{
			var output = new MemoryStream();
			using (var zip = new GZipStream(output, CompressionMode.Compress))
			{
				byte[] bytes = Encoding.UTF8.GetBytes(text);
				zip.Write(bytes, 0, bytes.Length);
			}
			return Convert.ToBase64String(output.ToArray());
		}

		static string Gunzip(string base64)
		{
			using (var zip = new GZipStream(new MemoryStream(Convert.FromBase64String(base64)), CompressionMode.Decompress))
			using (var reader = new StreamReader(zip, Encoding.UTF8))
			{
				return reader.ReadToEnd();
			}
		}
	}
}
