using Xunit;

namespace Game.Tests
{
	// Util.MD5: the lowercase hex digest of a string's UTF-8 bytes, and its case-blind check.
	public class MD5Tests
	{
		[Fact]
		public void HashIsLowercaseHexOfTheUtf8BytesAndVerifiesIgnoringCase()
		{
			Assert.Equal("900150983cd24fb0d6963f7d28e17f72", Util.MD5.GetMD5Hash("abc"));
			Assert.True(Util.MD5.VerifyMD5Hash("abc", "900150983CD24FB0D6963F7D28E17F72"));
			Assert.False(Util.MD5.VerifyMD5Hash("abd", "900150983cd24fb0d6963f7d28e17f72"));
		}
	}
}
