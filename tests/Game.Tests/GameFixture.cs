using System;
using Msg;
using Player;
using UnityEngine;

namespace Game.Tests
{
	// The game's tables and the player's data, loaded as the game loads them: the server stand-in (started once in
	// this process, answering from stubs/GameServer/data), the first scene and the managers as the start program
	// brings them up, the tables through InfoManager.LoadInfoData (the Intro screen asks for them), and the user data
	// through the login request and its answer in DataManager.
	public static class GameFixture
	{
		static InfoManager s_loaded;

		// Returns once the tables and the user data are loaded; loads them again only when the scene was cleared
		// since (e.g. by the boot test).
		public static void LoadTablesAndUser()
		{
			if (s_loaded != null && DataManager.hasInstance && s_loaded.isInfoLoaded && DataManager.instance.usn > 0)
			{
				return;
			}

			// The start as the program runs it: the Intro screen loads the tables through InfoManager.LoadInfoData,
			// then waits for the tap, or logs in by itself when the platform SDK kept an earlier sign-in.
			FrameLoop.Reset();
			Boot.Prepare(Boot.StartServer());
			Boot.CreateFirstScene();
			Boot.OpenFirstScreen();
			FrameLoop.Run(3000, () => Boot.IntroWaitingForTap() != null || UIManager.instance.currentState == UIManager.State.Main);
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
	}
}
