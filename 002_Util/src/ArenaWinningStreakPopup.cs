/*
 * Shows the arena winning-streak progress after a match. ArenaWinningStreakItem is one stamp slot,
 * and the popup drives three slots for a win and three for a loss. Set turns the player's streak
 * into a position within the bonus interval, decides which stamps are filled and which slot plays
 * the new-stamp effect, and stores the win flag and position. OnOpened later plays the stamp
 * effect on a win, or the lose tweens on a loss.
 */
using UnityEngine;
using System.Collections;

public class ArenaWinningStreakItem : BaseBehaviour
{
    [SerializeField] private GameObject m_winStamp;
    [SerializeField] private GameObject m_winEffect;

    /// <summary>
    /// The stamp is applied in a coroutine that starts only when the slot is shown, because
    /// StartCoroutine needs an active object.
    /// </summary>
    public void Set(bool show, bool showWinStamp, bool showWinEffect)
    {
        gameObject.SetActive(show);

        if (show)
        {
            StartCoroutine(SetCoroutine(showWinStamp, showWinEffect));
        }
    }

    private IEnumerator SetCoroutine(bool showWinStamp, bool showWinEffect)
    {
        // After waiting a frame, a slot marked for the effect keeps its stamp hidden so that
        // ShowWinEffect can reveal it and play its animation.
        yield return ConstWaitForEndOfFrame;

        SetActive(m_winStamp, showWinStamp && showWinEffect == false);
    }

    /// <summary>
    /// Turns the stamp on, loads the effect under m_winEffect and plays every UITweener on the
    /// stamp forward.
    /// </summary>
    public void ShowWinEffect()
    {
        SetActive(m_winStamp, true);
        PrefabManager.LoadUIEffect(m_winEffect, PrefabManager.UIEffect.Arena_WinningStreakEffect);

        UITweener[] tweeners = m_winStamp.GetComponents<UITweener>();

        foreach (UITweener tweener in tweeners)
        {
            tweener.Play(true);
        }
    }
}

public class ArenaWinningStreakPopup : PopupObject
{
    [SerializeField] private GameObject m_winGroup;
    [SerializeField] private ArenaWinningStreakItem m_winItem1;
    [SerializeField] private ArenaWinningStreakItem m_winItem2;
    [SerializeField] private ArenaWinningStreakItem m_winItem3;

    [SerializeField] private GameObject m_loseGroup;
    [SerializeField] private ArenaWinningStreakItem m_loseItem1;
    [SerializeField] private ArenaWinningStreakItem m_loseItem2;
    [SerializeField] private ArenaWinningStreakItem m_loseItem3;

    [SerializeField] private GameObject m_failStamp;
    [SerializeField] private UILabel m_titleLabel;
    [SerializeField] private UILabel m_textLabel;

    [SerializeField] private GameObject m_confirmButton;

    [SerializeField] private UITexture m_loseGoldTexture;
    [SerializeField] private UITexture m_winGoldTexture;



    private bool m_win;
    private int m_mod;


    [SerializeField] private UITweener[] m_loseTweenGroup = new UITweener[3];


    void Awake()
    {
        AddOnClick(m_confirmButton, OnClick_confirmButton);

        SetActive(m_loseGoldTexture, false);
        SetActive(m_winGoldTexture, false);

        // Each gold thumbnail stays hidden until its load callback reports success.
        Util.ItemShopUtil.SetItemThumb(m_loseGoldTexture, Util.ItemShopUtil.ItemMoneyType.Gold, 1000,
            (string filename, bool bSuccess) =>
            {
                SetActive(m_loseGoldTexture, bSuccess);
            }
        );

        Util.ItemShopUtil.SetItemThumb(m_winGoldTexture, Util.ItemShopUtil.ItemMoneyType.Gold, 1000,
            (string filename, bool bSuccess) =>
            {
                SetActive(m_winGoldTexture, bSuccess);
            }
        );
    }

    void Start()
    {
        ShowPopup();
    }

    public void Set(bool win, int prevWinningStreak)
    {
        Info.InfoArena infoArena = Util.ArenaUtil.GetInfoCurrentSeason();

        Info.InfoItem info = infoManager.infoItemMap[infoArena.winningStreakBonusSN];

        // After a win, the current streak comes from the arena record; after a loss, the caller's
        // pre-loss streak is used.
        int myWinningStreak = win ? dataManager.myArenaRecord.swin : prevWinningStreak;

        // winningStreakBonusInterval must be non-zero, because % by zero throws. For example, with
        // an interval of 3, a streak of 4 gives mod 1, so one stamp shows and slot 1 plays the
        // effect. A streak of 6 gives mod 0, which becomes 3, so all stamps show, slot 3 plays and
        // the bonus text is used.
        int mod = myWinningStreak % infoArena.winningStreakBonusInterval;
        bool show3WinStampEffect = win && mod == 0;
        if (myWinningStreak >= infoArena.winningStreakBonusInterval && mod == 0)
        {
            // A streak of 0 stays at mod 0 because it is below the interval, so it shows no
            // stamps.
            mod = 3;
        }

        bool show1WinStamp = mod >= 1;
        bool show2WinStamp = mod >= 2;
        bool show3WinStamp = mod >= 3;

        // Win
        m_winItem1.Set(win, show1WinStamp, win && mod == 1);
        m_winItem2.Set(win, show2WinStamp, win && mod == 2);
        m_winItem3.Set(win, show3WinStamp, win && mod == 3);

        // Kept so that OnOpened knows which slot plays the effect after Set has returned.
        m_mod = mod;

        // Lose
        m_loseItem1.Set(win == false, show1WinStamp, false);
        m_loseItem2.Set(win == false, show2WinStamp, false);
        m_loseItem3.Set(win == false, show3WinStamp, false);

        SetActive(m_failStamp, win == false);


        if (win)
        {
            if (show3WinStampEffect)
            {
                SetLabelText(m_titleLabel, FormatScript(Script.ARENA_WINNING_STREAK_TITLE, infoArena.winningStreakBonusInterval));
                SetLabelText(m_textLabel, FormatScript(Script.ARENA_WINNING_STREAK_WIN_TEXT, Util.HangleUtil.AddIGa(info.title)));
            }
            else
            {
                SetLabelText(m_titleLabel, FormatScript(Script.ARENA_WINNING_STREAK_TITLE, mod));
                SetLabelText(m_textLabel, FormatScript(Script.ARENA_WINNING_STREAK_WINNING_TEXT, infoArena.winningStreakBonusInterval - mod, Util.HangleUtil.AddIGa(info.title)));
            }

            m_win = true;
        }
        else
        {
            SetLabelText(m_titleLabel, GetScript(Script.ARENA_WINNING_STREAK_LOSE_TITLE));
            SetLabelText(m_textLabel, FormatScript(Script.ARENA_WINNING_STREAK_LOSE_TEXT, infoArena.winningStreakBonusInterval));

            m_win = false;
        }
    }

    /// <summary>
    /// Reads the m_win and m_mod values stored by Set, so Set has to run before this. A loss plays
    /// every tween in m_loseTweenGroup.
    /// </summary>
    private void OnOpened()
    {
        if (m_win)
        {
            if (m_mod == 1)
            {
                m_winItem1.ShowWinEffect();
            }
            else if (m_mod == 2)
            {
                m_winItem2.ShowWinEffect();
            }
            else if (m_mod == 3)
            {
                m_winItem3.ShowWinEffect();
            }
        }
        else
        {
            foreach (UITweener tweener in m_loseTweenGroup)
            {
                tweener.Play(true);
            }
        }
    }

    private void OnClick_confirmButton(GameObject go)
    {
        popupManager.DestroyPopup(gameObject);
    }
}
