using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Msg;
using Newtonsoft.Json.Linq;
using Player;
using UnityEngine;
using Util;
using Xunit;

namespace Game.Tests
{
	// What the tests share: the game as the start brings it up against the server stand-in (started once in this
	// process, answering from stubs/GameServer/data), with the tables loaded through InfoManager.LoadInfoData (the
	// Intro screen asks for them) and the user data through the login request and its answer in DataManager; a
	// first scene pointed at other servers through the settings the start keeps for them; and what the tests look
	// at in the scene.
	public static class GameFixture
	{
		static InfoManager s_loaded;
		static int s_testServerPort;

		// Returns once the tables and the user data are loaded; loads them again only when the scene was cleared
		// since (e.g. by the boot test).
		public static void LoadTablesAndUser()
		{
			if (s_loaded != null && DataManager.hasInstance && s_loaded.isInfoLoaded && DataManager.instance.usn > 0)
			{
				return;
			}

			FirstScene();
			OpenFirstScreen();
			InfoManager infoManager = InfoManager.instance;
			if (!infoManager.isInfoLoaded)
			{
				throw new InvalidOperationException("The start did not load the tables (screen " + UIManager.instance.currentState + ")");
			}

			// The login as the game sends it after the guest sign-in, and its answer taken in as CHPlugin.OnLogin does.
			DataManager dataManager = DataManager.instance;
			if (dataManager.usn > 0)
			{
				s_loaded = infoManager;
				return;
			}
			ReqLogin login = new ReqLogin();
			login.pid = "H";
			login.user_id = "guest";
			login.rstr = "guest";
			login.vs = GameManager.version;
			login.dm = GameManager.appInfoBridge.getDeviceModel().Trim();
			bool answered = false;
			string loginError = null;
			dataManager.Request(login, (serverFile, request, answerData, error) =>
			{
				AnsLogin answer = new AnsLogin();
				answer.Load(answerData);
				if (answer.msgCode > 0 && answer.usn > 0)
				{
					dataManager.InsertLoginData(answer);
				}
				answered = true;
				loginError = error ?? answer.msgStr;
			}, true, true);
			FrameLoop.Run(900, () => answered);
			if (dataManager.usn <= 0)
			{
				throw new InvalidOperationException("The login did not load the user: " + (loginError ?? "no answer"));
			}

			s_loaded = infoManager;
		}

		// The Main screen as the player reaches it: a fresh start (the first scene, the Intro), the tap on the Intro,
		// the guest login and OK, as the boot test goes; on every call, so that the user data is the login
		// answer's and no popup is open (and LoadTablesAndUser logs in afresh after it). Fails on an exception the
		// game logged on the way.
		public static void MainScreen()
		{
			s_loaded = null;
			FirstScene();
			OpenFirstScreen();
			NoExceptions("the start", Actions.Report());
			GuestLogin();
			Assert.Equal(0, PopupManager.instance.popupCount);
		}

		// From the started Intro: its tap, the guest login and OK, up to the Main screen.
		public static void GuestLogin()
		{
			if (UIManager.instance.currentState != UIManager.State.Main)
			{
				Do("tap IntroUI");
				Do("tap LoginSelectPopup.m_guestLoginBtn");
				Do("tap GuestLoginPopup.m_okBtn");
				// A user's first login on this device opens with the opening (the server's is_opening), which the
				// player skips with a tap.
				if (UnityEngine.Object.FindObjectOfType(typeof(OpeningPopup)) != null) Do("tap OpeningPopup");
			}
			FrameLoop.Run(1500, () => UIManager.instance.currentState == UIManager.State.Main && !UIManager.instance.isChangingUI);
			Do("wait 1");
			Assert.Equal(UIManager.State.Main, UIManager.instance.currentState);
		}

		// A fresh start logged in with the device's guest account (the platform SDK stand-in keeps it in
		// PlayerPrefs C2SModule_vid), which chooses the server stand-in's login case (e.g. "bonus", "review").
		public static void GuestLogin(string account)
		{
			PlayerPrefs.SetString("C2SModule_vid", account);
			try
			{
				FirstScene();
				OpenFirstScreen();
				GuestLogin();
			}
			finally
			{
				PlayerPrefs.DeleteKey("C2SModule_vid");
			}
		}

		// One player action (Player.Actions: tap, type, wait) and its report; fails on an exception the game logged
		// since the previous call, and on a tap or drag that hits nothing (the object not shown or its collider off).
		public static string Do(string line)
		{
			string report = Actions.Do(line);
			NoExceptions("\"" + line + "\"", report);
			Assert.False(report.Contains(" hits nothing: "), "\"" + line + "\": " + report);
			return report;
		}

		// The text of the label a target (as Do's) names.
		public static string Text(string target)
		{
			return Actions.Find(target).GetComponent<UILabel>().text;
		}

		// The tap on an object the game shows only when its animations end (e.g. a result's buttons), once it shows
		// (at most 900 frames), as the player waits for it.
		public static string TapWhenShown(string target)
		{
			FrameLoop.Run(900, () =>
			{
				try { return Actions.Find(target).activeInHierarchy; }
				catch (ArgumentException) { return false; }
			});
			return Do("tap " + target);
		}

		static void NoExceptions(string after, string report)
		{
			string[] exceptions = Exceptions();
			Assert.True(exceptions.Length == 0, "After " + after + " (" + report + ") the game logged:\n" + string.Join("\n", exceptions));
		}

		static readonly List<string> s_exceptions = new List<string>();
		static readonly Dictionary<string, string> s_sent = new Dictionary<string, string>();

		// The data of the last request of that name the game sent (DataManager logs each: "<name> <data>").
		public static string Sent(string req)
		{
			lock (s_sent) return s_sent.TryGetValue(req, out string data) ? data : null;
		}

		// The exceptions logged since the previous call.
		static string[] Exceptions()
		{
			Application.RegisterLogCallbackThreaded((condition, stackTrace, type) =>
			{
				if (type == LogType.Exception) lock (s_exceptions) s_exceptions.Add(condition + "\n" + stackTrace);
				if (condition.StartsWith("<b>Request</b>"))
				{
					string[] nameAndData = condition.Substring(condition.IndexOf('\n') + 1).Split(' ', 2);
					lock (s_sent) s_sent[nameAndData[0]] = nameAndData.Length > 1 ? nameAndData[1] : "";
				}
			});
			lock (s_exceptions)
			{
				string[] logged = s_exceptions.ToArray();
				s_exceptions.Clear();
				return logged;
			}
		}

		// The first scene as the start makes it, with the settings it keeps for its servers (one of them changed
		// when a key is given), after its first frame; or the development scene named (as `--scene` makes it).
		public static void FirstScene(string settingKey = null, string value = null, string scene = null)
		{
			// A fresh scene: the tables and user loaded before are gone with the old one, and nothing is sent yet.
			s_loaded = null;
			lock (s_sent) s_sent.Clear();
			FrameLoop.Reset();
			// What the previous scene's teardown logged is not this start's; the loading overlay's count (a
			// static) starts at 0 as in a new process.
			Exceptions();
			typeof(LoadingUI).GetField("m_nLoadingCnt", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, 0);
			// No sign-in kept by the platform SDK (an earlier test's login would sign the Intro in by itself).
			PlayerPrefs.DeleteKey("C2SModule_loginType");
			Boot.Prepare(Boot.StartServer());
			if (settingKey != null) PlayerPrefs.SetString(settingKey, value);
			if (scene != null) Scenes.Create(scene);
			else Boot.CreateFirstScene();
			FrameLoop.Run(1);
		}

		// The first screen asked for as the start asks for it; returns once the Intro screen has loaded the tables
		// and waits for the tap, or has logged in by itself when the platform SDK kept an earlier sign-in.
		public static void OpenFirstScreen()
		{
			Boot.OpenFirstScreen();
			FrameLoop.Run(3000, () => Boot.IntroWaitingForTap() != null || UIManager.instance.currentState == UIManager.State.Main);
		}

		// The settings as the start keeps them.
		public static void RestoreSettings()
		{
			Boot.Prepare(Boot.StartServer());
		}

		// A game-server stand-in answering from tests/Game.Tests/data/t4/Server (one a process): its server
		// settings (cds.xml, naming itself as game and content server, which has no game data and no resource
		// list), other server-settings answers (cdn/cds/) and version files (cdn/<name>/info/version.gvs); its port.
		public static int TestServer()
		{
			if (s_testServerPort == 0)
			{
				s_testServerPort = GameServer.Program.Start(0, Path.Combine(AppContext.BaseDirectory, "data", "t4", "Server"));
			}
			return s_testServerPort;
		}

		// Rows of a table in the start's server stand-in's data.
		public static int ServerRows(string table)
		{
			return JArray.Parse(File.ReadAllText(Path.Combine(GameServer.Program.DefaultDataDir, "info", table + ".json"))).Count;
		}

		// The popups with a message and an OK button that are in the scene now.
		public static CommonOkPopup[] OkPopups()
		{
			return UnityEngine.Object.FindObjectsOfType(typeof(CommonOkPopup)).OfType<CommonOkPopup>().ToArray();
		}

		// What a component's serialized field (e.g. the button the player sees) or a manager's own field holds.
		public static T Field<T>(object target, string name)
		{
			return (T)target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(target);
		}
	}

	// Rows a test adds from tests/Game.Tests/data/<name>.json (e.g. "t2/InfoArena"), loaded as InfoManager and
	// DataManager load a table or user data (map.Load(text)). When the test ends, every key a tracked map did not
	// hold before is taken out again (also those the code under test added) and the other changes registered with
	// Keep or Undo are undone, the last first.
	sealed class TestRows : IDisposable
	{
		readonly List<Action> m_undo = new List<Action>();
		readonly HashSet<object> m_tracked = new HashSet<object>();

		public static string Text(string name)
		{
			return File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "data", name + ".json"));
		}

		public TestRows Load(IJsonClassMap map, string name)
		{
			Track((IDictionary)map);
			Assert.True(map.Load(Text(name)));
			return this;
		}

		public TestRows Track(IDictionary map)
		{
			if (m_tracked.Add(map))
			{
				var before = new HashSet<object>(map.Keys.Cast<object>());
				m_undo.Add(() =>
				{
					foreach (object key in map.Keys.Cast<object>().Where(k => !before.Contains(k)).ToList())
					{
						map.Remove(key);
					}
				});
			}
			return this;
		}

		// A record of the user data is put back as it is now.
		public TestRows Keep<T>(T record) where T : IJsonClass, new()
		{
			T held = new T();
			held.CopyFrom(record);
			return Undo(() => record.CopyFrom(held));
		}

		public TestRows Undo(Action undo)
		{
			m_undo.Add(undo);
			return this;
		}

		public void Dispose()
		{
			for (int i = m_undo.Count - 1; i >= 0; i--)
			{
				m_undo[i]();
			}
		}
	}

	// The game's own server clock (TimeUtil) for a test of the rules, put back as it was (the login sets it) when the
	// test ends; set to a wall-clock time in server time zone 0 when one is given. A job's test sets the server
	// stand-in's instead (ServerStartTime), as a start does.
	sealed class ServerClock : IDisposable
	{
		readonly int m_gap = TimeUtil.now - UnixNow();
		readonly int m_zone = (int)Math.Round((TimeUtil.GetNowDateTime(global::DateTimeKind.Server) - TimeUtil.GetNowDateTime(global::DateTimeKind.Utc)).TotalHours);

		public ServerClock()
		{
		}

		public ServerClock(int year, int month, int day, int hour, int minute)
		{
			TimeUtil.SetServerTime(TimeUtil.DateTime2TimeStamp(new DateTime(year, month, day, hour, minute, 0, System.DateTimeKind.Utc)), 0);
		}

		static int UnixNow()
		{
			return (int)DateTimeOffset.UtcNow.ToUnixTimeSeconds();
		}

		public void Dispose()
		{
			TimeUtil.SetServerTime(UnixNow() + m_gap, m_zone);
		}
	}

	// The server stand-in's clock for the starts of a test, as GAMESERVER_TIME sets it for the start program: each
	// start begins at that time (server time zone 0) and the clock runs on; this machine's again when the test ends.
	sealed class ServerStartTime : IDisposable
	{
		public ServerStartTime(int year, int month, int day, int hour, int minute, int second = 0)
		{
			Environment.SetEnvironmentVariable("GAMESERVER_TIME", new DateTime(year, month, day, hour, minute, second, System.DateTimeKind.Utc).ToString("o"));
		}

		public void Dispose()
		{
			Environment.SetEnvironmentVariable("GAMESERVER_TIME", null);
		}
	}
}
