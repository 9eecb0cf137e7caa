/*
 * Loads and caches game content: prefabs and images from Resources, downloaded image files as
 * textures, and asset bundles read from the download directory. The content base URL and the
 * version-file base URL come from the chosen Server value, and PlayerPrefs values can override
 * them. Image requests check m_texturePool first, then ask DownloadManager for the file and store
 * the resulting texture, or null on failure, under the requested filename. Asset bundle loads run
 * as coroutines that take turns through the loading and unloading flags. Each bundle keeps a list
 * of referrer GameObjects; Update regularly unloads bundles whose list is empty, and model bundles
 * are also capped through a queue.
 */
using System;
using System.IO;
using System.Linq;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Singleton built on NetworkManager&lt;ResourceManager&gt;, which supplies the instance and
/// hasInstance used by the static URL setters below.
/// </summary>
public class ResourceManager : NetworkManager<ResourceManager>
{
	public const string Prefix_None = "";
	/// <summary>
	/// Resource path prefixes. InstantiateResource runs UI preprocessing only for names that start
	/// with Prefix_Prefab, Prefix_UI or Prefix_Popup.
	/// </summary>
	public const string Prefix_Prefab = "UIPrefab/Prefab/";
	public const string Prefix_UI = "UIPrefab/UI/";
	public const string Prefix_UI_Low = "UIPrefab/UI_l/";
	public const string Prefix_Popup = "UIPrefab/Popup/";
	public const string Prefix_UI_Effect = "UIPrefab/UIEffect/";
	public const string Prefix_UI_Effect_Low = "UIPrefab/UIEffect_l/";
	public const string Prefix_Map = "Map/";
	public const string Prefix_Shader = "Shader/";
	public const string Prefix_Sound = "Sound/";
	public const string Prefix_BGM = "bgm/";
	public const string Prefix_Model = "model/";
	/// <summary>
	/// The underscore forms are joined to asset bundle names rather than to folders.
	/// LoadFromAssetBundleCoroutine applies the model count cap only when the prefix equals
	/// Prefix_Model_.
	/// </summary>
	public const string Prefix_Model_ = "model_";
	public const string Prefix_Effect = "effect/";
	public const string Prefix_Effect_ = "effect_";
	public const string NoImage = "thum_card_noimg";

	public const string SavedBaseUrlKey = "ResourceManager_SavedBaseUrl";
	/// <summary>
	/// Indexed by (int)m_server, so the entries must stay in the same order as the Server enum. If
	/// the index is past the end, ElementAtOrDefault returns null, the baseUrl setter ignores it,
	/// and baseUrl stays empty.
	/// </summary>
	public static readonly string[] GvsBaseUrlList =
	{
		"http://cdn.example/",	// RealServer
		"http://cdn.example/",	// RalratiaQAServer
		"http://test1.example/",	// Test1Server
		"http://test2.example/ch/",	// Test2Server
		"http://cdn.example/",	// iOSReviewServer
		"http://cdn.example/",	// GoogleReviewServer
	};

	public enum Server
	{
		RealServer,
		RalratiaQAServer,
		Test1Server,
		Test2Server,
		iOSReviewServer,
		GoogleReviewServer,
	}

	/// <summary>
	/// Receives the requested filename and whether a usable texture resulted.
	/// </summary>
	public delegate void OnSetImage(string filename, bool bSuccess);

	/// <summary>
	/// Static prefab cache keyed by Resources path. A null result is cached too, so a missing path
	/// is not loaded again until ClearPrefabPool runs.
	/// </summary>
	private static Dictionary<string, GameObject> s_prefabPool = new Dictionary<string, GameObject>();

	/// <summary>
	/// Chooses the entry in GvsBaseUrlList, the version file path and the is*Server flags.
	/// </summary>
	[SerializeField]
	private Server m_server;
	public Server server { get { return m_server; } }

	[HideInInspector]
	[SerializeField]
	private string m_gvsBaseUrl = string.Empty;
	public const string SavedGvsBaseUrlKey = "SavedGvsBaseUrlKey";

	/// <summary>
	/// Keyed by filename. A null value records a failed load, so later requests report failure from
	/// the cache without retrying until the entry is removed.
	/// </summary>
	public Dictionary<string, Texture2D> m_texturePool = new Dictionary<string, Texture2D>();
	private Queue<string> m_cardImagePool = new Queue<string>();
	private int m_maxCardImagePoolCnt = 5;

	/// <summary>
	/// Filename of the atlas texture loaded by SetAtlasImage; ClearTexturePool never removes this
	/// key.
	/// </summary>
	string langAtlas = "langatlas_atlas.png";

	public enum AssetBundlePlatform
	{
		Auto,
		Android,
		IOS,
		Windows,
	}

	/// <summary>
	/// The setter both persists the value and pushes it into the live instance, where the baseUrl
	/// setter normalizes it.
	/// </summary>
	public static string SavedBaseUrl
	{
		get {
			return PlayerPrefs.GetString(SavedBaseUrlKey, string.Empty);
		}
		set {
			PlayerPrefs.SetString(SavedBaseUrlKey, value);
			if(hasInstance)
				ResourceManager.instance.baseUrl = value;
		}
	}

	public override string baseUrl
	{
		get {
			if (string.IsNullOrEmpty( m_baseUrl ))
			{
				var saveUrl = SavedBaseUrl;
				if (!string.IsNullOrEmpty( saveUrl ))
				{
					this.baseUrl = saveUrl;
				}
				else
				{
					var url = GvsBaseUrlList.ElementAtOrDefault((int)m_server);
					this.baseUrl = url;
				}
			}
			return m_baseUrl;
		}
		set {
			// An empty value is ignored, so baseUrl cannot be cleared through the setter.
			if (string.IsNullOrEmpty(value)) return;
			if (!value.Contains("://")) value = "http://" + value;
			if (!value.EndsWith("/")) value = value + "/";
			// The comparison is made after normalization, so assigning the same URL again does not
			// log.
			if (m_baseUrl == value) return;
			m_baseUrl = value;
			RuntimeDebugger.LogWarning(string.Format("[{0}] BaseUrl is changed : {1}", this.GetType(), m_baseUrl));
		}
	}

	/// <summary>
	/// gvsPath returns a non-empty path for every Server value, so useGVS is always true.
	/// </summary>
	public bool useGVS { get { return string.IsNullOrEmpty( gvsPath ) == false; } }
	/// <summary>
	/// Only RalratiaQAServer gets version_qa.gvs. Every other value, including one outside the
	/// enum, falls back to version.gvs.
	/// </summary>
	public string gvsPath
	{
		get {
			switch(m_server)
			{
			case Server.RealServer:
				return "info/version.gvs";
			case Server.RalratiaQAServer:
				return "info/version_qa.gvs";
			case Server.Test1Server:
				return "info/version.gvs";
			case Server.Test2Server:
				return "info/version.gvs";
			case Server.iOSReviewServer:
				return "info/version.gvs";
			case Server.GoogleReviewServer:
				return "info/version.gvs";
			}
			return "info/version.gvs";
		}
	}

	public static string SavedGvsBaseUrl {
		get {
			return PlayerPrefs.GetString(SavedGvsBaseUrlKey, string.Empty);
		}
		set {
			PlayerPrefs.SetString(SavedGvsBaseUrlKey, value);
			if(hasInstance)
				ResourceManager.instance.gvsBaseUrl = value;
		}
	}

	/// <summary>
	/// Unlike baseUrl, there is no server default here. The getter stays empty until a saved value
	/// or an assignment supplies one.
	/// </summary>
	public string gvsBaseUrl
	{
		get {
			if (string.IsNullOrEmpty( m_gvsBaseUrl ))
			{
				m_gvsBaseUrl = SavedGvsBaseUrl;
			}
			return m_gvsBaseUrl;
		}
		set {
			if (string.IsNullOrEmpty(value)) return;
			if (!value.Contains("://")) value = "http://" + value;
			if (!value.EndsWith("/")) value = value + "/";
			if (m_gvsBaseUrl == value) return;
			m_gvsBaseUrl = value;
			RuntimeDebugger.LogWarning(string.Format("[{0}] GvsBaseUrl is changed : {1}", this.GetType(), m_gvsBaseUrl));
		}
	}

	public string gvsUrl
	{
		get {
			if (string.IsNullOrEmpty( gvsBaseUrl )) return string.Empty;
			return string.Format("{0}{1}", gvsBaseUrl, gvsPath);
		}
	}

	public bool isRealServer { get { return m_server == Server.RealServer; } }
	public bool isIOSReviewServer { get { return m_server == Server.iOSReviewServer; } }
	public bool isGoogleReviewServer { get { return m_server == Server.GoogleReviewServer; } }
	public bool isRalratiaQAServer { get { return m_server == Server.RalratiaQAServer; } }
	public bool isTest1Server { get { return m_server == Server.Test1Server; } }
	public bool isTest2Server { get { return m_server == Server.Test2Server; } }
	/// <summary>
	/// True only for Test1Server and Test2Server.
	/// </summary>
	public bool isTestServer {
		get
		{
			switch (m_server)
			{
			case Server.Test1Server:
			case Server.Test2Server:
				return true;
			default:
				return false;
			}
		}
	}

	[SerializeField]
	private AssetBundlePlatform m_assetBundlePlatform;
	public AssetBundlePlatform assetBundlePlatform { get { return m_assetBundlePlatform; } }

	private string m_assetBundlePlatformName;
	/// <summary>
	/// Auto maps to Android. The name is computed once and cached, and assetBundleDirectory and
	/// assetBundleDirectoryInCache cache values built from it, so later changes to
	/// m_assetBundlePlatform have no effect.
	/// </summary>
	public string assetBundlePlatformName
	{
		get {
			if( m_assetBundlePlatformName == null ) {
				m_assetBundlePlatformName = ( m_assetBundlePlatform == AssetBundlePlatform.Auto ? AssetBundlePlatform.Android : m_assetBundlePlatform ).ToString();
				RuntimeDebugger.Log("Set [assetBundlePlatformName] : " + m_assetBundlePlatformName);
			}
			return m_assetBundlePlatformName;
		}
	}

	/// <summary>
	/// Set while ClearAssetBundle, UnloadExceedModel or CleanupAssetBundleCache is unloading. Both
	/// loading coroutines wait while it is true.
	/// </summary>
	private bool m_isUnloadingAssetBundle = false;
	/// <summary>
	/// Lowercase bundle name to bundle. A null value means a load was tried and failed or the file
	/// was absent, so LoadAssetBundleCoroutine does not retry it until the entry is removed.
	/// </summary>
	private SafeDictionary<string, AssetBundle> m_assetBundleMap = new SafeDictionary<string, AssetBundle>();
	/// <summary>
	/// A list may hold the same GameObject several times, once per AddAssetBundleReferrer call. An
	/// empty list marks the bundle as unloadable by CleanupAssetBundleCache and UnloadExceedModel.
	/// </summary>
	private SafeDictionary<string, List<GameObject>> m_assetBundleReferrerMap = new SafeDictionary<string, List<GameObject>>();
	private SafeDictionary<string, AssetBundleCreateRequest> m_assetBundleOnLoading = new SafeDictionary<string, AssetBundleCreateRequest>();
	private string m_assetBundleDirectory;
	private string m_assetBundleDirectoryInCache;
	/// <summary>
	/// m_isLoadingFromAssetBundle makes LoadFromAssetBundleCoroutine calls run one at a time.
	/// m_isLoadingAssetBundle does the same for LoadAssetBundleCoroutine.
	/// </summary>
	private bool m_isLoadingFromAssetBundle = false;
	private bool m_isLoadingAssetBundle = false;
	/// <summary>
	/// Measured in realtimeSinceStartup seconds. It starts at 0, so the first Update already starts
	/// a cleanup.
	/// </summary>
	private float m_nextCleanupAssetBundleCacheTime = 0f;

	private Shader m_uiShader;
	private Shader m_charShader;
	private Shader m_deadCharShader;

	/// <summary>
	/// FIFO of model bundle names. Once it reaches m_maxModelingCnt (12), UnloadExceedModel tries
	/// to evict the oldest unreferenced bundles.
	/// </summary>
	private Queue<string> m_charModelingQueue = new Queue<string>();
	private int m_maxModelingCnt = 12;

	/// <summary>
	/// These two maps are kept in step: an entry is added to both with count 1 and removed from
	/// both when its count reaches 0.
	/// </summary>
	private Dictionary<string, Texture2D> m_resourceTexturePool = new Dictionary<string, Texture2D>();
	private Dictionary<string, int> m_resourceTextureRefCnt = new Dictionary<string, int>();

	/// <summary>
	/// Resolves the folder path from the name, loads it from Resources and logs its size. Shifting
	/// right by 10 converts bytes to KB, for example 2,097,152 becomes 2,048. Returns whether the
	/// prefab was found.
	/// </summary>
	public static bool LoadFromResource(string prefix, string name, int depth, out GameObject go)
	{
		name = ResolveName(prefix, name, depth);
		if ((go = Resources.Load(name, typeof(GameObject)) as GameObject))
		{
			var size = Profiler.GetRuntimeMemorySize(go);
			RuntimeDebugger.Log(string.Format("<b>LoadFromResource : {0}({1:N0} KB) is loaded.</b>", name, size >> 10));
			GameManager.LogMemory();
		}
		return (go != null);
	}

	/// <summary>
	/// Example: prefix "model/", name "cha_a_01", depth 2 gives "cha_a", which becomes "cha/a", so
	/// the result is "model/cha/a/cha_a_01".
	/// </summary>
	public static string ResolveName(string prefix, string name, int depth)
	{
		var assetBundleName = GetAssetBundleName(name, depth);
		return string.Format("{0}{1}/{2}", prefix, assetBundleName.Replace('_', '/'), name);
	}

	const string SharedAssetBundlePostFix = ".shared";
	/// <summary>
	/// Cuts the name exactly as GetAssetBundleName does.
	/// </summary>
	public static string GetSharedAssetBundleName(string name, int depth)
	{
		if (string.IsNullOrEmpty(name)) return name;

		var idx = -1;
		while (depth-- > 0)
		{
			idx = name.IndexOf('_', idx + 1);
		}
		return (idx > 0) ? name.Substring(0, idx) : name;
	}

	/// <summary>
	/// Each pass moves to the next underscore, and the name is cut before the last one found. With
	/// depth 0, or a name with no underscore, idx stays -1 and the whole name is returned.
	/// </summary>
	public static string GetAssetBundleName(string name, int depth)
	{
		if (string.IsNullOrEmpty(name)) return name;

		var idx = -1;
		while (depth-- > 0)
		{
			idx = name.IndexOf('_', idx + 1);
		}
		return (idx > 0) ? name.Substring(0, idx) : name;
	}

	/// <summary>
	/// Returns a fresh active instance of a Resources prefab, or null if the path does not exist.
	/// The instance takes its parent's layer, keeps the prefab's name and gets an identity local
	/// transform.
	/// </summary>
	public static GameObject InstantiateResource(GameObject parent, string name)
	{
		GameObject prefab = null;
		if (s_prefabPool.ContainsKey(name))
		{
			prefab = s_prefabPool[name];
		}
		else
		{
			prefab = Resources.Load(name) as GameObject;
			// A null result is cached here too, so a missing path is only looked up once.
			s_prefabPool[name] = prefab;
		}

		if (prefab == null)
		{
			RuntimeDebugger.LogWarning("Resource is not Exist : " + name);
			return null;
		}

		// Preprocessing works on the prefab asset itself before cloning, so the instance inherits
		// the changes.
		if (name.StartsWith(Prefix_Prefab) || name.StartsWith(Prefix_UI) || name.StartsWith(Prefix_Popup))
		{
			// pre-process UIPanel to initialize alpha, depth, raycast, etc...
			BaseBehaviour.PreprocessUIPrefab(prefab);
		}

		var go = Instantiate(prefab) as GameObject;
		// The parent is set before the local position, rotation and scale are reset, so those
		// values are relative to the parent.
		if (parent)
		{
			go.transform.parent = parent.transform;
			go.layer = parent.layer;
		}
		go.name = prefab.name;
		go.transform.localPosition = Vector3.zero;
		go.transform.localRotation = Quaternion.identity;
		go.transform.localScale = Vector3.one;
		go.SetActive(true);

		GameManager.LogMemory();

		return go;
	}

	public static void ClearPrefabPool()
	{
		s_prefabPool.Clear();
	}

	/// <summary>
	/// Saved URLs are assigned through the normalizing setters, so a raw stored value still gains a
	/// scheme and a trailing slash.
	/// </summary>
	void Start()
	{
		if (PlayerPrefs.HasKey(SavedBaseUrlKey))
		{
			baseUrl = PlayerPrefs.GetString(SavedBaseUrlKey);
		}
		if (PlayerPrefs.HasKey(SavedGvsBaseUrlKey))
		{
			gvsBaseUrl = PlayerPrefs.GetString(SavedGvsBaseUrlKey);
		}
		var pathDetailInfo =
			"<b>Path Info</b>" +
			string.Format("\nApplication.dataPath : {0}", Application.dataPath) +
			string.Format("\nApplication.persistentDataPath : {0}", Application.persistentDataPath) +
			string.Format("\nApplication.streamingAssetsPath : {0}", Application.streamingAssetsPath) +
			string.Format("\nApplication.temporaryCachePath : {0}", Application.temporaryCachePath);
			RuntimeDebugger.LogWarning(pathDetailInfo);
	}

	/// <summary>
	/// Finishes at once: onEnd is called without copying anything, and onProgress is never called.
	/// </summary>
	public void MoveEmbededAssets(Action<string, int, int> onProgress, Action onEnd)
	{
		if (onEnd != null) onEnd();
	}

	/// <summary>
	/// Copies every file under streamingAssetsPath to the same relative path under
	/// FileManager.DlcDir and skips files that already exist, so it can be rerun. It yields a
	/// frame, with a progress report, whenever more than 0.03 s have passed since the last yield,
	/// which spreads large copies across frames.
	/// </summary>
	IEnumerator MoveEmbededAssetsCoroutine(Action<string, int, int> onProgress, Action onEnd)
	{
		var embededAssets = Directory.GetFiles(Application.streamingAssetsPath, "*", SearchOption.AllDirectories);
		var totalCount = embededAssets.Length;
		if (totalCount > 0)
		{
			var sTime = Time.realtimeSinceStartup;
			var dlcDir = FileManager.DlcDir;
			for (var i = 0; i < totalCount; i++)
			{
				var embededAsset = embededAssets[i];
				// For example ".../StreamingAssets/a/b.png" becomes "/a/b.png" and then "a/b.png".
				// The leading separator has to go, because Path.Combine returns a rooted second
				// argument as-is and would drop dlcDir.
				var newPath = embededAsset.Replace(Application.streamingAssetsPath, string.Empty);
				if (newPath.StartsWith("\\") || newPath.StartsWith("/")) newPath = newPath.Substring(1);
				newPath = Path.Combine(dlcDir, newPath);
				var dir = Path.GetDirectoryName(newPath);
				if (Directory.Exists(dir) == false) Directory.CreateDirectory(dir);
				if (File.Exists(newPath)) continue;
				File.Copy(embededAsset, newPath);

				var time = Time.realtimeSinceStartup;
				var dTime = time - sTime;
				if (dTime > 0.03f)
				{
					sTime = time;
					// i is the index of the file just copied, so progress reports i of totalCount,
					// not i + 1.
					if (onProgress != null) onProgress(embededAsset, i, totalCount);
					yield return ConstWaitForEndOfFrame;
				}
			}
		}
		if (onEnd != null) onEnd();
	}

	/// <summary>
	/// The deadline is reset right after the coroutine starts, so a cleanup does not start every
	/// frame. Other methods also push the deadline forward, so cleanup runs 30 s after the last
	/// bundle activity.
	/// </summary>
	void Update()
	{
		var now = Time.realtimeSinceStartup;
		if (now > m_nextCleanupAssetBundleCacheTime)
		{
			StartCoroutine(CleanupAssetBundleCache());
			ResetNextCleanupAssetBundleCacheTime();
		}
	}

	/// <summary>
	/// Dictionary.Clear drops the texture pool entries without destroying the textures, then every
	/// asset bundle is unloaded.
	/// </summary>
	public override void Clear()
	{
		m_texturePool.Clear();
		ClearAssetBundle();
	}

	/// <summary>
	/// The shaders here and below are looked up once by name and cached; a failed lookup is retried
	/// on the next call.
	/// </summary>
	public Shader GetUIShader()
	{
		if (m_uiShader == null)
		{
			m_uiShader = Shader.Find("Unlit/Transparent Colored");
		}
		return m_uiShader;
	}

	public Shader GetCharShader()
	{
		if (m_charShader == null)
		{
			m_charShader = Shader.Find("Custom/CharacterShader");
		}
		return m_charShader;
	}

	public Shader GetDeadCharShader()
	{
		if (m_deadCharShader == null)
		{
			m_deadCharShader = Shader.Find("Custom/MonoShader");
		}
		return m_deadCharShader;
	}

	/// <summary>
	/// Looks up the card by id and shows the image named by its filename.
	/// </summary>
	public void SetCardImage(UITexture uiTex, int nInfoCard, OnSetImage onSetImage)
	{
		var infoCard = infoManager.infoCardMap[nInfoCard];
		this.SetImage(uiTex, infoCard.filename, onSetImage);
	}

	/// <summary>
	/// Returns without calling onSetImage when the widget or the card is missing.
	/// </summary>
	public void SetCardThumbnail2Image( UITexture uiTex, int icsn, OnSetImage onSetImage )
	{
		if (!uiTex) return;

		var infoCard = infoManager.infoCardMap[icsn];
        if (!infoCard) return;

        var thumbnailName = Util.CardUtil.GetCardThumbnailName(infoCard.filename);
		
		this.SetImage(uiTex, thumbnailName, onSetImage);
	}

	/// <summary>
	/// Three paths: a pooled entry (including a cached null failure) is applied at once; a file
	/// DownloadManager reports as downloaded is loaded asynchronously; otherwise the callback
	/// reports false and the widget is left unchanged.
	/// </summary>
	public void SetImage(UITexture uiTex, string filename, OnSetImage onSetImage)
	{
		if (!uiTex) return;
		if (string.IsNullOrEmpty(filename))
		{
			if (onSetImage != null) onSetImage(filename, false);
			return;
		}

		filename = filename ?? string.Empty;

		if (m_texturePool.ContainsKey(filename))
		{
			// 이미지가 로컬에 존재 할 경우..
			var texture = m_texturePool[filename];
			uiTex.mainTexture = texture;
			// A cached null hides the widget.
			uiTex.gameObject.SetActive(texture != null);
			uiTex.MarkAsChanged();
			if (onSetImage != null) onSetImage(filename, texture != null);
			return;
		}

        if( DownloadManager.IsDownloaded( filename ) )
        {
            var serverPath = filename;

            // The first underscore picks the server folder, for example "card_0001.png" becomes
            // "card/card_0001.png". A name without an underscore is used unchanged.
            var elementsOfFileName = filename.Split(new char[] { '_' }, 2);
            if (elementsOfFileName.Length > 1) {
                serverPath = elementsOfFileName[0] + "/" + serverPath;
            }

            // 이미지를 다운로드 받을 수 있는 경우 & 콜백 호출해서 이미지 변경..
                DownloadManager.LoadImageFile(serverPath, (serverFile, www) =>
            {
                if (string.IsNullOrEmpty(www.error))
                {
                    var tex = www.texture;
                    this.m_texturePool[filename] = tex;
                    if (tex) tex.wrapMode = TextureWrapMode.Clamp;
                    // The widget may be destroyed before the load finishes; Unity's null check
                    // catches that.
                    if (uiTex)
                    {
                        uiTex.mainTexture = tex;
                        SetActive(uiTex, true);
                    }

                    if (filename.Contains("card_"))
                    {
                        RuntimeDebugger.Log("card image");
                    }
                }
                else
                {
                    SetActive(uiTex, false);
                    this.m_texturePool[filename] = null;
                }
                if (onSetImage != null) onSetImage(filename, string.IsNullOrEmpty(www.error));
            }, (serverFile) =>
            {
				// This failure path stores nothing in the pool, so a later call for the same file
				// tries the load again.
				SetActive(uiTex, false);
                if (onSetImage != null) onSetImage(filename, false);
            });
        }
        else if (onSetImage != null) onSetImage(filename, false);
	}

	/// <summary>
	/// Loads the langAtlas file into the atlas material's _MainTex.
	/// </summary>
	public void SetAtlasImage(UIAtlas atlas, OnSetImage onSetImage)
	{
		SetAtlasImage(langAtlas, "_MainTex", atlas, (filename, bSuccess) => {
			if (onSetImage != null) onSetImage(filename, bSuccess);
		});
	}

	// atlas image 
	private void SetAtlasImage(string filename, string textureName, UIAtlas atlas, OnSetImage onSetImage)
	{
		if (!atlas) return;

		if (DownloadManager.IsDownloaded(filename))
		{
			var serverPath = filename;

			var elementsOfFileName = filename.Split(new char[] { '_' }, 2);
			if (elementsOfFileName.Length > 1) {
				serverPath = elementsOfFileName[0] + "/" + serverPath;
			}

			DownloadManager.LoadImageFile(serverPath, (serverFile, www) =>
			{
				if (string.IsNullOrEmpty(www.error))
				{
					var tex = www.texture;
					if (tex) tex.wrapMode = TextureWrapMode.Clamp;
					if (atlas) atlas.spriteMaterial.SetTexture(textureName, tex);
				}
				else
				{
				}
				if (onSetImage != null) onSetImage(filename, string.IsNullOrEmpty(www.error));
			}, (serverFile) => {
				if (onSetImage != null) onSetImage(filename, false);
			});
		}
		else if (onSetImage != null) onSetImage(filename, false);
	}

	/// <summary>
	/// Destroys and removes every pooled texture except langAtlas.
	/// </summary>
	public void ClearTexturePool()
	{
		ClearTexturePool(new List<string>());
	}

	/// <summary>
	/// Removal happens in a second pass because changing a Dictionary during its own foreach
	/// throws. A null usingTexture list protects nothing.
	/// </summary>
	public void ClearTexturePool(List<string> usingTexture)
	{
		var textureNameSub = new Dictionary<string, Texture2D>();
		foreach (var texture in m_texturePool)
		{
			if (texture.Key == langAtlas)
			{
				continue;
			}

			if (usingTexture != null && usingTexture.Contains(texture.Key))
			{
				continue;
			}

			textureNameSub.Add(texture.Key, texture.Value);
		}

		foreach (var texture in textureNameSub)
		{
			Destroy(texture.Value);
			m_texturePool.Remove(texture.Key);
		}
	}

	/// <summary>
	/// Destroys the pooled texture and drops its key, so the next request loads it again.
	/// </summary>
	public void ClearTexture(string textureName)
	{
		if (m_texturePool.ContainsKey(textureName))
		{
			Destroy(m_texturePool[textureName]);
			m_texturePool.Remove(textureName);
		}
	}

	/// <summary>
	/// All four names are popped and requested inside the loop. The callback runs onSetImage
	/// whenever it finds the stack already empty; a callback that runs synchronously during an
	/// earlier Pop returns early.
	/// </summary>
	public void PreLoadCardPreviewBG(Action onSetImage)
	{
		var textures = new Stack<string>();
		textures.Push("bg_loading_earth.jpg");
		textures.Push("bg_loading_fire.jpg");
		textures.Push("bg_loading_air.jpg");
		textures.Push("bg_loading_water.jpg");

		OnSetImage _onSetImage = delegate(string filename, bool bSuccess)
		{
			if (!bSuccess)
			{
				RuntimeDebugger.LogWarning(string.Format("PreLoadCardPreviewBG : '{0}' is not exist!", filename));
			}
			if (textures.Count > 0) return;
			if (onSetImage != null) onSetImage();
		};

		while (textures.Count > 0)
		{
			BaseBehaviour.resourceManager.PreLoadImage(textures.Pop(), _onSetImage);
		}
	}

	/// <summary>
	/// Preloads thumbnails for the given card ids and calls onSetImage once every id has been
	/// resolved.
	/// </summary>
	public void PreloadCardThumbnails(List<int> icsnList, Action onSetImage)
	{	
		StartCoroutine(PreloadCardThumbnailsCoroutine(icsnList, onSetImage));
	}

	/// <summary>
	/// loadedCount goes up once per id, at once for a missing card or an empty thumbnail name,
	/// otherwise in the PreLoadImage callback. The loop then waits one frame at a time until the
	/// count equals the list length; duplicate ids are counted once each.
	/// </summary>
	IEnumerator PreloadCardThumbnailsCoroutine(List<int> icsnList, Action onSetImage)
	{
		var loadedCount = 0;
		for (int i = 0, max = icsnList.Count; i < max; i++)
		{
			var icsn = icsnList[i];
			var infoCard = BaseBehaviour.infoManager.infoCardMap[icsn];
			if (infoCard == null)
			{
				loadedCount++;
				continue;
			}
			var thumbnailName = Util.CardUtil.GetCardThumbnailName(infoCard.filename);
			if (string.IsNullOrEmpty(thumbnailName) )
			{
				loadedCount++;
				continue;
			}
			// Success is ignored, so a failed thumbnail still counts as done.
			PreLoadImage(thumbnailName, (filename, bSuccess)=> {
				loadedCount++;
			});
		}
		while (icsnList.Count > loadedCount)
		{
			yield return ConstWaitForEndOfFrame;
		}
		if (onSetImage != null) onSetImage();
	}

	/// <summary>
	/// Fills the pool without a target widget. Unlike SetImage for UITexture, it does not set the
	/// wrap mode, and its failure callback stores nothing, so those failures are retried.
	/// </summary>
	public void PreLoadImage(string filename, ResourceManager.OnSetImage onSetImage)
	{
		if (m_texturePool.ContainsKey(filename))
		{
			// 이미지가 로컬에 존재 할 경우..
			if (onSetImage != null) onSetImage(filename, m_texturePool[filename] != null);
			return;
		}

		if (DownloadManager.IsDownloaded(filename))
		{
			var serverPath = string.Empty;
			var elementsOfFileName = filename.Split(new char[] { '_' });

			// The loop takes only the first part of the split: "card_0001.png" becomes
			// "card/card_0001.png". A name without an underscore gives "logo.png/logo.png", unlike
			// the SetImage for UITexture, which uses that name unchanged.
			for (int i = 0; i < 1; i++)
			{
				serverPath += elementsOfFileName[i] + "/";
			}

			serverPath += filename;

			// 이미지를 다운로드 받을 수 있는 경우
			DownloadManager.LoadImageFile(serverPath, (serverFile, www) =>
			{
				var result = string.IsNullOrEmpty(www.error);
				if (result)
				{
					this.m_texturePool[filename] = www.texture;
				}
				else
				{
					this.m_texturePool[filename] = null;
				}
				if (onSetImage != null) onSetImage(filename, result);
			}, (serverFile) => {
				if (onSetImage != null) onSetImage(filename, false);
			});
		}
		else if (onSetImage != null) onSetImage(filename, false);
	}

	/// <summary>
	/// Creates a material with the UI shader if one is missing. With isSharedMaterial false,
	/// renderer.material gives this renderer its own material instance, so the texture does not
	/// spread to other renderers that share the asset.
	/// </summary>
	public void SetImage(Renderer renderer, string filename, OnSetImage callFunc, bool isSharedMaterial)
	{
		if (!renderer) return;

		if (!renderer.sharedMaterial)
		{
			renderer.sharedMaterial = new Material(GetUIShader());
		}
		if (!isSharedMaterial && !renderer.material)
		{
			renderer.material = new Material(GetUIShader());
		}

		filename = filename ?? string.Empty;

		if (m_texturePool.ContainsKey(filename))
		{
			if (isSharedMaterial)
			{
				renderer.sharedMaterial.mainTexture = m_texturePool[filename];
			}
			else
			{
				renderer.material.mainTexture = m_texturePool[filename];
			}
			// The renderer's object is shown only if the cached entry holds a texture.
			renderer.gameObject.SetActive(m_texturePool[filename] != null);
			if (callFunc != null) callFunc(filename, m_texturePool[filename] != null);
			return;
		}

		if (DownloadManager.IsDownloaded(filename))
		{
			var serverPath = string.Empty;
			var elementsOfFileName = filename.Split(new char[] { '_' });
			
			for (int i = 0; i < 1; i++)
			{
				serverPath += elementsOfFileName[i] + "/";
			}

			serverPath += filename;

			// 이미지를 다운로드 받을 수 있는 경우
			DownloadManager.LoadImageFile(serverPath, (serverFile, www) =>
			{
				// Skips the update when the renderer was destroyed during the load.
				if (renderer == null || renderer.gameObject == null) return;
				var result = string.IsNullOrEmpty(www.error);
				if (result)
				{
					var tex = www.texture;
					this.m_texturePool[filename] = tex;
					if (isSharedMaterial)
					{
						renderer.sharedMaterial.mainTexture = tex;
					}
					else
					{
						renderer.material.mainTexture = tex;
					}
					SetActive(renderer, true);
				}
				else
				{
					SetActive(renderer, false);
					this.m_texturePool[filename] = null;
				}
				if (callFunc != null) callFunc(filename, result);
			}, (serverFile) => {
				// Here the failure callback caches null, so later requests fail from the pool.
				SetActive(renderer, false);
				this.m_texturePool[filename] = null;
				if (callFunc != null) callFunc(filename, false);
			});
		}
		else if (callFunc != null) callFunc(filename, true);
	}

	/// <summary>
	/// Same flow for one material slot. Index errors are not checked, so a materialIndex past the
	/// end throws.
	/// </summary>
	public void SetImage(Renderer renderer, int materialIndex, string filename, OnSetImage callFunc, bool isSharedMaterial)
	{
		if (!renderer) return;

		if (!renderer.sharedMaterials[materialIndex])
		{
			// Unity returns a copy of the materials array, so the edited array must be assigned
			// back for the new material to stick.
			var sharedMaterials = renderer.sharedMaterials;
			sharedMaterials[materialIndex] = new Material(GetUIShader());
			renderer.sharedMaterials = sharedMaterials;
		}
		if (!isSharedMaterial && !renderer.materials[materialIndex])
		{
			var materials = renderer.materials;
			materials[materialIndex] = new Material(GetUIShader());
			renderer.materials = materials;
		}

		filename = filename ?? string.Empty;

		if (m_texturePool.ContainsKey(filename))
		{
			if (isSharedMaterial)
			{
				// The array is a copy but its elements are the renderer's Material objects, so
				// setting mainTexture on an element changes the renderer.
				renderer.sharedMaterials[materialIndex].mainTexture = m_texturePool[filename];
			}
			else
			{
				renderer.materials[materialIndex].mainTexture = m_texturePool[filename];
			}
			// Unlike the single-material overload, a cache hit does not change the object's active
			// state.
			if (callFunc != null) callFunc(filename, m_texturePool[filename] != null);
			return;
		}

		if (DownloadManager.IsDownloaded(filename))
		{
			var serverPath = string.Empty;
			var elementsOfFileName = filename.Split(new char[] { '_' });

			for (int i = 0; i < 1; i++)
			{
				serverPath += elementsOfFileName[i] + "/";
			}

			serverPath += filename;
			
			// 이미지를 다운로드 받을 수 있는 경우
			DownloadManager.LoadImageFile(serverPath, (serverFile, www) =>
			{
				var result = string.IsNullOrEmpty(www.error);
				if (result)
				{
					var tex = www.texture;
					this.m_texturePool[filename] = tex;
					if (isSharedMaterial)
					{
						renderer.sharedMaterials[materialIndex].mainTexture = tex;
					}
					else
					{
						renderer.materials[materialIndex].mainTexture = tex;
					}
				}
				else
				{
					SetActive(renderer, false);
					this.m_texturePool[filename] = null;
				}
				if (callFunc != null) callFunc(filename, result);
			}, (serverFile) => {
				SetActive(renderer, false);
				this.m_texturePool[filename] = null;
				if (callFunc != null) callFunc(filename, false);
			});
		}
		else if (callFunc != null) callFunc(filename, true);
	}

	/// <summary>
	/// Returns without calling onLoad when the referrer or the name is missing.
	/// </summary>
	public void LoadModelingPrefab(GameObject referrer, string name, Action<string, UnityEngine.Object> onLoad)
	{
		RuntimeDebugger.Log(string.Format("LoadModelingPrefab({0})\nReferrer : {1}", name, referrer));
		if (!referrer) return;
		if (string.IsNullOrEmpty(name)) return;

		RuntimeDebugger.Log(string.Format("LoadModelingPrefab({0}) from AssetBundle", name));
		this.LoadFromAssetBundle<GameObject>(referrer, Prefix_Model_, name, onLoad);
	}

	/// <summary>
	/// An empty name calls back with null at once. A null referrer is allowed;
	/// AddAssetBundleReferrer then ignores it, so the bundle gets no referrer entry.
	/// </summary>
	public void LoadEffectPrefab(GameObject referrer, string name, Action<string, UnityEngine.Object> onLoad)
	{
		if (string.IsNullOrEmpty(name))
		{
			if (onLoad != null) onLoad(name, null);
			return;
		}

		RuntimeDebugger.Log(string.Format("LoadEffectPrefab({0})\nReferrer : {1}", name, referrer));

		RuntimeDebugger.Log(string.Format("LoadEffectPrefab({0}) from AssetBundle", name));
		this.LoadFromAssetBundle<GameObject>(referrer, Prefix_Effect_, name, onLoad);
	}

	public void ShowAssetBundle()
	{
	}

	bool IsSharedAssetBundle( string assetBundleName )
	{
		if (string.IsNullOrEmpty(assetBundleName)) return false;
		return assetBundleName.EndsWith( SharedAssetBundlePostFix );
	}

	/// <summary>
	/// Unload(true) also destroys objects already loaded from each bundle. The unloading flag stays
	/// set until OnEndClearAssetBundle runs through SetTimeoutFrame(1, ...), so waiting loaders do
	/// not resume in the same call.
	/// </summary>
	void ClearAssetBundle()
	{
		m_isUnloadingAssetBundle = true;
		foreach (var ab in m_assetBundleMap.Values)
		{
			if (ab == null) continue;
			ab.Unload(true);
		}
		m_assetBundleMap.Clear();

		foreach (var referrerList in m_assetBundleReferrerMap.Values)
		{
			if (referrerList == null) continue;
			referrerList.Clear();
		}
		m_assetBundleReferrerMap.Clear();

		m_assetBundleOnLoading.Clear();

        SetTimeoutFrame(1, OnEndClearAssetBundle);
	}

	void OnEndClearAssetBundle()
	{
		m_isUnloadingAssetBundle = false;
	}

	/// <summary>
	/// For example, with Auto this gives DlcDir followed by "AssetBundle/Android/". It is used for
	/// reading bundle files.
	/// </summary>
	private string assetBundleDirectory
	{
		get {
			if (m_assetBundleDirectory == null) {
				m_assetBundleDirectory = string.Format("{0}AssetBundle/{1}/", FileManager.DlcDir, assetBundlePlatformName);
				RuntimeDebugger.Log("Set [assetBundleDirectory] : " + m_assetBundleDirectory);
			}
			return m_assetBundleDirectory;
		}
	}

	/// <summary>
	/// The same relative folder without DlcDir, used for the keys of
	/// DownloadManager.LocalFileDataMap.
	/// </summary>
	private string assetBundleDirectoryInCache
	{
		get {
			if (m_assetBundleDirectoryInCache == null) {
				m_assetBundleDirectoryInCache = string.Format("AssetBundle/{0}/", assetBundlePlatformName);
				RuntimeDebugger.Log("Set [assetBundleDirectoryInCache] : " + m_assetBundleDirectoryInCache);
			}
			return m_assetBundleDirectoryInCache;
		}
	}

	/// <summary>
	/// The coroutine is started with GameObject as its type argument, so the asset is loaded as a
	/// GameObject whatever T is.
	/// </summary>
	public void LoadFromAssetBundle<T>(GameObject referrer, string prefix, string assetName, Action<string, UnityEngine.Object> onLoad) where T : UnityEngine.Object
	{
		StartCoroutine(LoadFromAssetBundleCoroutine<GameObject>(referrer, prefix, assetName, onLoad));
	}

	/// <summary>
	/// Waits its turn, records the referrer on every shared bundle that exists, loads any shared
	/// bundles and the main bundle that are not yet in the map, applies the model cap, and then
	/// loads the named asset for onLoad.
	/// </summary>
	IEnumerator LoadFromAssetBundleCoroutine<T>(GameObject referrer, string prefix, string assetName, Action<string, UnityEngine.Object> onLoad) where T : UnityEngine.Object
	{
		AssetBundle assetBundle;
		if (string.IsNullOrEmpty(assetName))
		{
			assetBundle = null;
		}
		else
		{
			while (m_isLoadingFromAssetBundle || m_isUnloadingAssetBundle)
			{
				yield return ConstWaitForEndOfFrame;
			}
			m_isLoadingFromAssetBundle = true;
			// For example prefix "model_" and asset "Cha_Knight.prefab" give the bundle name
			// "model_cha_knight".
			var assetBundleName = prefix + Path.GetFileNameWithoutExtension( assetName );
			assetBundleName = assetBundleName.ToLower();

			// load Shared AssetBundle if that exists..
			var sharedAssetBundleNameList = GetSharedAssetBundleNameList( assetBundleName );
			// The referrer is added to shared bundles even when the main bundle is already cached,
			// so each load raises every count in the chain by one.
			for (int i = 0, max = sharedAssetBundleNameList.Count; i < max; i++)
			{
				var sharedAssetBundleName = sharedAssetBundleNameList[i];
				AddAssetBundleReferrer(referrer, sharedAssetBundleName);
			}

			// read assetBundle from cache or load assetBundle from server
			if (m_assetBundleMap.TryGetValue( assetBundleName, out assetBundle ))
			{
				// already loaded..
				RuntimeDebugger.LogWarning(string.Format("LoadFromAssetBundle({0}, {1}) : [{2}] is cached\nReferrer : {3}", prefix, assetName, assetBundleName, referrer));
				AddAssetBundleReferrer(referrer, assetBundleName);
			    yield return ConstWaitForEndOfFrame;
			}
			else
            {
				RuntimeDebugger.LogWarning(string.Format("LoadFromAssetBundle({0}, {1}) : [{2}] is not cached\nReferrer : {3}", prefix, assetName, assetBundleName, referrer));
				// load shared assetBundle
				for (int i = 0, max = sharedAssetBundleNameList.Count; i < max; i++)
				{
					var sharedAssetBundleName = sharedAssetBundleNameList[i];
					if (m_assetBundleMap.ContainsKey(sharedAssetBundleName)) continue;
					// Nested coroutines are stepped by hand with MoveNext, so this coroutine keeps
					// m_isLoadingFromAssetBundle set until they finish. Shared bundles get a null
					// referrer because they were already counted above.
					var loadSharedAssetBundleCoroutine = LoadAssetBundleCoroutine(null, sharedAssetBundleName);
					while (loadSharedAssetBundleCoroutine.MoveNext())
					{
						yield return loadSharedAssetBundleCoroutine.Current;
					}
				}

				// load assetBundle
				var loadAssetBundleCoroutine = LoadAssetBundleCoroutine(referrer, assetBundleName);
				while (loadAssetBundleCoroutine.MoveNext())
				{
					yield return loadAssetBundleCoroutine.Current;
				}
				// assetBundle is null here if the file was missing or could not be created.
				m_assetBundleMap.TryGetValue( assetBundleName, out assetBundle );
			}

			if (prefix == Prefix_Model_)
            {
                yield return ConstWaitForEndOfFrame;
                var unloadExceedModel = UnloadExceedModel(assetBundleName);
				while (unloadExceedModel.MoveNext())
				{
					yield return unloadExceedModel.Current;
				}
            }
			// The flag is released before the asset is read and the callback runs, so the next
			// queued load can begin.
			m_isLoadingFromAssetBundle = false;
		}

		if (onLoad != null)
		{
			T asset;
			if (assetBundle)
			{
				try
				{
					// The asset is looked up by assetName as passed, extension included, and not
					// by the lowercased bundle name.
					asset = assetBundle.Load(assetName, typeof(T)) as T;
				}
				catch (Exception e)
				{
					asset = null;
					RuntimeDebugger.LogWarning(string.Format("Cannot load AssetBundle: {0}[{1}]\n{2}", assetBundle.name, assetName, e.Message));
				}
			}
			else
			{
				asset = null;
			}
			// onLoad gets null when the name was empty, the bundle failed or the asset was not
			// found.
			onLoad(assetName, asset);
		}
	}

	/// <summary>
	/// Does nothing if the bundle is already queued. Otherwise, while the queue holds at least 12
	/// names, it dequeues the oldest: a loaded bundle with no referrers is unloaded, a referenced
	/// one goes back to the end, and a name missing from either map is dropped. Example: 12 queued
	/// and the oldest is unreferenced, so it is unloaded, 11 remain, the loop stops and the new
	/// name brings the queue back to 12.
	/// </summary>
	IEnumerator UnloadExceedModel(string assetBundleName)
	{
		if (m_charModelingQueue.Contains(assetBundleName)) yield break;
		// This waits a single fixed update rather than looping until the flag clears.
		if (m_isUnloadingAssetBundle)
		{
			yield return ConstWaitForFixedUpdate;
		}
		m_isUnloadingAssetBundle = true;
		var checkCnt = 0;
		// checkCnt limits the work to about one pass over the queue, so a queue of only referenced
		// bundles does not loop forever.
		while (m_charModelingQueue.Count >= m_maxModelingCnt && checkCnt <= m_charModelingQueue.Count)
		{
			var oldAssetName = m_charModelingQueue.Dequeue();
			checkCnt++;
			if (m_assetBundleMap.ContainsKey(oldAssetName) && m_assetBundleReferrerMap.ContainsKey(oldAssetName))
			{
				var referrerList = m_assetBundleReferrerMap[oldAssetName];
				if (referrerList == null || referrerList.Count == 0)
				{
					UnloadAssetBundle(oldAssetName);
					if (m_assetBundleReferrerMap.ContainsKey(oldAssetName))
					{
						m_assetBundleReferrerMap.Remove(oldAssetName);
					}

					ResetNextCleanupAssetBundleCacheTime();
					yield return ConstWaitForFixedUpdate;
				}
				else
				{
					m_charModelingQueue.Enqueue(oldAssetName);
				}
			}
		}

		m_charModelingQueue.Enqueue(assetBundleName);
		m_isUnloadingAssetBundle = false;
		yield break;
	}

	/// <summary>
	/// Example: "model_cha_knight_01" tries "model.shared", "model_cha.shared" and
	/// "model_cha_knight.shared", looking for paths such as
	/// "AssetBundle/Android/model_cha.shared.unity3d" in LocalFileDataMap. Names that exist are
	/// returned shortest first, and the full name is never tested.
	/// </summary>
	List<string> GetSharedAssetBundleNameList(string assetBundleName)
	{
		var list = new List<string>();
		if (string.IsNullOrEmpty(assetBundleName)) return list;
		assetBundleName = assetBundleName.ToLower();

		var sharedAssetBundleName = string.Empty;

		var elementList = assetBundleName.Split(new char[] { '_' });
		for (int i = 0, max = elementList.Length - 1; i < max; i++)
		{
			if (!string.IsNullOrEmpty(sharedAssetBundleName)) sharedAssetBundleName += "_";
			sharedAssetBundleName += elementList[i];			

			var sharedAssetBundleNameWithPostFix = sharedAssetBundleName + SharedAssetBundlePostFix;
			var path = string.Format("{0}{1}.unity3d", assetBundleDirectoryInCache, sharedAssetBundleNameWithPostFix);
			if (!DownloadManager.LocalFileDataMap.ContainsKey( path )) continue;
			list.Add( sharedAssetBundleNameWithPostFix );
		}
		return list;
	}

	/// <summary>
	/// Reads the whole file into memory and builds the bundle asynchronously between
	/// GameManager.LoadingStart and LoadingEnd. A missing file or a failed build stores null, so
	/// the name is not retried until it is unloaded or cleared. The referrer is recorded only when
	/// the file was read.
	/// </summary>
	IEnumerator LoadAssetBundleCoroutine(GameObject referrer, string assetBundleName)
	{
		if (string.IsNullOrEmpty(assetBundleName))
		{
			yield break;
		}

		while (m_isLoadingAssetBundle || m_isUnloadingAssetBundle)
		{
			yield return ConstWaitForFixedUpdate;
		}
		
		assetBundleName = assetBundleName.ToLower();
		RuntimeDebugger.Log(string.Format("LoadAssetBundleCoroutine({0})\nReferrer : {1}", assetBundleName, referrer));

		m_isLoadingAssetBundle = true;
		// Checked again after waiting, because a load that ran earlier may already have stored
		// this name.
		if (!m_assetBundleMap.ContainsKey(assetBundleName))
		{
			var assetBundlePath = string.Format("{0}{1}.unity3d", assetBundleDirectory, assetBundleName);
			var assetBundleBinary = FileManager.GetFileBinary(assetBundlePath);
			if (assetBundleBinary != null)
			{
				GameManager.LoadingStart();
				var assetBundleCreateRequest = AssetBundle.CreateFromMemory(assetBundleBinary);
				yield return assetBundleCreateRequest;
				GameManager.LoadingEnd();

				if (assetBundleCreateRequest.assetBundle)
				{					
					var assetBundle = assetBundleCreateRequest.assetBundle;
					// Naming the bundle lets the warning in LoadFromAssetBundleCoroutine show it.
					assetBundle.name = assetBundleName;
					m_assetBundleMap[assetBundleName] = assetBundle;
				}
				else
				{
					m_assetBundleMap[assetBundleName] = null;
				}
				
				if (referrer)
				{
					AddAssetBundleReferrer(referrer, assetBundleName);
				}
				ResetNextCleanupAssetBundleCacheTime();
			}
			else
			{
				m_assetBundleMap[assetBundleName] = null;
				RuntimeDebugger.LogWarning(string.Format("LoadAssetBundleCoroutine({0})\nNot exists \"{1}\"", assetBundleName, assetBundlePath));
			}
		}

		m_isLoadingAssetBundle = false;
	}

	void AddAssetBundleReferrer(GameObject referrer, string prefix, string assetName)
	{
		var assetBundleName = prefix + Path.GetFileNameWithoutExtension( assetName );
		AddAssetBundleReferrer(referrer, assetBundleName);
	}

	/// <summary>
	/// The null check relies on the SafeDictionary indexer yielding null for an unknown key. Each
	/// call also subscribes the destroy handler again, so a referrer added n times is removed n
	/// times when it is destroyed, one occurrence per handler run.
	/// </summary>
	void AddAssetBundleReferrer(GameObject referrer, string assetBundleName)
	{
		if (!referrer) return;
		if (string.IsNullOrEmpty(assetBundleName)) return;
		assetBundleName = assetBundleName.ToLower();

		var referrerList = m_assetBundleReferrerMap[assetBundleName];
		if (referrerList == null)
		{
			referrerList = new List<GameObject>();
			m_assetBundleReferrerMap[assetBundleName] = referrerList;
		}

		referrerList.Add(referrer);
		if (referrer != null)
		{
			LifeCycleEventListener.Get(referrer).onDestroy += OnDestroyAssetBundleReferrer;
		}

		RuntimeDebugger.Log(string.Format("AssetBundleReferrer Count Increased : {0}[{1}]", assetBundleName, referrerList.Count));
	}

	/// <summary>
	/// Unlike the add path, the asset's extension is not stripped here. One occurrence is removed
	/// from the bundle and from each existing shared bundle, and the cleanup deadline is pushed
	/// back.
	/// </summary>
	public void RemoveAssetBundleReferrer(GameObject referrer, string prefix, string assetName)
	{
		var assetBundleName = prefix + assetName;
		assetBundleName = assetBundleName.ToLower();
		RemoveAssetBundleReferrer(referrer, assetBundleName);

		var sharedAssetBundleNameList = GetSharedAssetBundleNameList( assetBundleName );
		for (int i = 0, max = sharedAssetBundleNameList.Count; i < max; i++)
        {
            var sharedAssetBundleName = sharedAssetBundleNameList[i];
			RemoveAssetBundleReferrer(referrer, sharedAssetBundleName);
        }

		ResetNextCleanupAssetBundleCacheTime();
	}

	void RemoveAssetBundleReferrer(GameObject referrer, string assetBundleName)
	{
		if (m_assetBundleReferrerMap.ContainsKey(assetBundleName))
		{
			m_assetBundleReferrerMap[assetBundleName].Remove( referrer );
		}
	}

	/// <summary>
	/// Keys are copied to an array so the map can change while it is walked. Each call removes only
	/// the last occurrence of the referrer from each list.
	/// </summary>
	void OnDestroyAssetBundleReferrer(GameObject referrer)
	{
		foreach (var assetBundleName in m_assetBundleReferrerMap.Keys.ToArray())
		{
			if (string.IsNullOrEmpty(assetBundleName)) continue;

			List<GameObject> referrerList;
			if (!m_assetBundleReferrerMap.TryGetValue(assetBundleName, out referrerList)) continue;
			if (referrerList == null) continue;

			// If the result of linear searching referrerList contains `referrer`,
			if (!referrerList.Contains(referrer)) continue;

			// It means when referrerList is grouped by `referrer`,
			// the last index represent `referrer` approximately.
			var lastIndex = referrerList.LastIndexOf(referrer);
			if (lastIndex < 0) continue;
			referrerList.RemoveAt(lastIndex);

			var count = referrerList.Count;
			RuntimeDebugger.Log(string.Format("AssetBundleReferrer Count Decreased : {0}[{1}]", assetBundleName, count));
			// A list that has just become empty pushes the cleanup back a full 30 s from now.
			if (count <= 0) ResetNextCleanupAssetBundleCacheTime();
		}
	}

	/// <summary>
	/// If a load or unload is running it waits one fixed update, only once. It then unloads every
	/// bundle whose referrer list exists and is empty, yielding after each one. Bundles with no
	/// referrer entry at all, such as those loaded with a null referrer, are never unloaded here.
	/// </summary>
	IEnumerator CleanupAssetBundleCache()
	{
		if (m_isUnloadingAssetBundle || m_isLoadingAssetBundle || m_isLoadingFromAssetBundle) yield return ConstWaitForFixedUpdate;
		m_isUnloadingAssetBundle = true;
		RuntimeDebugger.Log("CleanupAssetBundleCache");
		
		var clearedAssetBundle = new List<string>();
		foreach (var assetBundleName in m_assetBundleReferrerMap.Keys.ToArray())
		{
			if (string.IsNullOrEmpty(assetBundleName)) continue;

			List<GameObject> referrerList;
			if (!m_assetBundleReferrerMap.TryGetValue(assetBundleName, out referrerList)) continue;
			if (referrerList == null) continue;					
			if (referrerList.Count > 0) continue;

			UnloadAssetBundle(assetBundleName);
			clearedAssetBundle.Add(assetBundleName);

			yield return ConstWaitForFixedUpdate;
		}
		// Entries are removed after the loop so the key snapshot and the map do not change while
		// they are being walked.
		foreach (var abName in clearedAssetBundle)
		{
			m_assetBundleReferrerMap.Remove(abName);
		}
		// max is captured before the loop, so each name is dequeued exactly once; surviving names
		// are put back in their original order and cleared ones are dropped.
		for (int i = 0, max = m_charModelingQueue.Count; i < max; i++)
		{
			if (m_charModelingQueue.Count > 0)
			{
				var temp = m_charModelingQueue.Dequeue();
				if (false == clearedAssetBundle.Contains(temp))
				{
					m_charModelingQueue.Enqueue(temp);
				}
			}
		}
		
		m_isUnloadingAssetBundle = false;
		ResetNextCleanupAssetBundleCacheTime();
	}

	void ResetNextCleanupAssetBundleCacheTime()
	{
		var now = Time.realtimeSinceStartup;
		// Sets the next cleanup for 30 s from now.
		m_nextCleanupAssetBundleCacheTime = now + 30f;
	}

	/// <summary>
	/// Unload(true) destroys objects loaded from the bundle. Removing the map entry makes the next
	/// request read the file from disk again.
	/// </summary>
	void UnloadAssetBundle(string assetBundleName)
	{
		if (string.IsNullOrEmpty(assetBundleName)) return;

		RuntimeDebugger.LogWarning(string.Format("<b>Unload AssetBundle : {0}</b>", assetBundleName));
		
		AssetBundle assetBundle;
		if (m_assetBundleMap.TryGetValue(assetBundleName, out assetBundle))
		{
			if (assetBundle)
			{
				assetBundle.Unload(true);
			}
			m_assetBundleMap[assetBundleName] = null;
			m_assetBundleMap.Remove(assetBundleName);
		}
		GameManager.LogMemory();
	}

	/// <summary>
	/// Swaps each shared material's shader for the one Shader.Find returns under the same name, if
	/// that shader is supported and is a different object. Shared materials are edited, so every
	/// renderer that uses them changes.
	/// </summary>
	public void ResetShader(GameObject go)
	{
		if (!go) return;
		var renderers = go.GetComponentsInChildren<Renderer>();

		foreach (Renderer r in renderers)
		{
			foreach (Material m in r.sharedMaterials)
			{
				if (!m) continue;
				var shader = m.shader;
				if (!shader) continue;
				shader = Shader.Find(shader.name);
				if (!shader) continue;
				if (!shader.isSupported) continue;
				if (m.shader == shader) continue;
				m.shader = shader;
			}
		}
	}

	static bool HasSharedAssetBundle(string name)
	{
		// Decided by name prefix only; no file is checked.
		if (name.StartsWith("cha"))
		{
			// all character has shared asset-bundle 'cha'
			return true;
		}
		return false;
	}

	public Texture2D LoadImageFromResource(string pathName, string filename)
	{
		// Uses quality-based sizing by default.
		return LoadImageFromResource(pathName, filename, true);
	}

	/// <summary>
	/// Reference counted. Example: pathName "bg" on low quality loads
	/// "Image/bg_l/&lt;filename&gt;", then falls back to "Image/bg/&lt;filename&gt;". The pool key
	/// is the filename alone, so the same filename under two pathNames shares one entry. Failures
	/// are not cached.
	/// </summary>
	public Texture2D LoadImageFromResource(string pathName, string filename, bool useGQ)
	{
		if (string.IsNullOrEmpty(filename)) return null;

		RuntimeDebugger.Log("Load Image - " + filename);
		if (m_resourceTexturePool.ContainsKey(filename))
		{
			if (m_resourceTextureRefCnt.ContainsKey(filename))
				m_resourceTextureRefCnt[filename]++;

			return m_resourceTexturePool[filename];
		}
		else
		{
			var suffix = string.Empty;
			// image size setting...
			if (useGQ) suffix = gameManager.gq_re == GameManager.GQ_RE.Low ? "_l" : string.Empty;
			var texture = Resources.Load("Image/" + pathName + suffix + "/" + filename) as Texture2D;
			if (texture == null)
			{
				if (suffix == "_l")
				{
					// check normal size
					texture = Resources.Load("Image/" + pathName + "/" + filename) as Texture2D;
					if (texture == null)
						return null;
				}
				else
				{
					return null;
				}
			}
			m_resourceTexturePool.Add(filename, texture);
			m_resourceTextureRefCnt.Add(filename, 1);
			return texture;
		}
	}

	/// <summary>
	/// Each LoadImageFromResource call that returned a texture needs one matching call here. At
	/// zero the asset is unloaded and both entries are removed; unknown filenames are ignored.
	/// </summary>
	public void UnloadImageFromPool(string filename)
	{
		if (m_resourceTexturePool.ContainsKey(filename))
		{
			RuntimeDebugger.Log("UnLoad Image - " + filename);
			m_resourceTextureRefCnt[filename]--;

			if (m_resourceTextureRefCnt[filename] == 0)
			{
				RuntimeDebugger.Log("Delete Image from Pool : " + filename);
				Resources.UnloadAsset(m_resourceTexturePool[filename]);
				m_resourceTexturePool.Remove(filename);
				m_resourceTextureRefCnt.Remove(filename);
			}
		}
	}
}
