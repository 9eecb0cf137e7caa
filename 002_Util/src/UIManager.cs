/*
 * Runs screen changes for an NGUI interface as a singleton. Callers ask for a screen through
 * OpenUI or OpenPrevUI, which only record the target; Update then runs the change in two coroutine
 * phases. PreChangeUI raises the cover, plays the closing effect and instantiates the new screen's
 * prefab far out along z. Once ShowUI is called, PostChangeUI moves that screen into place,
 * destroys every other panel child not kept in m_constList, plays the opening effect and pushes
 * the state onto the history stack behind currentState. Init, run once from OnEnable, builds those
 * always-present overlays.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class UIManager : BaseBehaviour
{
	/// <summary>
	/// Each value's name plus "UI" is both the prefab name loaded by GetUIPrefab and the GameObject
	/// name that PreChangeUI gives a screen and PostChangeUI searches for, so renaming a value
	/// requires renaming its prefab.
	/// </summary>
	public enum State
	{
		None = 0,

		// 항상 필요한 UI
		Header,
		Loading, Cover, Padding, Camera3D,
		TweenSyncCtrl,
		AchievementBanner,
		ToolTip,

		// 이 아래로는 UI 종류에 따라 구분

		// Intro
		Splash, Intro,

		// Main
		Main,
		PvPMain,
		GachaMain,
		Guild,
		CardComposition,
		CharacterMain,

		// Battle
		WorldMap,
		DungeonEntrance,
		Battle,
	};
	
	/// <summary>
	/// MoveLeft, None and MoveRight have no branch in the animation coroutines or
	/// GetEffectDuration, so they all give a zero-length transition.
	/// </summary>
	public enum Effect
	{
		MoveLeft = -960,
		None = 0,
		MoveRight = 960,

		AnimateEach = 961,
		FadeWhite = 962,
		FadeBlack = 963,
		Cloud = 964,
		PreviewCard = 965,
		PreviewEquip = 966
	}

    public new static UIManager instance { get; private set; }

	/// <summary>
	/// Top of the stack is the screen now shown; PostChangeUI pushes each opened state unless it is
	/// already on top, and opening Main clears the stack first.
	/// </summary>
	private Stack<State> m_history = new Stack<State>();
	public int historyCount { get { return m_history.Count; }}
	/// <summary>
	/// Reports None while the history is empty, so the first OpenUI call is never skipped as a
	/// repeat.
	/// </summary>
	public State currentState { get { return (m_history.Count > 0) ? m_history.Peek() : State.None; } }
	public GameObject currentUI { get; private set; }
	public State beforeState { get{ return m_beforeState; } }

	public UIPanel uiPanel;
    
	private Effect m_currentEffect = Effect.None;
	private State m_beforeState = State.None;

	/// <summary>
	/// Target of a pending change; Update keeps starting work while it differs from currentState,
	/// and a failed load resets it to None.
	/// </summary>
	private State m_nextState = State.None;
	/// <summary>
	/// These flags hand control between Update and the two coroutines: PreChanged marks a loaded
	/// but hidden screen, and UIReady, set only by ShowUI, lets PostChangeUI start.
	/// </summary>
	private bool m_isPreChanging = false;
	private bool m_isPreChanged = false;
	private bool m_isPostChanging = false;
	private bool m_isPostChanged = false;
	private bool m_isUIReady = false;
	private bool m_isOpenPrev = false;

	public bool isChangingUI { get { return m_isChangingUI; } }
	/// <summary>
	/// Stays true from the start of PreChangeUI until PostChangeUI ends or a load fails, including
	/// the wait for ShowUI in between.
	/// </summary>
	private bool m_isChangingUI = false;

	private UIFont m_font;
	private UIFont m_damageFont;
	private UIFont m_healFont;

	private UIAtlas m_atlas;
	private UIAtlas m_langAtlas;

    // 항상 필요한 UI
	private HeaderUI m_headerUI;
    public HeaderUI headerUI { get{ return m_headerUI; } }

	private GameObject m_loadingUI;
    public GameObject loadingUI { get { return m_loadingUI; } }

    private CoverUI m_coverUI;
    public CoverUI coverUI { get { return m_coverUI; } }

    private GameObject m_threeDUI;
    public GameObject threeDUI { get { return m_threeDUI; } }

	private TweenSyncCtrlUI m_tweenSyncCtrlUI;
    public TweenSyncCtrlUI tweenSyncCtrlUI { get { return m_tweenSyncCtrlUI; } }

	private AchievementBannerUI m_achievementUI;
	public AchievementBannerUI achievementUI { get{ return m_achievementUI; } }

	private Transform m_bottomLeft;
    public Transform bottomLeft { get { return m_bottomLeft; } }

	private Transform m_topRight;
    public Transform topRight { get { return m_topRight; } }

	private Vector3 m_minScreenPoint;
    public Vector3 minScreenPoint { get { return m_minScreenPoint; } }

	private Vector3 m_maxScreenPoint;
    public Vector3 maxScreenPoint { get { return m_maxScreenPoint; } }

	private ToolTipUI m_toolTipUI;
	public ToolTipUI toolTipUI {get{ return m_toolTipUI; }}

    // Common
    [SerializeField]
    private Camera m_uiCamera;
    private Camera m_uiCamera3D;
    public Camera uiCamera
    {
        // Resolved lazily: first the camera drawing the panel's layer, then any UICamera in the
        // scene; the serialized value wins when it is set.
        get
        {
            if (!m_uiCamera)
            {
                m_uiCamera = NGUITools.FindCameraForLayer(uiPanel.gameObject.layer);
                if (!m_uiCamera)
                {
                    UICamera uiCam = FindObjectOfType(typeof(UICamera)) as UICamera;
                    if (uiCam)
                    {
                        m_uiCamera = uiCam.camera;
                    }
                }
            }

            return m_uiCamera;
        }
    }

    /// <summary>
    /// One-shot callbacks for the pending change: m_onLoad runs once the new screen is
    /// instantiated, m_onShow after it is shown; each is cleared after use.
    /// </summary>
    System.Action<GameObject> m_onShow = null;
    System.Action<GameObject> m_onLoad = null;
	
    
    private bool m_inited = false;
    private UITexture m_uiBG;
	private string m_uibgName = string.Empty;
	
	/// <summary>
	/// Preloads the shared font and atlas so later getters return cached assets.
	/// </summary>
	void Awake()
	{
        instance = this;

        // Left-Bottom-Forward 위치로 이동
        uiPanel.transform.localPosition = Vector3.zero;

        GetFont();
        GetAtlas();
	}

    private List<GameObject> m_constList = new List<GameObject>();
    /// <summary>
    /// Order matters: the uiCamera getter calls here fill m_uiCamera, which the Camera3D setup
    /// below reads directly. Every object created is added to m_constList so that DestroyOtherUI
    /// spares it on screen changes.
    /// </summary>
    private void Init()
    {
        // Disable Multi-Touch of UI
        if (uiCamera.GetComponent<UICamera>())
        {
            uiCamera.GetComponent<UICamera>().allowMultiTouch = false;
        }

        // UIAnchor에서 ui camera 참조 하도록 강제
        UIAnchor.defaultUICamera = uiCamera;
        UIStretch.defaultUICamera = uiCamera;

        // Add Constant UI
        m_headerUI = InstantiateUIPrefab(uiPanel.gameObject, GetUIPrefab(State.Header)).GetComponent<HeaderUI>();
        m_constList.Add(m_headerUI.gameObject);
        
        m_loadingUI = InstantiateUIPrefab(uiPanel.gameObject, GetUIPrefab(State.Loading));
        // Constant overlays get fixed z depths (loading -1850, cover -1840, banner -1810) that
        // stay separate from screens placed at z 0.
        m_loadingUI.transform.localPosition = new Vector3(0f, 0f, -1850f);
        m_loadingUI.SetActive(false);
        m_constList.Add(m_loadingUI);
        
        m_coverUI = InstantiateUIPrefab(uiPanel.gameObject, GetUIPrefab(State.Cover)).GetComponent<CoverUI>();
        m_coverUI.transform.localPosition = new Vector3(0f, 0f, -1840f);
        m_coverUI.SetActive(true);
        m_constList.Add(m_coverUI.gameObject);
        
        GameObject paddingUI = InstantiateUIPrefab(uiPanel.gameObject, GetUIPrefab(State.Padding));
        m_constList.Add(paddingUI);
        
        // Add 3DUI UI
        m_uiCamera3D = InstantiateUIPrefab(m_uiCamera.transform.parent.gameObject, GetUIPrefab(State.Camera3D)).GetComponent<Camera>();
        // Places the 3D camera 1500 units behind the z of the UI camera's "Center" child.
        m_uiCamera3D.transform.localPosition = new Vector3(0f, 0f, m_uiCamera.transform.FindChild("Center").localPosition.z - 1500f);
        
        // The empty "3D UI" root takes the 3D camera's layer, so children placed under it are
        // drawn by that camera instead of the main UI camera.
        m_threeDUI = new GameObject();
        m_threeDUI.name = "3D UI";
        m_threeDUI.transform.parent = uiPanel.transform;
        m_threeDUI.layer = m_uiCamera3D.gameObject.layer;
        m_threeDUI.transform.localPosition = Vector3.zero;
        m_threeDUI.transform.localScale = Vector3.one;
        m_threeDUI.SetActive(true);
        m_constList.Add(m_threeDUI);
        
        m_tweenSyncCtrlUI = InstantiateUIPrefab(uiPanel.gameObject, GetUIPrefab(State.TweenSyncCtrl)).GetComponent<TweenSyncCtrlUI>();
        m_constList.Add(m_tweenSyncCtrlUI.gameObject);
        
        m_achievementUI = InstantiateUIPrefab(uiPanel.gameObject, GetUIPrefab(State.AchievementBanner)).GetComponent<AchievementBannerUI>();
        m_achievementUI.transform.localPosition = new Vector3(0f, 0f, -1810);
        m_constList.Add(m_achievementUI.gameObject);
        
        // Two anchored pivots mark the screen corners; their screen positions later become the
        // bounds used by ClampScreenPosition.
        m_bottomLeft = AddPivot("BottomLeft", UIAnchor.Side.Left, 0f, -320f);
        m_topRight = AddPivot("TopRight", UIAnchor.Side.Right, 0f, 320f);
        m_constList.Add(m_bottomLeft.gameObject);
        m_constList.Add(m_topRight.gameObject);
        
        m_toolTipUI = InstantiateUIPrefab(uiPanel.gameObject, GetUIPrefab(State.ToolTip)).GetComponent<ToolTipUI>();
        m_constList.Add(m_toolTipUI.gameObject);

        // Screen bounds are read through SetTimeoutFrame rather than immediately, so they are
        // taken after the pivots have been anchored.
        SetTimeoutFrame(1, SetScreenPoints);

        AddBackgroundImg(State.Splash);

        m_inited = true;

        CheckResolution();
    }

    /// <summary>
    /// Converts the corner pivots to screen space; these become the min and max bounds for
    /// ClampScreenPosition.
    /// </summary>
    private void SetScreenPoints()
    {
        m_minScreenPoint = uiCamera.WorldToScreenPoint(m_bottomLeft.position);
        m_maxScreenPoint = uiCamera.WorldToScreenPoint(m_topRight.position);
    }

    /// <summary>
    /// Init runs only on the first enable; m_inited blocks rebuilding the constant UI when the
    /// object is re-enabled.
    /// </summary>
    private void OnEnable()
    {
        if (!m_inited)
        {
            Init();
        }
    }	
	
    /// <summary>
    /// Creates the background widget once, then picks a texture name: only PvPMain, CardComposition
    /// and GachaMain have one, and every other state gets an empty name. The texture is reloaded
    /// and the old one unloaded only when the name changes, so reopening the same screen reuses it.
    /// </summary>
    private void AddBackgroundImg(State state)
    {
        if (m_uiBG == null)
        {
            m_uiBG = NGUITools.AddWidget<UITexture>(uiPanel.gameObject);
            m_uiBG.name = "UIBackground";
            m_constList.Add(m_uiBG.gameObject);
            m_uiBG.gameObject.transform.localScale = new Vector3(1170f, 640f, 1f);
            m_uiBG.gameObject.transform.localPosition = new Vector3(0f, 0f, 1000f);
        }

		string uibgName = string.Empty;
		if(state == State.PvPMain)
			uibgName = "ArenaBG";
		else if(state == State.CardComposition)
			uibgName = "CardCompositionBG";
		else if(state == State.GachaMain)
			uibgName = "GachaBG";

		if(m_uibgName != uibgName)
		{
			m_uiBG.mainTexture = resourceManager.LoadImageFromResource("uibg", uibgName);
			m_uiBG.gameObject.SetActive(false);
			m_uiBG.gameObject.SetActive(true);
			resourceManager.UnloadImageFromPool(m_uibgName);
			m_uibgName = uibgName;
		}
		
		// Passes whether a name was chosen to SetActive, so states without their own background
		// texture get an inactive background.
		SetActive(m_uiBG, !string.IsNullOrEmpty(uibgName));
        m_uiBG.uvRect = new Rect(0f, 0f, 1f, 1f);
    }

	public void ShowBackground(bool bShow)
	{
		m_uiBG.gameObject.SetActive(bShow);
	}

	/// <summary>
	/// Builds a pivot under the panel with a one-shot UIAnchor on the given side. Sending "Start"
	/// runs the anchor right away, so the returned transform is already positioned when Init reads
	/// it.
	/// </summary>
	Transform AddPivot (string name, UIAnchor.Side side, float offsetX, float offsetY)
	{
		GameObject obj = new GameObject(name);

		obj.transform.parent = uiPanel.transform;
		obj.transform.localPosition = Vector3.zero;
		obj.transform.localRotation = Quaternion.identity;
		obj.transform.localScale = Vector3.one;

		UIAnchor anchor = obj.AddComponent<UIAnchor>();
		anchor.uiCamera = uiCamera;
		anchor.panelContainer = uiPanel;
		anchor.runOnlyOnce = true;
        anchor.pixelOffset = new Vector3(offsetX, offsetY, 0f);
		anchor.side = side;

		obj.SendMessage("Start", SendMessageOptions.DontRequireReceiver);
		return obj.transform;
	}

    /// <summary>
    /// Clamps a screen point to the bounds stored by SetScreenPoints. With a collider, its box must
    /// fit inside as well: bounds x 0..960, center 0 and size 200 give box edges -100 and 100, so x
    /// is clamped to 100..860. Both bounds stay zero until SetScreenPoints has run.
    /// </summary>
    public Vector3 ClampScreenPosition(Vector3 screenPoint, BoxCollider size)
    {
        if (size != null)
        {
            Vector3 center = size.center;
            Vector3 halfSize = size.size * 0.5f;
            
            Vector3 bottomLeft = center - halfSize;
            Vector3 topRight = center + halfSize;
            
            screenPoint.x = Mathf.Clamp(screenPoint.x, m_minScreenPoint.x - bottomLeft.x, m_maxScreenPoint.x - topRight.x);
            screenPoint.y = Mathf.Clamp(screenPoint.y, m_minScreenPoint.y - bottomLeft.y, m_maxScreenPoint.y - topRight.y);
        }
        else
        {
            screenPoint.x = Mathf.Clamp(screenPoint.x, m_minScreenPoint.x, m_maxScreenPoint.x);
            screenPoint.y = Mathf.Clamp(screenPoint.y, m_minScreenPoint.y, m_maxScreenPoint.y);
        }

        return screenPoint;
    }

	/// <summary>
	/// Polls once a frame, so a change starts on the frame after OpenUI, and a second request
	/// before then replaces the first. No new phase starts while either coroutine runs.
	/// </summary>
	void Update()
	{
		//    Active of ToolTip
		if (Input.anyKeyDown && m_toolTipUI)
		{
			// Any key or touch hides an open tooltip, even during a screen change.
			m_toolTipUI.TurnOffToolTip();
		}

		// UIchaing 중이라면 변경 명령 무시.
		if(m_isPreChanging || m_isPostChanging)
	        return;
		
		// 변경 명령이 있다면...
		if(m_nextState != State.None && currentState != m_nextState && m_isPreChanging == false)
		{
			// Once the new screen is loaded and hidden, the phase is not restarted; the wait for
			// ShowUI follows.
			if(m_isPreChanged == false)
			{
				m_isUIReady = false;
				StartCoroutine(PreChangeUI(m_nextState, m_currentEffect));
			}
		}

		// PostChangeUI starts only after both the load has finished and ShowUI has been called;
		// without a ShowUI call the new screen stays parked and the cover stays up.
		if(m_isPreChanged && m_isUIReady)
		{
			m_isPreChanged = false;
			m_isUIReady = false;
			StartCoroutine(PostChangeUI(m_nextState, m_currentEffect));
		}
	}

	public void OpenUI(State state)
	{
		OpenUI(state, Effect.None);
	}

	public void OpenUI(State state, Effect effect)
	{
		OpenUI(state, effect, null);
	}

	public void OpenUI(State state, Effect effect, System.Action<GameObject> onLoad)
	{
		OpenUI(state, effect, onLoad, null);
	}

    /// <summary>
    /// Requests are dropped when the state is already current or its prefab cannot be loaded.
    /// Otherwise the target, effect and callbacks are only recorded here; Update starts the actual
    /// change.
    /// </summary>
    public void OpenUI(State state, Effect effect, System.Action<GameObject> onLoad, System.Action<GameObject> onShow)
	{
		if(currentState == state)
			return;

		if(!IsExistUIPrefab(state))
			return;
		
		Debug.LogWarning(string.Format("OpenUI({0}) - effect : {1}", state, effect));

		m_onLoad = onLoad;
		m_onShow = onShow;
		m_currentEffect = effect;
		if (m_history.Count > 0)
		{
            m_beforeState = m_history.Peek();
		}
		else
		{
			m_beforeState = State.None;
		}

		m_nextState = state;
	}

	public State OpenPrevUI()
	{
		return OpenPrevUI(m_currentEffect, null, null);
	}

	public State OpenPrevUI(Effect effect)
	{
		return OpenPrevUI(effect, null, null);
	}

	public State OpenPrevUI(System.Action<GameObject> onLoad)
	{
		return OpenPrevUI(m_currentEffect, onLoad, null);
	}
	
	public State OpenPrevUI(System.Action<GameObject> onLoad, System.Action<GameObject> onShow)
	{
		return OpenPrevUI(m_currentEffect, onLoad, onShow);
	}

	/// <summary>
	/// Pops both the current state and the one below it, so at least two history entries are
	/// needed; PostChangeUI later pushes the target back. Example: [Main, WorldMap,
	/// DungeonEntrance] leaves [Main] with WorldMap as the target, which is then pushed again.
	/// </summary>
	public State OpenPrevUI(Effect effect, System.Action<GameObject> onLoad, System.Action<GameObject> onShow = null)
	{
		m_onLoad = onLoad;
		m_onShow = onShow;
		m_currentEffect = effect;

		m_beforeState = m_history.Pop();
		m_nextState = m_history.Pop();

		// 특별히 이전 상태에 네비게이트해야하는 경우..
		if (m_onLoad == null)
		{
			if (m_nextState == State.DungeonEntrance)
			{
				m_onLoad = delegate(GameObject dungeonEntrance) {
					dungeonEntrance.GetComponent<DungeonEntranceUI>().ShowSelectBox(true);
				};

				m_currentEffect = Effect.Cloud;
			}
			else if (m_nextState == State.WorldMap)
			{
				m_onLoad = delegate(GameObject worldMapObj) { 
					worldMapObj.GetComponent<WorldMapUI>().ShowWorld();
				};

				m_currentEffect = Effect.Cloud;
			}
			else if (m_nextState == State.CardComposition)
			{
				m_onLoad = delegate(GameObject obj) {
					obj.GetComponent<CardCompositionUI>().SetMode(CardCompositionUI.COMP_MODE.CM_GROWTH);
				};
			}
		}

		m_isOpenPrev = true;

		return m_nextState;
	}


	/// <summary>
	/// First phase: covers the screen, sets up the header for the next state, plays the closing
	/// effect, then instantiates the new prefab. On a missing prefab it clears the change flags and
	/// m_nextState, so Update does not retry.
	/// </summary>
	IEnumerator PreChangeUI(State newState, Effect effect)
	{
		m_isPreChanging = true;
		m_isChangingUI = true;

		Debug.LogWarning(string.Format("PreChangeUI({0}, {1})", newState, effect));

		m_coverUI.TurnOnCover();
		
		GameObject oldUI = null;
        if (m_beforeState != State.None)
        {
            // Uses the tracked screen, and falls back to looking up the previous state's
            // "<State>UI" child by name.
            oldUI = currentUI ?? uiPanel.transform.FindChild(m_beforeState + "UI").gameObject;
        }

        headerUI.PreChangeHeader(GetNextBackBtn(newState), GetNextHeaderState(newState));

		if(newState == State.Battle)
		{
			m_toolTipUI.TurnOffBg();
		}
		else
		{
			m_toolTipUI.TurnOnBg();
		}

		if(newState == State.Battle || newState == State.Splash || newState == State.Intro)
		{
			achievementUI.StopShowingBanner();
		}

		// The nested coroutine is stepped by hand, and each value it yields is passed on, so its
		// waits count as this coroutine's waits.
		IEnumerator animation = PlayPreAddUIAnimation(oldUI, effect);
		while (animation.MoveNext())
		{
			yield return animation.Current;
		}

		yield return ConstWaitForEndOfFrame;

		PlayOpeningSE(newState);

		GameObject uiPrefab = GetUIPrefab(newState);

        GameObject newUI = null;
		if (uiPrefab != null)
		{
			// Leaving Battle tears down the battle managers, and leaving Intro closes every popup,
			// before the new screen is created.
			if(m_beforeState == State.Battle)
			{
				Debug.LogWarning("Cleanup All BattleManager");
				Battle.BattleManager.CleanupAll();
				Battle.BattleManager.DestroyAllManager();
			}
            else if (m_beforeState == State.Intro)
            {
                popupManager.DestroyAllPopup(PopupManager.CloseEffect.None, true);
            }

			currentUI = InstantiateUIPrefab(uiPanel.gameObject, uiPrefab);
			newUI = currentUI;
			newUI.name = newState + "UI";
			// The new screen is parked at z 100000 until PlayPostAddUIAnimation moves it to z 0.
			newUI.transform.localPosition = new Vector3(0f, 0f, 100000f);

            // Every anchor and stretch in the new screen is pointed at the shared UI camera before
            // the screen is activated.
            UIAnchor[] anchors = newUI.GetComponentsInChildren<UIAnchor>();
            foreach (UIAnchor anchor in anchors)
            {
                anchor.uiCamera = uiCamera;
            }
            UIStretch[] stretchs = newUI.GetComponentsInChildren<UIStretch>();
            foreach (UIStretch stretch in stretchs)
            {
                stretch.uiCamera = uiCamera;
            }

			newUI.SetActive(true);
            yield return ConstWaitForEndOfFrame;

            if (m_onLoad != null)
			{
				m_onLoad(newUI);
				m_onLoad = null;
			}

			ChangeBgm(newState);

            yield return ConstWaitForEndOfFrame;
			m_isPreChanging = false;
			m_isPreChanged = true;
		}
		else
		{
			Debug.LogWarning("(PreChangeUI) Not Exist Resources/PrefabUI/UI/" + newState + "UI.prefab");
			m_isPreChanging = false;
			m_isChangingUI = false;
			m_nextState = State.None;
		}
	}

    /// <summary>
    /// Plays the closing effect and waits for its duration, which stays 0 for effects without a
    /// branch here. It then passes the textures still needed (guild model, preview cards, main
    /// character thumbnail when the user number is above 0) to ClearTexturePool.
    /// </summary>
    IEnumerator PlayPreAddUIAnimation(GameObject oldUI, Effect effect)
    {
        float closeEffectDuration = 0f;

		List<string> usingTexture = new List<string>();
		List<string> usingAudioClip = new List<string>();

		if(oldUI != null && oldUI.GetComponent<GuildUI>() != null)
		{
			usingTexture.AddRange(oldUI.GetComponent<GuildUI>().m_modelViewer.GetUsingTextureList());
		}

		if (effect == Effect.AnimateEach)
		{
			if (oldUI != null)
			{
				AnimateEach ae = oldUI.GetComponent<AnimateEach>();
				if (ae != null)
				{
					closeEffectDuration = 0.3f;
					if (!ae.PlayAll(closeEffectDuration, false))
					{
						closeEffectDuration = 0.3f;
					}
				}
			}
		}
		else if (effect == Effect.FadeBlack)
		{
			closeEffectDuration = 0.4f;
			m_coverUI.PlayFadeBlack(closeEffectDuration, true);
		}
		else if (effect == Effect.FadeWhite)
		{
			closeEffectDuration = 0.4f;
			m_coverUI.PlayFadeWhite(closeEffectDuration, true);
		}
		else if (effect == Effect.Cloud)
		{
			// 0.46 / 1.2 is about 0.383 seconds.
			closeEffectDuration = 0.46f/1.2f;
			m_coverUI.PlayCloud(closeEffectDuration, true);
		}
		else if (effect == Effect.PreviewCard)
		{
			closeEffectDuration = Random.Range(0.5f, 1f);
			usingTexture.AddRange(m_coverUI.PlayPreviewCard(closeEffectDuration, true));
		}
		else if (effect == Effect.PreviewEquip)
		{
			closeEffectDuration = Random.Range(0.5f, 1f);
			m_coverUI.PlayPreviewEquip(closeEffectDuration, true);
		}

		yield return new WaitForSeconds(closeEffectDuration);
		// 커버가 덮힌뒤
		if(dataManager.myUser.usn > 0)
		{
			usingTexture.Add(infoManager.infoCharacterMap[Util.CharacterUtil.GetMainCharacter().ihsn].thumbnail);
		}
		resourceManager.ClearTexturePool(usingTexture);
		audioManager.ClearSE(usingAudioClip);
		yield return ConstWaitForEndOfFrame;
	}

	/// <summary>
	/// Second phase: finds the parked screen by name and shows or hides the background. It then
	/// plays the opening effect, which also destroys the old screen. After that it updates history,
	/// runs m_onShow, sends OnOpened and lowers the cover.
	/// </summary>
	IEnumerator PostChangeUI(State newState, Effect effect)
	{
		m_isPostChanging = true;
		Debug.LogWarning(string.Format("PostChangeUI({0}, {1})", newState, effect));
        
        GameObject newUI = null;
        if (newState != State.None)
        {
            Transform t = uiPanel.transform.FindChild(newState + "UI");
            if (t)
            {
                newUI = t.gameObject;
            }
        }

		if(newUI != null)
		{
            // 게임 중엔 배경 끄기
			ShowBackground(newState != State.Battle);
			
			SetBackgroundUV(newState);
            yield return ConstWaitForEndOfFrame;
			
			if(newState != State.Main)
			{
				m_headerUI.PostChangeHeader();
			}

			IEnumerator animation = PlayPostAddUIAnimation(newState, newUI, effect);
			while (animation.MoveNext())
			{
				yield return animation.Current;
			}

			yield return ConstWaitForEndOfFrame;

			// Coming from Main in story mode with the tutorial finished, OnScriptEnd is sent only
			// after CheckNpcScript's callback; otherwise it is sent at once.
			if(m_beforeState == State.Main && Util.StoryUtil.currStoryMode == Util.StoryUtil.StoryMode.StoryMode && tutorialManager.currState == TutorialManager.State.Finish)
			{
				Util.MenuUtil.CheckNpcScript(newState , (GameObject go)=>{
					newUI.SendMessage("OnScriptEnd", SendMessageOptions.DontRequireReceiver);
				});
			}
			else
			{
				newUI.SendMessage("OnScriptEnd", SendMessageOptions.DontRequireReceiver);
			}

			// The header of Main is finished only after the script step, and opening Main resets
			// history so Main becomes its sole entry.
			if(newState == State.Main)
			{
				m_headerUI.PostChangeHeader();
				m_history.Clear();
			}
		
			if(m_history.Count == 0 || m_history.Peek() != newState)
			{
				m_history.Push(newState);
			}
			
			if (m_onShow != null)
			{
				m_onShow(newUI);
				m_onShow = null;
			}

			if(newState != State.Battle && newState != State.Splash && newState != State.Intro)
			{
				achievementUI.StartShowingBanner();
			}

			if(newUI != null)
			{
				newUI.SendMessage("OnOpened", SendMessageOptions.DontRequireReceiver);
			}

			m_coverUI.TurnOffCover();
			m_isPostChanging = false;
			m_isChangingUI = false;
		}
		else
		{
			Debug.LogWarning("(PostChangeUI)Not Exist Resources/PrefabUI/UI/" + newState + "UI.prefab");
			m_isPostChanging = false;
			m_isChangingUI = false;
		}
	}
		
	/// <summary>
	/// Moves the new screen from its parked z to the origin and destroys the old screen before
	/// playing the opening effect. After the wait it calls ClearPrefabPool.
	/// </summary>
	private IEnumerator PlayPostAddUIAnimation(State newState, GameObject newUI, Effect effect)
	{
        float openEffectDuration = 0f;

		newUI.transform.localPosition = Vector3.zero;
		newUI.transform.localScale = Vector3.one;

		DestroyOtherUI(newUI);

		if (effect == Effect.AnimateEach)
		{
			if (newUI != null)
			{
				AnimateEach ae = newUI.GetComponent<AnimateEach>();
				if (ae != null)
				{
					openEffectDuration = 0.3f;
					if (!ae.PlayAll(openEffectDuration, true))
					{
						openEffectDuration = 0f;
					}
				}
			}
		}
		else if (effect == Effect.FadeBlack)
		{
			openEffectDuration = 1f;
			m_coverUI.PlayFadeBlack(openEffectDuration, false);
		}
		else if (effect == Effect.FadeWhite)
		{
			openEffectDuration = 0.6f;
			m_coverUI.PlayFadeWhite(openEffectDuration, false);
		}
		else if (effect == Effect.Cloud)
		{
			openEffectDuration = 0.75f;
			m_coverUI.PlayCloud(openEffectDuration, false);
		}
		else if (effect == Effect.PreviewCard)
		{
			openEffectDuration = Random.Range(0.8f, 1.2f);
			m_coverUI.PlayPreviewCard(openEffectDuration, false);
		}
		else if (effect == Effect.PreviewEquip)
		{
			openEffectDuration = Random.Range(0.8f, 1.2f);
			m_coverUI.PlayPreviewEquip(openEffectDuration, false);
		}

		yield return new WaitForSeconds(openEffectDuration);

        // 커버가 걷힌뒤
		ResourceManager.ClearPrefabPool();
        yield return ConstWaitForEndOfFrame;
	}

	/// <summary>
	/// Must be called after the new screen has loaded; Update resets this flag when it starts
	/// PreChangeUI, so an earlier call has no effect.
	/// </summary>
	public void ShowUI()
	{
		m_isUIReady = true;
	}

	/// <summary>
	/// Removes every entry equal to state and keeps the others in order by moving the entries above
	/// each match into a temporary stack and back. Example: [Main, A, B, A] becomes [Main, B], and
	/// beforeState becomes B.
	/// </summary>
	public void DeleteHistory(State state)
	{
		if (m_history.Contains(state))
		{
			Stack<State> tempHistory = new Stack<State>();

			//중간에 껴있는 state는 삭제 아래위로 배치
			while (m_history.Contains(state))
			{
				while (m_history.Peek() != state)
				{
					tempHistory.Push(m_history.Pop());
				}

				m_history.Pop();

				while (tempHistory.Count > 0)
				{
					m_history.Push(tempHistory.Pop());
				}
			}

            m_beforeState = m_history.Peek();
		}
	}

	/// <summary>
	/// Inserts state just below the current top, unless the top already equals state. Example:
	/// [Main, WorldMap] becomes [Main, DungeonEntrance, WorldMap], so a later OpenPrevUI from
	/// WorldMap returns to DungeonEntrance. With an empty history, state is simply pushed.
	/// </summary>
	public void AddHistory(State state)
	{
        State currentState = State.None;
		if (m_history.Count > 0)
		{
            currentState = m_history.Pop();
		}

		m_history.Push(state);
        m_beforeState = m_history.Peek();

        if (currentState != State.None && currentState != state)
		{
            m_history.Push(currentState);
		}
	}

	public void AddHistoryAtTop(State state)
	{
		m_history.Push(state);
	}

	/// <summary>
	/// Clears history before requesting Splash, so the Splash screen starts with a history of one
	/// entry.
	/// </summary>
	public void OpenIntro()
	{
		if(m_headerUI)
		{
			m_headerUI.HideChattingUI();
		}

		m_history.Clear();
		OpenUI(State.Splash, Effect.None);
	}

	/// <summary>
	/// Keeps only the current top entry, or Splash when the history is empty.
	/// </summary>
	public void ClearHistory()
	{
		State state = (m_history.Count > 0) ? m_history.Peek() : State.Splash;
		m_history.Clear();
		m_history.Push(state);
	}

	public void CancelOpenUI()
	{
	}

	/// <summary>
	/// Builds the path from the state name plus "UI"; at GQ_RE.Low it reads the UI_l folder first
	/// and falls back to the UI folder. Example: WorldMap at Low tries "UIPrefab/UI_l/WorldMapUI",
	/// then "UIPrefab/UI/WorldMapUI".
	/// </summary>
	GameObject GetUIPrefab(State state)
	{
        string folder = (gameManager.gq_re == GameManager.GQ_RE.High) ? "UIPrefab/UI/" : "UIPrefab/UI_l/";
        string prefabName = state.ToString() + "UI";
        GameObject resource = Resources.Load(folder + prefabName) as GameObject;
        if (resource == null && gameManager.gq_re == GameManager.GQ_RE.Low)
        {
            resource = Resources.Load("UIPrefab/UI/" + prefabName) as GameObject;
        }

        return resource;
	}

	bool IsExistUIPrefab(State state)
	{
		GameObject prefab = GetUIPrefab(state);
		return (prefab != null);
	}

	/// <summary>
	/// Returns fixed closing durations matching the branches of PlayPreAddUIAnimation; PreviewCard
	/// and PreviewEquip report 0.7 seconds.
	/// </summary>
	public float GetEffectDuration()
	{
		if (m_currentEffect == Effect.None)
		{
			return 0f;
		}
		else if (m_currentEffect == Effect.AnimateEach)
		{
			return 0.3f;
		}
		else if (m_currentEffect == Effect.FadeBlack)
		{
			return 0.4f;
		}
		else if (m_currentEffect == Effect.FadeWhite)
		{
			return 0.4f;
		}
		else if (m_currentEffect == Effect.Cloud)
		{
			return 0.46f/1.2f;
		}
		else if (m_currentEffect == Effect.PreviewCard)
		{
			return 0.7f;
		}
		else if (m_currentEffect == Effect.PreviewEquip)
		{
			return 0.7f;
		}

		return 0f;
	}

    /// <summary>
    /// Switches to the main loop BGM except for Battle, DungeonEntrance, Intro and Splash, and
    /// skips the restart when it is already playing.
    /// </summary>
    void ChangeBgm(State newState)
    {
        if (newState == State.Battle || newState == State.DungeonEntrance || newState == State.Intro || newState == State.Splash) return;

        if(audioManager.curBGM != AudioManager.BGM_SOUND.bgm_main_loop)
        {
            audioManager.PlayBGM(AudioManager.BGM_SOUND.bgm_main_loop);
        }
    }

    void PlayOpeningSE(State newState)
    {
        switch (newState)
        {
            case State.PvPMain:
                audioManager.PlaySE(AudioManager.SE_SOUND.ui_arena);
                break;
            
            case State.CardComposition:
                audioManager.PlaySE(AudioManager.SE_SOUND.ui_compose);
                break;

            case State.GachaMain:
                audioManager.PlaySE(AudioManager.SE_SOUND.ui_gacha);
                break;

            case State.CharacterMain:
                audioManager.PlaySE(AudioManager.SE_SOUND.ui_hero);
                break;

            case State.Guild:
                audioManager.PlaySE(AudioManager.SE_SOUND.ui_guild);
                break;

            case State.DungeonEntrance:
                audioManager.PlaySE(AudioManager.SE_SOUND.ui_explore);
                break;

            case State.WorldMap:
                audioManager.PlaySE(AudioManager.SE_SOUND.ui_explore);
                break;
        }
    }

    /// <summary>
    /// Walks the panel's children from last to first and destroys each one that is neither constant
    /// nor the new screen.
    /// </summary>
    void DestroyOtherUI(GameObject newUI)
    {
        for (int i = uiPanel.cachedTransform.childCount - 1; i >= 0; i--)
        {
            Transform child = uiPanel.cachedTransform.GetChild(i);
            if (m_constList.Contains(child.gameObject)) continue;
            if (child.gameObject == newUI) continue;

            DestroyUI(child.gameObject);
        }
    }

    void DestroyUI(GameObject ui)
    {
		Destroy (ui);
    }
    
    /// <summary>
    /// main panel 아래 gameobject중 해당 컴포넌트 찾기
    /// </summary>
    public T GetUI<T>() where T : Component
    {
        if (!uiPanel)
        {
            return null;
        }

        return BaseBehaviourBase.GetComponentInChildren<T>(uiPanel.cachedGameObject);
    }
	
	public UIFont GetFont()
	{
		if (m_font == null)
		{
			m_font = Resources.Load("NGUI/Font", typeof(UIFont)) as UIFont;
		}
		
		return m_font;
	}

	public UIFont GetDamageFont()
	{
		if (m_damageFont == null)
		{
			m_damageFont = Resources.Load("NGUI/DamageFont", typeof(UIFont)) as UIFont;
		}
		
		return m_damageFont;
	}

	public UIFont GetHealFont()
	{
		if (m_healFont == null)
		{
			m_healFont = Resources.Load("NGUI/HealFont", typeof(UIFont)) as UIFont;
		}
		
		return m_healFont;
	}

	public UIAtlas GetAtlas()
	{
		if (m_atlas == null)
		{
			m_atlas = Resources.Load("NGUI/Atlas", typeof(UIAtlas)) as UIAtlas;
		}
		
		return m_atlas;
	}

	public UIAtlas GetLangAtlas()
	{
		if (m_langAtlas == null)
		{
			m_langAtlas = Resources.Load("NGUI/LangAtlas", typeof(UIAtlas)) as UIAtlas;
		}

		return m_langAtlas;
	}

	public void GoHome()
	{
		OpenUI(State.Main, Effect.Cloud);
	}

	public void TurnOnCamera()
	{
		uiCamera.enabled = true;
	}

	public void TurnOffCamera()
	{
		uiCamera.enabled = false;
	}

	void SetBackgroundUV(State state)
	{
		AddBackgroundImg(state);
	}

	/// <summary>
	/// Uses the long side over the short side, so orientation does not matter. Below 1.5 the root
	/// switches to fixed-size scaling with height 960 / ratio; 1024×768 gives 1.333 and a height of
	/// 720. The anchors are then re-run one frame later.
	/// </summary>
	private void CheckResolution()
	{
		float ratio = (Screen.width > Screen.height) ? (float)Screen.width / (float)Screen.height : (float)Screen.height / (float)Screen.width;

		if(ratio < 1.5f)	// 애매하게 640 * 960 아이팟 터치가 detecting 되서.. 이부분만 처리하게 박아 놓음
		{
			UIRoot root = FindObjectOfType(typeof(UIRoot)) as UIRoot;
			if(root)
			{
				root.scalingStyle = UIRoot.Scaling.FixedSize;
				root.manualHeight = (int)((float)960 / ratio);

				SetTimeoutFrame(1, ResetUIAnchors);
			}
		}
    }
	/// <summary>
	/// Calls Start on every UIAnchor in the scene so each one recomputes its position after the
	/// root scaling change.
	/// </summary>
	private void ResetUIAnchors()
	{
		UIAnchor[] anchors = FindObjectsOfType(typeof(UIAnchor)) as UIAnchor[];
		foreach(UIAnchor anchor in anchors)
		{
			anchor.Start();
		}
	}

	/// <summary>
	/// No back button on Main, Intro, Splash, None or Battle.
	/// </summary>
	private bool GetNextBackBtn(State state)
	{
		if(state == State.Main || state == State.Intro || state == State.Splash || state == State.None || state == State.Battle)
		{
			return false;
		}
		else
		{
			return true;
		}
	}

	private HeaderUI.HeaderState GetNextHeaderState(State state)
	{
		if(state == State.Main)
		{
			return HeaderUI.HeaderState.Main;
		}
		else if(state == State.Battle)
		{
			return HeaderUI.HeaderState.Battle;
		}
		else if(state == State.Splash || state == State.Intro  || state == State.None)
		{
			return HeaderUI.HeaderState.Hide;
		}
		else
			return HeaderUI.HeaderState.Normal;
	}

	/// <summary>
	/// Clears the shared atlas's replacement reference when this manager is destroyed.
	/// </summary>
	void OnDestroy()
	{
		GetAtlas().replacement = null;
	}
}
