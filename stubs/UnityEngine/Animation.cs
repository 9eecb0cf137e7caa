// Stand-in for Unity's legacy animation types (Animation, AnimationState, AnimationClip, AnimationEvent,
// AnimationCurve, Keyframe): clips play in simulated time each frame, honour wrap modes and queues, and
// send their events to the object's scripts by name. Curves are evaluated on request but not applied to
// the scene (nothing is drawn).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public enum WrapMode
	{
		Default = 0,
		Once = 1,
		Clamp = 1,
		Loop = 2,
		PingPong = 4,
		ClampForever = 8
	}

	public enum PlayMode
	{
		StopSameLayer = 0,
		StopAll = 4
	}

	public enum QueueMode
	{
		CompleteOthers = 0,
		PlayNow = 2
	}

	public sealed class AnimationEvent
	{
		public string stringParameter = "";
		public float floatParameter;
		public int intParameter;
		public Object objectReferenceParameter;
		public string functionName = "";
		public float time;
		public SendMessageOptions messageOptions = SendMessageOptions.RequireReceiver;

		public AnimationState animationState { get; internal set; }
	}

	[Serializable]
	public struct Keyframe
	{
		public float time;
		public float value;
		public float inTangent;
		public float outTangent;

		public Keyframe(float time, float value) { this.time = time; this.value = value; inTangent = 0f; outTangent = 0f; }
		public Keyframe(float time, float value, float inTangent, float outTangent) { this.time = time; this.value = value; this.inTangent = inTangent; this.outTangent = outTangent; }
	}

	[Serializable]
	public class AnimationCurve
	{
		[SerializeField] List<Keyframe> m_Keys = new List<Keyframe>();

		public AnimationCurve() { }
		public AnimationCurve(params Keyframe[] keys) { m_Keys.AddRange(keys); Sort(); }

		public WrapMode preWrapMode { get; set; }
		public WrapMode postWrapMode { get; set; }
		public Keyframe[] keys { get { return m_Keys.ToArray(); } set { m_Keys = new List<Keyframe>(value); Sort(); } }
		public int length { get { return m_Keys.Count; } }
		public Keyframe this[int index] { get { return m_Keys[index]; } }

		void Sort() { m_Keys.Sort((a, b) => a.time.CompareTo(b.time)); }

		public int AddKey(float time, float value)
		{
			int i = AddKey(new Keyframe(time, value));
			if (i >= 0) SmoothTangents(i);
			return i;
		}
		public int AddKey(Keyframe key)
		{
			foreach (Keyframe k in m_Keys) if (k.time == key.time) return -1;
			m_Keys.Add(key);
			Sort();
			return m_Keys.IndexOf(key);
		}
		public int MoveKey(int index, Keyframe key) { m_Keys.RemoveAt(index); return AddKey(key); }
		public void RemoveKey(int index) { m_Keys.RemoveAt(index); }

		// Catmull-Rom style tangent through the neighbours.
		void SmoothTangents(int i)
		{
			Keyframe k = m_Keys[i];
			float t = 0f;
			if (i > 0 && i < m_Keys.Count - 1)
			{
				Keyframe a = m_Keys[i - 1], b = m_Keys[i + 1];
				t = (b.value - a.value) / (b.time - a.time);
			}
			else if (m_Keys.Count > 1)
			{
				Keyframe a = i > 0 ? m_Keys[i - 1] : k, b = i > 0 ? k : m_Keys[i + 1];
				t = (b.value - a.value) / (b.time - a.time);
			}
			k.inTangent = k.outTangent = t;
			m_Keys[i] = k;
		}

		public float Evaluate(float time)
		{
			int n = m_Keys.Count;
			if (n == 0) return 0f;
			if (n == 1 || time <= m_Keys[0].time) return m_Keys[0].value;
			if (time >= m_Keys[n - 1].time) return m_Keys[n - 1].value;
			int i = 1;
			while (m_Keys[i].time < time) i++;
			Keyframe k0 = m_Keys[i - 1], k1 = m_Keys[i];
			float dt = k1.time - k0.time;
			if (dt <= 0f) return k1.value;
			float t = (time - k0.time) / dt;
			if (float.IsInfinity(k0.outTangent) || float.IsInfinity(k1.inTangent)) return k0.value;
			float t2 = t * t, t3 = t2 * t;
			float h00 = 2f * t3 - 3f * t2 + 1f, h10 = t3 - 2f * t2 + t, h01 = -2f * t3 + 3f * t2, h11 = t3 - t2;
			return h00 * k0.value + h10 * dt * k0.outTangent + h01 * k1.value + h11 * dt * k1.inTangent;
		}

		public static AnimationCurve Linear(float timeStart, float valueStart, float timeEnd, float valueEnd)
		{
			float s = (valueEnd - valueStart) / (timeEnd - timeStart);
			return new AnimationCurve(new Keyframe(timeStart, valueStart, 0f, s), new Keyframe(timeEnd, valueEnd, s, 0f));
		}
		public static AnimationCurve EaseInOut(float timeStart, float valueStart, float timeEnd, float valueEnd)
		{
			return new AnimationCurve(new Keyframe(timeStart, valueStart, 0f, 0f), new Keyframe(timeEnd, valueEnd, 0f, 0f));
		}
	}

	public sealed class AnimationClip : Object
	{
		[Serializable]
		internal class Curve
		{
			public string path;
			public Type type;
			public string property;
			public AnimationCurve curve;
		}

		internal List<AnimationEvent> m_Events = new List<AnimationEvent>();
		internal List<Curve> m_Curves = new List<Curve>();
		float m_Length = -1f;

		public AnimationClip() { }

		internal override Object CloneAsset()
		{
			AnimationClip copy = (AnimationClip)base.CloneAsset();
			copy.m_Events = new List<AnimationEvent>(m_Events);
			copy.m_Curves = new List<Curve>(m_Curves);
			return copy;
		}

		public float frameRate { get; set; } = 60f;
		public WrapMode wrapMode { get; set; }
		public bool legacy { get; set; } = true;
		public Bounds localBounds { get; set; }

		// Length is that of the longest curve (zero for a clip without curves).
		public float length
		{
			get
			{
				if (m_Length >= 0f) return m_Length;
				float len = 0f;
				foreach (Curve c in m_Curves)
					if (c.curve != null && c.curve.length > 0) len = Mathf.Max(len, c.curve[c.curve.length - 1].time);
				return len;
			}
		}

		public AnimationEvent[] events
		{
			get { return m_Events.ToArray(); }
			set { m_Events = new List<AnimationEvent>(value ?? new AnimationEvent[0]); SortEvents(); }
		}

		void SortEvents() { m_Events.Sort((a, b) => a.time.CompareTo(b.time)); }

		public void AddEvent(AnimationEvent evt) { m_Events.Add(evt); SortEvents(); }

		public void SetCurve(string relativePath, Type type, string propertyName, AnimationCurve curve)
		{
			m_Curves.RemoveAll(c => c.path == relativePath && c.type == type && c.property == propertyName);
			if (curve != null) m_Curves.Add(new Curve { path = relativePath, type = type, property = propertyName, curve = curve });
		}

		public void ClearCurves() { m_Curves.Clear(); }
		public void EnsureQuaternionContinuity() { }
	}

	public sealed class AnimationState : TrackedReference
	{
		internal Animation m_Animation;
		internal float m_PrevTime;
		internal bool m_FirstStep;
		bool m_Enabled;

		internal AnimationState(Animation owner, AnimationClip clip, string name)
		{
			m_Animation = owner;
			this.clip = clip;
			this.name = name;
			speed = 1f;
			weight = 0f;
		}

		public AnimationClip clip { get; internal set; }
		public string name { get; set; }
		public float time { get; set; }
		public float speed { get; set; }
		public float weight { get; set; }
		public int layer { get; set; }
		public AnimationBlendMode blendMode { get; set; }
		public WrapMode wrapMode { get; set; }
		public float length { get { return clip != null ? clip.length : 0f; } }
		public float normalizedTime
		{
			get { float l = length; return l > 0f ? time / l : 0f; }
			set { time = value * length; }
		}
		public float normalizedSpeed
		{
			get { float l = length; return l > 0f ? speed / l : 0f; }
			set { speed = value * length; }
		}
		public bool enabled
		{
			get { return m_Enabled; }
			set
			{
				if (value && !m_Enabled) { m_FirstStep = true; m_PrevTime = time; }
				m_Enabled = value;
				if (value) Animation.Track(m_Animation);
			}
		}

		internal WrapMode EffectiveWrap
		{
			get
			{
				if (wrapMode != WrapMode.Default) return wrapMode;
				if (m_Animation.wrapMode != WrapMode.Default) return m_Animation.wrapMode;
				if (clip != null && clip.wrapMode != WrapMode.Default) return clip.wrapMode;
				return WrapMode.Once;
			}
		}
	}

	public class TrackedReference
	{
		public static implicit operator bool(TrackedReference exists) { return exists != null; }
	}

	public enum AnimationBlendMode
	{
		Blend = 0,
		Additive = 1
	}

	public enum AnimationCullingType
	{
		AlwaysAnimate = 0,
		BasedOnRenderers = 1
	}

	public sealed class Animation : Behaviour, IEnumerable
	{
		[Serializable]
		internal class ClipEntry
		{
			public string name;
			public AnimationClip clip;
		}

		internal List<ClipEntry> m_Clips = new List<ClipEntry>();
		public AnimationClip clip;
		public bool playAutomatically = true;
		public WrapMode wrapMode;
		public bool animatePhysics;
		public AnimationCullingType cullingType;
		[NonSerialized] List<AnimationState> m_States;
		[NonSerialized] List<string> m_Queue;

		static readonly List<Animation> s_Active = new List<Animation>();

		internal static void Track(Animation a) { if (!s_Active.Contains(a)) s_Active.Add(a); }
		internal static void ResetAll() { s_Active.Clear(); }

		List<AnimationState> States
		{
			get
			{
				if (m_States == null)
				{
					m_States = new List<AnimationState>();
					foreach (ClipEntry e in m_Clips) m_States.Add(new AnimationState(this, e.clip, e.name));
				}
				return m_States;
			}
		}

		List<string> Queue { get { if (m_Queue == null) m_Queue = new List<string>(); return m_Queue; } }

		public AnimationState this[string name]
		{
			get { foreach (AnimationState s in States) if (s.name == name) return s; return null; }
		}

		public bool isPlaying { get { foreach (AnimationState s in States) if (s.enabled) return true; return false; } }
		public bool IsPlaying(string name) { AnimationState s = this[name]; return s != null && s.enabled; }

		public int GetClipCount() { return m_Clips.Count; }

		public AnimationClip GetClip(string name)
		{
			foreach (ClipEntry e in m_Clips) if (e.name == name) return e.clip;
			return null;
		}

		public void AddClip(AnimationClip clip, string newName)
		{
			RemoveClip(newName);
			m_Clips.Add(new ClipEntry { name = newName, clip = clip });
			States.Add(new AnimationState(this, clip, newName));
		}
		public void AddClip(AnimationClip clip, string newName, int firstFrame, int lastFrame) { AddClip(clip, newName); }
		public void AddClip(AnimationClip clip, string newName, int firstFrame, int lastFrame, bool addLoopFrame) { AddClip(clip, newName); }

		public void RemoveClip(string clipName)
		{
			m_Clips.RemoveAll(e => e.name == clipName);
			States.RemoveAll(s => s.name == clipName);
		}
		public void RemoveClip(AnimationClip clip)
		{
			m_Clips.RemoveAll(e => e.clip == clip);
			States.RemoveAll(s => s.clip == clip);
		}

		AnimationState StateFor(AnimationClip c)
		{
			if (c == null) return null;
			foreach (AnimationState s in States) if (s.clip == c) return s;
			AddClip(c, c.name);
			return this[c.name];
		}

		public bool Play() { return Play(PlayMode.StopSameLayer); }
		public bool Play(PlayMode mode)
		{
			AnimationState s = StateFor(clip);
			return s != null && Play(s.name, mode);
		}
		public bool Play(string animation) { return Play(animation, PlayMode.StopSameLayer); }
		public bool Play(string animation, PlayMode mode)
		{
			AnimationState target = this[animation];
			if (target == null) { Debug.LogWarning("The animation state " + animation + " could not be played because it couldn't be found!"); return false; }
			foreach (AnimationState s in States)
				if (s != target && (mode == PlayMode.StopAll || s.layer == target.layer)) { s.enabled = false; s.time = 0f; }
			target.time = 0f;
			target.weight = 1f;
			target.enabled = false;
			target.enabled = true;
			return true;
		}

		public AnimationState PlayQueued(string animation) { return PlayQueued(animation, QueueMode.CompleteOthers, PlayMode.StopSameLayer); }
		public AnimationState PlayQueued(string animation, QueueMode queue) { return PlayQueued(animation, queue, PlayMode.StopSameLayer); }
		public AnimationState PlayQueued(string animation, QueueMode queue, PlayMode mode)
		{
			AnimationState s = this[animation];
			if (s == null) return null;
			if (queue == QueueMode.PlayNow || !isPlaying) Play(animation, mode);
			else { Queue.Add(animation); Track(this); }
			return s;
		}

		public void CrossFade(string animation) { Play(animation); }
		public void CrossFade(string animation, float fadeLength) { Play(animation); }
		public void CrossFade(string animation, float fadeLength, PlayMode mode) { Play(animation, mode); }
		public AnimationState CrossFadeQueued(string animation) { return PlayQueued(animation); }
		public AnimationState CrossFadeQueued(string animation, float fadeLength, QueueMode queue) { return PlayQueued(animation, queue); }
		public void Blend(string animation) { }
		public void Blend(string animation, float targetWeight) { }
		public void Blend(string animation, float targetWeight, float fadeLength) { }

		public void Stop()
		{
			Queue.Clear();
			foreach (AnimationState s in States) { s.enabled = false; s.time = 0f; }
		}
		public void Stop(string name)
		{
			AnimationState s = this[name];
			if (s != null) { s.enabled = false; s.time = 0f; }
		}
		public void Rewind() { foreach (AnimationState s in States) s.time = 0f; }
		public void Rewind(string name) { AnimationState s = this[name]; if (s != null) s.time = 0f; }
		public void Sample() { }

		public IEnumerator GetEnumerator() { return States.ToArray().GetEnumerator(); }

		// Advances every playing state of every animation by the frame's delta time.
		internal static void AdvanceAll(float deltaTime)
		{
			foreach (Animation a in s_Active.ToArray())
			{
				if (!a) { s_Active.Remove(a); continue; }
				if (!a.enabled || !a.gameObject.activeInHierarchy) continue;
				a.Advance(deltaTime);
				if (!a.isPlaying && a.Queue.Count == 0) s_Active.Remove(a);
			}
		}

		void Advance(float deltaTime)
		{
			foreach (AnimationState s in States.ToArray())
			{
				if (!s.enabled) continue;
				float len = s.length;
				float prev = s.time;
				bool first = s.m_FirstStep;
				s.m_FirstStep = false;
				float now = prev + deltaTime * s.speed;
				WrapMode wrap = s.EffectiveWrap;
				if (wrap == WrapMode.Loop || wrap == WrapMode.PingPong)
				{
					if (len <= 0f) { FireEvents(s, prev, now, first); s.time = now; continue; }
					while (now >= len)
					{
						FireEvents(s, prev, len, first);
						first = true;
						prev = 0f;
						now -= len;
						if (!s.enabled || !this) return;
					}
					FireEvents(s, prev, now, first);
					s.time = now;
				}
				else if (now >= len)
				{
					FireEvents(s, prev, len, first);
					if (wrap == WrapMode.ClampForever) s.time = len;
					else { s.enabled = false; s.time = 0f; }
				}
				else
				{
					FireEvents(s, prev, now, first);
					s.time = now;
				}
				if (!this) return;
			}
			if (!isPlaying && Queue.Count > 0)
			{
				string next = Queue[0];
				Queue.RemoveAt(0);
				Play(next);
			}
		}

		void FireEvents(AnimationState s, float from, float to, bool includeFrom)
		{
			if (s.clip == null) return;
			foreach (AnimationEvent e in s.clip.m_Events.ToArray())
			{
				bool hit = includeFrom ? (e.time >= from && e.time <= to) : (e.time > from && e.time <= to);
				if (!hit) continue;
				e.animationState = s;
				SendEvent(e);
				if (!this || !s.enabled) return;
			}
		}

		void SendEvent(AnimationEvent e)
		{
			bool received = false;
			foreach (Component c in gameObject.m_Components.ToArray())
			{
				if (!(c is MonoBehaviour) || c.m_Destroyed) continue;
				for (Type t = c.GetType(); t != null && t != typeof(MonoBehaviour); t = t.BaseType)
				{
					MethodInfo m = null;
					foreach (MethodInfo mi in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						if (mi.Name == e.functionName && mi.GetParameters().Length <= 1) { m = mi; break; }
					if (m == null) continue;
					object[] args = null;
					ParameterInfo[] ps = m.GetParameters();
					if (ps.Length == 1)
					{
						Type pt = ps[0].ParameterType;
						if (pt == typeof(string)) args = new object[] { e.stringParameter };
						else if (pt == typeof(float)) args = new object[] { e.floatParameter };
						else if (pt == typeof(int)) args = new object[] { e.intParameter };
						else if (pt == typeof(AnimationEvent)) args = new object[] { e };
						else if (typeof(Object).IsAssignableFrom(pt)) args = new object[] { e.objectReferenceParameter };
						else if (pt.IsEnum) args = new object[] { Enum.ToObject(pt, e.intParameter) };
						else continue;
					}
					received = true;
					try { m.Invoke(c, args); }
					catch (TargetInvocationException ex) { Debug.LogException(ex.InnerException ?? ex); }
					break;
				}
			}
			if (!received && e.messageOptions == SendMessageOptions.RequireReceiver)
				Debug.LogError("AnimationEvent '" + e.functionName + "' has no receiver!");
		}
	}
}
