// Stand-in for Unity's AndroidJavaClass / AndroidJavaObject: there is no Java VM or device here, so calls do
// nothing and give the default value of the asked type (a further stand-in object when an object is asked for).
using System;

namespace UnityEngine
{
	public class AndroidJavaObject : IDisposable
	{
		internal AndroidJavaObject() { }

		static T Default<T>()
		{
			if (typeof(T) == typeof(AndroidJavaObject)) return (T)(object)new AndroidJavaObject();
			if (typeof(T) == typeof(AndroidJavaClass)) return (T)(object)new AndroidJavaClass("");
			return default(T);
		}

		public void Call(string methodName, params object[] args) { }
		public T Call<T>(string methodName, params object[] args) { return Default<T>(); }
		public T CallStatic<T>(string methodName, params object[] args) { return Default<T>(); }
		public T GetStatic<T>(string fieldName) { return Default<T>(); }
		public void Dispose() { }
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) { }
	}
}
