/*
 * Holds the client's copy of the signed-in player's game state and of other players being viewed,
 * and sends its server calls through one form-post path. A Request overload builds a WWWForm that
 * carries the auth values saved by InsertLoginData. It picks an http or https URL from baseUrl
 * through a per-scheme cache, and a coroutine then waits on the WWW, handles stalls, transport
 * errors and malformed replies, and passes the answer text to the caller's callback. The Update
 * and Set helpers wrap specific requests and copy successful answers into the shared maps. Clear
 * wipes the caches and most state, and InsertLoginData calls it before refilling everything from a
 * login answer.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Data;
using Msg;
using Msg.Arena;
using Msg.FriendBattle;
using Msg.Guild;
using Newtonsoft.Json.Linq;
using Msg.Mission;
using Msg.Friend;
using Msg.ItemShop;
using SecureTypeForUnity;

public class DataManager : NetworkManager<DataManager>
{
	public const string SavedBaseUrlKey = "DataManager_SavedBaseUrl";
	public const string SavedCdsUrlKey = "DataManager_SavedCdsUrl";

	/// <summary>
	/// The enum's ordinal is the index into ServerList and ServerAbbrList, so a new member needs an
	/// entry at the same position in both arrays or it reads the wrong server.
	/// </summary>
	public enum Server
	{
		RealServer,
		RalratiaQAServer,
		RalratiaDevServer,
		Test1Server,
		Test2Server,
		Test3Server,
		Test4Server,
		iOSReviewServer,
		GoogleReviewServer,
		TranslationReviewServer,
	}

	/// <summary>
	/// Host and path only, with no scheme and with a trailing slash, which is the form the baseUrl
	/// setter produces. GetUrl adds the scheme later. Two entries may share one address.
	/// </summary>
	public static readonly string[] ServerList = new[]
	{
		"live.game-server.example/",
		"qa.game-server.example/src/",
		"qa.game-server.example/src/",
		"ch-test.dev-studio.example/server/",
		"test.dev-studio.example/ch/dev1/src/",
		"test.dev-studio.example/ch/dev2/src/",
		"ch-test.dev-studio.example/server2/",
		"review3.game-server.example/",
		"review2.game-server.example/",
		"review1.game-server.example/",
	};

	/// <summary>
	/// Short labels, in the same order as the Server enum.
	/// </summary>
	public static readonly string[] ServerAbbrList = new[]
	{
		"R",
		"GQ",
		"GD",
		"M",
		"CZ",
		"ZZ",
		"MW",
		"IR",
		"GR",
		"TR",
	};

	/// <summary>
	/// Serialized so the target server is picked in the Unity inspector. There is no setter, so it
	/// stays fixed for the life of the object.
	/// </summary>
	[SerializeField]
	private Server m_server;

	public Server server
	{
		get { return m_server; }
	}

	private string m_serverAbbr;

	public string serverAbbr
	{
		get
		{
			// Computed once and cached. An ordinal past the end of the array makes
			// ElementAtOrDefault return null, which becomes an empty string.
			if (m_serverAbbr == null)
				m_serverAbbr = ServerAbbrList.ElementAtOrDefault((int) m_server) ?? string.Empty;
			return m_serverAbbr;
		}
	}

	public int loginTime;

	public LoadingStatus loadingStatus_infoDataVersion;
	public LoadingStatus loadingStatus_infoData;

	/// <summary>
	/// Auth values taken from the login answer and sent with every form by MakeWWWForm. Clear does
	/// not reset them, and only InsertLoginData overwrites them.
	/// </summary>
	public SecureInt auth_ts = 0;
	public string auth_k = string.Empty;

	public Data.User myUser = new Data.User();
	public Data.UserDevice myUserDevice = new Data.UserDevice();
	public Data.UserConfig myUserConfig = new Data.UserConfig();

	public Data.CardMap myCardMap = new Data.CardMap();
	/// <summary>
	/// The other* and friendHome* maps hold data for players other than the signed-in one.
	/// GetCardMap and its siblings choose between them by usn.
	/// </summary>
	public Data.CardMap otherUserCardMap = new Data.CardMap();
	public Data.CardMap friendHomeCardMap = new Data.CardMap();

	public Data.CharacterMap myCharacterMap = new Data.CharacterMap();
	public Data.CharacterMap otherUserCharacterMap = new Data.CharacterMap();
	public Data.CharacterMap friendHomeCharacterMap = new Data.CharacterMap();

	public Data.CharHaveMap myCharHaveMap = new Data.CharHaveMap();

	public Data.CharCardSlotMap myCharCardSlotMap = new Data.CharCardSlotMap();
	public Data.CharCardSlotMap otherUserCharCardSlotMap = new Data.CharCardSlotMap();
	public Data.CharCardSlotMap friendHomeCharCardSlotMap = new Data.CharCardSlotMap();

	public Data.UserMissionMap myMissionMap = new Data.UserMissionMap();
	public Data.UserPSItemMap myPSItemMap = new Data.UserPSItemMap();
	public Data.Gacha myGacha = new Data.Gacha();
	/// <summary>
	/// Set only by UpdateGachaData after a successful answer and reset by Clear. It lets
	/// UpdateGachaData skip the request when the data has already been read.
	/// </summary>
	public bool isGachaDataReaded;

	public Data.FriendDataMap fDataMap = new FriendDataMap();
	public Data.FriendDataMap recommandFDataMap = new FriendDataMap();
	public Data.FriendDataMap fwDataMap = new FriendDataMap();
	public Data.FriendDataMap frDataMap = new FriendDataMap();

	public Data.Arena.ArenaParty myArenaParty = new Data.Arena.ArenaParty();
	public Data.Arena.ArenaRecord myArenaRecord = new Data.Arena.ArenaRecord();
	public Log.LogArenaBattleMap myLogArenaBattleMap = new Log.LogArenaBattleMap();

	public Data.Guild myGuild = new Data.Guild();
	public Data.GuildUserMap myGuildUserMap = new Data.GuildUserMap();
	public Data.GuildNewsMap myGuildNewMap = new Data.GuildNewsMap();
	public Data.GuildPostMap myGuildPostMap = new Data.GuildPostMap();
	public Data.GuildJoinUserMap myGuildJoinUserMap = new Data.GuildJoinUserMap();

	public Data.GuildBattle myGuildBattle = new Data.GuildBattle();
	public Data.GuildRankMap myGuildRankMap = new Data.GuildRankMap();
	public int myGuildRank = 0;
	public Data.GuildHonorMap myGuildHonorMap = new Data.GuildHonorMap();
	public Data.GuildBattleHistoryMap myGuildBattleHistoryMap = new Data.GuildBattleHistoryMap();
	public Data.Guild opGuild = new Data.Guild();

	public Data.GuardianBattle myGuardianBattle = new Data.GuardianBattle();
	public Data.GuardianBattle myLastGuardianBattle = new Data.GuardianBattle();
	public Data.GuardianBattleUser myGuardianBattleUser = new Data.GuardianBattleUser();
	public Data.GuardianBattleRecord myGuardianBattleRecord = new Data.GuardianBattleRecord();
	public Data.GuardianBattleRecordTotal myGuardianBattleRecordTotal = new Data.GuardianBattleRecordTotal();
	public Data.GuardianBattleApply myGuardianBattleApply = new Data.GuardianBattleApply();

	public Data.GuardianBattleUserMap myGuardianBattleUserMap = new Data.GuardianBattleUserMap();
	public Data.GuardianBattleRecordMap myGuardianBattleRecordMap = new Data.GuardianBattleRecordMap();

	public Data.GuardianBattleMonthRecordMap guardianBattleMonthRecordMap = new Data.GuardianBattleMonthRecordMap();
	public Data.GuardianBattleMonthRecordMap myGuardianBattleMonthRecordMap = new Data.GuardianBattleMonthRecordMap();

	public Data.Guild enemyGuild = new Data.Guild();
	public Data.GuildGuardian enemyGuildGuardian = new Data.GuildGuardian();
	public Data.GuardianBattle enemyGuardianBattle = new Data.GuardianBattle();
	public Data.GuardianBattleRewardMap myGuardianBattleRewardMap = new Data.GuardianBattleRewardMap();

	public Data.Mail2Map myMail2Map = new Data.Mail2Map();

	public Data.UserDungeonMap myDungeonMap = new Data.UserDungeonMap();
	public Data.UserInfiniteDungeon myIDungeon = new Data.UserInfiniteDungeon();

	public Data.Achieve myAchieve = new Data.Achieve();
	public Data.AchieveCompleteMap myAchieveCompleteMap = new Data.AchieveCompleteMap();

	public Data.ItemMap itemMap = new Data.ItemMap();

	public Data.UserChangeMedalMap userChangeMedalMap = new Data.UserChangeMedalMap();

	public Data.Tutorial myTutorial = new Data.Tutorial();

	public Data.MissionQuestMap myMissionQuestMap = new Data.MissionQuestMap();

	public Data.CardCollectionMap myCardCollectionMap = new Data.CardCollectionMap();
	public Data.CardCollectionRewardMap myCardCollectionRewardMap = new Data.CardCollectionRewardMap();

	public Data.DailyMission myDailyMission = new Data.DailyMission();
	public List<DailyMissionData> myDailyMissionList = new List<DailyMissionData>();

	public Data.UserESItemMap myEventShopItemMap = new Data.UserESItemMap();

	/// <summary>
	/// URL caches keyed by serverFile, one per scheme. A URL built before baseUrl changes stays in
	/// use until Clear empties both caches.
	/// </summary>
	private SafeDictionary<string, string> m_httpUrlCache = new SafeDictionary<string, string>();
	private SafeDictionary<string, string> m_sslUrlCache = new SafeDictionary<string, string>();

	public override string baseUrl
	{
		get
		{
			// Lazy resolution: a PlayerPrefs override wins over the enum's default entry. If the
			// ordinal is out of range, null reaches the setter and is ignored, so the getter keeps
			// returning the empty value.
			if (string.IsNullOrEmpty(m_baseUrl))
			{
				var savedBaseUrl = SavedBaseUrl;
				if (!string.IsNullOrEmpty(savedBaseUrl))
				{
					baseUrl = savedBaseUrl;
				}
				else
				{
					baseUrl = ServerList.ElementAtOrDefault((int) m_server);
				}
			}
			return m_baseUrl;
		}
		set
		{
			if (string.IsNullOrEmpty(value))
				return;

			if (value.StartsWith("https://"))
			{
				value = value.Substring(8);
			}
			else if (value.StartsWith("http://"))
			{
				value = value.Substring(7);
			}

			if (!value.EndsWith("/"))
			{
				value += "/";
			}

			// Returns early when the value is unchanged, so repeated assignments do not log.
			if (m_baseUrl == value)
				return;

			m_baseUrl = value;
			RuntimeDebugger.LogWarning(string.Format("[{0}] BaseUrl is changed : {1}", GetType(), m_baseUrl));
		}
	}

	public bool isRealServer
	{
		get { return (m_server == Server.RealServer); }
	}

	public bool isRalratiaQAServer
	{
		get { return (m_server == Server.RalratiaQAServer); }
	}

	public bool isRalratiaDevServer
	{
		get { return (m_server == Server.RalratiaDevServer); }
	}

	public bool isTest1Server
	{
		get { return (m_server == Server.Test1Server); }
	}

	public bool isTest2Server
	{
		get { return (m_server == Server.Test2Server); }
	}

	public bool isTest3Server
	{
		get { return (m_server == Server.Test3Server); }
	}

	public bool isTest4Server
	{
		get { return (m_server == Server.Test4Server); }
	}

	public bool isIOSReviewServer
	{
		get { return (m_server == Server.iOSReviewServer); }
	}

	public bool isGoogleReviewServer
	{
		get { return (m_server == Server.GoogleReviewServer); }
	}

	public bool isTranslationReviewServer
	{
		get { return (m_server == Server.TranslationReviewServer); }
	}

	/// <summary>
	/// True for the QA, Dev and four Test servers. It is false for the real server and the three
	/// review servers.
	/// </summary>
	public bool isTestServer
	{
		get
		{
			switch (m_server)
			{
				case Server.RalratiaQAServer:
				case Server.RalratiaDevServer:
				case Server.Test1Server:
				case Server.Test2Server:
				case Server.Test3Server:
				case Server.Test4Server:
					return true;
			}
			return false;
		}
	}

	/// <summary>
	/// True for the same three servers that cdsUrl gives a built-in address, so useCDS and a
	/// non-empty default cdsUrl agree unless PlayerPrefs supplies an override.
	/// </summary>
	public bool useCDS
	{
		get
		{
			switch (m_server)
			{
				case Server.RealServer:
				case Server.RalratiaQAServer:
				case Server.RalratiaDevServer:
					return true;
			}
			return false;
		}
	}

	public string cdsUrl
	{
		get
		{
			// A saved override under SavedCdsUrlKey wins for every server, including servers where
			// useCDS is false.
			var savedCdsUrl = PlayerPrefs.GetString(SavedCdsUrlKey, string.Empty);
			if (!string.IsNullOrEmpty(savedCdsUrl))
				return savedCdsUrl;

			switch (m_server)
			{
				case Server.RealServer:
					return "http://cds.game-publisher.example/mcc/mcc_check_v2.php";
				case Server.RalratiaQAServer:
				case Server.RalratiaDevServer:
					return "http://cds.game-publisher.example/mcc/mcc_check_t2.php";
			}
			return string.Empty;
		}
	}

	/// <summary>
	/// Static so the address can be saved before the manager exists. The setter also pushes the
	/// value to a live instance, and Start applies it otherwise. An empty stored value reads the
	/// same as no override.
	/// </summary>
	public static string SavedBaseUrl
	{
		get
		{
			return PlayerPrefs.GetString(SavedBaseUrlKey, string.Empty);
		}
		set
		{
			PlayerPrefs.SetString(SavedBaseUrlKey, value);
			if (hasInstance)
				instance.baseUrl = value;
		}
	}

	public string mainPage
	{
		get { return "main.php"; }
	}

	/// <summary>
	/// Returns an empty string instead of null when there is no user or no nick, so callers can use
	/// the result without a null check.
	/// </summary>
	public string myNick
	{
		get
		{
			if (myUser == null)
				return string.Empty;

			if (string.IsNullOrEmpty(myUser.nick))
				return string.Empty;

			return myUser.nick;
		}
	}

	/// <summary>
	/// The friend-home map is assumed to hold a single player's cards, so the owner is read from
	/// its first value. An empty map makes FirstOrDefault return null, the is-check fails, and any
	/// usn other than the player's own falls through to otherUserCardMap.
	/// </summary>
	public CardMap GetCardMap(int usn)
	{
		if (usn == BaseBehaviour.dataManager.usn)
		{
			return myCardMap;
		}
		else if (friendHomeCardMap.Values.FirstOrDefault() is Card && friendHomeCardMap.Values.First().usn == usn)
		{
			return friendHomeCardMap;
		}
		return otherUserCardMap;
	}

	/// <summary>
	/// Looks up the card id in the player's own map first, then in the friend-home map, then in the
	/// other-user map, and returns the first non-null result.
	/// </summary>
	public Card GetCard(int ucsn)
	{
		return myCardMap[ucsn] ?? friendHomeCardMap[ucsn] ?? otherUserCardMap[ucsn];
	}

	/// <summary>
	/// Follows the same three-way choice as GetCardMap, using the owner of the first character in
	/// the friend-home map.
	/// </summary>
	public CharacterMap GetCharacterMap(int usn)
	{
		if (usn == BaseBehaviour.dataManager.usn)
		{
			return myCharacterMap;
		}
		else if (friendHomeCharacterMap.Values.FirstOrDefault() is Character && friendHomeCharacterMap.Values.First().usn == usn)
		{
			return friendHomeCharacterMap;
		}
		return otherUserCharacterMap;
	}

	public Character GetCharacter(int uhsn)
	{
		return myCharacterMap[uhsn] ?? friendHomeCharacterMap[uhsn] ?? otherUserCharacterMap[uhsn];
	}

	/// <summary>
	/// Unlike GetCardMap and GetCharacterMap, this has no friend-home branch, so any usn other than
	/// the player's own gets otherUserCharCardSlotMap.
	/// </summary>
	public CharCardSlotMap GetCharCardSlotMap(int usn)
	{
		if (usn == BaseBehaviour.dataManager.usn)
		{
			return myCharCardSlotMap;
		}

		return otherUserCharCardSlotMap;
	}

	public CharCardSlot GetCharCardSlot(int uhsn)
	{
		return myCharCardSlotMap[uhsn] ?? friendHomeCharCardSlotMap[uhsn] ?? otherUserCharCardSlotMap[uhsn];
	}

	/// <summary>
	/// Keyed by the player's own usn. InsertLoginData adds the login's guild-user entry under that
	/// entry's usn.
	/// </summary>
	public GuildUser myGuildUser
	{
		get { return myGuildUserMap[usn]; }
	}

	private string GetUrl(string serverFile, string requestName)
	{
		var useHTTPS = InfoManager.hasInstance && BaseBehaviour.infoManager.infoHTTPSRequestMap.ContainsKey(requestName);

		string cached;
		var chche = (useHTTPS ? m_sslUrlCache : m_httpUrlCache);
		var cacheResult = chche.TryGetValue(serverFile, out cached);
		if (!cacheResult)
		{
			if (useHTTPS)
			{
				cached = string.Format("https://{0}{1}", baseUrl, serverFile, cached);
			}
			else
			{
				cached = string.Format("http://{0}{1}", baseUrl, serverFile, cached);
			}

			chche[serverFile] = cached;
		}

		return cached;
	}

	private WWWForm MakeWWWForm(string requestName, string requestDataStr)
	{
		var form = new WWWForm();
		// Every request posts the same envelope: user number, login timestamp and key, request
		// name, token, language code, and the request's serialized body in "data".
		form.AddField("usn", BaseBehaviour.dataManager.GetUSN());
		form.AddField("ts", (int) BaseBehaviour.dataManager.auth_ts);
		form.AddField("k", BaseBehaviour.dataManager.auth_k);
		form.AddField("req", requestName);
		// m_curVersion is sent as an empty string while unset, so the field is always present in
		// the form.
		form.AddField("token", m_curVersion ?? string.Empty);
		var languageCode = BaseBehaviour.gameManager.getLangCode(true);
		form.AddField("lang", languageCode);
		form.AddField("data", requestDataStr);

		return form;
	}

	/// <summary>
	/// Overloads without serverFile post to main.php.
	/// </summary>
	public void RequestNoAns<T>(T requestData) where T : IJsonClass
	{
		RequestNoAns<T>(mainPage, requestData);
	}

	public void Request<T>(T requestData, OnAnswer<T> onAnswer) where T : IJsonClass
	{
		Request(mainPage, requestData, onAnswer);
	}

	/// <summary>
	/// bLargeLoading and bShowLoading are accepted but not passed on, so this behaves like the
	/// two-argument overload.
	/// </summary>
	public void Request<T>(T requestData, OnAnswer<T> onAnswer, bool bLargeLoading, bool bShowLoading) where T : IJsonClass
	{
		Request(mainPage, requestData, onAnswer);
	}

	public void RequestNoAns<T>(string serverFile, T requestData) where T : IJsonClass
	{
		StartCoroutine(RequestNoAnsCoroutine(serverFile, requestData));
	}

	/// <summary>
	/// Fire-and-forget: there is no loading indicator, no timeout check and no callback. The reply
	/// is disposed unread.
	/// </summary>
	private IEnumerator RequestNoAnsCoroutine<T>(string serverFile, T requestData) where T : IJsonClass
	{
		var requestName = requestData.GetClassName() ?? string.Empty;
		var requestDataStr = requestData.Store() ?? string.Empty;
		var form = MakeWWWForm(requestName, requestDataStr);
		var url = GetUrl(serverFile, requestName);

		RuntimeDebugger.Log(string.Format("<b>RequestNoAns</b> : {0}\n{1} {2}", url, requestName, requestDataStr));

		var www = new WWW(url, form);
		yield return www;

		www.Dispose();
	}

	public void Request<T>(string serverFile, T requestData, OnAnswer<T> onAnswer) where T : IJsonClass
	{
		StartCoroutine(RequestCoroutine(serverFile, requestData, onAnswer));
	}

	/// <summary>
	/// The answer path for every Request overload. Callbacks receive answerData and error, and the
	/// helpers in this class treat msgCode above zero as success.
	/// </summary>
	private IEnumerator RequestCoroutine<T>(string serverFile, T requestData, OnAnswer<T> onAnswer) where T : IJsonClass
	{
		var requestName = requestData.GetClassName() ?? string.Empty;
		var requestDataStr = requestData.Store() ?? string.Empty;
		var form = MakeWWWForm(requestName, requestDataStr);
		var url = GetUrl(serverFile, requestName);

		RuntimeDebugger.Log(string.Format("<b>Request</b> : {0}\n{1} {2}", url, requestName, requestDataStr));

		// Paired with LoadingEnd, either after the reply arrives or inside the retry popup's
		// callback.
		GameManager.LoadingStart();

		var isTimeout = false;
		var www = new WWW(url, form);
		var progress = 0f;
		var startTime = Time.time;
		// The stall timer restarts whenever progress changes. A timeout fires only after 10
		// seconds with no change; for example, progress held at 0.5 from t=3 to t=13 stops waiting
		// at t=13 even though the request is still running.
		while (!www.isDone)
		{
			// Polls once per frame at the end of the frame, so the 10 second limit is measured in
			// frame time with Time.time.
			yield return BaseBehaviourBase.ConstWaitForEndOfFrame;

			var time = Time.time;
			if (progress != www.progress)
			{
				progress = www.progress;
				startTime = time;
			}
			else
			{
				var deltaTime = time - startTime;
				if (deltaTime >= 10f)
				{
					isTimeout = true;
					break;
				}
			}
		}

		if (isTimeout)
		{
			BaseBehaviour.uiManager.CancelOpenUI();
			// The retry calls Request again, which runs its coroutine up to LoadingStart before
			// LoadingEnd closes this attempt, so the loading indicator stays up. The callback is
			// not invoked on this path.
			LoadingUI.ShowTimeOutPopup(() =>
			{
				Request(serverFile, requestData, onAnswer);
				GameManager.LoadingEnd();
			});

			RuntimeDebugger.LogWarning(string.Format("Request timed out ({0})", requestName));
			www.Dispose();
			yield break;
		}

		var error = www.error;
		string answerData = null;
		if (string.IsNullOrEmpty(error))
		{
			answerData = www.text.Trim();
			// A PHP fatal error or any text not wrapped in braces is replaced with a small JSON
			// answer whose msgCode is negative. The raw text moves into error, so callers still
			// parse valid JSON and fall into their failure branch.
			if (answerData.StartsWith("Fatal error"))
			{
				error = answerData;
				answerData = "{\"msgCode\":-41519,\"msgStr\":\"" + BaseBehaviour.FormatScript("COMMON_ERROR_MSG", -41519) + "\"}";
			}
			else if (!answerData.StartsWith("{") || !answerData.EndsWith("}"))
			{
				error = answerData;
				answerData = "{\"msgCode\":-7296,\"msgStr\":\"" + BaseBehaviour.FormatScript("COMMON_ERROR_MSG", -7296) + "\"}";
			}
		}
		else
		{
			// A transport error gets the same cancel-and-retry popup as a timeout. The coroutine
			// ends without calling onAnswer, so error reaches the callback only for the
			// substituted replies above.
			BaseBehaviour.uiManager.CancelOpenUI();
			LoadingUI.ShowTimeOutPopup(() =>
			{
				Request(serverFile, requestData, onAnswer);
				GameManager.LoadingEnd();
			});
			RuntimeDebugger.LogWarning(string.Format("Server Error ({0})\n{1}", requestName, www.error));
			www.Dispose();
			yield break;
		}

		GameManager.LoadingEnd();

		string log;
		if (string.IsNullOrEmpty(error))
		{
			// The reply is pretty-printed only when a file log is enabled. Text that does not
			// parse as JSON is logged unchanged.
			if (RuntimeDebugger.SaveLogOnFile || RuntimeDebugger.SaveLogWarningOnFile || RuntimeDebugger.SaveLogErrorOnFile)
			{
				try
				{
					var ja = JToken.Parse(answerData);
					log = ja.ToString();
				}
				catch
				{
					log = answerData;
				}
			}
			else
			{
				log = answerData;
			}
		}
		else
		{
			log = error;
		}

		// The log entry is HTML with a collapsible block. The hash of the WWW object gives each
		// answer a distinct element id.
		RuntimeDebugger.Log(string.Format("{0}\n" +
		                                  "<span onclick=\"onclickhidden('ans{1}')\" href=\"void(0)\" ><u><b>Answer</b> of <b>[{2}]</b></u></span>\n" +
		                                  "<div class=\"h\" id=\"ans{1}\">" +
		                                  "{3}" +
		                                  "</div>", www.url, www.GetHashCode(), requestName, log));

		if (onAnswer != null)
			onAnswer(serverFile, requestData, answerData, error);
		www.Dispose();
	}


	/// <summary>
	/// For requests that have a name but no body. The caller's OnAnswer travels inside the
	/// EmptyRequest and is unwrapped by OnEmptyRequestAnswer, which passes the request name in
	/// place of the serverFile and request object.
	/// </summary>
	public void Request(string requestName, OnAnswer onAnswer)
	{
		var requestData = new EmptyRequest(requestName, onAnswer);
		Request(mainPage, requestData, OnEmptyRequestAnswer);
	}

	private void OnEmptyRequestAnswer(string serverFile, EmptyRequest requestData, string answerData, string error)
	{
		if (requestData.onAnswer != null)
			requestData.onAnswer(requestData.GetClassName(), answerData, error);
	}

	/// <summary>
	/// A request made of a name only: Store returns an empty string, so the form's data field is
	/// empty, and both Load overloads report failure. CopyFrom copies the name but not the
	/// callback.
	/// </summary>
	public class EmptyRequest : IJsonClass
	{
		private OnAnswer m_onAnswer;
		private string m_requestName = string.Empty;
		private JObject m_jObject = new JObject();

		public EmptyRequest(string requestName, OnAnswer onAnswer)
		{
			m_requestName = requestName;
			m_onAnswer = onAnswer;
		}

		public OnAnswer onAnswer
		{
			get { return m_onAnswer; }
		}

		public string GetClassName()
		{
			return m_requestName;
		}

		public bool Load(string jsonText)
		{
			return false;
		}

		public bool Load(JObject jObject)
		{
			return false;
		}

		public string Store()
		{
			return string.Empty;
		}

		public JObject ToJObject()
		{
			return m_jObject;
		}

		public bool CopyFrom(object value)
		{
			if (value is EmptyRequest)
			{
				m_requestName = (value as EmptyRequest).m_requestName;
				return true;
			}
			return false;
		}
	}

	public void UpdateInspector()
	{
	}

	public int usn
	{
		get { return myUser.usn; }
	}

	public int GetUSN()
	{
		return myUser.usn;
	}

	/// <summary>
	/// A saved base URL is applied before Clear. An empty saved value is ignored by the baseUrl
	/// setter, so the enum default is used instead.
	/// </summary>
	void Start()
	{
		if (PlayerPrefs.HasKey(SavedBaseUrlKey))
		{
			var baseUrl = PlayerPrefs.GetString(SavedBaseUrlKey);
			this.baseUrl = baseUrl;
		}

		Clear();
	}

	/// <summary>
	/// Empties both URL caches and resets the player, other-player and friend-home data to empty.
	/// It leaves auth_ts, auth_k, myUserDevice, userChangeMedalMap and myEventShopItemMap as they
	/// are.
	/// </summary>
	public override void Clear()
	{
		m_httpUrlCache.Clear();
		m_sslUrlCache.Clear();

		myUser.Clear();
		loginTime = 0;
		myUserConfig.Clear();
		myGacha.Clear();
		isGachaDataReaded = false;

		myCardMap.Clear();
		otherUserCardMap.Clear();
		friendHomeCardMap.Clear();

		myCharacterMap.Clear();
		otherUserCharacterMap.Clear();
		friendHomeCharacterMap.Clear();

		myCharHaveMap.Clear();

		myCharCardSlotMap.Clear();
		otherUserCharCardSlotMap.Clear();
		friendHomeCharCardSlotMap.Clear();

		myMissionMap.Clear();
		myPSItemMap.Clear();

		fDataMap.Clear();
		recommandFDataMap.Clear();
		fwDataMap.Clear();
		frDataMap.Clear();

		isSetArenaParty = false;
		myArenaParty.Clear();
		myArenaRecord.Clear();
		myLogArenaBattleMap.Clear();

		myGuild.Clear();
		myGuildUserMap.Clear();
		myGuildNewMap.Clear();
		myGuildPostMap.Clear();
		myGuildJoinUserMap.Clear();
		myGuildBattle.Clear();
		myGuildRankMap.Clear();
		// Each guild map that is cleared also has its matching GuildUtil flag set to true, so that
		// data is marked as needing an update rather than only left empty.
		Util.GuildUtil.m_needUpdateRank = true;
		myGuildRank = 0;
		myGuildHonorMap.Clear();
		Util.GuildUtil.m_needUpdateHonor = true;
		myGuildBattleHistoryMap.Clear();
		Util.GuildUtil.m_needUpdateBattleLog = true;

		opGuild.Clear();

		myGuardianBattle.Clear();
		myLastGuardianBattle.Clear();
		myGuardianBattleUser.Clear();
		myGuardianBattleRecord.Clear();
		myGuardianBattleRecordTotal.Clear();
		myGuardianBattleApply.Clear();

		myGuardianBattleUserMap.Clear();
		myGuardianBattleRecordMap.Clear();
		guardianBattleMonthRecordMap.Clear();
		myGuardianBattleMonthRecordMap.Clear();

		enemyGuild.Clear();
		enemyGuildGuardian.Clear();
		enemyGuardianBattle.Clear();
		myGuardianBattleRewardMap.Clear();

		myMail2Map.Clear();

		myDungeonMap.Clear();
		myIDungeon.Clear();

		myAchieve.Clear();
		myAchieveCompleteMap.Clear();

		itemMap.Clear();

		myTutorial.Clear();

		myMissionQuestMap.Clear();

		myCardCollectionMap.Clear();
		myCardCollectionRewardMap.Clear();

		myDailyMission.Clear();
		myDailyMissionList.Clear();
	}

	/// <summary>
	/// Fetches the three friend lists for the player. On success they replace the stored lists.
	/// onUpdated receives the success flag, and UpdateInspector runs only when a callback was
	/// given.
	/// </summary>
	public void UpdateFriendList(System.Action<bool> onUpdated)
	{
		var reqGetFriendList = new ReqGetFriendList(myUser.usn);
		BaseBehaviour.dataManager.Request(reqGetFriendList,
		                                  (serverFile, requestData, answerData, error) =>
		                                  {
		                                  	var ansGetFriendList = AnsGetFriendList.Parse(answerData);
		                                  	var result = (ansGetFriendList.msgCode > 0);
		                                  	if (result)
		                                  	{
		                                  		UpdateFriendList(ansGetFriendList.fDataMap, ansGetFriendList.frDataMap, ansGetFriendList.fwDataMap);
		                                  	}

		                                  	if (onUpdated != null)
		                                  	{
		                                  		onUpdated(result);
		                                  		UpdateInspector();
		                                  	}
		                                  });
	}

	/// <summary>
	/// Each list is cleared before it is copied, so entries missing from the answer do not survive.
	/// recommandFDataMap is not touched.
	/// </summary>
	public void UpdateFriendList(FriendDataMap fDataMap, FriendDataMap frDataMap, FriendDataMap fwDataMap)
	{
		BaseBehaviour.dataManager.fDataMap.Clear();
		BaseBehaviour.dataManager.fDataMap.CopyFrom(fDataMap);
		BaseBehaviour.dataManager.frDataMap.Clear();
		BaseBehaviour.dataManager.frDataMap.CopyFrom(frDataMap);
		BaseBehaviour.dataManager.fwDataMap.Clear();
		BaseBehaviour.dataManager.fwDataMap.CopyFrom(fwDataMap);
	}

	public bool isSetArenaParty;

	/// <summary>
	/// This overload reads the party from Data.Party slot fields. On failure it only clears
	/// isSetArenaParty and shows no popup, leaving the message to onAnswer.
	/// </summary>
	public void SetArenaParty(Data.Party arenaParty, System.Action<Msg.Arena.AnsArenaParty> onAnswer)
	{
		var reqSetArenaParty = new ReqSetArenaParty();
		reqSetArenaParty.uhsn1 = arenaParty.char1SN;
		reqSetArenaParty.uhsn2 = arenaParty.char2SN;
		reqSetArenaParty.uhsn3 = arenaParty.char3SN;
		reqSetArenaParty.uhsn4 = arenaParty.char4SN;
		Request(reqSetArenaParty, (serverFile, requestData, answerData, error) =>
		{
			var ansArenaParty = AnsArenaParty.Parse(answerData);
			if (ansArenaParty.msgCode > 0)
			{
				BaseBehaviour.dataManager.myArenaParty.CopyFrom(ansArenaParty.apData);
				BaseBehaviour.dataManager.isSetArenaParty = true;
			}
			else
			{
				BaseBehaviour.dataManager.isSetArenaParty = false;
			}

			if (onAnswer != null)
			{
				onAnswer(ansArenaParty);
			}
		});
	}

	/// <summary>
	/// The same request built from an ArenaParty. This overload also shows the server's msgStr in
	/// an error popup on failure.
	/// </summary>
	public void SetArenaParty(Data.Arena.ArenaParty arenaParty, System.Action<Msg.Arena.AnsArenaParty> onAnswer)
	{
		var reqSetArenaParty = new ReqSetArenaParty();
		reqSetArenaParty.uhsn1 = arenaParty.uhsn1;
		reqSetArenaParty.uhsn2 = arenaParty.uhsn2;
		reqSetArenaParty.uhsn3 = arenaParty.uhsn3;
		reqSetArenaParty.uhsn4 = arenaParty.uhsn4;
		Request(reqSetArenaParty, (serverFile, requestData, answerData, error) =>
		{
			var ansArenaParty = AnsArenaParty.Parse(answerData);
			if (ansArenaParty.msgCode > 0)
			{
				BaseBehaviour.dataManager.myArenaParty.CopyFrom(ansArenaParty.apData);
				BaseBehaviour.dataManager.isSetArenaParty = true;
			}
			else
			{
				CommonOkPopup.Show(BaseBehaviour.GetScript("COMMON_ERROR"), ansArenaParty.msgStr, null);
				BaseBehaviour.dataManager.isSetArenaParty = false;
			}

			if (onAnswer != null)
			{
				onAnswer(ansArenaParty);
			}
		});
	}

	/// <summary>
	/// Returns the stored rewards at once, reporting true, unless bForce is set or the map is
	/// empty. A successful answer replaces the map and myLastGuardianBattle with the answer's own
	/// objects instead of copying into them.
	/// </summary>
	public void UpdateGuardianBattleReward(System.Action<bool> onUpdated, bool bForce)
	{
		if (!bForce && myGuardianBattleRewardMap.Count > 0)
		{
			if (onUpdated != null)
			{
				onUpdated(true);
			}
			return;
		}

		var reqGetGuardianBattleReward = new ReqGetGuardianBattleReward(myUser.usn);
		BaseBehaviour.dataManager.Request(reqGetGuardianBattleReward,
		                                  (serverFile, requestData, answerData, error) =>
		                                  {
		                                  	var ansGetGuardianBattleReward = AnsGetGuardianBattleReward.Parse(answerData);
		                                  	var result = (ansGetGuardianBattleReward.msgCode > 0);
		                                  	if (result)
		                                  	{
		                                  		myGuardianBattleRewardMap = ansGetGuardianBattleReward.guardianBattleRewardMap;
		                                  		myLastGuardianBattle = ansGetGuardianBattleReward.guardianBattle;
		                                  	}
		                                  	else
		                                  	{
		                                  		CommonOkPopup.Show(BaseBehaviour.GetScript("COMMON_ERROR"), ansGetGuardianBattleReward.msgStr, null);
		                                  	}

		                                  	if (onUpdated != null)
		                                  	{
		                                  		onUpdated(result);
		                                  	}
		                                  });
	}

	/// <summary>
	/// On success the item map is replaced and the header UI is refreshed. On failure the message
	/// is shown in a popup. onUpdated receives msgCode &gt; 0.
	/// </summary>
	public void UpdateInventoryList(System.Action<bool> onUpdated)
	{
		var reqItemList = new ReqGetItemList(myUser.usn);
		BaseBehaviour.dataManager.Request(reqItemList,
		                                  (serverFile, requestData, answerData, error) =>
		                                  {
		                                  	var ansItemList = AnsGetItemList.Parse(answerData);
		                                  	if (ansItemList.msgCode > 0)
		                                  	{
		                                  		UpdateInventoryList(ansItemList.iDataMap);
		                                  		BaseBehaviour.uiManager.headerUI.Refresh();
		                                  	}
		                                  	else
		                                  	{
		                                  		CommonOkPopup.Show(BaseBehaviour.GetScript("COMMON_ERROR"), ansItemList.msgStr, null);
		                                  	}

		                                  	if (onUpdated != null)
		                                  	{
		                                  		onUpdated((ansItemList.msgCode > 0));
		                                  		UpdateInspector();
		                                  	}
		                                  });
	}

	public void UpdateInventoryList(Data.ItemMap iDataMap)
	{
		BaseBehaviour.dataManager.itemMap.Clear();
		BaseBehaviour.dataManager.itemMap.CopyFrom(iDataMap);
	}

	/// <summary>
	/// A linear scan that returns the key of the first entry, in enumeration order, whose iisn
	/// matches. It returns -1 when nothing matches, so callers must check for -1 before using the
	/// key.
	/// </summary>
	public int SearchKeyInventoryItem(int iisn)
	{
		foreach (var entry in BaseBehaviour.dataManager.itemMap)
		{
			if (entry.Value.iisn == iisn)
				return entry.Key;
		}

		return -1;
	}

	public void UpdateAchievementList(Data.Achieve uaData, Data.AchieveCompleteMap uacDataMap)
	{
		BaseBehaviour.dataManager.myAchieve.Clear();
		BaseBehaviour.dataManager.myAchieve.CopyFrom(uaData);
		BaseBehaviour.dataManager.myAchieveCompleteMap.Clear();
		BaseBehaviour.dataManager.myAchieveCompleteMap.CopyFrom(uacDataMap);
	}

	public delegate void OnAnsRequestFriend(int fusn, int msgCode);

	/// <summary>
	/// On success the answer's frData is stored in frDataMap under the answer's f_usn. The callback
	/// receives the fusn that was passed in and the raw msgCode whether or not the request
	/// succeeded.
	/// </summary>
	public void RequestFriend(int fusn, OnAnsRequestFriend onAnsRequestFriend)
	{
		var reqRequestFriend = new ReqRequestFriend(fusn);
		Request(reqRequestFriend,
		        (serverFile, requestData, answerData, error) =>
		        {
		        	var ansRequestFriend = AnsRequestFriend.Parse(answerData);
		        	if (ansRequestFriend.msgCode > 0)
		        	{
		        		frDataMap[ansRequestFriend.f_usn] = ansRequestFriend.frData;
		        	}
		        	else
		        	{
		        		CommonOkPopup.Show(BaseBehaviour.GetScript("COMMON_ERROR"), ansRequestFriend.msgStr, null);
		        	}

		        	if (onAnsRequestFriend != null)
		        	{
		        		onAnsRequestFriend(fusn, ansRequestFriend.msgCode);
		        	}
		        });
	}

	public void UpdateMissionQuest(System.Action<bool> onUpdated)
	{
		// The login answer fills the map, so it is already current: the caller is told so at once.
		if (myMissionQuestMap != null)
		{
			if (onUpdated != null) onUpdated(true);
			return;
		}

		var reqGetMissionQuest = new ReqGetMissionQuest(BaseBehaviour.dataManager.myUser.usn);
		BaseBehaviour.dataManager.Request(reqGetMissionQuest, (serverFile, requestData, answerData, error) =>
		                                                      {
		                                                      	var ansGetMissionQuest = AnsGetMissionQuest.Parse(answerData);
		                                                      	var result = ansGetMissionQuest.msgCode > 0;
		                                                      	if (result)
		                                                      	{
		                                                      		// The answer's map replaces the field. A null map is
		                                                      		// swapped for an empty one, so the early return
		                                                      		// above keeps applying afterwards.
		                                                      		myMissionQuestMap = ansGetMissionQuest.mqDataMap;

		                                                      		if (myMissionQuestMap == null)
		                                                      			myMissionQuestMap = new MissionQuestMap();
		                                                      	}

		                                                      	if (onUpdated != null)
		                                                      	{
		                                                      		onUpdated(result);
		                                                      	}
		                                                      });
	}

	/// <summary>
	/// Requests gacha data only until one answer succeeds. InsertLoginData copies ugData without
	/// setting the flag, so the first call after login still sends a request.
	/// </summary>
	public void UpdateGachaData(System.Action<bool> onUpdated)
	{
		if (BaseBehaviour.dataManager.isGachaDataReaded)
		{
			if (onUpdated != null)
			{
				onUpdated(true);
			}
			return;
		}

		var reqGachaData = new ReqGachaData(BaseBehaviour.dataManager.myUser.usn);
		BaseBehaviour.dataManager.Request(reqGachaData, (serverFile, requestData, answerData, error) =>
		                                                {
		                                                	var ansGachaData = AnsGachaData.Parse(answerData);
		                                                	var result = ansGachaData.msgCode > 0;
		                                                	if (result)
		                                                	{
		                                                		BaseBehaviour.dataManager.myGacha = ansGachaData.ugData;
		                                                		BaseBehaviour.dataManager.isGachaDataReaded = true;
		                                                	}

		                                                	if (onUpdated != null)
		                                                	{
		                                                		onUpdated(result);
		                                                	}
		                                                });
	}

	private System.Action<Data.Arena.ArenaPartyMap> m_onGetFriendBattleData;

	/// <summary>
	/// Callbacks pile up in one multicast delegate, and each call sends its own request. The first
	/// successful answer invokes every waiting callback and then clears them, so a later answer
	/// finds nothing to call.
	/// </summary>
	public void GetFriendBattleData(System.Action<Data.Arena.ArenaPartyMap> onGet)
	{
		m_onGetFriendBattleData += onGet;
		GetFriendBattleData();
	}

	private void OnGetFriendBattleData_OnUpdateFriendList(bool result)
	{
		GetFriendBattleData();
	}

	private void GetFriendBattleData()
	{
		var reqGetFriendBattleData = new ReqGetFriendBattleData();
		reqGetFriendBattleData.usn = GetUSN();
		Request(reqGetFriendBattleData, OnAns_GetFriendBattleData);
	}

	private void OnAns_GetFriendBattleData(string serverFile, ReqGetFriendBattleData requestData, string answerData, string error)
	{
		var ansGetFriendBattleData = AnsGetFriendBattleData.Parse(answerData);
		// On failure the waiting callbacks are kept, not dropped, and run on the next successful
		// answer. An empty msgStr suppresses the popup.
		if (ansGetFriendBattleData.msgCode > 0)
		{
			if (m_onGetFriendBattleData != null)
			{
				m_onGetFriendBattleData(ansGetFriendBattleData.fpDataMap);
				m_onGetFriendBattleData = null;
			}
		}
		else
		{
			if (!string.IsNullOrEmpty(ansGetFriendBattleData.msgStr))
			{
				CommonOkPopup.Show(BaseBehaviour.GetScript("COMMON_ERROR"), ansGetFriendBattleData.msgStr, null);
			}
		}
	}

	/// <summary>
	/// One numbered slot of Data.DailyMission: an id, count, clear time and receive time. An id of
	/// 0 or less marks the slot as empty.
	/// </summary>
	public struct DailyMissionData
	{
		public int idmsn;
		public int cnt;
		public int clearTime;
		public int receiveTime;

		public DailyMissionData(int idmsn, int cnt, int clearTime, int receiveTime)
		{
			this.idmsn = idmsn;
			this.cnt = cnt;
			this.clearTime = clearTime;
			this.receiveTime = receiveTime;
		}
	}

	/// <summary>
	/// Only slots with an id above zero are added, in slot order. If slot 1 is empty and slot 2
	/// holds a mission, that mission is list index 0. A null argument leaves the list empty.
	/// </summary>
	public void DailyMissionToList(Data.DailyMission dm)
	{
		myDailyMissionList.Clear();

		if (dm != null)
		{
			if (dm.idmsn1 > 0)
				myDailyMissionList.Add(new DailyMissionData(dm.idmsn1, dm.cnt1, dm.clear_time1, dm.receive_time1));
			if (dm.idmsn2 > 0)
				myDailyMissionList.Add(new DailyMissionData(dm.idmsn2, dm.cnt2, dm.clear_time2, dm.receive_time2));
			if (dm.idmsn3 > 0)
				myDailyMissionList.Add(new DailyMissionData(dm.idmsn3, dm.cnt3, dm.clear_time3, dm.receive_time3));
			if (dm.idmsn4 > 0)
				myDailyMissionList.Add(new DailyMissionData(dm.idmsn4, dm.cnt4, dm.clear_time4, dm.receive_time4));
			if (dm.idmsn5 > 0)
				myDailyMissionList.Add(new DailyMissionData(dm.idmsn5, dm.cnt5, dm.clear_time5, dm.receive_time5));
			if (dm.idmsn6 > 0)
				myDailyMissionList.Add(new DailyMissionData(dm.idmsn6, dm.cnt6, dm.clear_time6, dm.receive_time6));
			if (dm.idmsn7 > 0)
				myDailyMissionList.Add(new DailyMissionData(dm.idmsn7, dm.cnt7, dm.clear_time7, dm.receive_time7));
		}
	}

	/// <summary>
	/// Index 0 writes slot 1 and so on up to index 6, which writes slot 7. Any other index changes
	/// nothing.
	/// </summary>
	public void DailyMissionListItemToData(int index, DailyMissionData dmd)
	{
		switch (index)
		{
			case 0:
				myDailyMission.idmsn1 = dmd.idmsn;
				myDailyMission.cnt1 = dmd.cnt;
				myDailyMission.clear_time1 = dmd.clearTime;
				myDailyMission.receive_time1 = dmd.receiveTime;
				break;
			case 1:
				myDailyMission.idmsn2 = dmd.idmsn;
				myDailyMission.cnt2 = dmd.cnt;
				myDailyMission.clear_time2 = dmd.clearTime;
				myDailyMission.receive_time2 = dmd.receiveTime;
				break;
			case 2:
				myDailyMission.idmsn3 = dmd.idmsn;
				myDailyMission.cnt3 = dmd.cnt;
				myDailyMission.clear_time3 = dmd.clearTime;
				myDailyMission.receive_time3 = dmd.receiveTime;
				break;
			case 3:
				myDailyMission.idmsn4 = dmd.idmsn;
				myDailyMission.cnt4 = dmd.cnt;
				myDailyMission.clear_time4 = dmd.clearTime;
				myDailyMission.receive_time4 = dmd.receiveTime;
				break;
			case 4:
				myDailyMission.idmsn5 = dmd.idmsn;
				myDailyMission.cnt5 = dmd.cnt;
				myDailyMission.clear_time5 = dmd.clearTime;
				myDailyMission.receive_time5 = dmd.receiveTime;
				break;
			case 5:
				myDailyMission.idmsn6 = dmd.idmsn;
				myDailyMission.cnt6 = dmd.cnt;
				myDailyMission.clear_time6 = dmd.clearTime;
				myDailyMission.receive_time6 = dmd.receiveTime;
				break;
			case 6:
				myDailyMission.idmsn7 = dmd.idmsn;
				myDailyMission.cnt7 = dmd.cnt;
				myDailyMission.clear_time7 = dmd.clearTime;
				myDailyMission.receive_time7 = dmd.receiveTime;
				break;
		}
	}

	/// <summary>
	/// List elements are structs, so the indexer returns a copy. A new value is built and stored
	/// back, then mirrored into myDailyMission by list position. Only the first matching id is
	/// updated.
	/// </summary>
	public void SetDailyMissionReceiveTime(int idmsn)
	{
		for (int i = 0; i < myDailyMissionList.Count; ++i)
		{
			if (myDailyMissionList[i].idmsn == idmsn)
			{
				myDailyMissionList[i] = new DailyMissionData(idmsn, myDailyMissionList[i].cnt, myDailyMissionList[i].clearTime, Util.TimeUtil.now);
				DailyMissionListItemToData(i, myDailyMissionList[i]);
				return;
			}
		}
	}

	public void InsertLoginData(Msg.AnsLogin ansLogin)
	{
		// Clear runs first, so nothing from a previous session survives except the fields Clear
		// leaves alone. Every call below then copies into freshly emptied objects.
		BaseBehaviour.dataManager.Clear();
		loginTime = Util.TimeUtil.now;

		Util.UserUtil.SetLoginBonus(ansLogin.ilbsn, ansLogin.login_month_cnt);

		// auth
		BaseBehaviour.dataManager.auth_ts = ansLogin.ts;
		BaseBehaviour.dataManager.auth_k = ansLogin.k;
		// These maps and objects are copied into the existing instances, so other code that holds
		// references to them sees the new login data.
		BaseBehaviour.dataManager.myUser.CopyFrom(ansLogin.uData);
		BaseBehaviour.dataManager.myUserConfig.CopyFrom(ansLogin.ucData);
		BaseBehaviour.dataManager.myCardMap.CopyFrom(ansLogin.cDataMap);
		BaseBehaviour.dataManager.myCharacterMap.CopyFrom(ansLogin.chDataMap);
		BaseBehaviour.dataManager.myCharCardSlotMap.CopyFrom(ansLogin.chSlotDataMap);
		BaseBehaviour.dataManager.myCharHaveMap.CopyFrom(ansLogin.chHaveDataMap);
		BaseBehaviour.dataManager.UpdateInventoryList(ansLogin.iDataMap);
		BaseBehaviour.dataManager.userChangeMedalMap.Clear();
		BaseBehaviour.dataManager.userChangeMedalMap.CopyFrom(ansLogin.ucmDataMap);
		BaseBehaviour.dataManager.myMissionMap.CopyFrom(ansLogin.mDataMap);
		BaseBehaviour.dataManager.myMissionQuestMap.CopyFrom(ansLogin.mqDataMap);
		BaseBehaviour.dataManager.UpdateFriendList(ansLogin.fDataMap, ansLogin.frDataMap, ansLogin.fwDataMap);
		BaseBehaviour.dataManager.UpdateAchievementList(ansLogin.uaData, ansLogin.uacDataMap);
		BaseBehaviour.dataManager.myPSItemMap.CopyFrom(ansLogin.upsDataMap);
		BaseBehaviour.dataManager.myMail2Map.CopyFrom(ansLogin.umDataMap);

		BaseBehaviour.dataManager.myArenaParty.CopyFrom(ansLogin.apData);
		// When CopyFrom reports that no arena record came back, the record is marked as tutorial.
		// A missing tutorial record is likewise treated as completed.
		if (!BaseBehaviour.dataManager.myArenaRecord.CopyFrom(ansLogin.arData))
			BaseBehaviour.dataManager.myArenaRecord.is_tutorial = true;

		if (!BaseBehaviour.dataManager.myTutorial.CopyFrom(ansLogin.utData))
			BaseBehaviour.dataManager.myTutorial.is_complete = true;

		if (ansLogin.guData != null)
		{
			// Stored under the guild user's own usn. If guData is absent, myGuildUser stays null.
			BaseBehaviour.dataManager.myGuildUserMap.Add(ansLogin.guData.usn, ansLogin.guData);
		}
		BaseBehaviour.dataManager.myGuild.CopyFrom(ansLogin.gData);
		if (ansLogin.gjuDataMap != null)
		{
			BaseBehaviour.dataManager.myGuildJoinUserMap.CopyFrom(ansLogin.gjuDataMap);
		}

		BaseBehaviour.dataManager.myDungeonMap.CopyFrom(ansLogin.dDataMap);
		BaseBehaviour.dataManager.myIDungeon.CopyFrom(ansLogin.uidData);

		BaseBehaviour.dataManager.myCardCollectionMap.CopyFrom(ansLogin.ccDataMap);
		BaseBehaviour.dataManager.myCardCollectionRewardMap.CopyFrom(ansLogin.cccDataMap);

		BaseBehaviour.dataManager.myDailyMission.CopyFrom(ansLogin.udmData);
		// The daily-mission object and its list form are both filled from the same answer.
		// DailyMissionUtil then receives the login's current mission id and count, with clear
		// status taken from the "Y" flag.
		BaseBehaviour.dataManager.DailyMissionToList(ansLogin.udmData);
		Util.DailyMissionUtil.UpdateDailyMission(ansLogin.idmsn, ansLogin.idmsn_cnt, ansLogin.idmsn_is_clear == "Y");

		BaseBehaviour.dataManager.myGacha.CopyFrom(ansLogin.ugData);

		// 이벤트 상점
		BaseBehaviour.dataManager.myEventShopItemMap.CopyFrom(ansLogin.uesDataMap);

		BaseBehaviour.dataManager.UpdateInspector();
	}
}
