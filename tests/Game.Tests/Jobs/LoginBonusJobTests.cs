using System.Linq;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	// What the Main screen shows after the login: the login bonus of a bonus day (the guest account "bonus", whose
	// login answer carries ilbsn) and the day's buff (the banner, its popup and the card composition's, on a Monday).
	public class LoginBonusJobTests
	{
		// A fresh start whose server stand-in's clock is the given day of January 2024 (the 7th a Sunday), logged in;
		// the clock is put back when the returned value is disposed.
		static ServerStartTime GuestLoginOn(int day)
		{
			ServerStartTime clock = new ServerStartTime(2024, 1, day, 12, 0);
			GameFixture.FirstScene();
			GameFixture.OpenFirstScreen();
			GameFixture.GuestLogin();
			return clock;
		}

		static GameObject BuffBanner()
		{
			DailyBuffMainBanner banner = (DailyBuffMainBanner)Object.FindObjectOfType(typeof(DailyBuffMainBanner));
			return GameFixture.Field<GameObject>(banner, "m_bannerObj");
		}

		[Fact]
		public void ABonusDaysLoginShowsTheMonthsRewardsWithTheDaysReached()
		{
			// The device's guest account (the platform SDK stand-in keeps it) is the bonus user's.
			GameFixture.GuestLogin("bonus");

			LoginBonusPopup popup = (LoginBonusPopup)Object.FindObjectOfType(typeof(LoginBonusPopup));
			Assert.NotNull(popup);
			Assert.Equal("Monthly login bonus", GameFixture.Field<UILabel>(popup, "m_titleLabel").text);
			Assert.Equal("You have logged in on 3 days this month.", GameFixture.Field<UILabel>(popup, "m_helpLabel").text);
			// One item a day of the bonus's group, in calendar order; the days up to the third are stamped.
			LoginBonusItem[] days = Object.FindObjectsOfType(typeof(LoginBonusItem)).OfType<LoginBonusItem>().ToArray();
			Assert.Equal(new[] { "Day 1", "Day 2", "Day 3", "Day 4" }, days.Select(d => GameFixture.Field<UILabel>(d, "m_dateLabel").text));
			Assert.Equal(new[] { true, true, true, false }, days.Select(d => GameFixture.Field<TweenScale>(d, "m_completeStamp").gameObject.activeSelf));
			Assert.Equal("x1,000", GameFixture.Field<UILabel>(days[0], "m_cntLabel").text);

			GameFixture.Do("tap LoginBonusPopup.m_closeBtn");
			Assert.Equal(0, PopupManager.instance.popupCount);
		}

		[Fact]
		public void TheDaysBuffBannerOpensTheDaysBuffs()
		{
			// A Monday: the earth day's buffs (InfoWeekBuff and InfoWeekBuffDetail, weekday 1).
			using (GuestLoginOn(8))
			{
				Assert.True(BuffBanner().activeSelf);
				DailyBuffMainBanner banner = (DailyBuffMainBanner)Object.FindObjectOfType(typeof(DailyBuffMainBanner));
				Assert.Equal("Earth day", GameFixture.Field<UILabel>(banner, "m_titleLabel").text);

				GameFixture.Do("tap DailyBuffMainBanner");

				DailyBuffPopup popup = (DailyBuffPopup)Object.FindObjectOfType(typeof(DailyBuffPopup));
				Assert.Equal("Earth day", GameFixture.Field<UILabel>(popup, "m_titleLabel").text);
				UIGrid grid = GameFixture.Field<UIGrid>(popup, "m_itemGrid");
				Assert.Equal(new[] { "Earth cards' experience +50%", "Earth dungeon's rewards +20%" },
					grid.GetComponentsInChildren<UILabel>().Select(label => label.text));

				GameFixture.Do("tap DailyBuffPopup.m_okBtn");
				Assert.Equal(0, PopupManager.instance.popupCount);

				// The card composition shows the day's card buff too.
				GameFixture.Do("tap MainUI.m_cardCompositionBtn");
				DailyBuffBanner compositionBuff = (DailyBuffBanner)Object.FindObjectOfType(typeof(DailyBuffBanner));
				Assert.Equal("Earth day: earth cards gain more experience", GameFixture.Field<UILabel>(compositionBuff, "m_buffLabel").text);
			}
		}

		[Fact]
		public void OnASundayTheMainScreenShowsNoBuff()
		{
			// Sunday's row (weekday 0) is the guardian's, which the Main screen's banner does not show.
			using (GuestLoginOn(7))
			{
				Assert.False(BuffBanner().activeSelf);
			}
		}
	}
}
