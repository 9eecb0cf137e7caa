/*
 * Drives GameManager's two start checks against the shared test server. Each case first stores a
 * chosen CDS address or GVS base folder with FirstScene, runs the check with a callback that
 * records its result, and steps frames until that callback fires. It then reads the single OK
 * popup the check leaves. RestoreSettings runs in finally, because FirstScene changes the saved
 * settings that later tests start from.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	// The checks the Intro runs before it loads the game data: the server settings (CDS) and the game version (GVS).
	public class GameManagerTests
	{
		[Fact]
		public void ACdsAnswerThatIsAnErrorOrNoXmlStopsTheStartAndKeepsTheServers()
		{
			try
			{
				foreach (string answer in new[] { "error.xml", "not-xml.xml" })
				{
					// A fresh first scene for each answer file, so one pass's popup and server
					// addresses do not carry into the next pass.
					GameFixture.FirstScene(DataManager.SavedCdsUrlKey, "http://127.0.0.1:" + GameFixture.TestServer() + "/cdn/cds/" + answer);
					// Both base URLs are read before the check, so the test can show that a failed
					// CDS answer leaves them unchanged.
					string gameServer = DataManager.instance.baseUrl;
					string contentServer = ResourceManager.instance.baseUrl;

					List<bool> ends = new List<bool>();
					GameManager.instance.CheckCDS(ends.Add);
					// Steps up to 300 frames and stops early once the callback has fired; the
					// asserts below catch a timeout.
					FrameLoop.Run(300, () => ends.Count > 0);

					// The caller is released with true even though cdsChecked stays false.
					Assert.Equal(new[] { true }, ends);
					Assert.False(GameManager.instance.cdsChecked);
					Assert.Equal(gameServer, DataManager.instance.baseUrl);
					Assert.Equal(contentServer, ResourceManager.instance.baseUrl);
					CommonOkPopup popup = Assert.Single(GameFixture.OkPopups());
					if (answer == "error.xml")
					{
						Assert.Equal("The game is not served in your country.", popup.text);
					}
					else
					{
						// For the non-XML answer the test only checks that some text is shown, not
						// a fixed message.
						Assert.False(string.IsNullOrEmpty(popup.text));
					}
				}
			}
			finally
			{
				GameFixture.RestoreSettings();
			}
		}

		[Fact]
		public void AGameOlderThanTheNewestVersionSendsThePlayerToTheStore()
		{
			List<string> log = new List<string>();
			try
			{
				// This folder's version file names 999.0, newer than the game's own version.
				GameFixture.FirstScene(ResourceManager.SavedGvsBaseUrlKey, "http://127.0.0.1:" + GameFixture.TestServer() + "/cdn/newer/");
				List<bool> ends = new List<bool>();
				GameManager.instance.CheckGVS(ends.Add);
				FrameLoop.Run(300, () => ends.Count > 0);

				Assert.Equal(new[] { true }, ends);
				CommonOkPopup popup = Assert.Single(GameFixture.OkPopups());
				Assert.Equal("Version 999.0 is released.\nPlease update the game.", popup.text);

				// OK opens the store page (the Unity stand-in logs the address it is asked to open).
				Application.RegisterLogCallback((condition, stackTrace, type) => log.Add(condition));
				// Sends OnClick to the popup's OK button, as a tap would.
				UICamera.Notify(GameFixture.Field<GameObject>(popup, "m_okBtn"), "OnClick", null);
				Assert.Contains("Application.OpenURL: " + InfoManager.instance.android_url, log);
			}
			finally
			{
				// Clearing the callback keeps later tests' log lines out of this list.
				Application.RegisterLogCallback(null);
				GameFixture.RestoreSettings();
			}
		}

		[Fact]
		public void AVersionFileThatIsMissingOrUnreadableStopsTheStart()
		{
			try
			{
				foreach (string folder in new[] { "missing", "unreadable" })
				{
					GameFixture.FirstScene(ResourceManager.SavedGvsBaseUrlKey, "http://127.0.0.1:" + GameFixture.TestServer() + "/cdn/" + folder + "/");
					List<bool> ends = new List<bool>();
					GameManager.instance.CheckGVS(ends.Add);
					FrameLoop.Run(300, () => ends.Count > 0);

					Assert.Equal(new[] { true }, ends);
					CommonOkPopup popup = Assert.Single(GameFixture.OkPopups());
					// The message depends on the case: a missing version file and an unreadable
					// one each get their own text.
					Assert.Equal(folder == "missing" ? "Version file is not exist!\nCheck version server!!!" : "Version file is wrong!\nCheck version server!!!", popup.text);
				}
			}
			finally
			{
				GameFixture.RestoreSettings();
			}
		}
	}
}
