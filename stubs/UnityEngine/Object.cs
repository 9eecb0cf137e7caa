// Stand-in for Unity's UnityEngine.Object: base of every engine object. A destroyed object compares equal to null.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		static int s_NextInstanceID;

		internal int m_InstanceID = ++s_NextInstanceID;
		internal bool m_Destroyed;
		string m_Name = "";

		public string name
		{
			get { return GetObjectName(); }
			set { SetObjectName(value); }
		}

		internal virtual string GetObjectName() { return m_Name; }
		internal virtual void SetObjectName(string value) { m_Name = value ?? ""; }

		public HideFlags hideFlags { get; set; }

		public override string ToString() { return name + " (" + GetType().FullName + ")"; }
		public override int GetHashCode() { return m_InstanceID; }
		public override bool Equals(object other)
		{
			Object o = other as Object;
			if (other != null && o == null) return false;
			return this == o;
		}

		static bool IsNull(Object o) { return (object)o == null || o.m_Destroyed; }

		public static bool operator ==(Object x, Object y)
		{
			bool xn = IsNull(x), yn = IsNull(y);
			if (xn || yn) return xn && yn;
			return ReferenceEquals(x, y);
		}
		public static bool operator !=(Object x, Object y) { return !(x == y); }
		public static implicit operator bool(Object exists) { return !IsNull(exists); }

		// Destroy takes effect at the end of the frame (or after t seconds).
		public static void Destroy(Object obj) { Destroy(obj, 0f); }
		public static void Destroy(Object obj, float t)
		{
			if (IsNull(obj)) return;
			SceneRegistry.ScheduleDestroy(obj, t);
		}
		public static void DestroyImmediate(Object obj)
		{
			if (IsNull(obj)) return;
			SceneRegistry.DestroyNow(obj);
		}

		// A copy of the object with its whole tree (for a GameObject or component), placed in the scene.
		public static Object Instantiate(Object original) { return SceneRegistry.Instantiate(original); }

		public static Object FindObjectOfType(Type type)
		{
			Object[] all = SceneRegistry.FindObjectsOfType(type, true);
			return all.Length > 0 ? all[0] : null;
		}
		public static Object[] FindObjectsOfType(Type type) { return SceneRegistry.FindObjectsOfType(type, false); }

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject;
			if ((object)go == null && target is Component) go = ((Component)target).gameObject;
			if ((object)go != null) go.transform.root.gameObject.m_DontDestroyOnLoad = true;
		}

		// Copy of a plain (non-scene) object such as a material or texture.
		internal virtual Object CloneAsset()
		{
			Object copy = (Object)MemberwiseClone();
			copy.m_InstanceID = ++s_NextInstanceID;
			copy.m_Destroyed = false;
			return copy;
		}
	}

	public enum HideFlags
	{
		HideAndDontSave = 61
	}
}
