/*
 * Shows the Hall of Fame for one finished arena season, using honors fetched from the server. The
 * static Open overloads send a request, and the response callback either refreshes the popup that
 * is already open or shows a new one. It keeps that popup in the static instance field and then
 * hands it the season and honor map through Set. Set clamps the season, fills the season name,
 * period and navigation buttons, and writes the honors into grid children sorted by rank. The prev
 * and next buttons loop back through Open, so each page change is another server round trip.
 */
using UnityEngine;
using System;
using System.Linq;
using Msg.Arena;
using Data.Arena;
using Info;
using Util;

public class ArenaHallOfFamePopup : PopupObject
{
    #region Member Variables

    [SerializeField] private GameObject m_closeButton;
    [SerializeField] private UILabel m_seasonNameLabel;
    [SerializeField] private UILabel m_seasonPeriodLabel;
    [SerializeField] private UIDraggablePanel m_itemPanel;
    [SerializeField] private UIGrid m_itemGrid;
    [SerializeField] private GameObject m_itemPrefab;
    [SerializeField] private GameObject m_noData;
    [SerializeField] private GameObject m_noSeason;
    [SerializeField] private GameObject m_prevButton;
    [SerializeField] private GameObject m_nextButton;

    private int m_season = 0;

    #endregion Member Variables

    #region Static Method
    /// <summary>
    /// Shared between the static request callback and the popup, so that a response for another
    /// season updates the open popup instead of creating a second one.
    /// </summary>
    private static ArenaHallOfFamePopup instance = null;

    /// <summary>
    /// Defaults to the season before the current one, since the current season has no final honors
    /// yet.
    /// </summary>
    public static void Open()
    {
        int season = ArenaUtil.GetCurrentSeason() - 1;

        Open(season);
    }

    public static void Open(int season)
    {
        ReqGetArenaHonor reqData = new ReqGetArenaHonor();
        reqData.season = season;
        dataManager.Request(reqData, OnAnsGetArenaHonor);
    }

    /// <summary>
    /// A msgCode above zero counts as success. Any other code shows an OK popup with the server
    /// message, or with the numeric code when the message is empty.
    /// </summary>
    private static void OnAnsGetArenaHonor(string serverFile, ReqGetArenaHonor reqeustData, string answerData, string error)
    {
        AnsGetArenaHonor ans = AnsGetArenaHonor.Parse(answerData);

        if (ans.msgCode > 0)
        {
            // UnityEngine.Object's bool conversion is false for a destroyed component, so after
            // the popup is closed this branch falls through and a fresh popup is shown.
            if (instance)
            {
                instance.Set(reqeustData.season, ans.ahDataMap);
            }
            else
            {
                // Set runs inside the show callback because the component only exists once the
                // popup object has been created.
                popupManager.Show(PopupManager.Popup.PvP_ArenaHallOfFame, (PopupManager.Popup popup, GameObject go) =>
                    {
                        instance = go.GetComponent<ArenaHallOfFamePopup>();
                        instance.Set(reqeustData.season, ans.ahDataMap);
                    } );
            }

            return;
        }

        if (string.IsNullOrEmpty(ans.msgStr) == false)
        {
            CommonOkPopup.Show(ans.msgStr);
        }
        else
        {
            CommonOkPopup.Show(ans.msgCode.ToString());
        }
    }
    #endregion Static Method

    #region System Method

    void Awake()
    {
        // Starts with every label, button and empty-state object cleared or hidden, so nothing
        // stale shows before the first Set.
        SetActive(m_itemPrefab, false);

        SetLabelText(m_seasonNameLabel, string.Empty);
        SetLabelText(m_seasonPeriodLabel, string.Empty);
        SetActive(m_prevButton, false);
        SetActive(m_nextButton, false);
        SetActive(m_noData, false);
        SetActive(m_noSeason, false);

        AddOnClick(m_closeButton, OnClick_closeButton);
        AddOnClick(m_prevButton, OnClick_prevButton);
        AddOnClick(m_nextButton, OnClick_nextButton);

    }

    void Start()
    {
        ShowPopup();
    }

    private void OnClick_closeButton(GameObject go)
    {
        popupManager.DestroyPopup(gameObject);
    }

    /// <summary>
    /// Only requests the season; the displayed page changes when the response reaches Set through
    /// the static instance.
    /// </summary>
    private void OnClick_prevButton(GameObject go)
    {
        Open(m_season - 1);
    }

    private void OnClick_nextButton(GameObject go)
    {
        Open(m_season + 1);
    }

    #endregion System Method

    #region Public Method

    private void Set(int season, ArenaHonorMap arenaHonorMap)
    {
        int currentSeason = ArenaUtil.GetCurrentSeason();

        // Keeps the season between 0 and the current season; for example, with a current season of
        // 5, a request for 7 becomes 5 and -1 becomes 0.
        m_season = Mathf.Clamp(season, 0, currentSeason);

        InfoArena infoArena = infoManager.infoArenaMap[m_season];

        // Only finished seasons, from 1 up to current minus one, are shown; 0, the current season
        // or a missing InfoArena fall to the no-season view.
        if (infoArena && m_season > 0 && m_season < currentSeason)
        {
            System.DateTime startTime = TimeUtil.GetServerDateTime(infoArena.seasonStartTime);
            System.DateTime endTime = TimeUtil.GetServerDateTime(infoArena.seasonEndTime);

            SetLabelText(m_seasonNameLabel, infoArena.name);
            SetLabelText(m_seasonPeriodLabel, FormatScript("ARENA_SEASON_PERIOD", startTime, endTime));
            // With current season 5, season 1 hides prev and season 4 hides next, so navigation
            // stays within 1..4.
            SetActive(m_prevButton, m_season > 1);
            SetActive(m_nextButton, m_season < currentSeason - 1);

            int honorCount = arenaHonorMap.Count;

            SetGridItem(m_itemGrid, m_itemPrefab, arenaHonorMap.Count);

            if (honorCount > 0)
            {
                // Sorted by ascending rank, so grid child i receives the honor holding the i-th
                // best rank.
                ArenaHonor[] array = arenaHonorMap.Values
                                           .OrderBy(data => data.rank)
                                           .ToArray();

                for (int i = 0; i < honorCount; ++i)
                {
                    // A child without an ArenaHallOfFameItem is skipped, leaving its honor unshown
                    // rather than throwing.
                    Transform t = m_itemGrid.transform.GetChild(i);

                    if (!t)
                    {
                        continue;
                    }

                    ArenaHallOfFameItem item = t.GetComponent<ArenaHallOfFameItem>();

                    if (!item)
                    {
                        continue;
                    }

                    ArenaHonor data = array[i];

                    item.Set(data);

                    SetActive(item, true);
                }

                // Scrolls the panel back to its start so that a new season's list is not shown at
                // the previous scroll offset.
                m_itemPanel.ResetPosition();

                SetActive(m_noData, false);
            }
            else
            {
                SetActive(m_noData, true);
            }

            SetActive(m_itemGrid, true);
        }
        else
        {
            SetActive(m_itemGrid, false);
            SetActive(m_noSeason, true);
        }
    }

    #endregion Public Method
}
