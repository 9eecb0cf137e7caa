/*
 * Tests HangleUtil's Korean particles, whose form depends on whether the name's last syllable ends
 * in a consonant. Each test sets the language code to Korean and restores the previous code in
 * finally, so later tests keep their own.
 */
using Util;
using Xunit;

namespace Game.Tests
{
	// HangleUtil: Korean particles after a name, picked by the final consonant of its last syllable.
	public class HangleUtilTests
	{
		[Fact]
		public void ParticleFollowsTheLastSyllablesFinalConsonantInKorean()
		{
			string lang = UtilBase.gameManager.getLangCode(false);
			try
			{
				UtilBase.gameManager.setLangCode("ko");

				Assert.Equal("사과를", HangleUtil.AddEuL("사과"));
				Assert.Equal("검을", HangleUtil.AddEuL("검"));
				Assert.Equal("용사가", HangleUtil.AddIGa("용사"));
				Assert.Equal("용병이", HangleUtil.AddIGa("용병"));
				Assert.Equal("검은", "검" + HangleUtil.GetEunNun("검"));
				Assert.Equal("사과는", "사과" + HangleUtil.GetEunNun("사과"));
			}
			finally
			{
				UtilBase.gameManager.setLangCode(lang);
			}
		}

		[Fact]
		public void EuRoTakesTheShortFormAfterRieulAndNoParticleOutsideKorean()
		{
			string lang = UtilBase.gameManager.getLangCode(false);
			try
			{
				UtilBase.gameManager.setLangCode("ko");
				// 집 ends in a consonant and takes 으로. 서울 ends in ㄹ and, like the vowel-final 바다,
				// takes only 로.
				Assert.Equal("집으로", HangleUtil.AddEuRo("집"));
				Assert.Equal("서울로", HangleUtil.AddEuRo("서울"));
				Assert.Equal("바다로", HangleUtil.AddEuRo("바다"));

				// Outside Korean the name comes back unchanged, and GetEuRo returns an empty
				// string.
				UtilBase.gameManager.setLangCode("en");
				Assert.Equal("Sword", HangleUtil.AddEuL("Sword"));
				Assert.Equal(string.Empty, HangleUtil.GetEuRo("집"));
			}
			finally
			{
				UtilBase.gameManager.setLangCode(lang);
			}
		}
	}
}
