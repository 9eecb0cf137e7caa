/*
 * Checks that GetUIColor gives each of the four elements its own UI colour from ColorUtil and
 * gives white to any other value.
 */
using UnityEngine;
using Util;
using Xunit;

namespace Game.Tests
{
	// ColorUtil: the colour of a guardian's element ring in the battle screen.
	public class ColorUtilTests
	{
		[Fact]
		public void EachElementRingTakesItsElementsColourAndOthersStayWhite()
		{
			Assert.Equal(ColorUtil.EarthInUI, ColorUtil.GetUIColor(AttrType.Earth));
			Assert.Equal(ColorUtil.FireInUI, ColorUtil.GetUIColor(AttrType.Fire));
			Assert.Equal(ColorUtil.AirInUI, ColorUtil.GetUIColor(AttrType.Air));
			Assert.Equal(ColorUtil.WaterInUI, ColorUtil.GetUIColor(AttrType.Water));
			// All and None are not one element each, so both take the white fallback.
			Assert.Equal(Color.white, ColorUtil.GetUIColor(AttrType.All));
			Assert.Equal(Color.white, ColorUtil.GetUIColor(AttrType.None));
		}
	}
}
