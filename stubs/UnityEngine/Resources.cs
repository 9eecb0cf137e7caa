// Stand-in for Unity's UnityEngine.Resources. The game's art is not here, so a load gives a blank placeholder:
// a prefab path whose last part names a component type (or ends with one's name: a variant) gives a GameObject
// template carrying that component (its serialized engine-object fields holding blank objects); another GameObject
// path gives an empty GameObject; a texture, sound, font, text or other asset type asked for gives a blank object of that type.
// Templates are not in the scene; Instantiate makes the scene copy. Missing art also answers lookups: a blank
// object gives a blank component of any type asked of it, a placeholder one of an engine type (GameObject.GetComponent),
// and either one asked for components in its children gives a blank one.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Resources
	{
		static readonly Dictionary<string, Object> s_Loaded = new Dictionary<string, Object>();

		internal static void Reset() { s_Loaded.Clear(); }

		public static Object Load(string path) { return Load(path, typeof(Object)); }

		public static Object Load(string path, Type systemTypeInstance)
		{
			Type type = systemTypeInstance ?? typeof(Object);
			string last = path;
			int slash = last.LastIndexOf('/');
			if (slash >= 0) last = last.Substring(slash + 1);

			if (type == typeof(Object) || type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type))
			{
				// One template object per path, whatever type it is asked as.
				Object cached;
				GameObject go = s_Loaded.TryGetValue("|" + path, out cached) && cached ? (GameObject)cached : null;
				if (go == null)
				{
					go = new GameObject(last, true);
					Type named = SceneRegistry.PrefabComponentType(last);
					go.m_Blank = named != null ? GameObject.BlankKind.Placeholder : GameObject.BlankKind.Blank;
					if (named != null && (!typeof(Component).IsAssignableFrom(type) || type.IsAssignableFrom(named))) AddPlaceholderComponent(go, named);
					s_Loaded["|" + path] = go;
				}
				if (!typeof(Component).IsAssignableFrom(type)) return go;
				Component c = go.FindComponent(type);
				if (c == null && !type.IsAbstract && type != typeof(Transform)) c = AddPlaceholderComponent(go, type);
				return c;
			}

			string key = type.FullName + "|" + path;
			Object asset;
			if (s_Loaded.TryGetValue(key, out asset) && asset) return asset;
			if (type.IsAbstract) return null;
			asset = (Object)Activator.CreateInstance(type, true);
			asset.name = last;
			s_Loaded[key] = asset;
			return asset;
		}

		static Component AddPlaceholderComponent(GameObject go, Type type)
		{
			Component c = SceneRegistry.AddComponent(go, type);
			SceneRegistry.FillBlanks(go);
			return c;
		}

		public static void UnloadAsset(Object assetToUnload)
		{
			foreach (KeyValuePair<string, Object> kv in new List<KeyValuePair<string, Object>>(s_Loaded))
				if ((object)kv.Value == (object)assetToUnload) s_Loaded.Remove(kv.Key);
		}

	}
}
