using Util;
using Xunit;

namespace Game.Tests
{
	// StringUtil: the particle chosen after a level number, and the Base64 form of saved names and table names.
	public class StringUtilTests
	{
		[Fact]
		public void LevelNumbersWhoseKoreanReadingEndsInAConsonantTakeTheOtherParticle()
		{
			// 영 일 삼 육 칠 팔 십 end in a consonant; 이 사 오 구 do not.
			int[] withConsonant = { 0, 1, 3, 6, 7, 8, 10 };
			int[] withoutConsonant = { 2, 4, 5, 9 };

			Assert.All(withConsonant, level => Assert.True(StringUtil.HasFinalConsonant(level)));
			Assert.All(withoutConsonant, level => Assert.False(StringUtil.HasFinalConsonant(level)));
		}

		[Fact]
		public void TextRoundTripsThroughBase64AndTextNotInBase64IsKept()
		{
			string encoded = "게스트 guest".ToBase64String();

			Assert.Equal("6rKM7Iqk7Yq4IGd1ZXN0", encoded);
			Assert.Equal("게스트 guest", encoded.FromBase64String());
			// A value saved before it was encoded reads back as it is.
			Assert.Equal("guest#1", "guest#1".FromBase64String());
		}
	}
}
