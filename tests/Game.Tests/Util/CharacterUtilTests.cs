using Util;
using Xunit;

namespace Game.Tests
{
	// CharacterUtil: the hero's stats with its equipped cards, the guild's HP buff, the ultimate's unlock, the equip hint.
	public class CharacterUtilTests
	{
		[Fact]
		public void HeroPowerSumsItsOwnStatsAndItsEquippedCards()
		{
			GameFixture.LoadTablesAndUser();
			// As the hero screens show the main hero: base hp 500 and 50 in each attribute, with
			// Strike (earth, atk 50, hp 50) and Smash (fire, atk 60, hp 40) in slots 1 and 2.
			Data.Character hero = CharacterUtil.GetMainCharacter();

			AttrValueSet atk = CharacterUtil.GetTotalAtk(hero);

			Assert.Equal(590, CharacterUtil.GetTotalHp(hero));
			Assert.Equal(100f, atk.earth);
			Assert.Equal(110f, atk.fire);
			Assert.Equal(50f, atk.air);
			Assert.Equal(50f, atk.water);
			Assert.Equal(900, CharacterUtil.GetFightPower(hero));
		}

		[Fact]
		public void GuildGuardiansHpBuffIsFoundInAnyOfItsSkillsEffects()
		{
			GameFixture.LoadTablesAndUser();
			var im = BaseBehaviour.infoManager;
			var dm = BaseBehaviour.dataManager;
			// The guardian's buff skill has attack, defence and then max HP +10% as its third effect.
			using (new TestRows().Load(im.infoSkillMap, "t1/InfoSkill").Load(im.infoSkillEffectMap, "t1/InfoSkillEffect")
				.Load(im.infoGuildGuardianMap, "t1/InfoGuildGuardian").Undo(() => dm.myGuild.Clear()))
			{
				Data.Character hero = CharacterUtil.GetMainCharacter();
				Assert.Equal(590, CharacterUtil.GetTotalHp(hero, 0, 0));

				Assert.True(dm.myGuild.Load(TestRows.Text("t1/Guild")));

				Assert.Equal(10, CharacterUtil.GetGuildBuffHP());
				// As the card slot screens show the HP with a card taken off: 500 + 40 (Smash) + 10%.
				Assert.Equal(594, CharacterUtil.GetTotalHp(hero, 1, 0));
			}
		}

		[Fact]
		public void UltimateIsUnlockedByItsSlotNotByTheCardInIt()
		{
			GameFixture.LoadTablesAndUser();
			// The main hero's ultimate slot (slot 4) is configured but holds no card.
			Assert.True(CharacterUtil.IsUltimateSkillUnlocked(CharacterUtil.GetMainCharacter()));
		}

		[Fact]
		public void EquipHintNeedsAnUnlockedEmptySlotAndAFreeCard()
		{
			GameFixture.LoadTablesAndUser();
			// Slots 1 and 2 are full, slots 3 and 4 unlock at levels 10 and 20; Fire Bolt is free.
			Data.Character hero = BaseBehaviour.dataManager.myCharacterMap[1];
			int level = hero.level;
			try
			{
				Assert.False(CharacterUtil.CanEquipCard(hero.uhsn));

				hero.level = 10;
				Assert.True(CharacterUtil.CanEquipCard(hero.uhsn));
				Assert.False(CharacterUtil.CanEquipCard(9999));
			}
			finally
			{
				hero.level = level;
			}
		}
	}
}
