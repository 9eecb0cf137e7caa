/*
 * Round-trips a skill row and a hero row through Store and Parse and checks that each enum, secure
 * number and growth list comes back as the loaded row gave it. Then merges one mail map into
 * another: a row already held is updated in place, a row the answer lacks is kept, and a new row
 * is added.
 */
using Battle;
using Data;
using Enum;
using Info;
using Xunit;

namespace Game.Tests
{
	// Records whose numbers sit in SecureInt/SecureFloat behind int and enum properties, and user-data maps merged
	// with the maps an answer brings.
	public class TableRecordTests
	{
		[Fact]
		public void SecureNumbersAndEnumsHoldWhatTheRowSaysThroughStoreAndLoad()
		{
			var skills = new InfoSkillMap();
			Assert.True(skills.Load("[{\"sn\":9,\"skillType\":2,\"skillTarget\":4,\"active_condition\":3,\"active_condition_value\":30,"
				+ "\"skillCat\":1,\"minDamageRate\":1.5,\"skillEffectSN2\":77,\"cooldown_growth\":\"4,3\",\"start_cooldown_growth\":\"1\"}]"));
			// Store writes the loaded row back out and Parse reads it as a fresh record, so each
			// assert below covers both directions.
			InfoSkill skill = InfoSkill.Parse(skills[9].Store());

			Assert.Equal(SkillType.Smash, skill.skillType);
			Assert.Equal(SkillTargetType.AllEnemy, skill.skillTarget);
			Assert.Equal(SkillActiveCondition.HpRateMin, skill.active_condition);
			Assert.Equal(30, skill.active_condition_value);
			Assert.Equal(CardSkillCategory.Offense, skill.skillCat);
			Assert.Equal(1.5f, skill.minDamageRate);
			Assert.Equal(77, skill.skillEffectSN2);
			// "4,3" gives 4 at level 1 and 3 at level 2.
			Assert.Equal(3, skill.cooldown_growth.GetAt(2));

			var heroes = new InfoHero2Map();
			Assert.True(heroes.Load("[{\"ihsn\":5,\"ihgsn\":2,\"slot_num\":3,\"soulstone_unlock_type\":4,\"gold_unlock_type\":9,\"bg_power\":0.5,\"add_atk_water\":12}]"));
			InfoHero2 hero = InfoHero2.Parse(heroes[5].Store());

			Assert.Equal(2, hero.ihgsn);
			Assert.Equal(3, hero.slot_num);
			Assert.Equal(UnlockType.Level, hero.soulstone_unlock_type);
			// 9 is checked through an int cast, not against a named member.
			Assert.Equal(9, (int)hero.gold_unlock_type);
			Assert.Equal(0.5f, hero.bg_power);
			Assert.Equal(12, hero.add_atk_water);
		}

		[Fact]
		public void MailFromAnAnswerMergesIntoTheMailbox()
		{
			var mailbox = new Mail2Map();
			Assert.True(mailbox.Load("{\"a\":{\"msn\":1,\"rstr\":\"old\"},\"b\":{\"msn\":2,\"rstr\":\"kept\"}}"));
			Mail2 held = mailbox[1];
			var answer = new Mail2Map();
			Assert.True(answer.Load("{\"a\":{\"msn\":1,\"rstr\":\"read\"},\"c\":{\"msn\":3,\"rstr\":\"new\"}}"));

			Assert.True(mailbox.CopyFrom(answer));

			Assert.Equal(3, mailbox.Count);
			// Same shows the object held before the merge was updated rather than replaced, so a
			// reference taken earlier sees the new text.
			Assert.Same(held, mailbox[1]);
			Assert.Equal("read", held.rstr);
			Assert.Equal("kept", mailbox[2].rstr);
			Assert.Equal("new", mailbox[3].rstr);
		}
	}
}
