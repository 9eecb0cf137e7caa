using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	// The game data's version check and its cache on the device.
	public class InfoManagerTests
	{
		[Fact]
		public void ASecondStartReadsTheTablesAndTheLanguageScriptFromTheCache()
		{
			// A first start on this device has downloaded the tables and the script.
			GameFixture.LoadTablesAndUser();

			// The second start: a new scene, the texts not known yet.
			GameFixture.FirstScene();
			Localization.instance.LoadFromStr("en", string.Empty);
			List<string> loads = new List<string>();
			string loadError = "not released";
			InfoManager.instance.onLoadInfoData += (msg, error) => { loads.Add(msg); loadError = error; };
			GameFixture.OpenFirstScreen();

			// Every table and the script were current in the cache: no download was asked for.
			Assert.Equal(new[] { "All info data caches are latest." }, loads);
			Assert.Null(loadError);
			InfoManager info = InfoManager.instance;
			Assert.True(info.isInfoLoaded);
			Assert.NotNull(info.infoGame);
			Assert.Equal(GameFixture.ServerRows("InfoCard"), info.infoCardMap.Count);
			Assert.Equal(GameFixture.ServerRows("InfoHeroCardSlot"), CountSlots(info));
			Assert.Equal("Tap to start", BaseBehaviour.GetScript("DOWNLOAD_END"));
		}

		[Fact]
		public void AFailingVersionCheckOrDownloadStillReleasesItsCallers()
		{
			using (FailingServer server = new FailingServer())
			{
				try
				{
					GameFixture.FirstScene(DataManager.SavedBaseUrlKey, "127.0.0.1:" + server.port + "/");
					InfoManager info = InfoManager.instance;
					List<string> errors = new List<string>();
					Action<string, string> caller = (msg, error) => errors.Add(error);

					// The version check fails: nothing is read.
					server.Answer("200 OK", "{\"msgCode\":-1,\"msgStr\":\"The server is being checked.\"}");
					info.LoadInfoData(caller);
					FrameLoop.Run(300, () => errors.Count > 0);
					Assert.Single(errors);
					Assert.Null(info.infoGame);
					Assert.Empty(info.infoCardMap);

					// The version check names a table the device has not got, and its download fails. (The same
					// caller asking again is called once.)
					server.Answer("200 OK", "{\"msgCode\":1,\"msgStr\":\"\",\"language\":\"en\",\"server_time\":" + DateTimeOffset.UtcNow.ToUnixTimeSeconds() + ",\"infoVersions\":{\"InfoMenu\":1000},\"langVersion\":0}");
					server.ThenAnswer("200 OK", "Fatal error: Maximum execution time exceeded in info.php");
					errors.Clear();
					info.LoadInfoData(caller);
					FrameLoop.Run(300, () => errors.Count > 0);
					Assert.Equal(3, server.requests);
					Assert.Equal(new[] { "Fatal error: Maximum execution time exceeded in info.php" }, errors);
					Assert.False(info.isInfoLoaded);
					Assert.Empty(info.infoMenuMap);
				}
				finally
				{
					GameFixture.RestoreSettings();
				}
			}
		}

		static int CountSlots(InfoManager info)
		{
			int count = 0;
			foreach (var hero in info.infoHeroCardSlotMap.Values) count += hero.Count;
			return count;
		}
	}
}
