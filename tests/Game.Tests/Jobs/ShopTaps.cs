using System.Linq;
using UnityEngine;

namespace Game.Tests
{
	// The start of the stamina jobs, and what the shop's jobs show: the text of the message popup or the question
	// popup in front.
	static class ShopTaps
	{
		// The Main screen, the player's stamina spent down to the given points just now.
		public static void MainScreenWithStamina(int stamina)
		{
			GameFixture.MainScreen();
			DataManager.instance.myUser.stamina = stamina;
			DataManager.instance.myUser.last_stamina_time = Util.TimeUtil.now;
		}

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
