// Stand-in only (Unity has no such class): drives the engine's frames for the start program and tests.
// Each frame (a fixed 1/30 s of simulated time): Start for new scripts, FixedUpdate, Update, coroutines,
// animations, LateUpdate, end-of-frame coroutines; then the frame's Destroy calls, a pending
// LoadLevel and a pending Quit take effect.
using System;

namespace UnityEngine
{
	public static class FrameLoop
	{
		// Simulated seconds per frame.
		public const float FrameTime = 1f / 30f;

		public static int Run(int maxFrames, Func<bool> until = null)
		{
			int frames = 0;
			while (frames < maxFrames && !Application.s_QuitRequested)
			{
				if (until != null && until()) break;
				Step();
				frames++;
			}
			Application.FinishQuit();
			return frames;
		}

		public static void Step()
		{
			// While a download is running, let real time keep pace with simulated time so time-outs hold.
			WWW.WaitForPending(TimeSpan.FromSeconds(FrameTime));

			Time.Advance(FrameTime);
			SceneRegistry.RunStarts();
			SceneRegistry.Broadcast("FixedUpdate");
			CoroutineScheduler.ResumePhase(Coroutine.Phase.Fixed);
			SceneRegistry.Broadcast("Update");
			CoroutineScheduler.ResumePhase(Coroutine.Phase.Update);
			Animation.AdvanceAll(Time.deltaTime);
			SceneRegistry.Broadcast("LateUpdate");
			CoroutineScheduler.ResumePhase(Coroutine.Phase.EndOfFrame);
			SceneRegistry.ProcessDestroys();
			Application.FinishLevelLoad();
			Application.FinishQuit();
		}

		// Destroys every object and clears time, coroutines, loaded placeholders, a pending level load,
		// the quit flag and the log callback, so a test starts clean.
		public static void Reset()
		{
			SceneRegistry.Reset();
			Animation.ResetAll();
			Resources.Reset();
			Time.Reset();
			Application.ResetState();
		}

		// A scene object as the start program would have it from a scene file: the components' serialized
		// fields of engine object types hold blank objects (art is not here), then the object wakes up.
		public static GameObject CreateSceneObject(string name, params Type[] components)
		{
			GameObject go = new GameObject(name);
			go.m_ActiveSelf = false;
			foreach (Type t in components) go.AddComponent(t);
			FillBlanks(go);
			go.SetActive(true);
			return go;
		}

		// The blank objects of missing art in the empty serialized fields of the object's components, as a scene
		// file read before the objects wake up would hold (for a scene object built inactive, then activated).
		public static void FillBlanks(GameObject go)
		{
			SceneRegistry.FillBlanks(go);
		}

		// The scene files are not here: the start builds the scene Application.LoadLevel names, after the old one
		// is gone at the end of the frame (nothing is built while this is null).
		public static Action<string> levelBuilder;
	}
}
