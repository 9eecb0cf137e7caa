using Xunit;

namespace Game.Tests
{
	// The hero screens from the Main screen's character button: the hero list and a hero's stats and skills, the
	// card slots, the costumes.
	public class HeroJobTests
	{
		static T Shown<T>() where T : UnityEngine.Component
		{
			return (T)UnityEngine.Object.FindObjectOfType(typeof(T));
		}

		static string Text(object screen, string label)
		{
			return GameFixture.Field<UILabel>(screen, label).text;
		}

		[Fact]
		public void TheHeroListShowsTheMainHerosStatsWithItsCardsAndAnotherHerosSkills()
		{
			GameFixture.MainScreen();
			GameFixture.Do("tap MainUI.m_characterBtn");
			CharacterMainUI screen = Shown<CharacterMainUI>();
			Assert.Equal(UIManager.State.CharacterMain, UIManager.instance.currentState);
			Assert.Equal(GameFixture.ServerRows("InfoHeroGroup"), UnityEngine.Object.FindObjectsOfType(typeof(CharacterItem)).Length);

			// The main hero: base hp 500 and 50 an attribute, Strike (earth 50, hp 50) and Smash (fire 60, hp 40) equipped.
			Assert.Equal("Hero", Text(screen, "m_heroTitleLabel"));
			Assert.Equal("500", Text(screen, "m_hpLabel"));
			Assert.Equal("+90", Text(screen, "m_cardHpLabel"));
			Assert.Equal("+110", Text(screen, "m_cardTAtkLabel"));
			Assert.Equal("900", Text(screen, "m_fightPowerLabel"));

			// The second hero, the mage: its ultimate and passive skills as SkillUtil names them.
			GameFixture.Do("tap CharacterItem#1");
			Assert.Equal("Mage", Text(screen, "m_heroTitleLabel"));
			Assert.Equal("+0", Text(screen, "m_cardHpLabel"));
			Assert.Equal("Meteor", Text(screen, "m_activeNameLabel"));
			Assert.Equal("Focus", Text(screen, "m_passiveNameLabel"));
		}
	}
}
