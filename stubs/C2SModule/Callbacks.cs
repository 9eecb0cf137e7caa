// Stand-in only (the platform SDK delivers its results from its native side): hands the stand-in's results to
// the callers' delegates on a later frame, through a hidden object on the Unity stand-in's frame loop.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace C2SModule
{
	internal class Callbacks : MonoBehaviour
	{
		static Callbacks s_instance;
		static readonly Queue<Action> s_pending = new Queue<Action>();

		internal static ResultDelegate resultDelegate;

		// Answers one call through the common result delegate on the next frame.
		internal static void Post(Api api, Parameter arg, Error error)
		{
			Post(delegate
			{
				if (resultDelegate != null)
				{
					resultDelegate(api, arg, error);
				}
			});
		}

		internal static void Post(Action action)
		{
			s_pending.Enqueue(action);
			if (!s_instance)
			{
				GameObject go = new GameObject("C2SModuleCallbacks");
				go.hideFlags = HideFlags.HideAndDontSave;
				DontDestroyOnLoad(go);
				s_instance = go.AddComponent<Callbacks>();
			}
		}

		void Update()
		{
			int count = s_pending.Count;
			while (count-- > 0)
			{
				s_pending.Dequeue()();
			}
		}
	}
}
