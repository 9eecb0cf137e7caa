// Stand-in for Unity's UnityEngine.Resources. The game's art is not here, so a load gives a blank placeholder:
// a prefab path whose last part names a component type gives a GameObject template carrying that component
// (its serialized engine-object fields holding blank objects); another GameObject path gives an empty
// GameObject; a texture, sound, font, text or other asset type asked for gives a blank object of that type.
// Templates are not in the scene; Instantiate makes the scene copy.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Resources
	{
		static readonly Dictionary<string, Object> s_Loaded = new Dictionary<string, Object>();

		internal static void Reset() { s_Loaded.Clear(); }

		public static Object Load(string path) { return Load(path, typeof(Object)); }
		public static T Load<T>(string path) where T : Object { return Load(path, typeof(T)) as T; }

		public static Object Load(string path, Type systemTypeInstance)
		{
			Type type = systemTypeInstance ?? typeof(Object);
			string key = type.FullName + "|" + path;
			Object cached;
			if (s_Loaded.TryGetValue(key, out cached) && cached) return cached;

			string last = path;
			int slash = last.LastIndexOf('/');
			if (slash >= 0) last = last.Substring(slash + 1);

			Object result = null;
			if (type == typeof(Object) || type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type))
			{
				Type named = SceneRegistry.FindComponentType(last);
				Type component = named != null && type.IsAssignableFrom(named) ? named : null;
				if (component == null && typeof(Component).IsAssignableFrom(type) && !type.IsAbstract && type != typeof(Transform)) component = type;
				if (component != null || !typeof(Component).IsAssignableFrom(type) || type == typeof(Transform))
				{
					GameObject go = new GameObject(last, true);
					if (component != null)
					{
						SceneRegistry.AddComponent(go, component);
						SceneRegistry.FillBlanks(go, 0);
					}
					result = typeof(Component).IsAssignableFrom(type) ? (Object)go.GetComponent(type) : go;
				}
			}
			else if (!type.IsAbstract)
			{
				result = (Object)Activator.CreateInstance(type, true);
				result.name = last;
			}
			if ((object)result != null) s_Loaded[key] = result;
			return result;
		}

		public static Object[] LoadAll(string path) { return new Object[0]; }
		public static Object[] LoadAll(string path, Type systemTypeInstance) { return (Object[])Array.CreateInstance(systemTypeInstance, 0); }
		public static T[] LoadAll<T>(string path) where T : Object { return new T[0]; }

		public static void UnloadAsset(Object assetToUnload)
		{
			foreach (KeyValuePair<string, Object> kv in new List<KeyValuePair<string, Object>>(s_Loaded))
				if ((object)kv.Value == (object)assetToUnload) s_Loaded.Remove(kv.Key);
		}

		public static AsyncOperation UnloadUnusedAssets() { return new AsyncOperation(); }
	}
}
