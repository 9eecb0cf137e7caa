// Stand-in for Unity's UnityEngine.AssetBundle: bundle files are not decoded here, so an asset asked of a
// bundle is the same blank placeholder Resources.Load gives for that name and type.
using System;

namespace UnityEngine
{
	public sealed class AssetBundle : Object
	{
		internal AssetBundle() { }

		public Object mainAsset { get { return null; } }

		public static AssetBundleCreateRequest CreateFromMemory(byte[] binary)
		{
			AssetBundleCreateRequest request = new AssetBundleCreateRequest();
			request.assetBundle = binary != null ? new AssetBundle() : null;
			return request;
		}
		public static AssetBundle CreateFromFile(string path) { return System.IO.File.Exists(path) ? new AssetBundle() : null; }

		public bool Contains(string name) { return true; }
		public Object Load(string name) { return Load(name, typeof(Object)); }
		public Object Load(string name, Type type) { return Resources.Load(name, type); }
		public T Load<T>(string name) where T : Object { return (T)Load(name, typeof(T)); }
		public Object[] LoadAll() { return new Object[0]; }
		public Object[] LoadAll(Type type) { return (Object[])Array.CreateInstance(type, 0); }
		public void Unload(bool unloadAllLoadedObjects) { m_Destroyed = true; }
	}

	public sealed class AssetBundleCreateRequest : AsyncOperation
	{
		public AssetBundle assetBundle { get; internal set; }
	}
}
