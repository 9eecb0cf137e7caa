using Xunit;

namespace Game.Tests
{
	// The gacha from the Main screen: a single soulstone draw and a friend-point bundle, the cards received into
	// the user's cards.
	public class GachaJobTests
	{
		[Fact]
		public void ASoulstoneDrawPaysAndAddsOneCard()
		{
			GameFixture.MainScreen();
			GameFixture.Do("tap MainUI.m_gachaBtn");
			GameFixture.Do("tap GachaMainUI.m_cashGachaBtn");
			string report = GameFixture.Do("tap GachaConfirmPopup.m_okBtn");

			Assert.Equal(70, DataManager.instance.myUser.cash);
			Assert.True(DataManager.instance.myCardMap.ContainsKey(101));
			Assert.Contains("Card_CardResult", report);
			Assert.NotNull(UnityEngine.Object.FindObjectOfType(typeof(GachaResultUI)));
		}

		[Fact]
		public void AFriendPointDrawTakesAsManyCardsAsThePointsBuyAndShowsThemOneByOne()
		{
			GameFixture.MainScreen();
			GameFixture.Do("tap MainUI.m_gachaBtn");
			GameFixture.Do("tap GachaMainUI.m_fpGachaBtn");

			Assert.Equal(0, DataManager.instance.myUser.fp);
			Assert.True(DataManager.instance.myCardMap.ContainsKey(102));
			Assert.True(DataManager.instance.myCardMap.ContainsKey(103));
			Assert.NotNull(UnityEngine.Object.FindObjectOfType(typeof(GachaBundleResultUI)));
		}

		[Fact]
		public void TheFriendPointResultDrawsAgainFromTheFriendPointGacha()
		{
			GameFixture.MainScreen();
			DataManager.instance.myUser.fp = 200;
			GameFixture.Do("tap MainUI.m_gachaBtn");
			GameFixture.Do("tap GachaMainUI.m_fpGachaBtn");
			Assert.True(DataManager.instance.myCardMap.ContainsKey(104));

			string report = GameFixture.Do("tap GachaResultUI.m_fpGachaBtn");

			// The second draw's card is a new one (the server's next serial), beside the first.
			Assert.DoesNotContain("Gacha_GachaConfirm", report);
			Assert.True(DataManager.instance.myCardMap.ContainsKey(104));
			Assert.True(DataManager.instance.myCardMap.ContainsKey(105));
			Assert.Equal(100, DataManager.instance.myUser.cash);
		}
	}
}
