/*
 * Keeps a stack of popup windows under one NGUI panel. Show loads a prefab from Resources, using a
 * path built from the Popup name, instantiates it and records it in m_popupList; OpenPopup then
 * runs its open effect and callbacks. SortPopup orders that list, with ordinary popups by
 * priority, then Tutorial_Tutorial, the cover and Etc_Exit last, assigns falling z values and
 * slots the barrier into a gap at the last popup that needs it. Closing is serialized: ClosePopup
 * runs one close effect at a time and queues the rest, and OnEndClosePopupEffect calls onClose,
 * destroys the object and starts the next queued close. The cover is raised while a popup is
 * loading or closing and is lowered when that ends or from LateUpdate.
 */
using System;
using System.Linq;
using System.Collections;
using System.Collections.Generic;

using UnityEngine;

/// <summary>
/// 윈도우 팝업 관리자
/// 일반적인 Popup으로 사용됨
/// 
/// 팝업오픈(가상)
/// 배리어(투명) → 커버(어두운) → 팝업(목적) 
///  - 새로 추가된 팝업이 스택의 최상위이므로 강제로 StackToFront를 호출함
/// 팝업삭제(가상)
/// 팝업(목적) → 커버(어두운) → 배리어(투명)
///  - 팝업이 보여지는건 Open때와 반대이지만 
///    그것을 풀어서 설명하면 벨런스가 전혀 맞지않다!
///  - 즉 커버(어두운)가 최상위로 올라가고 팝업(목적)가 그 하위에 위치한다.
/// </summary>
public class PopupManager : BaseBehaviour
{

    // OpenEffect, CloseEffect가 추가 되면 PopupObject에도 추가 해줘야 한다.

    public enum OpenEffect
    {
        None,
        PopIn,
        BigPopIn,
        FadeIn,

        /// <summary>
        /// A sentinel for Show: a NoChange argument leaves the open effect set on the prefab's
        /// PopupObject as it is.
        /// </summary>
        NoChange,
    }

    public enum CloseEffect
    {
        None,
        PopOut,
        BigPopOut,
        FadeOut,

        /// <summary>
        /// ClosePopup has no case for NoChange, so a popup whose closeEffect is NoChange closes
        /// like None, with no tween and a zero duration.
        /// </summary>
        NoChange,
    }

    // Popup이 추가되면 Resources/UIPrefab/Popup/ 하위에 prefab을 넣어줘야 함,... 네이밍도 규칙적으로^^.................
    public enum Popup
    {
        /// <summary>
        /// None also means "exclude nothing" in GetPopupCount(Popup).
        /// </summary>
        None,

        /// <summary>
        /// GetPopupPrefab turns each name into a path: the underscore becomes a folder separator
        /// and "Popup" is appended, so Achievement_Achievement loads
        /// UIPrefab/Popup/Achievement/AchievementPopup.
        /// </summary>
        Achievement_Achievement, //업적
        Achievement_AchievementRanking,

        /// <summary>
        /// Cover and barrier are helper layers made once in Start; counts, bulk closes and the
        /// shortcut close skip them.
        /// </summary>
        Popup_Cover,
        Popup_Barrier,

        Common_CommonOk,
        Common_CommonYesNo,
        Common_CommonInput,
        Common_CommonCharge,
        Common_CommonBuy,

        StartUp_LoginSelect,
        StartUp_GuestLogin,
        StartUp_Login,
        StartUp_Opening,

        Chatting_ChattingChannel, //채팅

        Event_XmasEventShop,
        Event_XmasEventBuyConfirm,
        Event_NewyearEventShop,
        Event_NewyearEventBuyConfirm,

        PvP_ArenaBattleLog, //투기장, PvP
        PvP_ArenaGrade,
        PvP_ArenaRankingReward,
        PvP_ArenaWinningStreak,
        PvP_ArenaSeasonEnd,
        PvP_ArenaHallOfFame,

        Gacha_GachaConfirm, //뽑기(인재영입)

        Guild_GuildAttend, //길드 관련
        Guild_GuildBattleFinal,
        Guild_GuildBattleInfo,
        Guild_GuildBattleLog,
        Guild_GuildBattleMemberRank,
        Guild_GuildBuffBuy,
        Guild_GuildEmblem,
        Guild_GuildGiveGoodsConfirm,
        Guild_GuildGiveGoods,
        Guild_GuildHome,
        Guild_GuildInvite,
        Guild_GuildNews,
        Guild_GuildRanking,
        Guild_GuildRequestJoin,
        Guild_GuildSeasonEnd,
        Guild_GuildSelectGuardian, //길드 수호자 선택
        Guild_GuildWritePost,

        Dungeon_DungeonList, //던전
        Dungeon_DungeonTimeTable,
        Dungeon_IDungeonRankingReward,
        Dungeon_IDungeonSeasonEnd,

        LoginBonus_LoginBonus, //로그인 보너스

        Mission_MissionList, //미션
        Mission_MissionReward,
        Mission_MonsterInfo,

        Option_Option, //옵션
        Option_Credits, //제작지원
        Option_WebView,
        Option_Review, // 리뷰
        Option_LanguageSelect,
        Option_Coupon,
        Option_ServerSelect, // 서버선택

        Inventory_Inventory, //인벤
        Inventory_InvenUse,
        Inventory_InvenSell,

        Mail_Mail, //우편

        Friend_Friend, //친구
        Friend_FriendHome,
        Friend_RecommendFriend, // 친구추천

        DailyMission_DailyMission, //데일리미션

        Shop_ShopMain, //상점
        Shop_ShopYesNo,
        Shop_StaminaCharge, //스태미너 충전
        Shop_PackageResult,
        Shop_BuyConfirm,
        Shop_GiftCashList, //선물하기
        Shop_GiftCashConfirm,

        Card_CardCollection, // 카드인벤
        Card_CardInfo,
        Card_AwakeInfo,
        Card_MCardList,
        Card_CardSlot,
        Card_CardList,
        Card_CardSortingSelect,
        Card_CardSellConfirm,
        Card_CardResult,
        Card_ExceedCard,

        Tutorial_Tutorial,
        Tutorial_StoryTitle,

        Party_Party,

        Costume_Costume,

        Help_Help,

        Battle_BeStrong,
        Battle_BattleResult,
        Battle_Continue,
        Battle_ContinueGuildBattle,
        Battle_AttrIcon,
        Battle_BattleOption,
        Battle_BreakIn,

        Roulette_Roulette,

        DailyBuff_DailyBuff,

        PopupShop_PopupShop,

        /// <summary>
        /// Sorted after every other type, and picked first by DestroyPopupByShortcut when it is
        /// found.
        /// </summary>
        Etc_Exit,
    }

    /// <summary>
    /// OnShow fires after the open effect finishes; OnClose receives the object after the close
    /// effect, just before it is destroyed.
    /// </summary>
    public delegate void OnShow(Popup popup, GameObject go);
    public delegate void OnClose(GameObject go);

    public static PopupManager instance { get; private set; } // 외부에서 Set 하지 못하도록~

    /// <summary>
    /// Parent of every popup, barrier and cover; LateUpdate compares its child count with
    /// m_popupList.Count.
    /// </summary>
    public UIPanel popupPanel;
    public GameObject barrier { get { return m_barrier; } }
    /// <summary>
    /// Barrier and cover are also entries of m_popupList, so SortPopup positions them with the
    /// rest.
    /// </summary>
    GameObject m_barrier;
    GameObject m_cover;

    /// <summary>
    /// Every managed PopupObject, including barrier and cover. Show appends to it unsorted, and
    /// SortPopup removes destroyed entries and reorders it.
    /// </summary>
    List<PopupObject> m_popupList = new List<PopupObject>();
    /// <summary>
    /// Close requests made while another close is running, handled in arrival order.
    /// </summary>
    Queue<PopupObject> m_closeQueue = new Queue<PopupObject>();
    /// <summary>
    /// The popup whose close effect is running; while it is set, ClosePopup queues instead of
    /// starting.
    /// </summary>
    PopupObject m_isClosePO = null;
    public bool isClosing { get { return m_isClosePO != null; } }
    /// <summary>
    /// Counts every instance except barrier and cover; two open Mail popups count as 2.
    /// </summary>
    public int popupCnt { get { return m_popupList.Count(popupObject => popupObject.popup != Popup.Popup_Barrier && popupObject.popup != Popup.Popup_Cover); } }

    /// <summary>
    /// Gets one entry per Show call, removed when ShowCoroutine ends; LateUpdate keeps the cover up
    /// only while this is non-empty.
    /// </summary>
    public List<Popup> loadingPopupList = new List<Popup>();

    public OnShow onShow;
    public OnClose onClose;

    float m_tweenDuration = 0.25f;

    bool m_started = false;

    void Awake()
    {
        instance = this;
        // Fixes the panel at z -1000; SortPopup then gives each popup a local z relative to it.
        popupPanel.transform.localPosition = new Vector3(0, 0, -1000);
    }

    void Start()
    {
        // Start runs its body once; m_started also keeps LateUpdate idle until barrier and cover
        // have been created.
        if (m_started) { return; }

        m_popupList.Clear();

        AddBarrier();
        AddCover();

        m_started = true;
    }

    void AddBarrier()
    {
        // A second call keeps the existing barrier and does not add a second list entry.
        if (m_barrier != null) { return; }

        m_barrier = InstantiateUIPrefab(popupPanel.gameObject, GetPopupPrefab(Popup.Popup_Barrier));

        // A missing prefab leaves m_barrier null and adds nothing to the list.
        if (m_barrier == null) { return; }

        // Starts inactive; ShowCoroutine activates it, and ShowBarrier then switches its blocking
        // on or off.
        m_barrier.SetActive(false);

        PopupObject popupObject = m_barrier.GetComponent<PopupObject>();
        popupObject.popup = Popup.Popup_Barrier;
        popupObject.SetPriority();

        m_popupList.Add(popupObject);
    }

    void AddCover()
    {
        if (m_cover != null) { return; }

        m_cover = InstantiateUIPrefab(popupPanel.gameObject, GetPopupPrefab(Popup.Popup_Cover));

        if (m_cover == null) { return; }

        m_cover.SetActive(false);

        PopupObject popupObject = m_cover.GetComponent<PopupObject>();
        popupObject.popup = Popup.Popup_Cover;
        popupObject.SetPriority();

        m_popupList.Add(popupObject);
    }

    /// <summary>
    /// Like popupCnt, but it also leaves out Tutorial_Tutorial; the barrier is hidden when this
    /// reaches 0 after a close.
    /// </summary>
    public int popupCount { get { return m_popupList.Count(popupObject => popupObject.popup != Popup.Popup_Barrier && popupObject.popup != Popup.Popup_Cover && popupObject.popup != Popup.Tutorial_Tutorial); } }
    public int GetPopupCount() { return GetPopupCount(Popup.None); }
    public int GetPopupCount(Popup exceptPopup)
    {
        // With Popup.None only barrier and cover are left out; otherwise every instance of
        // exceptPopup is also left out, so two Shop_ShopMain and one Mail_Mail with exceptPopup
        // Shop_ShopMain gives 1.
        return m_popupList.Count(popupObject => popupObject.popup != Popup.Popup_Barrier && popupObject.popup != Popup.Popup_Cover && (exceptPopup == Popup.None || popupObject.popup != exceptPopup));
    }

    Dictionary<string, GameObject> m_popupPool = new Dictionary<string, GameObject>();
    GameObject GetPopupPrefab(Popup popup)
    {
        // Example: Guild_GuildHome becomes "UIPrefab/Popup/Guild/GuildHomePopup".
        string path = "UIPrefab/Popup/" + popup.ToString().Replace('_', '/') + "Popup";

        // Only successful loads are cached, so a missing prefab is reloaded and warned about on
        // every request.
        if (m_popupPool.ContainsKey(path)) { return m_popupPool[path]; }

        GameObject go = Resources.Load(path) as GameObject;

        if (go == null)
        {
            Debug.LogWarning("Not Exist Resources/" + path);
            return null;
        }

        // The UIPanel is added to the loaded asset before it is cached, so the warning appears
        // once per path and every instance gets the panel.
        if (go.GetComponent<UIPanel>() == null)
        {
            go.AddComponent<UIPanel>();
            Debug.LogWarning("Add UIPanel at Resources/" + path);
        }

        m_popupPool.Add(path, go);

        return go;
    }

    void LateUpdate()
    {
        if (!m_started) { return; }
        if (popupPanel == null) { return; }
        // A mismatch means a child was destroyed or added outside the list, so the list is purged
        // and resorted. Show adds both a child and an entry, so it doesn't trigger this.
        if (popupPanel.transform.childCount != m_popupList.Count)
        {
            SortPopup();
        }

        // The cover stays up only while a real popup exists and some popup is still loading;
        // otherwise it is hidden every frame.
        if (GetPopupCount() == 0 || loadingPopupList.Count == 0)
        {
            m_cover.SetActive(false);
        }
    }

    void SortPopup()
    {
        // Destroyed Unity objects compare equal to null, so popups destroyed outside ClosePopup
        // are dropped here.
        m_popupList.RemoveAll((popupObject) => { return popupObject == null; });
        // Ties between different types fall to priority. The order is: ordinary popups and barrier
        // by ascending priority, then Tutorial_Tutorial, then the cover, then Etc_Exit, because
        // Exit is checked before Cover.
        m_popupList.Sort((x, y) =>
        {
            if (x.popup != y.popup)
            {
                if (x.popup == Popup.Etc_Exit) { return 1; }
                if (y.popup == Popup.Etc_Exit) { return -1; }

                if (x.popup == Popup.Popup_Cover) { return 1; }
                if (y.popup == Popup.Popup_Cover) { return -1; }

                if (x.popup == Popup.Tutorial_Tutorial) { return 1; }
                if (y.popup == Popup.Tutorial_Tutorial) { return -1; }

            }
            return x.priority - y.priority;
        });

        // Equals -1 when no entry needs a barrier.
        int lastIndex = m_popupList.FindLastIndex((popupObject) => { return popupObject.needBarrier; });

        int childCnt = m_popupList.Count;

        const int offset = -100;

        int i = 0;
        int z = 0;

        for (; i < childCnt; ++i)
        {
            // The index of the barrier popup skips one extra step of z. Example: list [A, B(needs
            // barrier), C] gives lastIndex 1, so A gets z 0, B gets -200 and C gets -300, leaving
            // -100 free.
            if (i == lastIndex) { z += offset; }

            var popupObject = m_popupList[i];

            Vector3 pos = popupObject.transform.localPosition;
            pos.z = z;
            popupObject.transform.localPosition = pos;

            z += offset;
        }

        // The barrier gets the free slot, lastIndex × -100 (-100 in the example above), and this
        // overrides the z it got in the loop. With lastIndex -1 it goes to z 100 and is switched
        // off below.
        m_barrier.transform.localPosition = new Vector3(0.0f, 0.0f, lastIndex * offset);

        bool showBarrier = lastIndex >= 0;
        ShowBarrier(showBarrier);
    }

    public void SetPopupType(GameObject popupObject, Popup popup)
    {
        // Only a popup already in the list is changed, searching from the end. The list is
        // resorted because the type decides its place in the order.
        if (!popupObject) { return; }

        for (int i = m_popupList.Count - 1; i >= 0; --i)
        {
            PopupObject po = m_popupList[i];
            if (po.gameObject == popupObject)
            {
                po.popup = popup;
                SortPopup();
                return;
            }
        }
    }

    public GameObject Show(Popup popup)
    {
        // NoChange for both effects keeps whatever the prefab defines.
        return Show(popup, null, null, PopupManager.OpenEffect.NoChange, PopupManager.CloseEffect.NoChange);
    }

    public GameObject Show(Popup popup, OnShow onShow)
    {
        return Show(popup, onShow, null, PopupManager.OpenEffect.NoChange, PopupManager.CloseEffect.NoChange);
    }

    public GameObject Show(Popup popup, OnClose onClose)
    {
        return Show(popup, null, onClose, PopupManager.OpenEffect.NoChange, PopupManager.CloseEffect.NoChange);
    }

    public GameObject Show(Popup popup, OnShow onShow, OnClose onClose)
    {
        return Show(popup, onShow, onClose, PopupManager.OpenEffect.NoChange, PopupManager.CloseEffect.NoChange);
    }

    public GameObject Show(Popup popup, OpenEffect oe, CloseEffect ce)
    {
        return Show(popup, null, null, oe, ce);
    }

    public GameObject Show(Popup popup, OnShow onShow, OnClose onClose, OpenEffect oe, CloseEffect ce)
    {
        GameObject prefab = GetPopupPrefab(popup);
        // A missing prefab returns null, with nothing loaded, counted or shown.
        if (prefab == null) { return null; }

        // Marked as loading before instantiation. Only ShowCoroutine clears the mark, and that
        // runs only after OpenPopup is called for this object.
        loadingPopupList.Add(popup);

        GameObject go = InstantiateUIPrefab(popupPanel.gameObject, prefab);

        // Parked far out on z until a SortPopup call gives it its real depth.
        go.transform.localPosition = new Vector3(0, 0, 100000);

        go.SetActive(true);

        // The cover stays up while the popup loads; ShowCoroutine or LateUpdate lowers it.
        m_cover.SetActive(true);

        PopupObject po = go.GetComponent<PopupObject>();
        if (oe != OpenEffect.NoChange) { po.openEffect = oe; }
        if (ce != CloseEffect.NoChange) { po.closeEffect = ce; }
        po.popup = popup;
        po.onShow = onShow;
        po.onClose = onClose;
        po.SetPriority();

        // Appended unsorted; it is ordered once ShowCoroutine or BringToFront calls SortPopup.
        m_popupList.Add(po);

        Debug.LogWarning("Init popup : " + po.gameObject.name);

        if (m_popupList.Count > 1) // 팝업 리스트가 1개 이상일때만
        {
            // Re-raises the first tutorial that set bringFront, so the new popup doesn't end up
            // over it.
            foreach (PopupObject popupObject in m_popupList)
            {
                if (popupObject.popup == Popup.Tutorial_Tutorial
                    && popupObject.GetComponent<TutorialPopup>().bringFront) // 튜토리얼 팝업이 최상위로 나와야 함을 명시한 경우
                {
                    BringToFront(popupObject);
                    break;
                }
            }
        }

        return go;
    }

    public void BringToFront(PopupObject popupObject)
    {
        // Does nothing for null, for objects outside the panel, or for objects missing from the
        // list.
        if (!popupObject) { return; }
        if (!popupObject.transform.IsChildOf(popupPanel.transform)) { return; } // 부모 자식관계가 아니면........리턴

        for (int i = 0; i < m_popupList.Count; ++i)
        {
            PopupObject po = m_popupList[i];
            if (po == popupObject)
            {

                // The popup's own BringToFront runs first; the resort then reassigns z values
                // across the whole list.
                po.BringToFront();
                SortPopup();
                break;
            }
        }

    }
    public void OpenPopup(PopupObject popupObject)
    {
        // Only listed popups are opened; other objects are ignored.
        foreach (PopupObject po in m_popupList)
        {
            if (popupObject == po)
            {
                StartCoroutine(ShowCoroutine(po));
                return;
            }
        }
    }

    IEnumerator ShowCoroutine(PopupObject po)
    {
        // Deferred to the end of the current frame; after that the barrier is activated and the
        // list sorted before the effect plays.
        yield return ConstWaitForEndOfFrame;
        m_barrier.SetActive(true);
        SortPopup();

        var transactionCoroutine = OpenEffectCoroutine(po);
        // The effect enumerator is stepped inline and each yield is passed on, so the callbacks
        // below fire only after the tween ends.
        while (transactionCoroutine.MoveNext()) { yield return transactionCoroutine.Current; }

        if (po.onShow != null) { po.onShow(po.popup, po.gameObject); }
		// OnOpened goes to every script on the object; having no receiver is not an error.
		if ( po.gameObject != null ) { po.gameObject.SendMessage( "OnOpened", SendMessageOptions.DontRequireReceiver ); }

		m_cover.SetActive(false);

        // An Etc_Exit popup clears a Common_CommonYesNo entry instead of its own type. List.Remove
        // drops only the first match, so duplicates clear one at a time.
        if (po.popup == Popup.Etc_Exit)
        {
            loadingPopupList.Remove(Popup.Common_CommonYesNo);
        }
        else
        {
            loadingPopupList.Remove(po.popup);
        }
    }

    IEnumerator OpenEffectCoroutine(PopupObject po)
    {
        // A popup destroyed before the effect starts ends the coroutine with no tween.
        if (!po) { yield break; }

        UITweener tweener = null;
        var duration = 0.0f;

        switch (po.openEffect)
        {
            case OpenEffect.None:
                break;

            case OpenEffect.PopIn:
                duration = 0.1f;

                // The curve rises from 0 to 1 at its midpoint and back to 0, so over 0.1 s the
                // scale swells toward 1.2 and returns.
                tweener = TweenScale.Begin(po.gameObject, duration, new Vector3(1.2f, 1.2f, 1.2f));
                tweener.method = UITweener.Method.Linear;
                tweener.animationCurve = new AnimationCurve(new Keyframe(0.0f, 0.0f, 0.0f, 2.0f), new Keyframe(0.5f, 1.0f, 0.0f, 0.0f), new Keyframe(1.0f, 0.0f, -2.0f, 0.0f));
                break;

            case OpenEffect.BigPopIn:
                duration = 0.1f;

                tweener = TweenScale.Begin(po.gameObject, duration, new Vector3(1.05f, 1.05f, 1.05f));
                tweener.method = UITweener.Method.Linear;
                tweener.animationCurve = new AnimationCurve(new Keyframe(0.0f, 0.0f, 0.0f, 2.0f), new Keyframe(0.5f, 1.0f, 0.0f, 0.0f), new Keyframe(1.0f, 0.0f, -2.0f, 0.0f));
                break;

            case OpenEffect.FadeIn:
                duration = 0.5f;

                // Fades the children in from alpha 0 over 0.5 s with an ease-in-out curve.
                tweener = TweenAlphaChildrenFrom(po.gameObject, duration, 0.0f, UITweener.Method.EaseInOut, true);
                break;
        }

        if (tweener == null) { yield break; }

        // Waits the tween's duration, then polls each frame until the tweener disables itself, so
        // the coroutine never ends before the tween.
        yield return new WaitForSeconds(tweener.duration);

        while (tweener.enabled) { yield return ConstWaitForEndOfFrame; }

    }

    public void DestroyPopup(GameObject go)
    {
        // The object must have a PopupObject; one that isn't in the list is ignored.
        DestroyPopup(go.GetComponent<PopupObject>());
    }

    public void DestroyPopup(PopupObject popupObject)
    {
        foreach (PopupObject po in m_popupList)
        {
            if (popupObject == po)
            {
                ClosePopup(po);
                return;
            }
        }
    }

    public void DestroyPopup(GameObject go, CloseEffect closeEffect)
    {
        DestroyPopup(go.GetComponent<PopupObject>(), closeEffect);
    }

    public void DestroyPopup(PopupObject popupObject, CloseEffect closeEffect)
    {
        // The effect is set even when the popup isn't listed and so won't close.
        ChangeCloseEffect(popupObject, closeEffect);
        DestroyPopup(popupObject);
    }

    public void ChangeCloseEffect(PopupObject popupObject, CloseEffect closeEffect)
    {
        popupObject.closeEffect = closeEffect;
    }

    public void ChangeOnClose(PopupObject popupObject, OnClose onClose)
    {
        popupObject.onClose = onClose;
    }

    public void DestroyAllPopup()
    {
        DestroyAllPopup(CloseEffect.NoChange, false);
    }

    public void DestroyAllPopup(bool destroyTutorial)
    {
        DestroyAllPopup(CloseEffect.NoChange, destroyTutorial);
    }

    public void DestroyAllPopup(CloseEffect closeEffect, bool destroyTutorial)
    {
        // Walks from the end, so later entries close first. The first becomes the running close
        // and the rest queue; each is forced to CloseEffect.None, so each runs with duration 0.
        for (int i = m_popupList.Count - 1; i >= 0; --i)
        {
            PopupObject po = m_popupList[i];
            if (po.popup == Popup.Popup_Cover) { continue; }
            if (po.popup == Popup.Popup_Barrier) { continue; }
            if (po.popup == Popup.Tutorial_Tutorial && !destroyTutorial) { continue; }
            // Leaves the running close alone rather than queueing it again.
            if (m_isClosePO == po) { continue; }

            po.closeEffect = CloseEffect.None;
            ClosePopup(po);
        }
    }

    public void DestroyAllPopupExcept(CloseEffect ce, bool ignoreOnClose) { DestroyAllPopupExcept(null, ce, ignoreOnClose); }
    public void DestroyAllPopupExcept(PopupObject popupObject) { DestroyAllPopupExcept(popupObject, CloseEffect.NoChange, false); }
    public void DestroyAllPopupExcept(PopupObject popupObject, CloseEffect ce, bool ignoreOnClose)
    {
        // Unlike DestroyAllPopup, tutorials are closed here too. A null popupObject spares only
        // barrier, cover and the running close.
        for (int i = m_popupList.Count - 1; i >= 0; --i)
        {
            PopupObject po = m_popupList[i];
            if (po.popup == Popup.Popup_Cover) { continue; }
            if (po.popup == Popup.Popup_Barrier) { continue; }
            if (po == popupObject) { continue; }
            if (m_isClosePO == po) { continue; }

            po.closeEffect = CloseEffect.None;
            // Clearing the callback before closing means no onClose fires for these popups.
            if (ignoreOnClose) { po.onClose = null; }
            ClosePopup(po);
        }
    }

    public void DestroyPopupByShortcut()
    {
        // Picks Etc_Exit if found, else the highest priority. Example: priorities 3, 7 and 7 pick
        // the first 7, since ties need a strict "<" to replace.
        PopupObject frontPO = null;
        foreach (PopupObject po in m_popupList)
        {
            // m_popupList는 popup, priority 순으로 정렬되어있으므로 브레이크.
            if (po.popup == Popup.Popup_Cover) { continue; }
            if (po.popup == Popup.Popup_Barrier) { continue; }
            if (po.popup == Popup.Etc_Exit) { frontPO = po; break; } // Exit는 다른 팝업이랑 따로 노는 팝업임.
            if (frontPO == null || frontPO.priority < po.priority) { frontPO = po; }
        }

        // With only barrier and cover listed, nothing is closed.
        if (frontPO != null) { frontPO.CloseByShortcutKey(); }
    }

    /// <summary>
    /// 팝업삭제(가상)
    /// 팝업(목적) → 커버(어두운) → 배리어(투명)
    ///  - 팝업이 보여지는건 Open때와 반대이지만 
    ///    그것을 풀어서 설명하면 벨런스가 전혀 맞지않다!
    ///  - 즉 커버(어두운)가 최상위로 올라가고 팝업(목적)가 그 하위에 위치한다.
    /// </summary>
    void ClosePopup(PopupObject closingPO)
    {
        // Null or already destroyed popups are ignored and not queued.
        if (closingPO == null || closingPO.gameObject == null)
        {
            return;
        }

        // Only one popup closes at a time; any other close requested meanwhile is queued and
        // starts when OnEndClosePopupEffect runs. A queued popup already closed or destroyed by
        // then is skipped.
        if (m_isClosePO != null)
        {
            m_closeQueue.Enqueue(closingPO);
            return;
        }

        m_isClosePO = closingPO;

        // The cover blocks input while the close effect plays.
        m_cover.SetActive(true);
        // OnClosing reaches every script on the popup before any tween starts.
        closingPO.gameObject.SendMessage("OnClosing", SendMessageOptions.DontRequireReceiver);

        UITweener tweener = null;
        var duration = 0.0f;

        switch (closingPO.closeEffect)
        {
            case CloseEffect.None:
                break;
            case CloseEffect.PopOut:
                duration = 0.1f;

                tweener = TweenScale.Begin(closingPO.gameObject, duration, new Vector3(1.2f, 1.2f, 1.2f));
                tweener.method = UITweener.Method.Linear;
                tweener.animationCurve = new AnimationCurve(new Keyframe(0.0f, 0.0f, 0.0f, 2.0f), new Keyframe(0.5f, 1.0f, 0.0f, 0.0f), new Keyframe(1.0f, 0.0f, -2.0f, 0.0f));

                // The scale tween above keeps running. The variable is reused for an alpha tween
                // to 0.5, so both play over the same 0.1 s.
                tweener = TweenAlphaChildren(closingPO.gameObject, duration, 0.5f, UITweener.Method.Linear, true, true);
                tweener.method = UITweener.Method.Linear;
                break;

            case CloseEffect.BigPopOut:
                duration = 0.1f;

                tweener = TweenScale.Begin(closingPO.gameObject, duration, new Vector3(1.05f, 1.05f, 1.05f));
                tweener.method = UITweener.Method.Linear;
                tweener.animationCurve = new AnimationCurve(new Keyframe(0.0f, 0.0f, 0.0f, 2.0f), new Keyframe(0.5f, 1.0f, 0.0f, 0.0f), new Keyframe(1.0f, 0.0f, -2.0f, 0.0f));

                tweener = TweenAlphaChildren(closingPO.gameObject, duration, 0.5f, UITweener.Method.Linear, true, true);
                tweener.method = UITweener.Method.Linear;
                break;

            case CloseEffect.FadeOut:
                // FadeOut gives the longest wait, 1 s, before the popup is destroyed.
                duration = 1.0f;

                tweener = TweenAlphaChildren(closingPO.gameObject, duration, 0.0f, UITweener.Method.Linear, true, true);
                tweener.method = UITweener.Method.Linear;
                break;
        }


        if (m_popupList.Count > 1) // 팝업 리스트가 1개 이상일때만
        {
            foreach (PopupObject popupObject in m_popupList)
            {
                // Closing any non-tutorial popup re-raises the first tutorial found, so it stays
                // in front of what remains.
                if (popupObject.popup == Popup.Tutorial_Tutorial && closingPO.popup != Popup.Tutorial_Tutorial)
                {
                    BringToFront(popupObject);
                    break;
                }
            }
        }
        // OnEndClosePopupEffect is handed this popup and scheduled with the effect's duration;
        // None and NoChange give 0.
        SetTimeout(duration, OnEndClosePopupEffect, closingPO);
    }

    void OnEndClosePopupEffect(PopupObject po)
    {
        // Cleared first so the ClosePopup call below starts at once instead of queueing.
        m_isClosePO = null;
        if (po == null) { return; }

        // onClose runs while the object still exists and is still listed.
        if (po.onClose != null) { po.onClose(po.gameObject); }

        m_popupList.Remove(po);

        if (po != null) { Destroy(po.gameObject); }


        // popupCount leaves out tutorials, so a remaining tutorial alone doesn't keep the barrier
        // active.
        if (popupCount <= 0)
        {
            m_barrier.SetActive(false);
        }

        // Drops queued entries that are null or already gone from the list, so a popup queued
        // twice or closed in the meantime is skipped.
        while (m_closeQueue.Count > 0 && (m_closeQueue.Peek() == null || !m_popupList.Contains(m_closeQueue.Peek())))
        {
            m_closeQueue.Dequeue();
        }
        // The next close starts at once; only when the queue is empty is the list resorted and the
        // cover lowered.
        if (m_closeQueue.Count > 0)
        {
            m_cover.SetActive(false);
            ClosePopup(m_closeQueue.Dequeue());
        }
        else
        {
            SortPopup();
            m_cover.SetActive(false);
        }


    }

    void ShowBarrier(bool showBarrier)
    {
        // If the barrier prefab has no BarrierPopup, the barrier state is left unchanged.
        BarrierPopup barrierPopup = m_barrier.GetComponent<BarrierPopup>();
        if (barrierPopup == null) { return; }

        barrierPopup.SetBarrier(showBarrier);
    }

    #region Widget

    public void ShowInventory(GameObject go)
    {
        // Opens the inventory; if a PartyPopup is already under the popup panel, the inventory is
        // switched to item-insert mode tied to that party popup.
        GameObject InvenUI = popupManager.Show(Popup.Inventory_Inventory);

        PartyPopup partyUI = popupManager.popupPanel.GetComponentInChildren<PartyPopup>();
        if (partyUI != null)
        {
            InvenUI.GetComponent<InventoryPopup>().SetInsertItemMode(partyUI.gameObject);
        }
    }

    public void ShowShop(GameObject go)
    {
        popupManager.Show(Popup.Shop_ShopMain);
    }

    #endregion																   

    //공용 팝업들은 이쪽으로 빼놈~
    #region Common
    public void ShowCardSlotPopup(int ihsn, OnShow onShow, OnClose onClose)
    {
        // InitUI runs right after Show, before the deferred open effect, so the popup is filled in
        // before it animates.
        GameObject obj = Show(Popup.Card_CardSlot, onShow, onClose);

        CardSlotPopup popup = obj.GetComponent<CardSlotPopup>();
        Data.Character charData = Util.CharacterUtil.GetCharacterDataByIHSN(ihsn);

        // If the player has the character, the popup opens in my-character mode; otherwise it
        // opens in preview mode.
        popup.InitUI(ihsn, charData ? CardSlotPopup.CARDSLOT_MODE.MY_CHAR : CardSlotPopup.CARDSLOT_MODE.CHAR_PREVIEW);
    }

    public void ShowFriendHomePopup(int usn, int ihsn = 0, OnShow onShow = null, OnClose onClose = null)
    {
        // Only positive user numbers other than the player's own are requested; otherwise nothing
        // opens.
        if( usn > 0 && usn != dataManager.GetUSN() )
        {
            Msg.User.ReqUserHome reqUserHome = new Msg.User.ReqUserHome( usn );
            
            dataManager.Request( reqUserHome, ( serverFile, requestUser, answerData, error ) =>
            {
                Msg.User.AnsUserHome ans = Msg.User.AnsUserHome.Parse( answerData );
                // A positive msgCode means success; otherwise the server's message is shown in an
                // OK popup.
                if( ans.msgCode > 0 )
                {
                    if( ans.gjuData != null )
                    {
                        // Keeps the guild join map in step with the reply: an entry missing for
                        // this user and invite flag is added, and a different entry is replaced,
                        // which also refreshes an open guild admin list.
                        if( dataManager.myGuildJoinUserMap[ ans.gjuData.usn ][ ans.gjuData.is_invite ] == null )
                        {
                            dataManager.myGuildJoinUserMap[ ans.gjuData.usn ].Add( ans.gjuData.is_invite, ans.gjuData );
                        }
                        else if( dataManager.myGuildJoinUserMap[ ans.gjuData.usn ][ ans.gjuData.is_invite ] != ans.gjuData )
                        {
                            dataManager.myGuildJoinUserMap[ ans.gjuData.usn ][ ans.gjuData.is_invite ] = ans.gjuData;

                            Guild_AdminUI guildAdminUI = uiManager.uiPanel.GetComponentInChildren<Guild_AdminUI>();
                            if( guildAdminUI != null )
                            {
                                guildAdminUI.ShowApplyList();
                            }
                        }
                    }

                    // The popup opens only after the reply arrives, so onShow and onClose attach
                    // to that later popup.
                    GameObject obj = Show( Popup.Friend_FriendHome, onShow, onClose );
                    FriendHomePopup popup = obj.GetComponent<FriendHomePopup>();
                    popup.ShowFriendHome( usn, ans, ihsn );
                }
                else
                {
                    CommonOkPopup.Show( ans.msgStr.ToString() );
                }
            } );
        }
    }

    public void ShowGuildHomePopup(int gsn, GameObject parent, OnShow onShow = null, OnClose onClose = null)
    {
        // Only positive guild numbers are requested; otherwise nothing happens.
        if( gsn > 0 )
        {
            Msg.Guild.ReqGuildHome reqGuildHome = new Msg.Guild.ReqGuildHome( gsn );

            dataManager.Request( reqGuildHome, ( serverFile, requestUser, answerData, error ) =>
            {
                Msg.Guild.AnsGuildHome ans = Msg.Guild.AnsGuildHome.Parse( answerData );
                if( ans.msgCode > 0 )
                {
                    GameObject obj = Show( Popup.Guild_GuildHome, onShow, onClose );
                    GuildHomePopup popup = obj.GetComponent<GuildHomePopup>();
                    // The caller's parent object and the server answer are handed to the popup for
                    // display.
                    popup.ShowUI( parent, ans );
                }
                else
                {
                    CommonOkPopup.Show( ans.msgStr.ToString() );
                }
            } );            
        }
    }

    #endregion
}
