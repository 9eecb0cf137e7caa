// The start: does the Unity player's part and no more. It starts the game-server stand-in in this process, gives
// the game its server settings, creates the first scene's objects, asks for the first screen the way the code
// does, and runs the Unity stand-in's frame loop until the Intro screen waits for the player's tap or the frame
// limit is reached, and says which. Along the way it reports each manager as it comes up (the managers live under
// the "Manager" object), and at the end the tables InfoManager holds. Then it takes the player's actions (Actions.cs)
// from standard input, one a line, until its end, and prints the report after each.
// With --scene <name> it creates that development scene (Scenes.cs) instead, lets it settle, and takes the actions.
//   dotnet run --project player [-- --frames N | --scene NAME] [< actions.txt]
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

namespace Player
{
	public static class Program
	{
		public static int Main(string[] args)
		{
			int maxFrames = 3000;
			int i = Array.IndexOf(args, "--frames");
			if (i >= 0 && i + 1 < args.Length) maxFrames = int.Parse(args[i + 1]);

			int port = Boot.StartServer();
			Boot.Prepare(port);
			i = Array.IndexOf(args, "--scene");
			if (i >= 0 && i + 1 < args.Length)
			{
				// A development scene (Scenes.cs) instead of the first scene; then the player's actions.
				Scenes.Create(args[i + 1]);
				Actions.Settle();
				Console.WriteLine("Player: scene {0}: {1}", args[i + 1], Actions.Report());
				Quit();
			}
			Console.WriteLine("Player: first scene: RuntimeDebugger, Manager/InfoManager, UI (UIManager, PopupManager) with Camera/Center/Panel, PopupPanel");
			Boot.CreateFirstScene();
			Console.WriteLine("Player: the first screen asked for (UIManager.OpenIntro)");
			Boot.OpenFirstScreen();

			int frame = 0;
			HashSet<string> managers = new HashSet<string>();
			int frames = FrameLoop.Run(maxFrames, () =>
			{
				ReportManagers(managers, frame++);
				return Boot.IntroWaitingForTap() != null;
			});
			if (Boot.IntroWaitingForTap() != null)
			{
				ReportTables();
				Console.WriteLine("Player: the Intro screen waits for the tap (frame {0}, {1:0.0} s game time)", frames, Time.time);
				Quit();
			}
			Console.WriteLine("Player: frame limit {0} reached; the Intro screen does not wait for the tap", maxFrames);
			return 1;
		}

		// The player's actions, then the player quits as a device's does: the scripts get OnApplicationQuit, then
		// the process ends with every thread the game started (the chat's receiver runs until then).
		static void Quit()
		{
			ReadActions();
			Application.Quit();
			FrameLoop.Run(0);
			Environment.Exit(0);
		}

		// The player's actions from standard input, one a line, until its end; the report after each.
		static void ReadActions()
		{
			if (!Console.IsInputRedirected) return;
			string line;
			while ((line = Console.In.ReadLine()) != null)
			{
				if (line.Trim().Length == 0) continue;
				Console.WriteLine("Player: > " + line);
				try
				{
					Console.WriteLine("Player: " + Actions.Do(line));
				}
				catch (ArgumentException e)
				{
					Console.WriteLine("Player: " + e.Message);
				}
			}
		}

		// The tables InfoManager holds (its public maps that have rows).
		static void ReportTables()
		{
			InfoManager info = InfoManager.instance;
			List<string> tables = new List<string>();
			foreach (FieldInfo field in typeof(InfoManager).GetFields(BindingFlags.Public | BindingFlags.Instance))
			{
				ICollection rows = field.GetValue(info) as ICollection;
				if (rows != null && rows.Count > 0) tables.Add(field.Name + " " + rows.Count);
			}
			Console.WriteLine("Player: tables loaded into InfoManager (isInfoLoaded {0}): {1}", info.isInfoLoaded, string.Join(", ", tables));
		}

		static void ReportManagers(HashSet<string> reported, int frame)
		{
			GameObject manager = GameObject.Find("Manager");
			if (manager == null) return;
			foreach (Transform child in manager.transform)
			{
				if (reported.Add(child.name)) Console.WriteLine("Player: frame {0}: {1} is up", frame, child.name);
			}
		}
	}
}
