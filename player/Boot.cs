// The Unity player's part of the start, shared by the start program (Program.cs) and the tests: the game's own
// settings that point it at the server stand-in, the first scene's objects, the first screen asked for the way
// the code asks for it, and the check that the Intro screen waits for the player's tap. The game itself does the
// rest in the Unity stand-in's frame loop.
using System;
using System.IO;
using UnityEngine;

namespace Player
{
	public static class Boot
	{
		static int s_port;
		static string s_dataDir;

		// Starts the game-server stand-in in this process (once) on a free port of 127.0.0.1, and the chat-server
		// stand-in (Social.StartChatServer); returns the game server's port.
		public static int StartServer()
		{
			if (s_port == 0)
			{
				s_port = GameServer.Program.Start(0, GameServer.Program.DefaultDataDir);
				Social.StartChatServer(GameServer.Program.DefaultDataDir);
			}
			return s_port;
		}

		// A fresh data folder for the Unity stand-in (PlayerPrefs, caches, downloads, logs), or the one named by
		// UNITY_STANDIN_DATA when it is set (a device that ran the game before), one a process as one device (the
		// game keeps its folders once found, and a later start in the same process finds what an earlier one
		// saved, as a second start on a device does), and the settings the game keeps for its servers,
		// set as a device would have them saved: the game server, the CDS, the resource server and the version
		// server (GVS), all the server stand-in.
		public static void Prepare(int port)
		{
			if (s_dataDir == null)
			{
				s_dataDir = Environment.GetEnvironmentVariable("UNITY_STANDIN_DATA");
				if (string.IsNullOrEmpty(s_dataDir)) s_dataDir = Path.Combine(Path.GetTempPath(), "player-" + Guid.NewGuid().ToString("N"));
				Directory.CreateDirectory(s_dataDir);
				Environment.SetEnvironmentVariable("UNITY_STANDIN_DATA", s_dataDir);
			}

			string host = "127.0.0.1:" + port + "/";
			PlayerPrefs.SetString(DataManager.SavedBaseUrlKey, host);
			PlayerPrefs.SetString(DataManager.SavedCdsUrlKey, "http://" + host + "mcc/mcc_check_v2.php");
			PlayerPrefs.SetString(ResourceManager.SavedBaseUrlKey, "http://" + host + "cdn/");
			PlayerPrefs.SetString(ResourceManager.SavedGvsBaseUrlKey, "http://" + host + "cdn/");
			PlayerPrefs.Save();
		}

		// The first scene: only the objects that the code expects to find but that no code creates.
		// - RuntimeDebugger: the game's log; it keeps every message until one exists.
		// - InfoManager (under "Manager", where the managers live): it registers the tables by name in its Start,
		//   which must have run before the Intro asks for them; made on first use instead, in the frame that
		//   uses it, it would ask the server for no tables. The other managers are made on first use.
		// - UIManager and PopupManager set their instances only in their own Awake and are given their panels;
		//   UIManager finds the UI camera, whose "Center" child it places the 3D UI camera by.
		// Before them, the prefabs' templates are given what their code implies (Social, Shop, Cards, Screens).
		public static void CreateFirstScene()
		{
			Social.ArrangeViews();
			Shop.ArrangeView();
			Cards.ArrangeView();
			Screens.ArrangeViews();
			new GameObject("RuntimeDebugger").AddComponent<RuntimeDebugger>();

			GameObject manager = new GameObject("Manager");
			GameObject infoManager = new GameObject("InfoManager");
			infoManager.transform.parent = manager.transform;
			infoManager.AddComponent<InfoManager>();

			GameObject ui = new GameObject("UI");
			ui.SetActive(false);

			GameObject camera = new GameObject("Camera");
			camera.transform.parent = ui.transform;
			// The UI camera as NGUI sets it up: orthographic, one unit a pixel of the screen's height, clipping from
			// -10 to 10 of NGUI's units (two the screen's height), which takes in the popups' panel before it.
			Camera uiCamera = camera.AddComponent<Camera>();
			uiCamera.orthographic = true;
			uiCamera.orthographicSize = Screen.height / 2f;
			uiCamera.nearClipPlane = -10f * Screen.height / 2f;
			uiCamera.farClipPlane = 10f * Screen.height / 2f;
			camera.AddComponent<UICamera>();

			GameObject center = new GameObject("Center");
			center.transform.parent = camera.transform;

			GameObject panel = new GameObject("Panel");
			panel.transform.parent = center.transform;
			UIPanel uiPanel = panel.AddComponent<UIPanel>();

			GameObject popupPanel = new GameObject("PopupPanel");
			popupPanel.transform.parent = center.transform;
			UIPanel popupUIPanel = popupPanel.AddComponent<UIPanel>();

			// Wired before they wake up, as a scene file is read before its objects' Awake.
			ui.AddComponent<UIManager>().uiPanel = uiPanel;
			ui.AddComponent<PopupManager>().popupPanel = popupUIPanel;
			ui.SetActive(true);
		}

		// Nothing in the code asks for the first screen when the game starts; it is asked for as the code asks for
		// it when it goes back to the title (GameManager.Logout): the Splash screen, which then opens the Intro.
		public static void OpenFirstScreen()
		{
			BaseBehaviour.uiManager.OpenIntro();
		}

		// The Intro screen once it waits for the player's tap (its object listens for the click), else null.
		public static IntroUI IntroWaitingForTap()
		{
			if (UIManager.instance == null || UIManager.instance.currentState != UIManager.State.Intro) return null;
			IntroUI intro = UIManager.instance.currentUI != null ? UIManager.instance.currentUI.GetComponent<IntroUI>() : null;
			if (intro == null) return null;
			UIEventListener listener = intro.GetComponent<UIEventListener>();
			return listener != null && listener.onClick != null ? intro : null;
		}
	}
}
