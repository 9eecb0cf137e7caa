/*
 * Popup that lists one area's missions as a horizontal row that snaps to card positions. ShowUI
 * must follow Awake. It stores the area, difficulty and parent, picks a random tip, builds the
 * item list for the scroll panel, and a frame later moves to a chosen or furthest-progressed card,
 * optionally opening its party popup. Each drag ends in SetSpringPosition, which picks a target
 * card from direction and momentum and springs there. Closing tweens out and destroys the popup
 * after the background tween finishes.
 */
using Info;
using System.Collections.Generic;
using UnityEngine;
using Util;

public class MissionListPopup : PopupObject
{
    [SerializeField]
    ScrollPanelControl m_missionListPanel;

    [SerializeField]
    UIScrollBar m_scrollBar;

    [SerializeField]
    GameObject m_listPanelParent;

    [SerializeField]
    TweenAlpha m_background;
    [SerializeField]
    TweenPosition m_tipTween;
    [SerializeField]
    UILabel m_tipLabel;


    /// <summary>
    /// Index i here matches on-screen card i, which SetSpringPosition(im) relies on.
    /// </summary>
    List<ListPanelItemDetail> m_missionList = new List<ListPanelItemDetail>();

    MissionUtil.Difficulty m_difficulty = MissionUtil.Difficulty.Easy;

    InfoMissionArea2 m_ima;

    int m_imsnToShowFirst = -1;

    GameObject m_parent;

    /// <summary>
    /// The number of cards shown, used to clamp the snap target. A value of 0 disables snapping.
    /// </summary>
    int m_itemCnt = 0;

    Vector3 m_oldPosition;

    //------------------------------------------------------------------------------------------------------------------
    public ScrollPanelControl missionListPanel { get { return m_missionListPanel; } }
    public MissionUtil.Difficulty difficulty { get { return m_difficulty; } }

    void Awake()
    {
        AddOnClick(gameObject, OnClickClose);

        // One frame later, the clip width is set to the screen width taken from uiManager's
        // corners; the other clip values are kept.
        SetTimeoutFrame(1, delegate()
        {
            m_missionListPanel.uiPanel.clipRange = new Vector4(m_missionListPanel.uiPanel.clipRange.x, m_missionListPanel.uiPanel.clipRange.y, uiManager.topRight.localPosition.x - uiManager.bottomLeft.localPosition.x, m_missionListPanel.uiPanel.clipRange.w);
        }
        );

        // The finish handler is installed at each drag start and cleared when snapping runs, so
        // snapping happens once per drag. m_oldPosition records the start position for the
        // direction test.
        m_missionListPanel.GetComponent<UIDraggablePanel>().onDragStart = delegate()
        {
            if (m_missionListPanel.GetComponent<UIDraggablePanel>().onDragFinished == null)
            {
                m_missionListPanel.GetComponent<UIDraggablePanel>().onDragFinished = SetSpringPosition;
            }

            m_oldPosition = m_missionListPanel.transform.localPosition;
        };

        m_background.GetComponent<UISprite>().alpha = 0f;

        ShowPopup(2);
    }

    void SetSpringPosition()
    {
        // With no cards there is nothing to snap to.
        if (m_itemCnt <= 0)
            return;

        m_missionListPanel.GetComponent<UIDraggablePanel>().onDragFinished = null;

        Vector3 localPos = m_missionListPanel.transform.localPosition;

        // True when the panel's x grew during the drag, which moves toward lower card indices,
        // because card i sits at x = −cellWidth·i.
        bool isLeftMove = m_oldPosition.x - localPos.x < 0;
        bool isShortShake = Mathf.Abs(m_missionListPanel.GetComponent<UIDraggablePanel>().currentMomentum.x) > 0.15f;

        float defaultWeight = 0f;

        if (isLeftMove)
        {
            defaultWeight = isShortShake ? 1f : 0.875f;
        }
        else if (false == isLeftMove)
        {
            defaultWeight = isShortShake ? 0f : 0.125f;
        }

        int weight1 = isShortShake ? Mathf.RoundToInt(Mathf.Abs(m_missionListPanel.GetComponent<UIDraggablePanel>().currentMomentum.x) * 10) : 1;
        int weight2 = isShortShake ? 1 - Mathf.RoundToInt(Mathf.Abs(m_missionListPanel.GetComponent<UIDraggablePanel>().currentMomentum.x) * 10) : 0;

        // target = floor(−x/w) plus weight1 if the remainder exceeds w·defaultWeight, otherwise
        // weight2. For a slow drag with w=200 and x=−450: base 2, remainder 50. When isLeftMove,
        // the threshold is 175, so 2 + 0 = 2. Otherwise the threshold is 25, so 2 + 1 = 3. Fast
        // momentum 0.2 gives weight1 = 2 and weight2 = −1.
        int target = Mathf.FloorToInt(-m_missionListPanel.transform.localPosition.x / m_missionListPanel.uiGrid.cellWidth) + ((-m_missionListPanel.transform.localPosition.x % m_missionListPanel.uiGrid.cellWidth > m_missionListPanel.uiGrid.cellWidth * defaultWeight) ? weight1 : weight2);

        // The result is clamped to valid card indices 0 to m_itemCnt−1.
        target = Mathf.Clamp(target, 0, m_itemCnt - 1);

        SetSpringPosition(-m_missionListPanel.uiGrid.cellWidth * target);
    }

    void SetSpringPosition(float posX)
    {
        m_missionListPanel.GetComponent<SpringPanel>().target = new Vector3(posX, m_missionListPanel.transform.localPosition.y, m_missionListPanel.transform.localPosition.z);
        m_missionListPanel.GetComponent<SpringPanel>().enabled = true;

        // After the spring finishes, the next frame checks whether the panel reached the target
        // and re-enables the spring if it did not.
        m_missionListPanel.GetComponent<SpringPanel>().onFinished = delegate()
        {
            SetTimeoutFrame(1, delegate()
            {
                if (m_missionListPanel.transform.localPosition != m_missionListPanel.GetComponent<SpringPanel>().target)
                {
                    m_missionListPanel.GetComponent<SpringPanel>().enabled = true;
                }
            }
            );
        };
    }

    public void SetSpringPosition(InfoMission2 im)
    {
        if (null == im)
            return;

        for (int i = 0; i < m_missionList.Count; i++)
        {
            // Cards are matched by reference. No match leaves the panel where it is.
            if ((m_missionList[i] as MissionItemDetail).infoMission == im)
            {
                SetSpringPosition(-m_missionListPanel.uiGrid.cellWidth * i);
                return;
            }
        }
    }

    public void OnClickClose(GameObject go)
    {
        // Disabling the collider makes closing happen once; CloseByShortcutKey checks the same
        // collider.
        go.GetComponent<BoxCollider>().enabled = false;

        m_background.Play(false);
        ShowList(false);

        // Waits for the background fade, then restores the world map arrow and destroys the popup.
        SetTimeout(m_background.duration, delegate()
        {
            m_parent.GetComponent<WorldMapUI>().HideArrow(false);

            popupManager.DestroyPopup(gameObject);
        }
        );
    }

    public override void CloseByShortcutKey()
    {
        if (gameObject.GetComponent<BoxCollider>().enabled)
            OnClickClose(gameObject);
    }

    void OnOpened()
    {
    }

    public void ShowUI(InfoMissionArea2 ima, MissionUtil.Difficulty difficulty, int imsnToShowFirst, bool openFast, bool showParty, GameObject parent)
    {
        m_ima = ima;

        // A null area returns before anything is set up, so no list is built.
        if (null == m_ima)
            return;

        m_difficulty = difficulty;

        m_parent = parent;

        SetupTip();

        m_background.Play(true);
        m_imsnToShowFirst = imsnToShowFirst;

        ShowMissionList(showParty);
    }

    void SetupTip()
    {
        List<InfoTip> tipList = new List<InfoTip>();

        foreach (InfoTip it in infoManager.infoTipMap.Values)
        {
            if (it.mission)
            {
                tipList.Add(it);
            }
        }

        if (tipList.Count == 0)
        {
            m_tipLabel.text = string.Empty;
        }
        else
        {
            // A random mission tip, with newlines replaced by spaces so it fits on one line.
            m_tipLabel.text = tipList[Random.Range(0, tipList.Count)].tipText.Replace("\n", " ");
        }
    }

    void ShowMissionList(bool showParty)
    {
        m_missionListPanel.SetParent(gameObject);

        int index = 0;
        int progressIndex = 0;
        int firstShowIndex = 0;

        // Missions are read from keys 1 to Count. Null entries and those that reached their play
        // limit are skipped, so index counts only shown cards.
        for (int i = 1; i <= infoManager.infoMission2Map[m_ima.imwsn][m_ima.sort].Count; i++)
        {
            InfoMission2 im = infoManager.infoMission2Map[m_ima.imwsn][m_ima.sort][i];

            if (null == im)
                continue;

            if(MissionUtil.PlayedMaxPlayCnt(im, m_difficulty))
                continue;

            // The pre-increment makes orders 1-based.
            m_missionList.Add(new MissionItemDetail(im, ++index));

            // Matched against the mission's sort value, not its id, and this stores the card's
            // position plus one so zero means no match.
            if (im.sort == m_imsnToShowFirst)
            {
                firstShowIndex = index;
            }

            // Counts listed missions with a nonzero play count for the current difficulty. For
            // example, with the first two of three played, progressIndex 2 selects the third card.
            if (dataManager.myMissionMap.ContainsKey(im.imsn) &&
                ((m_difficulty == MissionUtil.Difficulty.Easy && dataManager.myMissionMap[im.imsn].cnt1 > 0) ||
                (m_difficulty == MissionUtil.Difficulty.Normal && dataManager.myMissionMap[im.imsn].cnt2 > 0) ||
                (m_difficulty == MissionUtil.Difficulty.Hard && dataManager.myMissionMap[im.imsn].cnt3 > 0)))
            {
                progressIndex++;
            }
        }

        m_itemCnt = index;

        m_missionListPanel.ShowPanel(PrefabManager.Prefab.Mission_MissionListItem, m_missionList, 1, new List<ListPanelItemDetail>(), 0f, 0f, ScrollPanelControl.ScrollBarPosition.Stay);

        // Deferred one frame so ShowPanel's items exist before the list is positioned.
        SetTimeoutFrame(1, delegate()
        {
            if (firstShowIndex > 0)
            {
                progressIndex = firstShowIndex - 1;
            }

            // When every listed mission is played, progressIndex equals index and is stepped back
            // to the last card.
            if (progressIndex >= index)
            {
                progressIndex--;
            }

            // The panel moves by −w·progressIndex and the clip offset by +w·progressIndex, so the
            // visible window stays fixed on screen while the content shifts.
            m_missionListPanel.transform.localPosition = new Vector3(m_missionListPanel.uiGrid.cellWidth * -1f * progressIndex, m_missionListPanel.transform.localPosition.y, m_missionListPanel.transform.localPosition.z);
            m_missionListPanel.uiPanel.clipRange = new Vector4(m_missionListPanel.uiGrid.cellWidth * progressIndex, m_missionListPanel.uiPanel.clipRange.y, m_missionListPanel.uiPanel.clipRange.z, m_missionListPanel.uiPanel.clipRange.w);

            if (showParty)
            {
                // One further frame passes before the selected card opens its party popup.
                SetTimeoutFrame(1, delegate()
                {

                    m_missionListPanel.GetListItem(progressIndex).GetComponent<MissionListItem>().ShowParty();

                });
            }
        });

        ShowList(true);
    }

    void ShowList(bool show)
    {
        m_listPanelParent.GetComponent<TweenPosition>().Play(show);
        m_tipTween.Play(show);

        if (show)
        {
            TweenAlphaChildrenFrom(m_listPanelParent, 0.2f, 0f, UITweener.Method.Linear, true);

            // Half a second after showing, the tutorial pause for steps 0_1 and 0_2 is ended.
            SetTimeout<bool>(0.5f,
                delegate()
                {
                    return tutorialManager.TutorialEndPause(TutorialManager.State.Step0_1, TutorialManager.State.Step0_2);
                }
            );

        }
        else
            TweenAlphaChildren(m_listPanelParent, 0.3f, 0f, UITweener.Method.Linear, true);
    }
}
