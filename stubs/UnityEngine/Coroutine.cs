// Stand-in for Unity's coroutine types (YieldInstruction, Coroutine, WaitForSeconds, WaitForEndOfFrame,
// WaitForFixedUpdate) and the scheduler that resumes them each frame.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class YieldInstruction
	{
	}

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal float m_Seconds;
		public WaitForSeconds(float seconds) { m_Seconds = seconds; }
	}

	public sealed class WaitForEndOfFrame : YieldInstruction
	{
	}

	public sealed class WaitForFixedUpdate : YieldInstruction
	{
	}

	public sealed class Coroutine : YieldInstruction
	{
		internal enum Phase { Update, Fixed, EndOfFrame }

		internal MonoBehaviour m_Owner;
		internal IEnumerator m_Routine;
		internal string m_MethodName;
		internal bool m_Done;
		internal Phase m_Phase;
		internal int m_ResumeFrame;          // earliest frame to resume (Update / Fixed phases)
		internal float m_ResumeTime = -1f;   // WaitForSeconds target (scaled time)
		internal Coroutine m_WaitCoroutine;
		internal WWW m_WaitWWW;
		internal List<Coroutine> m_Waiters;

		internal Coroutine() { }
	}

	internal static class CoroutineScheduler
	{
		static readonly List<Coroutine> s_Running = new List<Coroutine>();

		internal static void Reset() { s_Running.Clear(); }

		internal static Coroutine Start(MonoBehaviour owner, IEnumerator routine, string methodName)
		{
			if (routine == null) return null;
			if ((object)owner.m_GameObject == null || !owner.m_GameObject.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
				return null;
			}
			Coroutine co = new Coroutine();
			co.m_Owner = owner;
			co.m_Routine = routine;
			co.m_MethodName = methodName;
			s_Running.Add(co);
			Advance(co);
			return co;
		}

		static void Finish(Coroutine co)
		{
			if (co.m_Done) return;
			co.m_Done = true;
			s_Running.Remove(co);
			if (co.m_Waiters != null)
			{
				List<Coroutine> waiters = co.m_Waiters;
				co.m_Waiters = null;
				foreach (Coroutine w in waiters)
				{
					if (w.m_Done || (object)w.m_WaitCoroutine != (object)co) continue;
					w.m_WaitCoroutine = null;
					Advance(w);
				}
			}
		}

		static void Kill(Coroutine co)
		{
			co.m_Done = true;
			co.m_Waiters = null;
			s_Running.Remove(co);
		}

		// Runs the routine up to its next yield and records what it waits for.
		static void Advance(Coroutine co)
		{
			if (co.m_Done) return;
			bool more;
			try
			{
				more = co.m_Routine.MoveNext();
			}
			catch (Exception e)
			{
				Debug.LogException(e);
				more = false;
			}
			if (co.m_Done) return;   // stopped from inside
			if (!more) { Finish(co); return; }

			object y = co.m_Routine.Current;
			co.m_Phase = Coroutine.Phase.Update;
			co.m_ResumeFrame = Time.frameCount + 1;
			co.m_ResumeTime = -1f;
			co.m_WaitCoroutine = null;
			co.m_WaitWWW = null;

			if (y is WaitForSeconds) co.m_ResumeTime = Time.time + ((WaitForSeconds)y).m_Seconds;
			else if (y is WaitForEndOfFrame) co.m_Phase = Coroutine.Phase.EndOfFrame;
			else if (y is WaitForFixedUpdate) co.m_Phase = Coroutine.Phase.Fixed;
			else if (y is WWW) co.m_WaitWWW = (WWW)y;
			else if (y is Coroutine) WaitFor(co, (Coroutine)y);
			else if (y is IEnumerator)
			{
				Coroutine child = new Coroutine();
				child.m_Owner = co.m_Owner;
				child.m_Routine = (IEnumerator)y;
				s_Running.Add(child);
				WaitFor(co, child);
				Advance(child);
			}
		}

		static void WaitFor(Coroutine co, Coroutine target)
		{
			if (target.m_Done) { co.m_ResumeFrame = Time.frameCount; return; }
			co.m_WaitCoroutine = target;
			if (target.m_Waiters == null) target.m_Waiters = new List<Coroutine>();
			target.m_Waiters.Add(co);
		}

		internal static void ResumePhase(Coroutine.Phase phase)
		{
			Coroutine[] snapshot = s_Running.ToArray();
			foreach (Coroutine co in snapshot)
			{
				if (co.m_Done || co.m_Phase != phase || (object)co.m_WaitCoroutine != null) continue;
				if (!co.m_Owner || !co.m_Owner.m_GameObject.activeInHierarchy) { Kill(co); continue; }
				if (phase != Coroutine.Phase.EndOfFrame && Time.frameCount < co.m_ResumeFrame) continue;
				if (co.m_ResumeTime >= 0f && Time.time < co.m_ResumeTime) continue;
				if (co.m_WaitWWW != null && !co.m_WaitWWW.isDone) continue;
				Advance(co);
			}
		}

		internal static void Stop(MonoBehaviour owner, string methodName)
		{
			foreach (Coroutine co in s_Running.ToArray())
				if ((object)co.m_Owner == (object)owner && co.m_MethodName == methodName) Kill(co);
		}
		internal static void StopAll(MonoBehaviour owner)
		{
			foreach (Coroutine co in s_Running.ToArray())
				if ((object)co.m_Owner == (object)owner) Kill(co);
		}
	}
}
