using Info;
using Xunit;

namespace Game.Tests
{
	// GrowthValue: a skill effect's per-level numbers, read at the skill's level as the battle reads them.
	public class GrowthValueTests
	{
		[Fact]
		public void EffectNumbersAreTakenAtTheSkillLevelAndHeldAtTheEnds()
		{
			var effects = new InfoSkillEffectMap();
			Assert.True(effects.Load("[{\"sn\":1,\"effect_value_growth\":\"10, 20,x,40\",\"activate_ratio_growth\":100}]"));
			InfoSkillEffect effect = effects[1];

			Assert.Equal(10, effect.effect_value_growth.GetAt(1));
			Assert.Equal(20, effect.effect_value_growth.GetAt(2));
			Assert.Equal(0, effect.effect_value_growth.GetAt(3));
			Assert.Equal(40, effect.effect_value_growth.GetAt(4));
			// Levels below the first or past the last take the nearest level's number.
			Assert.Equal(10, effect.effect_value_growth.GetAt(0));
			Assert.Equal(40, effect.effect_value_growth.GetAt(9));
			Assert.Equal(100, effect.activate_ratio_growth.GetAt(5));
			// A number the row does not give is 0 at every level.
			Assert.Equal(0, effect.effect_ratio_growth.GetAt(2));
		}
	}
}
