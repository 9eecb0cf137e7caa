// Stand-in for Unity's UnityEngine.AssetBundle: bundle files are not decoded here, so an asset asked of a
// bundle is the same blank placeholder Resources.Load gives for that name and type.
using System;

namespace UnityEngine
{
	public sealed class AssetBundle : Object
	{
		internal AssetBundle() { }

		public static AssetBundleCreateRequest CreateFromMemory(byte[] binary)
		{
			AssetBundleCreateRequest request = new AssetBundleCreateRequest();
			request.assetBundle = binary != null ? new AssetBundle() : null;
			return request;
		}

		public Object Load(string name, Type type) { return Resources.Load(name, type); }
		public void Unload(bool unloadAllLoadedObjects) { m_Destroyed = true; }
	}

	// Loads here finish at once, so a coroutine yielding the request goes on next frame.
	public sealed class AssetBundleCreateRequest : YieldInstruction
	{
		public AssetBundle assetBundle { get; internal set; }
	}
}
