// Stand-in for Unity's UnityEngine.MonoBehaviour: a script component; messages, coroutines and invokes run in FrameLoop.
using System;
using System.Collections;

namespace UnityEngine
{
	public class MonoBehaviour : Behaviour
	{
		// Life cycle state, driven by SceneRegistry and FrameLoop.
		internal bool m_Awoken;
		internal bool m_OnEnableSent;
		internal bool m_Started;

		public bool useGUILayout { get; set; }

		public static void print(object message) { Debug.Log(message); }

		public Coroutine StartCoroutine(IEnumerator routine) { return CoroutineScheduler.Start(this, routine, null); }
		public Coroutine StartCoroutine_Auto(IEnumerator routine) { return StartCoroutine(routine); }
		public Coroutine StartCoroutine(string methodName) { return StartCoroutine(methodName, null); }
		public Coroutine StartCoroutine(string methodName, object value)
		{
			IEnumerator routine = SceneRegistry.CallForEnumerator(this, methodName, value);
			if (routine == null) { Debug.LogError("Coroutine '" + methodName + "' couldn't be started!"); return null; }
			return CoroutineScheduler.Start(this, routine, methodName);
		}

		public void StopCoroutine(string methodName) { CoroutineScheduler.Stop(this, methodName); }
		public void StopCoroutine(IEnumerator routine) { CoroutineScheduler.Stop(this, routine); }
		public void StopCoroutine(Coroutine routine) { CoroutineScheduler.Stop(this, routine); }
		public void StopAllCoroutines() { CoroutineScheduler.StopAll(this); }

		public void Invoke(string methodName, float time) { InvokeScheduler.Add(this, methodName, time, -1f); }
		public void InvokeRepeating(string methodName, float time, float repeatRate) { InvokeScheduler.Add(this, methodName, time, repeatRate); }
		public void CancelInvoke() { InvokeScheduler.Cancel(this, null); }
		public void CancelInvoke(string methodName) { InvokeScheduler.Cancel(this, methodName); }
		public bool IsInvoking() { return InvokeScheduler.IsInvoking(this, null); }
		public bool IsInvoking(string methodName) { return InvokeScheduler.IsInvoking(this, methodName); }
	}
}
