// Stand-in for Unity's legacy animation types (Animation, AnimationState, AnimationClip, AnimationEvent,
// AnimationCurve, Keyframe): clips play forward or backward in simulated time each frame, honour wrap modes and
// queues, and send their events to the object's scripts by name. Curves are evaluated on request but not
// applied to the scene (nothing is drawn).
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
		Loop = 2,
		PingPong = 4,
		ClampForever = 8
	}

	public sealed class AnimationEvent
	{
		public string stringParameter = "";
		public float floatParameter;
		public string functionName = "";
		public float time;
		public SendMessageOptions messageOptions = SendMessageOptions.RequireReceiver;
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

		public int length { get { return m_Keys.Count; } }
		public Keyframe this[int index] { get { return m_Keys[index]; } }

		void Sort() { m_Keys.Sort((a, b) => a.time.CompareTo(b.time)); }

		// The new key and its neighbours get smooth tangents (slope through the neighbouring keys).
		public int AddKey(float time, float value)
		{
			foreach (Keyframe k in m_Keys) if (k.time == time) return -1;
			m_Keys.Add(new Keyframe(time, value));
			Sort();
			int i = m_Keys.FindIndex(k => k.time == time);
			for (int k = Math.Max(0, i - 1); k <= Math.Min(m_Keys.Count - 1, i + 1); k++) SmoothTangents(k);
			return i;
		}

		void SmoothTangents(int i)
		{
			Keyframe k = m_Keys[i];
			float t = 0f;
			if (m_Keys.Count > 1)
			{
				Keyframe a = m_Keys[Math.Max(0, i - 1)], b = m_Keys[Math.Min(m_Keys.Count - 1, i + 1)];
				t = (b.value - a.value) / (b.time - a.time);
			}
			k.inTangent = k.outTangent = t;
			m_Keys[i] = k;
		}

		// Hermite interpolation between the surrounding keys; clamped outside the first and last key.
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
			if (float.IsInfinity(k0.outTangent) || float.IsInfinity(k1.inTangent)) return k0.value;
			float t = (time - k0.time) / dt;
			float t2 = t * t, t3 = t2 * t;
			float h00 = 2f * t3 - 3f * t2 + 1f, h10 = t3 - 2f * t2 + t, h01 = -2f * t3 + 3f * t2, h11 = t3 - t2;
			return h00 * k0.value + h10 * dt * k0.outTangent + h01 * k1.value + h11 * dt * k1.inTangent;
		}
	}

	public sealed class AnimationClip : Object
	{
		class Curve
		{
			public string path;
			public Type type;
			public string property;
			public AnimationCurve curve;
		}

		List<AnimationEvent> m_Events = new List<AnimationEvent>();
		List<Curve> m_Curves = new List<Curve>();

		internal override Object CloneAsset()
		{
			AnimationClip copy = (AnimationClip)base.CloneAsset();
			copy.m_Events = new List<AnimationEvent>(m_Events);
			copy.m_Curves = new List<Curve>(m_Curves);
			return copy;
		}

		public float frameRate { get; set; } = 60f;
		public WrapMode wrapMode { get; set; }

		// The length of the longest curve (zero for a clip without curves).
		public float length
		{
			get
			{
				float len = 0f;
				foreach (Curve c in m_Curves)
					if (c.curve.length > 0) len = Mathf.Max(len, c.curve[c.curve.length - 1].time);
				return len;
			}
		}

		internal List<AnimationEvent> Events { get { return m_Events; } }

		public void AddEvent(AnimationEvent evt)
		{
			m_Events.Add(evt);
			m_Events.Sort((a, b) => a.time.CompareTo(b.time));
		}

		/// <summary>
		/// The curve is stored only so the clip's length can be measured; unlike Unity, whose
		/// legacy clips animate the named property, nothing here ever applies it.
		/// </summary>
		public void SetCurve(string relativePath, Type type, string propertyName, AnimationCurve curve)
		{
			m_Curves.RemoveAll(c => c.path == relativePath && c.type == type && c.property == propertyName);
			if (curve != null) m_Curves.Add(new Curve { path = relativePath, type = type, property = propertyName, curve = curve });
		}
	}

	public sealed class AnimationState
	{
		internal Animation m_Animation;
		internal bool m_FirstStep;
		bool m_Enabled;

		internal AnimationState(Animation owner, AnimationClip clip, string name)
		{
			m_Animation = owner;
			this.clip = clip;
			this.name = name;
			speed = 1f;
		}

		public AnimationClip clip { get; private set; }
		public string name { get; set; }
		public float time { get; set; }
		public float speed { get; set; }
		public WrapMode wrapMode { get; set; }
		public float length { get { return clip != null ? clip.length : 0f; } }
		public bool enabled
		{
			get { return m_Enabled; }
			set
			{
				if (value && !m_Enabled) m_FirstStep = true;
				m_Enabled = value;
				if (value) Animation.Track(m_Animation);
			}
		}

		public static implicit operator bool(AnimationState exists) { return exists != null; }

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
		public WrapMode wrapMode;
		[NonSerialized] List<AnimationState> m_States;
		[NonSerialized] List<string> m_Queue = new List<string>();

		static readonly List<Animation> s_Active = new List<Animation>();

		internal static void Track(Animation a) { if (!s_Active.Exists(x => ReferenceEquals(x, a))) s_Active.Add(a); }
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

		// On a blank object or a placeholder (missing art) a name it lacks gets a blank clip of that name.
		public AnimationState this[string name]
		{
			// Unity's indexer gives null for any name the component lacks; creating a blank clip
			// for a blank or placeholder object is this stub's own behaviour.
			get
			{
				foreach (AnimationState s in States) if (s.name == name) return s;
				if ((object)m_GameObject == null || m_GameObject.m_Blank == GameObject.BlankKind.None) return null;
				AddClip(new AnimationClip { name = name }, name);
				return States[States.Count - 1];
			}
		}

		public bool isPlaying { get { foreach (AnimationState s in States) if (s.enabled) return true; return false; } }
		public bool IsPlaying(string name) { AnimationState s = this[name]; return s != null && s.enabled; }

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

		// Plays the default clip.
		public bool Play()
		{
			if (clip == null) return false;
			AnimationState s = null;
			foreach (AnimationState st in States) if (st.clip == clip) { s = st; break; }
			if (s == null) { AddClip(clip, clip.name); s = this[clip.name]; }
			return Play(s.name);
		}

		// Stops the other states and plays this one from its current time (zero unless it was set).
		public bool Play(string animation)
		{
			AnimationState target = this[animation];
			if (target == null) { Debug.LogWarning("The animation state " + animation + " could not be played because it couldn't be found!"); return false; }
			foreach (AnimationState s in States)
				if (s != target) { s.enabled = false; s.time = 0f; }
			target.enabled = false;
			target.enabled = true;
			return true;
		}

		// Plays the state alongside whatever else is playing (nothing is stopped).
		public void Blend(string animation)
		{
			// Unity's Blend fades the state's weight toward its target, by default over 0.3
			// seconds; here the state is only enabled at once, with no weight or fade.
			AnimationState target = this[animation];
			if (target != null && !target.enabled) target.enabled = true;
		}

		// Plays after the running states have finished (at once when nothing plays).
		public AnimationState PlayQueued(string animation)
		{
			// Unity's PlayQueued plays a duplicate of the state and returns that copy; this stub
			// queues the name and returns the state itself.
			AnimationState s = this[animation];
			if (s == null) return null;
			if (!isPlaying) Play(animation);
			else { m_Queue.Add(animation); Track(this); }
			return s;
		}

		public void Stop()
		{
			m_Queue.Clear();
			foreach (AnimationState s in States) { s.enabled = false; s.time = 0f; }
		}
		public void Stop(string name)
		{
			AnimationState s = this[name];
			if (s != null) { s.enabled = false; s.time = 0f; }
		}
		public void Rewind() { foreach (AnimationState s in States) s.time = s.speed < 0f ? s.length : 0f; }

		public IEnumerator GetEnumerator() { return States.ToArray().GetEnumerator(); }

		// Advances every playing state of every animation by the frame's delta time.
		internal static void AdvanceAll(float deltaTime)
		{
			foreach (Animation a in s_Active.ToArray())
			{
				if (!a) { s_Active.RemoveAll(x => ReferenceEquals(x, a)); continue; }
				if (!a.enabled || !a.gameObject.activeInHierarchy) continue;
				a.Advance(deltaTime);
				if (a && !a.isPlaying && a.m_Queue.Count == 0) s_Active.RemoveAll(x => ReferenceEquals(x, a));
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
				// PingPong is treated like Loop here, so time wraps back to the start; Unity
				// instead plays a PingPong clip backward and forward.
				bool looping = wrap == WrapMode.Loop || wrap == WrapMode.PingPong;
				if (s.speed >= 0f)
				{
					while (looping && len > 0f && now >= len)
					{
						FireEvents(s, prev, len, first);
						if (!this || !s.enabled) return;
						first = true;
						prev = 0f;
						now -= len;
					}
					if (!looping && now >= len)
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
				}
				else
				{
					while (looping && len > 0f && now <= 0f)
					{
						FireEvents(s, 0f, prev, first);
						if (!this || !s.enabled) return;
						first = true;
						prev = len;
						now += len;
					}
					if (!looping && now <= 0f)
					{
						FireEvents(s, 0f, prev, first);
						if (wrap == WrapMode.ClampForever) s.time = 0f;
						else { s.enabled = false; s.time = 0f; }
					}
					else
					{
						FireEvents(s, now, prev, first);
						s.time = now;
					}
				}
				if (!this) return;
			}
			if (!isPlaying && m_Queue.Count > 0)
			{
				string next = m_Queue[0];
				m_Queue.RemoveAt(0);
				Play(next);
			}
		}

		// Events inside the stretch of clip time passed this frame (its start included on the first step).
		void FireEvents(AnimationState s, float from, float to, bool includeEnds)
		{
			if (s.clip == null) return;
			foreach (AnimationEvent e in s.clip.Events.ToArray())
			{
				bool hit = includeEnds ? (e.time >= from && e.time <= to)
					: s.speed >= 0f ? (e.time > from && e.time <= to) : (e.time >= from && e.time < to);
				if (!hit) continue;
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
				foreach (MethodInfo m in SceneRegistry.Methods(c.GetType(), e.functionName))
				{
					object[] args = null;
					ParameterInfo[] ps = m.GetParameters();
					if (ps.Length > 1) continue;
					if (ps.Length == 1)
					{
						Type pt = ps[0].ParameterType;
						if (pt == typeof(string)) args = new object[] { e.stringParameter };
						else if (pt == typeof(float)) args = new object[] { e.floatParameter };
						else if (pt == typeof(AnimationEvent)) args = new object[] { e };
						else continue;
					}
					received = true;
					SceneRegistry.Invoke(m, c, args);
					break;
				}
			}
			if (!received && e.messageOptions == SendMessageOptions.RequireReceiver)
				Debug.LogError("AnimationEvent '" + e.functionName + "' has no receiver!");
		}
	}
}
