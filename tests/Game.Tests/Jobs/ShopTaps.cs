using System.Linq;
using UnityEngine;

namespace Game.Tests
{
	// What the shop's jobs show: the text of the message popup or the question popup in front.
	static class ShopTaps
	{
		public static string Message()
		{
			CommonOkPopup popup = GameFixture.OkPopups().LastOrDefault();
			return popup != null ? GameFixture.Field<UILabel>(popup, "m_textLabel").text : null;
		}

		public static string Question()
		{
			CommonYesNoPopup popup = Object.FindObjectsOfType(typeof(CommonYesNoPopup)).OfType<CommonYesNoPopup>().LastOrDefault();
			return popup != null ? GameFixture.Field<UILabel>(popup, "m_textLabel").text : null;
		}
	}
}
