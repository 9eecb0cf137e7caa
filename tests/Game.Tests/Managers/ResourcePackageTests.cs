/*
 * Runs the Intro against real content servers and checks what the resource step leaves on the
 * device. One test downloads the listed packages on an empty device, then loads an image, a sound
 * and a model from the unpacked files. A second start in the same folder must download nothing.
 * The other test serves a list whose package size is wrong, and expects three retries, a stopped
 * Intro and nothing kept. Progress is read from log lines that the tests collect through
 * Application.RegisterLogCallback.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Player;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	// The Intro's resource step: the packages of the content server's list downloaded, unpacked into the game's
	// folders and their versions kept (DownloadManager, FileManager), and the game's images, sounds and asset bundles
	// loaded from what was unpacked (ResourceManager, AudioManager).
	public class ResourcePackageTests
	{
		/// <summary>
		/// Port of the t20 server. It stays 0 until the first start, and keeping it static means
		/// one server is started and then reused.
		/// </summary>
		static int s_serverPort;

		[Fact]
		public void TheIntroDownloadsAndUnpacksTheListedPackagesOnceAndTheGameLoadsItsImagesAndSoundsFromThem()
		{
			List<string> log = new List<string>();
			// Counts the finished downloads of one file: log lines that begin with "Done GetWWW"
			// and end with its /cdn/ path.
			Func<string, int> downloads = file => log.Count(line => line.StartsWith("Done GetWWW") && line.EndsWith("/cdn/" + file));
			try
			{
				// A device that has kept none of them (the data folder is one a process, so an earlier start may have).
				GameFixture.FirstScene();
				// Deleting the kept version list clears the record of earlier downloads. An
				// earlier test in this process may already have filled the shared data folder.
				FileManager.DeleteDlcFile(DownloadManager.VER_FILE);
				Application.RegisterLogCallback((condition, stackTrace, type) => log.Add(condition));
				List<string> shown = new List<string>();
				Boot.OpenFirstScreen();
				// Each frame samples the Intro's info label and records each new text once, so the
				// "Downloading (i/n)" messages are seen in order. The loop ends when the Intro
				// waits for a tap or the Main screen opens.
				FrameLoop.Run(3000, () =>
				{
					IntroUI intro = UIManager.instance.currentUI ? UIManager.instance.currentUI.GetComponent<IntroUI>() : null;
					string text = intro ? GameFixture.Field<UILabel>(intro, "m_infoLabel").text : null;
					if (!string.IsNullOrEmpty(text) && !shown.Contains(text)) shown.Add(text);
					return Boot.IntroWaitingForTap() != null || UIManager.instance.currentState == UIManager.State.Main;
				});

				// Each list line holds colon-separated fields: the path first and the size third.
				string[] list = File.ReadAllLines(Path.Combine(GameServer.Program.DefaultDataDir, "cdn", DownloadManager.VER_FILE));
				string[] packages = list.Select(line => line.Split(':')[0]).Where(path => path.EndsWith(".pck")).ToArray();
				Assert.NotEmpty(packages);
				Assert.All(packages, package => Assert.Equal(1, downloads(package)));
				// One progress text per package, in list order. For example, three packages give
				// "Downloading (1/3)" through "Downloading (3/3)".
				Assert.Equal(packages.Select((package, i) => "Downloading (" + (i + 1) + "/" + packages.Length + ")"), shown.Where(text => text.StartsWith("Downloading")));
				// Sorting both sides makes the check ignore line order.
				Assert.Equal(list.OrderBy(line => line), FileManager.GetFileText(DownloadManager.VER_FILE).Split('\n').OrderBy(line => line));
				foreach (string line in list)
				{
					string[] entry = line.Split(':');
					// A package is not kept once it is unpacked, so its size is -1. Every other
					// listed file must have exactly its listed size.
					Assert.Equal(packages.Contains(entry[0]) ? -1 : long.Parse(entry[2]), FileManager.GetFileSize(entry[0]));
				}

				Assert.NotNull(UIManager.instance.GetLangAtlas().spriteMaterial.mainTexture);

				UITexture card = new GameObject("Card").AddComponent<UITexture>();
				List<bool> set = new List<bool>();
				ResourceManager.instance.SetImage(card, "card_001.png", (filename, success) => set.Add(success));
				AudioManager.instance.PlaySE(AudioManager.SE_SOUND.ui_tap_02);
				SafeDictionary<string, AudioClip> sounds = GameFixture.Field<SafeDictionary<string, AudioClip>>(AudioManager.instance, "m_dicSoundEffect");
				List<UnityEngine.Object> models = new List<UnityEngine.Object>();
				ResourceManager.instance.LoadModelingPrefab(card.gameObject, InfoManager.instance.infoCharacterMap[1].modeling, (name, asset) => models.Add(asset));
				// The image, the sound and the model load in later frames, so frames run until all
				// three have arrived.
				FrameLoop.Run(30, () => set.Count > 0 && sounds.ContainsKey("ui_tap_02") && models.Count > 0);
				Assert.Equal(new[] { true }, set);
				Assert.NotNull(ResourceManager.instance.m_texturePool["card_001.png"]);
				Assert.Same(ResourceManager.instance.m_texturePool["card_001.png"], card.mainTexture);
				Assert.NotNull(sounds["ui_tap_02"]);
				// Assert.True uses the UnityEngine.Object bool conversion, so it fails on a null
				// or destroyed asset.
				Assert.True(Assert.Single(models));

				// A second start in the same data folder downloads nothing.
				log.Clear();
				GameFixture.FirstScene();
				Application.RegisterLogCallback((condition, stackTrace, type) => log.Add(condition));
				GameFixture.OpenFirstScreen();
				// On the second start the version list is fetched once and no package is
				// downloaded.
				Assert.Equal(1, downloads(DownloadManager.VER_FILE));
				Assert.All(packages, package => Assert.Equal(0, downloads(package)));
			}
			finally
			{
				Application.RegisterLogCallback(null);
			}
		}

		[Fact]
		public void APackageWhoseSizeIsNotTheListedOneIsDownloadedAgainThreeTimesAndNothingIsKept()
		{
			List<string> log = new List<string>();
			try
			{
				// tests/Game.Tests/data/t20/Server: server settings naming only itself as content server, whose
				// list gives text_test.pck a size that its file does not have.
				if (s_serverPort == 0) s_serverPort = GameServer.Program.Start(0, Path.Combine(AppContext.BaseDirectory, "data", "t20", "Server"));
				GameFixture.FirstScene(DataManager.SavedCdsUrlKey, "http://127.0.0.1:" + s_serverPort + "/mcc/mcc_check_v2.php");
				Application.RegisterLogCallback((condition, stackTrace, type) => log.Add(condition));
				Boot.OpenFirstScreen();
				Func<int> downloads = () => log.Count(line => line.StartsWith("Done GetWWW") && line.EndsWith("/cdn/text_test.pck"));
				// Four downloads means the first one plus three retries. The extra 30 frames give
				// a fifth download the chance to show up, which the assert after it rules out.
				FrameLoop.Run(3000, () => downloads() == 4);
				FrameLoop.Run(30);

				Assert.Equal(4, downloads());
				Assert.Equal(new[] { 1, 2, 3 }.Select(n => "Retry download package [text_test.pck] (" + n + ")"), log.Where(line => line.StartsWith("Retry")));
				// Once the retries run out, the Intro never reaches its tap-to-start state.
				Assert.Null(Boot.IntroWaitingForTap());
				// Neither the package, nor a file from inside it, nor its line in the version list
				// is kept.
				Assert.False(FileManager.ExistsFile("text_test.pck"));
				Assert.False(FileManager.ExistsFile("text/test/hello.txt"));
				Assert.DoesNotContain("text_test.pck", FileManager.GetFileText(DownloadManager.VER_FILE));
			}
			finally
			{
				Application.RegisterLogCallback(null);
				GameFixture.RestoreSettings();
			}
		}
	}
}
