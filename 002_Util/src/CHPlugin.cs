/*
 * Wraps a native social SDK, reached through C2SModule, in one persistent Unity component. It
 * covers SDK setup, account login and logout, profile lookup, in-app purchases, local push
 * scheduling, promotion views and Google Play services. Outgoing calls report a synchronous
 * failure through an out error, which goes to OnError. Asynchronous answers reach OnResult,
 * registered as the common result delegate in Social_Initialize, and it dispatches them by Api
 * value to the matching On handler. Login and purchase answers are then forwarded to the game
 * server through dataManager.Request, whose replies update dataManager and the UI. State is shared
 * through static fields such as did and vid and through instance flags that must be filled by the
 * initialize answer before AutoLogin can act.
 */
using MiniJSON;
using Msg;
using Msg.ItemShop;
using Msg.User;
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

/// <summary>
/// Cross-Hive Plugin Proxy Class.
/// Pack of game use plugin & push features.
/// </summary>
public class CHPlugin : BaseBehaviour {
    /// <summary>
    /// Promotion types accepted by Promotion_Show; any other type string is ignored there.
    /// </summary>
    public const string MERCURY_OFFERWALL = "offerwall";
    public const string MERCURY_NOTICE = "notice";
    public const string MERCURY_EVENT = "event";
    /// <summary>
    /// Cached singleton, filled lazily by GetInstance.
    /// </summary>
    private static CHPlugin _instance;
    /// <summary>
    /// Login route reported by the SDK's initialize answer; it is reset to empty when the key is
    /// absent, and AutoLogin reads it to choose between platform and guest login.
    /// </summary>
    private string m_autoLoginType = string.Empty;
    /// <summary>
    /// Route of the login in flight ("platform" or "guest"), set before each login call;
    /// OnSns_Login copies it into myUserDevice.loginType, which is then sent to the game server as
    /// rstr.
    /// </summary>
    private string m_actionStr = string.Empty;
    /// <summary>
    /// Holds the last type passed to Promotion_Show.
    /// </summary>
    private string m_promitionType = string.Empty;
    /// <summary>
    /// Set when a login answer arrives while a game user is already loaded; from then on AutoLogin
    /// takes the platform path whatever m_autoLoginType says.
    /// </summary>
    private bool m_isRelogin = false;
    /// <summary>
    /// Becomes true just before ReqLogin is sent to the game server; isHiveLoginTried exposes it.
    /// </summary>
    private bool m_is_hlogin_try = false;

    /// <summary>
    /// Copied from dataManager in Awake and used for every useStaging and showLog flag sent to the
    /// SDK.
    /// </summary>
    private bool m_isTestServer = false;
    public const int PushID_MaxStamina = 10000;

    /// <summary>
    /// Device id from the initialize answer, mirrored into dataManager.myUserDevice.did.
    /// </summary>
    public static string did = null;
    /// <summary>
    /// Set from the login answer and cleared by Logout; OnSns_User uses it to pick the matching
    /// entry out of the user list.
    /// </summary>
    public static string vid = null;
    /// <summary>
    /// currentVid and usedVid come from a "select" login answer and are sent to the game server in
    /// ReqVid.
    /// </summary>
    public static string currentVid = null;
    public static string usedVid = null;
    /// <summary>
    /// Taken from the initialize answer when it carries the key; otherwise keeps its previous
    /// value.
    /// </summary>
    public static bool isAuthorized = false;

    //For In-Apppurchase
    private static readonly string[] InappCodes = new []
    {
        "com.ralratia.elunesaga.android.google.global.normal.27soulstones",
        "com.ralratia.elunesaga.android.google.global.normal.45soulstones",
        "com.ralratia.elunesaga.android.google.global.normal.90soulstones",
        "com.ralratia.elunesaga.android.google.global.normal.300soulstones",
        "com.ralratia.elunesaga.android.google.global.normal.520soulstones",
        "com.ralratia.elunesaga.android.google.global.normal.1100soulstones",
        "com.ralratia.elunesaga.android.google.global.normal.27soulstones_friend",
        "com.ralratia.elunesaga.android.google.global.normal.45soulstones_friend",
        "com.ralratia.elunesaga.android.google.global.normal.90soulstones_friend",
        "com.ralratia.elunesaga.android.google.global.normal.300soulstones_friend",
        "com.ralratia.elunesaga.android.google.global.normal.520soulstones_friend",
        "com.ralratia.elunesaga.android.google.global.normal.1100soulstones_friend",
        "com.ralratia.elunesaga.android.google.global.normal.specialpackage1",
        "com.ralratia.elunesaga.android.google.global.normal.specialpackage2",
        "com.ralratia.elunesaga.android.google.global.normal.specialpackage3",
        "com.ralratia.elunesaga.android.google.global.normal.specialpackage4",
        "com.ralratia.elunesaga.android.google.global.normal.specialpackage5",
        "com.ralratia.elunesaga.android.google.global.normal.specialpackage6"
    };

    /// <summary>
    /// Returns the single instance: it uses the cached one if still alive, else finds one in the
    /// scene, else creates a GameObject carrying the component and keeps it across scene loads.
    /// Unity's Object bool conversion treats a destroyed component as missing, so a destroyed
    /// instance is replaced. Adding the component runs Awake, which starts SDK initialization.
    /// </summary>
    public static CHPlugin GetInstance() {
        if(!_instance) {
            _instance = FindObjectOfType(typeof(CHPlugin)) as CHPlugin;
            if(!_instance) {
                var container = new GameObject("CHPlugin", typeof(CHPlugin));
                _instance = container.GetComponent<CHPlugin>();
                DontDestroyOnLoad(container);
            }
        }
        return _instance;
    }

    /// <summary>
    /// Set only by a successful initialize answer; AutoLogin does nothing while it is false.
    /// </summary>
    public bool isSocialInitialized { get; private set; }

    void Awake()
    {
        // Must be read before Social_Initialize, because every staging and log flag in the init
        // parameters comes from it.
        m_isTestServer = dataManager.isTestServer;
        Social_Initialize();
    }

    #region Internal Method
    /// <summary>
    /// Writes one debug entry per outgoing SDK call; the parameter dictionary is serialized with
    /// MiniJSON only when it is non-null.
    /// </summary>
    void LogCall(C2SModule.Api api, C2SModule.Parameter arg) {
        StringBuilder builder = new StringBuilder();
        builder.Append("Call C2SModule.").AppendLine(api.ToString());
        if (arg != null) {
            builder.AppendLine("Parameter");
            builder.AppendLine(Json.Serialize(arg));
        }

        Debug.Log(builder.ToString());
    }

    /// <summary>
    /// Logs an SDK answer with its parameters; when error is set, the code and message are added
    /// and the entry goes to the error log instead of the normal one.
    /// </summary>
    void LogResult(C2SModule.Api api, C2SModule.Parameter arg, C2SModule.Error error) {
        var builder = new StringBuilder();
        builder.Append("Result C2SModule.").AppendLine(api.ToString());

        if (arg != null) {
            builder.AppendLine("Parameter");
            builder.AppendLine(Json.Serialize(arg));
        }

        if (error != null) {
            builder.Append("Error code : ").AppendLine(error.code.ToString());
            builder.Append("Error message : ").AppendLine(error.message);
            Debug.LogError(builder.ToString());
        }
        else {
            Debug.Log(builder.ToString());
        }
    }

    /// <summary>
    /// Central callback for SDK answers: each answer is logged first and then routed by Api to its
    /// handler, while Apis with an empty case are only logged.
    /// </summary>
    void OnResult(C2SModule.Api api, C2SModule.Parameter arg, C2SModule.Error error) {
        LogResult(api, arg, error);

        switch (api) {
            // Social
            case C2SModule.Api.Social_Initialize: OnSocial_Initialize(arg, error); break;
            case C2SModule.Api.Social_Cross: break;
            // Sns
            case C2SModule.Api.Sns_Login: OnSns_Login(arg, error); break;
            // Both the logout and the unregister answer fall through to Logout, which clears
            // device data and logs out of the game; the error argument is not checked here.
            case C2SModule.Api.Sns_Logout:
            case C2SModule.Api.Sns_Unregister: Logout(); break;
            case C2SModule.Api.Sns_ChangeUser: break;
            case C2SModule.Api.Sns_ChangeIdentify: break;
            case C2SModule.Api.Sns_Session: OnSns_Session(arg, error); break;
            case C2SModule.Api.Sns_Show: break;
            case C2SModule.Api.Sns_User: OnSns_User(arg, error); break;
            case C2SModule.Api.Inapp_CheckSubscription: break;
            case C2SModule.Api.Inapp_Finish: break;
            case C2SModule.Api.Inapp_Prepare: break;
            // In App Purchase
            case C2SModule.Api.Inapp_Purchase: OnInapp_Purchase(arg, error); break;
            case C2SModule.Api.Inapp_Restore: OnInapp_Restore(arg, error); break;
            case C2SModule.Api.Inapp_ShowProductListDialog: break;
            // Push
            case C2SModule.Api.Push_Register: OnPush_Register(arg, error); break;
            case C2SModule.Api.Push_Unregister: OnPush_Unregister(arg, error); break;
            // Nitification
            case C2SModule.Api.Promotion_Show: break;
            default: break;
        }
    }

    /// <summary>
    /// Null errors are ignored, so handlers can pass an absent error straight through. Every other
    /// error is logged.
    /// </summary>
    void OnError(C2SModule.Error error) {
        if (error == null) {
            return;
        }

        var builder = new StringBuilder();
        builder.Append("Error code : ").AppendLine(error.code.ToString());
        builder.Append("Error message : ").AppendLine(error.message);
        Debug.LogError(builder.ToString());

        // The error code is compared as an int. An invalid-receipt error whose message contains
        // "need restore" starts Inapp_Restore, so pending purchases are replayed through
        // OnInapp_Restore.
        if ((int)error.code == (int)C2SModule.Error.Code.ResultInvalidRecipet &&
            !string.IsNullOrEmpty(error.message) && error.message.Contains("need restore")) {
            Inapp_Restore();
            return;
        }
    }
    #endregion

    #region Social
    /// <summary>
    /// Prepares Google Play services, then builds one nested parameter: common flags at the top and
    /// separate sub-dictionaries for Sns, Inapp, Push and Promotion, each with its own staging and
    /// log flags.
    /// </summary>
    void Social_Initialize() {
        GooglePlayManager.getInstance().InitGooglePlayServiceActivity();
        GooglePlayManager.getInstance().setGooglePlayServiceConnect();

        // The result delegate is registered before Initialize, so the initialize answer itself
        // already reaches OnResult.
        C2SModule.Social.SetCommonResultDelegate(OnResult);

        var parameter = new C2SModule.Parameter();
        // True only when the device language is Korean; see CheckAgreement.
        parameter["checkAgreement"] = CheckAgreement();
        parameter["showLog"] = m_isTestServer;
        parameter["useStaging"] = m_isTestServer; //true가 qa서버
        parameter["serverId"] = gameManager.server_iszsn_str;

        var snsParameter = new C2SModule.Parameter();
        snsParameter["useStaging"] = m_isTestServer;
        snsParameter["showLog"] = m_isTestServer;
        parameter["Sns"] = snsParameter;

        var inAppParameter = new C2SModule.Parameter();
        // The product id array is copied into a List, because pidList is passed as a list;
        // Inapp_Prepare builds the same list.
        var pidList = new List<string>(InappCodes);
        inAppParameter["pidList"] = pidList;
        inAppParameter["useStaging"] = m_isTestServer;
        inAppParameter["showLog"] = m_isTestServer;
        // Receipts are not verified by the SDK here; OnInapp_Purchase serializes the receipt and
        // sends it to the game server as sdata.
        inAppParameter["autoVerify"] = false;
        inAppParameter["marketTarget"] = "googleplay_lebi";
        parameter["Inapp"] = inAppParameter;

        var pushParameter = new C2SModule.Parameter();
        pushParameter["useStaging"] = m_isTestServer;
        pushParameter["showLog"] = m_isTestServer;
        parameter["Push"] = pushParameter;

        var promotionParameter = new C2SModule.Parameter();
        promotionParameter["useStaging"] = m_isTestServer;
        promotionParameter["showLog"] = m_isTestServer;
        parameter["Promotion"] = promotionParameter;
        
        LogCall(C2SModule.Api.Social_Initialize, parameter);

        C2SModule.Error error;
        // A false return means the call was rejected synchronously, and the out error describes
        // why.
        if (!C2SModule.Social.Initialize(parameter, out error)) {
            OnError(error);
        }
    }

    /// <summary>
    /// On a successful initialize answer, marks the SDK ready and stores isAuthorized, did and the
    /// auto-login type. A missing autoLoginType key clears the stored type, so a value from an
    /// earlier answer cannot drive AutoLogin.
    /// </summary>
    void OnSocial_Initialize(C2SModule.Parameter arg, C2SModule.Error error) {
        if (error == null && arg != null) {
            isSocialInitialized = true;
            if (arg.ContainsKey("isAuthorized")) {
                isAuthorized = (bool)arg["isAuthorized"];
            }
            if (arg.ContainsKey("did")) {
                did = arg["did"] as string;
                dataManager.myUserDevice.did = did;
            }
            if (arg.ContainsKey("autoLoginType")) {
                m_autoLoginType = arg["autoLoginType"] as string;
            }
            else {
                m_autoLoginType = string.Empty;
            }
        }
        else {
            OnError(error);
        }
    }
    #endregion

    #region SOCIAL - PLATFORM LOGIN / GUEST LOGIN
    /// <summary>
    /// Starts a platform login with an empty parameter. The loading indicator opened here is closed
    /// either on synchronous failure or first thing in OnSns_Login.
    /// </summary>
    public void Login() {
        m_actionStr = "platform";
        
        var parameter = new C2SModule.Parameter();

        GameManager.LoadingStart();
        LogCall(C2SModule.Api.Sns_Login, parameter);

        C2SModule.Error error;
        if (!C2SModule.Sns.Login(parameter, out error)) {
            GameManager.LoadingEnd();
            OnError(error);
        }
    }

    /// <summary>
    /// Asks the SDK for a "select" login, in which the user chooses between accounts. It does not
    /// touch m_actionStr, so the previous route value stays in place.
    /// </summary>
    public void Sns_Login_Select()
    {
        var parameter = new C2SModule.Parameter();
        parameter["type"] = "select";

        GameManager.LoadingStart();
        LogCall(C2SModule.Api.Sns_Login, parameter);

        C2SModule.Error error;
        if (!C2SModule.Sns.Login(parameter, out error))
        {
            GameManager.LoadingEnd();
            OnError(error);
        }
    }

    /// <summary>
    /// HIVE 로그인을 시도한 적이 있는지
    /// 로그인 시도상태에서 다른 vid일 경우 먼저 로그인된 계정으로 진입하게 됨
    /// -> 계정선택상태로 돌아가도록 하기 위한 분기 정보로 활용
    /// </summary>
    /// <returns></returns>
    public bool isHiveLoginTried()
    {
        // Lets the login screen tell whether a game-server login was already attempted with an SDK
        // vid.
        return m_is_hlogin_try;
    }

    /// <summary>
    /// Guest login is offered unless the SDK's last login type is "platform" or "authorized"; a
    /// null or empty type enables it.
    /// </summary>
    public bool isGuestLoginEnabled()
    {
        string lastUserLoginType = C2SModule.Sns.GetLoginType();
        if (lastUserLoginType == "platform" || lastUserLoginType == "authorized")
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// Tries a silent login and returns true only when the SDK accepted a login call. It returns
    /// false before initialization, when the last login type is empty or "authorized", when no
    /// branch applies, or when the call fails. Example: autoLoginType "guest", last type "guest"
    /// and no relogin pending lead to the guest branch and a true result.
    /// </summary>
    public bool AutoLogin() {
        bool isLogin = false;

        if (isSocialInitialized) {
            string lastUserLoginType = C2SModule.Sns.GetLoginType();
            // An empty or "authorized" last login type means there is nothing to resume silently.
            if (string.IsNullOrEmpty(lastUserLoginType) || lastUserLoginType.Equals("authorized")) {
                return false;
            }

            // A pending relogin takes precedence over the stored auto-login type.
            if (m_isRelogin || (m_autoLoginType != null && m_autoLoginType.Equals("platform"))) {
                m_actionStr = "platform";
                GameManager.LoadingStart();
                // The platform path passes a null parameter to both LogCall and Login.
                LogCall(C2SModule.Api.Sns_Login, null);

                C2SModule.Error error;
                if (!C2SModule.Sns.Login(null, out error)) {
                    GameManager.LoadingEnd();
                    OnError(error);
                    return false;
                }
                else {
                    isLogin = true;
                }
            }
            else if (m_autoLoginType != null && m_autoLoginType.Equals("guest")) {
                m_actionStr = "guest";
                var parameter = new C2SModule.Parameter();
                parameter["type"] = "guest";

                GameManager.LoadingStart();
                LogCall(C2SModule.Api.Sns_Login, parameter);

                C2SModule.Error error;
                if (!C2SModule.Sns.Login(parameter, out error)) {
                    GameManager.LoadingEnd();
                    OnError(error);
                    return false;
                }
                else {
                    isLogin = true;
                }
            }
        }
        return isLogin;
    }

    /// <summary>
    /// Same flow as Login, but with type "guest" and route "guest".
    /// </summary>
    public void GuestLogin() {
        m_actionStr = "guest";
        var parameter = new C2SModule.Parameter();
        parameter["type"] = "guest";
        
        GameManager.LoadingStart();
        LogCall(C2SModule.Api.Sns_Login, parameter);

        C2SModule.Error error;
        if (!C2SModule.Sns.Login(parameter, out error)) {
            GameManager.LoadingEnd();
            OnError(error);
        }
    }

    /// <summary>
    /// Handles every login answer. The loading indicator always ends first. A "select" answer
    /// forwards both vids to the game server through ReqVid. Any other answer needs a non-empty
    /// vid. If a game user is already loaded, it marks a relogin and logs out. Otherwise it sends
    /// ReqLogin with the vid and session token.
    /// </summary>
    void OnSns_Login(C2SModule.Parameter arg, C2SModule.Error error) {
        GameManager.LoadingEnd();
        if (error == null && arg != null) {
            bool isCustomCase = false;

            if (arg.ContainsKey("type")) {
                string loginType = arg["type"] as string;
                if (loginType != null && loginType.Equals("select")) {
                    isCustomCase = true;
                    // Read with as, so a missing or non-string value leaves the static field null.
                    currentVid = arg["currentVid"] as string;
                    usedVid = arg["usedVid"] as string;

                    var hlogin = new ReqVid();
                    hlogin.currentVid = currentVid;
                    hlogin.usedVid = usedVid;
                    // The game server's answer arrives in OnLoginSelect, which shows the account
                    // comparison through the SDK.
                    dataManager.Request(hlogin, OnLoginSelect, true, true);
                }
            }

            if (!isCustomCase) {
                string sessionToken = string.Empty;
                if (arg.ContainsKey("sessionToken")) {
                    sessionToken = arg["sessionToken"] as string;
                }
                // When the answer has no vid key, the earlier static vid is kept.
                if (arg.ContainsKey("vid")) {//Login.cs 에서 Hive 로그인을 사용하기 위해 저장해 둔다.
                    vid = arg["vid"] as string; 
                }
                if (vid != null && !string.IsNullOrEmpty(vid)) {
                    // A positive usn means a game user is already loaded; that session is logged
                    // out first, and m_isRelogin makes the next AutoLogin take the platform path.
                    if (dataManager.myUser.usn > 0) {
                        m_isRelogin = true;
                        gameManager.Logout();
                    }
                    else {
                        //EVENT 는 1건이상 있으면 팝업을 보여줌(NOTICE는 팝업을 띄우지 않아도 1건 이상이면, 팝업이 동작)
                        Promotion_Show(MERCURY_EVENT, false);
                        // Requests the SDK user list without a vid filter. vid is already set
                        // above, so OnSns_User can find this user's entry.
                        this.getUserData(string.Empty);
                        dataManager.myUserDevice.loginType = m_actionStr;

                        m_is_hlogin_try = true;

                        dataManager.myUserDevice.vid = vid;
                        var hlogin = new ReqLogin();
                        hlogin.pid = "H";
                        hlogin.user_id = vid;
                        // rstr carries the login route recorded in m_actionStr, for example
                        // "guest" after GuestLogin.
                        hlogin.rstr = dataManager.myUserDevice.loginType;
                        hlogin.vs = GameManager.version;
                        // The device model is trimmed of surrounding whitespace before it is sent.
                        hlogin.dm = GameManager.appInfoBridge.getDeviceModel().Trim();
                        hlogin.sessionToken = sessionToken;

                        dataManager.Request(hlogin, OnLogin, true, true);
                    }
                }
                else {
                    // 단말기 고유값이 뽑히는 경우가 가끔 존재하여 진입 튕김 추가.
                    CommonOkPopup.Show(GetScript("COMMON_ERROR"), GetScript("COMMON_ERROR_HIVELOGIN"), delegate(GameObject go) {
                        // Closing the error popup logs the SDK out; that answer then reaches
                        // Logout through OnResult.
                        GetInstance().Sns_Logout();
                    });
                }
            }
        }
    }

    /// <summary>
    /// On success, builds one summary per account (vid plus nick, cash, gold and fp from the _1 and
    /// _2 answer fields) and calls the SDK login again with type "select", so the user can pick
    /// one. On failure it only shows the server message.
    /// </summary>
    private void OnLoginSelect(string serverFile, ReqVid requestData, string answerData, string errorMsg)
    {
        AnsVid ansVidData = new AnsVid();

        ansVidData.Load(answerData);

        if (ansVidData.msgCode > 0)
        {
            //정보창을 띄우기위한 데이터를 넣어준다..
            C2SModule.Parameter currnetValue = new C2SModule.Parameter();
            currnetValue["vid"] = requestData.currentVid;
            C2SModule.Parameter currentVidValue = new C2SModule.Parameter();
            currentVidValue["nick"] = ansVidData.nick_1;
            currentVidValue["cash"] = ansVidData.cash_1;
            currentVidValue["gold"] = ansVidData.gold_1;
            currentVidValue["fp"] = ansVidData.fp_1;
            currnetValue["data"] = currentVidValue;

            var usedValue = new C2SModule.Parameter();
            usedValue["vid"] = requestData.usedVid;
            var usedVidValue = new C2SModule.Parameter();
            usedVidValue["nick"] = ansVidData.nick_2;
            usedVidValue["cash"] = ansVidData.cash_2;
            usedVidValue["gold"] = ansVidData.gold_2;
            usedVidValue["fp"] = ansVidData.fp_2;
            usedValue["data"] = usedVidValue;

            var parameter = new C2SModule.Parameter();
            parameter["type"] = "select";
            parameter["currentVidData"] = currnetValue;
            parameter["usedVidData"] = usedValue;

            // The follow-up select login counts as a platform login for the route sent later in
            // ReqLogin.
            m_actionStr = "platform";
            GameManager.LoadingStart();
            LogCall(C2SModule.Api.Sns_Login, parameter);

            C2SModule.Error error;
            if (!C2SModule.Sns.Login(parameter, out error))
            {
                GameManager.LoadingEnd();
                OnError(error);
            }
        }
        else {
            CommonOkPopup.Show(GetScript("COMMON_ERROR"), ansVidData.msgStr, null);
        }
    }

    /// <summary>
    /// Applies the game-server login answer. A usn of zero or less opens the StartUp_Login popup. A
    /// positive usn stores the login data, sets the auth id to the nickname, refreshes the header
    /// and chat, and runs startup checks. Coupon, server-select and log-file flags are applied in
    /// both cases.
    /// </summary>
    void OnLogin(string serverFile, ReqLogin requestData, string answerData, string error) {
        AnsLogin ansLoginData = new AnsLogin();
        ansLoginData.Load(answerData);
        if (ansLoginData.msgCode > 0) {
            if (ansLoginData.usn <= 0) {
                popupManager.Show(PopupManager.Popup.StartUp_Login);
            }
            else {
                dataManager.InsertLoginData(ansLoginData);
                Util.Auth.ID = dataManager.myUser.nick;
                uiManager.headerUI.Refresh();
                uiManager.headerUI.ChatObj.GetComponent<ChattingMainUI>().Init();
                Util.UserUtil.CheckStartup();
            }
            //여기서는 서버에사 내려준 데이터가 무조건 있다.
            gameManager.SetShowCoupon(ansLoginData.is_coupon);
            gameManager.useServerSelect = ansLoginData.use_select_server;
            gameManager.useLogFile = ansLoginData.use_log_file;
        }
        else {
            // On failure, closing the error popup returns the user to the login selection popup.
            CommonOkPopup.Show(GetScript("COMMON_ERROR"), ansLoginData.msgStr, delegate(GameObject go) {
                popupManager.Show(PopupManager.Popup.StartUp_LoginSelect);
            });
        }        
    }
    #endregion

    #region SOCIAL - Logout & Unregister
    /// <summary>
    /// Local cleanup happens later, when the logout answer reaches OnResult and calls Logout.
    /// </summary>
    public void Sns_Logout() {
        var parameter = new C2SModule.Parameter();
        LogCall(C2SModule.Api.Sns_Logout, parameter);

        C2SModule.Error error;
        if (!C2SModule.Sns.Logout(parameter, out error)) {
            OnError(error);
        }
    }

    /// <summary>
    /// Like Sns_Logout, its answer is routed through OnResult to Logout.
    /// </summary>
    public void Sns_Unregister() {        
        var parameter = new C2SModule.Parameter();
        LogCall(C2SModule.Api.Sns_Unregister, parameter);

        C2SModule.Error error;
        if (!C2SModule.Sns.Unregister(parameter, out error)) {
            OnError(error);
        }
    }

    /// <summary>
    /// Clears device data and the static vid before the game logout, so a later login cannot match
    /// the old account.
    /// </summary>
    void Logout() {
         dataManager.myUserDevice.Clear();
         vid = null;
         gameManager.Logout();
    }
    #endregion //logout & unregister

    #region SOCIAL - SESSION
    /// <summary>
    /// Keeps the session token from a session answer in myUserDevice; answers with an error or
    /// without the key change nothing.
    /// </summary>
    void OnSns_Session(C2SModule.Parameter arg, C2SModule.Error error) {
        if (error == null && arg != null) {
            if (arg.ContainsKey("sessionToken")) {
                dataManager.myUserDevice.sessionToken = arg["sessionToken"] as string;
            }
        }
    }

    #endregion

    #region SOCIAL - USER
    /// <summary>
    /// An empty target_vid sends no vid key; the answer is handled by OnSns_User.
    /// </summary>
    public void getUserData(string target_vid) {
        var parameter = new C2SModule.Parameter();
        if (!string.IsNullOrEmpty(target_vid)) {
            parameter["vid"] = target_vid;
        }
        
        LogCall(C2SModule.Api.Sns_User, parameter);

        C2SModule.Error error;
        if (!C2SModule.Sns.User(parameter, out error)) {
            OnError(error);
        }
    }

    /// <summary>
    /// Scans the returned list for the entry whose vid equals the static vid, copies each field it
    /// has into myUserDevice as text, logs the Store result and stops at that first match.
    /// Non-dictionary entries are skipped.
    /// </summary>
    void OnSns_User(C2SModule.Parameter arg, C2SModule.Error error) {
        if (error == null && arg != null) {
            if (arg.ContainsKey("list") && arg["list"] is List<object>) {
                var usersData = arg["list"] as List<object>;
                
                foreach (object itrUserData in usersData) {
                    if ((itrUserData is Dictionary<string, object>) == false)
                        continue;
                    
                    var userData = itrUserData as Dictionary<string, object>;
                    if (userData == null)
                        continue;
                    
                    // object.Equals compares value and type, so a vid stored as a number would not
                    // match the string vid.
                    if (userData.ContainsKey("vid") && object.Equals(CHPlugin.vid, userData["vid"])) {
                        dataManager.myUserDevice.vid = userData["vid"].ToString();
                            
                        if (userData.ContainsKey("uid")) {
                            dataManager.myUserDevice.uid = userData["uid"].ToString();
                        }
                        if (userData.ContainsKey("nickName")) {
                            dataManager.myUserDevice.nickName = userData["nickName"].ToString();
                        }
                        if (userData.ContainsKey("alias")) {
                            dataManager.myUserDevice.alias = userData["alias"].ToString();
                        }
                        if (userData.ContainsKey("profileImageURL")) {
                            dataManager.myUserDevice.profileImageURL = userData["profileImageURL"].ToString();
                        }
                        if (userData.ContainsKey("country")) {
                            dataManager.myUserDevice.country = userData["country"].ToString();
                        }
                        if (userData.ContainsKey("comment")) {
                            dataManager.myUserDevice.comment = userData["comment"].ToString();
                        }
                        if (userData.ContainsKey("birthDay")) {
                            dataManager.myUserDevice.birthday = userData["birthDay"].ToString();
                        }
                        if (userData.ContainsKey("facebookId")) {
                            dataManager.myUserDevice.facebookId = userData["facebookId"].ToString();
                        }
                        // The SDK key for the email field is "e-mail", with a hyphen.
                        if (userData.ContainsKey("e-mail")) {
                            dataManager.myUserDevice.email = userData["e-mail"].ToString();
                        }
                        if (userData.ContainsKey("gender")) {
                            dataManager.myUserDevice.gender = userData["gender"].ToString();
                        }
                        if (userData.ContainsKey("newMessageCount")) {
                            dataManager.myUserDevice.newMessageCount = userData["newMessageCount"].ToString();
                        }
                        if (userData.ContainsKey("newFriendCount")) {
                            dataManager.myUserDevice.newFriendCount = userData["newFriendCount"].ToString();
                        }
                        if (userData.ContainsKey("newRequestCount")) {
                            dataManager.myUserDevice.newRequestCount = userData["newRequestCount"].ToString();
                        }

                        Debug.Log(dataManager.myUserDevice.Store());
                        break;
                    }
                }
            }
        }
    }
    #endregion

    #region In-App Purchase
    //인앱 프리페어를 발생시킨다.
    public void Inapp_Prepare() {
        // Sends the same product list and staging flags that Social_Initialize passes under
        // "Inapp".
        var parameter = new C2SModule.Parameter();
        var pidList = new List<string>(InappCodes);
        parameter["pidList"] = pidList;
        parameter["useStaging"] = m_isTestServer;
        parameter["showLog"] = m_isTestServer;

        LogCall(C2SModule.Api.Inapp_Prepare, parameter);

        C2SModule.Error error;
        if (!C2SModule.Inapp.Prepare(parameter, out error)) {
            OnError(error);
        }
    }

    /// <summary>
    /// Starts a store purchase. The loading indicator is closed either here on failure or in
    /// OnInapp_Purchase.
    /// </summary>
    public void Inapp_Purchase(string product_id, int quantity, string transactionId) {
        var parameter = new C2SModule.Parameter();
        parameter["pid"] = product_id;
        parameter["quantity"] = quantity;
        parameter["transactionId"] = transactionId;

        GameManager.LoadingStart();
        LogCall(C2SModule.Api.Inapp_Purchase, parameter);

        C2SModule.Error error;
        if (!C2SModule.Inapp.Purchase(parameter, out error)) {
            GameManager.LoadingEnd();
            OnError(error);
        }
    }

    /// <summary>
    /// Turns a store purchase answer into a game-server request. Popup-shop products go to
    /// ReqBuyPSItem and others to ReqCashCharge, both with is_restore "N". An empty pid sends
    /// nothing. A cancel or invalid-product error stays silent, and any other error shows a popup
    /// for its code.
    /// </summary>
    void OnInapp_Purchase(C2SModule.Parameter arg, C2SModule.Error error) {
        GameManager.LoadingEnd();
        
        if (error == null && arg != null)
        {
            string pid = string.Empty;
            string transactionId = string.Empty;
            if (arg.ContainsKey("pid")) {
                pid = arg["pid"].ToString();
            }
            if (arg.ContainsKey("transactionId"))
            {
                transactionId = arg["transactionId"].ToString();
            }

            string receipt = string.Empty;
            if (arg.ContainsKey("receipt")) {
                //from hive, xml 포멧으로 내려온다. 최신 버젼으로 갱신해줘야 한다. 따라서 서버에서 찾을 수 있도록 전문 형태로 내려줌.
                //물론 Json.Serialize 에 들어갈 코드가, MiniJSON style의 Dictionary<string, object>으로만 이루어져있을 때 가능한 방식이다.
                receipt = Json.Serialize(arg["receipt"]);
            }

            if (string.IsNullOrEmpty(pid)==false)
            {
				if (Util.ItemShopUtil.isPopupShopProduct(pid)) {
					ReqBuyPSItem request = new ReqBuyPSItem();
	                request.product_id = pid;
	                request.sdata = receipt;
                    request.transactionId = transactionId;
	                request.is_restore = "N";
	                dataManager.Request(request, OnBuyPSItemAns, true, true);
				}
				else {
					ReqCashCharge request = new ReqCashCharge();
	                request.product_id = pid;
	                request.sdata = receipt;
                    request.transactionId = transactionId;
	                request.is_restore = "N";
	                dataManager.Request(request, OnCashChargeAns, true, true);
				}
            }
        }
        else if (error != null) {
            switch ((int)error.code) {
                case (int)C2SModule.Error.Code.IapCancel:
                case (int)C2SModule.Error.Code.InvalidProduct:
                break;

                default: CommonOkPopup.ShowMsgCode((int)error.code, null); break;
            }
        }
    }

    /// <summary>
    /// On a successful popup-shop purchase, closes the store transaction, adds any mail, raises the
    /// buy count, shows a result popup and reports the payment once. Failures show the server
    /// message only for non-restore requests.
    /// </summary>
    void OnBuyPSItemAns(string serverFile, ReqBuyPSItem requestData, string answerData, string errorMsg) {
        AnsBuyPSItem ansBuyPSItemData = AnsBuyPSItem.Parse(answerData);
        if (ansBuyPSItemData.msgCode > 0) {            
            LogCall(C2SModule.Api.Inapp_Finish, null);

            C2SModule.Error error;
            if (!C2SModule.Inapp.Finish(null, out error)) {
                OnError(error);
            }            

            Util.MailUtil.OnAddMailData(ansBuyPSItemData.mDataMap); //Add mail if exist

            if (dataManager.myPSItemMap.ContainsKey(ansBuyPSItemData.ipssn)) {
                // An item already bought twice goes from buycnt 2 to 3; a first purchase adds an
                // entry with count 1 and the current time.
                dataManager.myPSItemMap[ansBuyPSItemData.ipssn].buycnt++;
            }
            else {
                dataManager.myPSItemMap.Add(ansBuyPSItemData.ipssn, new Data.UserPSItem(ansBuyPSItemData.ipssn, Util.TimeUtil.now, 1));                
            }

            string info_title = infoManager.infoPopupShopMap[ansBuyPSItemData.ipssn].title;
            // Closing the result popup also destroys an open PopupShopPopup, if one is found.
            CommonOkPopup.Show(string.Empty, FormatScript("POPUPSHOP_BUY_RESULT", info_title), delegate (GameObject go) {
                PopupShopPopup popup_shop_popup = popupManager.popupPanel.GetComponentInChildren<PopupShopPopup>();

                if (popup_shop_popup != null) {
                    popupManager.DestroyPopup(popup_shop_popup);
                }
            });
            
            // Only the first charge entry whose product id matches the request is reported, with
            // quantity 1, the store currency code and the local price.
            foreach (Info.InfoPopupShopCharge itr in infoManager.infoPopupShopChargeMap.Values) {
                if (!!itr && itr.product_id == requestData.product_id) {
                    //화폐단위 분리를 위한 Plugin 정의
                    string strCurrecy = Util.ItemShopUtil.GetCurrencyCode();
                    float rircePrice = Util.ItemShopUtil.GetLocalPrice(itr);

                    Partytrack.sendPayment(itr.product_id, 1, strCurrecy, rircePrice);
                    
                    Debug.Log(String.Format("Partytrack.sendPayment({0}, 1, {1}, {2});", itr.product_id, strCurrecy, rircePrice));
                    break;
                }
            }
        }
        else if (requestData.is_restore != "Y") {
            CommonOkPopup.Show(ansBuyPSItemData.msgStr);
        }
    }

    /// <summary>
    /// On a successful cash charge, closes the store transaction, sets the user's cash from c_cash,
    /// refreshes the header and the shop's asset display, shows d_cash in the result popup and
    /// reports the payment for the first matching charge entry.
    /// </summary>
    void OnCashChargeAns(string serverFile, ReqCashCharge requestData, string answerData, string errorMsg) {
        AnsCashCharge ansCashChargeData = AnsCashCharge.Parse(answerData);
        if (ansCashChargeData.msgCode > 0)
        {
            LogCall(C2SModule.Api.Inapp_Finish, null);
            C2SModule.Error error;
            if (!C2SModule.Inapp.Finish(null, out error))
            {
                OnError(error);
            }
            
            dataManager.myUser.cash = ansCashChargeData.c_cash;
            uiManager.headerUI.Refresh();

            ShopMainPopup shopMainPopup = ShopMainPopup.instance;
            if (shopMainPopup != null)
            {
                shopMainPopup.SetAssets(true);
            }

            CommonOkPopup.Show(FormatScript("SHOP_CHARGE_CASH_RESULT", ansCashChargeData.d_cash));

            foreach (Info.InfoCharge itr in infoManager.infoChargeMap.Values) {
                if (!!itr && itr.product_id == requestData.product_id) {
                    //화폐단위 분리를 위한 Plugin 정의
                    string strCurrecy = Util.ItemShopUtil.GetCurrencyCode();
                    float rircePrice = Util.ItemShopUtil.GetLocalPrice(itr);

                    Partytrack.sendPayment(itr.product_id, 1, strCurrecy, rircePrice);
                    
                    Debug.Log(String.Format("Partytrack.sendPayment({0}, 1, {1}, {2});", itr.product_id, strCurrecy, rircePrice));
                    break;
                }
            }
        }
        else if (requestData.is_restore != "Y") {
            CommonOkPopup.Show(ansCashChargeData.msgStr);
        }
    }
    
    /// <summary>
    /// Asks the store to replay unfinished purchases; each one comes back through OnInapp_Restore.
    /// </summary>
    public void Inapp_Restore() {
        LogCall(C2SModule.Api.Inapp_Restore, null);

        C2SModule.Error error;
        if (!C2SModule.Inapp.Restore(null, out error)) {
            OnError(error);
        }
    }

    /// <summary>
    /// Mirrors OnInapp_Purchase with is_restore "Y", so the server answers are handled by the same
    /// two handlers. Unlike the purchase path, it ends no loading indicator and does not act on
    /// errors beyond the log made in OnResult.
    /// </summary>
    void OnInapp_Restore(C2SModule.Parameter arg, C2SModule.Error error) {
        if (error == null && arg != null) {
            string pid = string.Empty;
            string transactionId = string.Empty;
            if (arg.ContainsKey("pid")) {
                pid = arg["pid"].ToString();
            }
            if (arg.ContainsKey("transactionId"))
            {
                transactionId = arg["transactionId"].ToString();
            }

            string receipt = string.Empty;
            if (arg.ContainsKey("receipt")) {
                //from hive, xml 포멧으로 내려온다. 최신 버젼으로 갱신해줘야 한다. 따라서 서버에서 찾을 수 있도록 전문 형태로 내려줌.
                //물론 Json.Serialize 에 들어갈 코드가, MiniJSON style의 Dictionary<string, object>으로만 이루어져있을 때 가능한 방식이다.
                receipt = Json.Serialize(arg["receipt"]);
            }

            if (!string.IsNullOrEmpty(pid)) {
                if (Util.ItemShopUtil.isPopupShopProduct(pid))
                {
                    ReqBuyPSItem request = new ReqBuyPSItem();
                    request.product_id = pid;
                    request.sdata = receipt;
                    request.is_restore = "Y";
                    request.transactionId = transactionId;
                    dataManager.Request(request, OnBuyPSItemAns, true, true);
                }
                else {
                    ReqCashCharge request = new ReqCashCharge();
                    request.product_id = pid;
                    request.sdata = receipt;
                    request.is_restore = "Y";
                    request.transactionId = transactionId;
                    dataManager.Request(request, OnCashChargeAns, true, true);
                }            }
        }
    }
    #endregion

    #region PUSH
    /// <summary>
    /// Schedules a local "bar" notification under pushId; the same id later cancels it through
    /// Push_Unregister. Example: PushID_MaxStamina with 3600 schedules id 10000 with an "after"
    /// value of 3600, converted to long.
    /// </summary>
    public void Push_Register(int pushId, int afterSeconds, string title, string message) {
        var parameter = new C2SModule.Parameter();
        parameter["pushId"] = pushId;
        parameter["title"] = title;
        parameter["message"] = message;
        parameter["after"] = (long)afterSeconds;
        parameter["type"] = "bar";

        LogCall(C2SModule.Api.Push_Register, parameter);

        C2SModule.Error error;
        if (!C2SModule.Push.Register(parameter, out error)) {
            OnError(error);
        }
    }

    void OnPush_Register(C2SModule.Parameter arg, C2SModule.Error error) {
    }

    /// <summary>
    /// The completion handler is handed to the SDK. On synchronous failure it is also invoked here
    /// with the request parameters and the error, so the caller hears back on that path too.
    /// </summary>
    public void Push_Unregister(int pushId, C2SModule.CompletionHandler completionHandler) {
        var parameter = new C2SModule.Parameter();
        parameter["pushId"] = pushId;

        LogCall(C2SModule.Api.Push_Unregister, parameter);

        C2SModule.Error error;
        if (!C2SModule.Push.Unregister(parameter, out error, completionHandler)) {
            OnError(error);
            if (completionHandler != null) {
                completionHandler.Invoke(parameter, error);
            }
        };
    }

    /// <summary>
    /// Logs the cancelled pushId when the answer succeeds; otherwise the error goes to OnError.
    /// </summary>
    void OnPush_Unregister(C2SModule.Parameter arg, C2SModule.Error error) {
        if (error == null && arg != null) {
            Debug.Log("OnPush_Unregister : pushId = " + string.Format("{0}", arg["pushId"]));
        }
        else {
            OnError(error);
        }
    }
    #endregion

    /// <summary>
    /// Sent as checkAgreement at init: true only when the system language is Korean.
    /// </summary>
    private bool CheckAgreement() {
        return SystemLanguage.Korean == Application.systemLanguage;
    }

    /// <summary>
    /// Opens an SDK promotion view for the notice, offerwall or event type. The forced flag is
    /// added only for notice and event when is_force is set. additionalInfo is a JSON string built
    /// by hand; for example, server_iszsn 3 gives {"serverId":"3"}.
    /// </summary>
    public void Promotion_Show(string type, bool is_force)
    {
        if (MERCURY_NOTICE == type || MERCURY_OFFERWALL == type || MERCURY_EVENT == type) {
            m_promitionType = type;
            var parameter = new C2SModule.Parameter();
            parameter["type"] = type;
            if (is_force)
            {
                if (MERCURY_NOTICE == type || MERCURY_EVENT == type)
                {
                    parameter["forced"] = true;
                }
            }
            parameter["additionalInfo"] = "{\"serverId\":\"" + gameManager.server_iszsn + "\"}";

            LogCall(C2SModule.Api.Promotion_Show, parameter);

            C2SModule.Error error;
            if (!C2SModule.Promotion.Show(parameter, out error)) {
                OnError(error);
            }
        }
    }

    /// <summary>
    /// Opens the SDK's "home" view through Sns.Show.
    /// </summary>
    public void ShowHiveHome() {
        var parameter = new C2SModule.Parameter();
        parameter["type"] = "home";
        LogCall(C2SModule.Api.Sns_Show, parameter);

        C2SModule.Error error;
        if (!C2SModule.Sns.Show(parameter, out error)){
            OnError(error);
        }
    }
    
    /// <summary>
    /// Opens the SDK's "inquiry/inquire" view, the same way as ShowHiveHome.
    /// </summary>
    public void ShowPersonalQnA() {
        var parameter = new C2SModule.Parameter();
        parameter["type"] = "inquiry/inquire";
        LogCall(C2SModule.Api.Sns_Show, parameter);

        C2SModule.Error error;
        if (!C2SModule.Sns.Show(parameter, out error)){
            OnError(error);
        }
    }

    /// <summary>
    /// Shows the "terms" view through Social.Show; the call is logged under the Social_Cross Api
    /// value.
    /// </summary>
    public void ShowTerms() {
        var parameter = new C2SModule.Parameter();
        parameter["type"] = "terms";
        LogCall(C2SModule.Api.Social_Cross, parameter);

        C2SModule.Error error;
        if (!C2SModule.Social.Show(parameter, out error)) {
            OnError(error);
        }
    }
    

	#region SAVE PLAY DATA (currently, Google Implementation only)
	/// <summary>
	/// Submits a value to Google Play services only when nType is positive; zero or negative types
	/// are ignored.
	/// </summary>
	public void SaveGPSData( int nType , string strID , long val ) {
        if( nType > 0 )
        {
            GooglePlayManager.getInstance().setGooglePlayServiceSubmit( nType , strID , val );
        }
	}

	/// <summary>
	/// Asks GooglePlayManager to show its service board, passing 2 and null.
	/// </summary>
	public void ShowAchieveUI() {
        GooglePlayManager.getInstance().showGooglePlayServiceBoard( 2 , null);
	}
	#endregion
}
