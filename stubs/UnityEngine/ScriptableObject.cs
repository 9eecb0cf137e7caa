// Stand-in for Unity's UnityEngine.ScriptableObject: a script data object outside the scene.
using System;

namespace UnityEngine
{
	public class ScriptableObject : Object
	{
		public static ScriptableObject CreateInstance(string className)
		{
			Type t = SceneRegistry.FindTypeByName(className, typeof(ScriptableObject));
			return t != null ? CreateInstance(t) : null;
		}
		public static ScriptableObject CreateInstance(Type type)
		{
			ScriptableObject so = (ScriptableObject)Activator.CreateInstance(type, true);
			SceneRegistry.CallMessage(so, "Awake");
			SceneRegistry.CallMessage(so, "OnEnable");
			return so;
		}
		public static T CreateInstance<T>() where T : ScriptableObject { return (T)CreateInstance(typeof(T)); }
	}
}
