// Stand-in for Unity's UnityEngine.MonoBehaviour: a script component; its messages and coroutines run in FrameLoop.
using System.Collections;

namespace UnityEngine
{
	public class MonoBehaviour : Behaviour
	{
		// Life cycle state, driven by SceneRegistry and FrameLoop.
		internal bool m_Awoken;
		internal bool m_OnEnableSent;
		internal bool m_Started;

		// Runs the routine at once up to its first yield, then on in later frames.
		public Coroutine StartCoroutine(IEnumerator routine) { return CoroutineScheduler.Start(this, routine, null); }
		public Coroutine StartCoroutine(string methodName)
		{
			IEnumerator routine = SceneRegistry.CallForEnumerator(this, methodName);
			if (routine == null) { Debug.LogError("Coroutine '" + methodName + "' couldn't be started!"); return null; }
			return CoroutineScheduler.Start(this, routine, methodName);
		}

		// Stops the coroutines started by that method name.
		public void StopCoroutine(string methodName) { CoroutineScheduler.Stop(this, methodName); }
		public void StopAllCoroutines() { CoroutineScheduler.StopAll(this); }
	}
}
