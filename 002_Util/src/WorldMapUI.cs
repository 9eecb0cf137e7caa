/*
 * Runs a horizontally scrolling world map in which world n is centred when the m_missionWorld
 * container sits at x = -(n - 1) * WIDTH. Only three MissionWorldItem instances exist at a time,
 * for the previous, current and next world, and ShowMap recycles them as the centre changes. Arrow
 * clicks set a target order, and Update drives MoveMaps each frame until the container lands on
 * that target. The ShowWorld overloads rebuild the pool around a chosen world and difficulty. The
 * two-mission overload also sets flags that OnOpened reads to chain into the next mission, area or
 * world.
 */
using UnityEngine;
using System;
using Info;
using System.Linq;
using Util;

public class WorldMapUI : BaseBehaviour {
    /// <summary>
    /// Distance between neighbouring worlds; positions, arrow limits and the centre index in
    /// MoveMaps all scale by it.
    /// </summary>
    private const float WIDTH = 1249.0f;
    
    [SerializeField]
    private GameObject m_leftArrowBtn;
    [SerializeField]
    private TweenPosition m_leftArrowTween;
    [SerializeField]
    private GameObject m_rightArrowBtn;
    [SerializeField]
    private TweenPosition m_rightArrowTween;

    [SerializeField]
    GameObject m_easyBtn;
    [SerializeField]
    GameObject m_easySelectObj;
    [SerializeField]
    GameObject m_normalBtn;
    [SerializeField]
    GameObject m_normalSelectObj;
    [SerializeField]
    GameObject m_hardBtn;
    [SerializeField]
    GameObject m_hardSelectObj;

    [SerializeField]
    private GameObject m_cover;

    [SerializeField]
    GameObject m_missionWorld;
    /// <summary>
    /// A null m_currMissionWorld means no pool exists yet, so ShowMap calls InitMap.
    /// </summary>
    private MissionWorldItem m_prevMissionWorld;
    private MissionWorldItem m_currMissionWorld;
    private MissionWorldItem m_nextMissionWorld;
    private MissionWorldItem m_newMissionWorld;

    private int m_currCenterOrder;
    /// <summary>
    /// The target order is always clamped to 1..world count; m_fromOrder and m_fromPositionX record
    /// where the current scroll began.
    /// </summary>
    private int m_targetOrder;
    private int m_fromOrder;
    private float m_fromPositionX;
    private bool m_isPlaying = false;
    /// <summary>
    /// Speed is in units per second. m_decreaseStartSpeed holds the speed at which easing began,
    /// and 0 means easing has not started.
    /// </summary>
    private float m_speed;
    private float m_additionalSpeed;
    private float m_decreaseStartSpeed;

    private Util.MissionUtil.Difficulty m_currDifficulty = Util.MissionUtil.Difficulty.Easy;
    /// <summary>
    /// These cache the MissionUtil.CanPlay results so SetDiffBtnClickable never re-enables a
    /// difficulty that cannot be played.
    /// </summary>
    private bool m_easy;
    private bool m_normal;
    private bool m_hard;

    /// <summary>
    /// While true, further arrow clicks still raise m_additionalSpeed; SetSpeed clears it once the
    /// scroll has covered more than one WIDTH.
    /// </summary>
    private bool m_canPreClick = true;

    private InfoMissionArea2 m_nextIma;
    /// <summary>
    /// Set only by ShowWorldWithAni. It makes InitMap play the open or clear animation and lock the
    /// buttons, and it stops OnOpened from ending the tutorial pause.
    /// </summary>
    private bool m_showAni;

    private InfoMission2 m_nextIm;
    /// <summary>
    /// ShowWorld(prevIm, nextIm, difficulty) sets exactly one of these; OnOpened consumes it to
    /// continue into m_nextIm.
    /// </summary>
    private bool m_moveToNextMission = false;
    private bool m_moveToNextArea = false;
    private bool m_moveToNextWorld = false;

	#region パブリックメソッド

    private void Awake() {
        AddOnClick(m_leftArrowBtn, OnClickArrow);
        AddOnClick(m_rightArrowBtn, OnClickArrow);

        AddOnClick(m_easyBtn, OnClickDifficulty);
        AddOnClick(m_normalBtn, OnClickDifficulty);
        AddOnClick(m_hardBtn, OnClickDifficulty);

        // The UI is shown one frame after FriendUtil.UpdateRecommandFDataMap calls back, not
        // straight away.
        Util.FriendUtil.UpdateRecommandFDataMap(()=>{
            SetTimeoutFrame(1, uiManager.ShowUI);
        });
    }

    private void OnClickArrow(GameObject go) {
        SetDiffBtnClickable(false);

        if(go == m_leftArrowBtn) {
            m_targetOrder -= 1;
        }else{
            m_targetOrder += 1;
        }
        // Example with 5 worlds: pressing right at order 5 gives 6, which clamps back to 5, so
        // MoveMaps finds the map already in place and stops.
        m_targetOrder = Mathf.Clamp(m_targetOrder, 1, infoManager.infoMissionWorldMap.Count);

        // A click during a scroll only moves the target; start position, speed and flags are reset
        // only when a new scroll begins.
        if(!m_isPlaying) {
            m_fromOrder = m_currMissionWorld.imw.sort;

            m_canPreClick = true;

            m_fromPositionX = m_missionWorld.transform.localPosition.x;
            m_speed = 1500.0f;
            m_additionalSpeed = 0;
            m_decreaseStartSpeed = 0;
            m_isPlaying = true;
        }
    }

    void Update() {
        if (m_isPlaying) {
            MoveMaps();
        }
    }

    void OnClickDifficulty(GameObject go) {
        Util.MissionUtil.Difficulty difficulty = Util.MissionUtil.Difficulty.Easy;
        if(go == m_easyBtn) {
            difficulty = Util.MissionUtil.Difficulty.Easy;
        }else if(go == m_normalBtn) {
            difficulty = Util.MissionUtil.Difficulty.Normal;
        }else if(go == m_hardBtn) {
            difficulty = Util.MissionUtil.Difficulty.Hard;
        }

        // Choosing the current difficulty does nothing. Otherwise the switch happens under cloud
        // cover: all three pooled items change after the 0.38333333 s cloud-in, then the cloud
        // clears over 0.75 s and the cover is removed.
        if (difficulty != m_currDifficulty) {
            uiManager.coverUI.TurnOnCover();
            uiManager.coverUI.PlayCloud(0.38333333f, true);
            SetTimeout(0.38333333f, ()=>{
                m_currDifficulty = difficulty;

                SetDifficultySelect();

                m_currMissionWorld.SetDifficulty(m_currDifficulty);
                m_prevMissionWorld.SetDifficulty(m_currDifficulty);
                m_nextMissionWorld.SetDifficulty(m_currDifficulty);

                uiManager.coverUI.PlayCloud(0.75f, false);
                SetTimeout(0.75f, uiManager.coverUI.TurnOffCover);
            });
        }
    }

    public void ShowWorldWithAni() {
        m_showAni = true;

        int worldOrder = 0;
        Util.MissionUtil.Difficulty difficulty = Util.MissionUtil.Difficulty.Easy;
        MissionUtil.GetLastPlayableMissionWorld(out worldOrder, out difficulty);

        m_nextIma = MissionUtil.GetLastPlayableMissionArea(infoManager.infoMissionWorldMap[worldOrder], difficulty);

        ShowWorld(worldOrder, difficulty);

        // Stores the chosen world and difficulty in PlayerPrefs under keys suffixed with
        // dataManager.GetUSN(), so each value is kept per that id.
        PlayerPrefs.SetInt("LPMW_ORDER_" + dataManager.GetUSN().ToString(), worldOrder);
        PlayerPrefs.SetInt("LPMW_DIFFICULTY_" + dataManager.GetUSN().ToString(), (int)difficulty);
    }

    public void ShowWorld() {
        m_showAni = false;

        int worldOrder = 0;
        Util.MissionUtil.Difficulty difficulty = Util.MissionUtil.Difficulty.Easy;
        Util.MissionUtil.GetLastPlayedMissionWorld(out worldOrder, out difficulty);

        ShowWorld(worldOrder, difficulty);
    }

    public void ShowWorld(InfoMission2 im, Util.MissionUtil.Difficulty difficulty, bool showList = true, bool showParty = false) {
        m_showAni = false;

        InfoMissionArea2 ima = infoManager.infoMissionArea2Map.CastValues().FirstOrDefault(info => info.imasn == im.imasn);

        ShowWorld(ima.imwsn, difficulty);
        if(showList){
            m_currMissionWorld.ShowList(ima, im, showParty);
        }
    }

    public void ShowWorld(InfoMission2 prevIm, InfoMission2 nextIm, Util.MissionUtil.Difficulty difficulty) {
        m_moveToNextMission = false;
        m_moveToNextArea = false;
        m_moveToNextWorld = false;

        m_cover.SetActive(true);

        m_nextIm = nextIm;

        m_showAni = false;

        InfoMissionArea2 ima = infoManager.infoMissionArea2Map.CastValues().FirstOrDefault(info => info.imasn == prevIm.imasn);

        ShowWorld(ima.imwsn, difficulty);
        m_currMissionWorld.ShowList(ima, prevIm);

        // If prevIm ends its area and that area is not the world's last, the next area follows. If
        // it is the last area, the next world follows. Otherwise the next mission in the same area
        // follows.
        if(MissionUtil.IsLastMissionInArea(prevIm, difficulty)) {
            if(MissionUtil.GetLastInfoMissionArea(infoManager.infoMissionWorldMap[ima.imwsn]) != ima) {
                m_moveToNextArea = true;
            }else{
                m_moveToNextWorld = true;
            }
        }else{
            m_moveToNextMission = true;
        }
    }

    private void ShowWorld(int order, Util.MissionUtil.Difficulty difficulty) {
        m_currDifficulty = difficulty;
        SetDifficultyBtns();
        SetDifficultySelect();

        // Snaps the container straight to the world with no scroll; for example, order 3 gives x =
        // -2 * 1249 = -2498.
        m_missionWorld.transform.localPosition = new Vector3(-(order - 1) * WIDTH, m_missionWorld.transform.localPosition.y, m_missionWorld.transform.localPosition.z);
        if (m_currMissionWorld != null) {
            Destroy(m_prevMissionWorld.gameObject);
            Destroy(m_currMissionWorld.gameObject);
            Destroy(m_nextMissionWorld.gameObject);
            m_currMissionWorld = null;
        }
        ShowMap(order);

        m_targetOrder = order;
        SetArrowBtns();
    }

    private void SetArrowBtns() {
        // Left shows unless at world 1 (x = 0). Right shows until x reaches -(count - 1) * WIDTH,
        // for example -4996 with 5 worlds.
        m_leftArrowBtn.SetActive(m_missionWorld.transform.localPosition.x < 0);
        m_rightArrowBtn.SetActive(m_missionWorld.transform.localPosition.x > (infoManager.infoMissionWorldMap.Count - 1) * WIDTH * -1);
    }

    private void SetDifficultyBtns() {
        m_easy = MissionUtil.CanPlay(Util.MissionUtil.Difficulty.Easy);
        m_normal = MissionUtil.CanPlay(Util.MissionUtil.Difficulty.Normal);
        m_hard = MissionUtil.CanPlay(Util.MissionUtil.Difficulty.Hard);

        m_easyBtn.GetComponent<UIButton>().isEnabled = m_easy;
        m_normalBtn.GetComponent<UIButton>().isEnabled = m_normal;
        m_hardBtn.GetComponent<UIButton>().isEnabled = m_hard;
    }
	
    private void SetDifficultySelect(){
        m_easySelectObj.SetActive(m_currDifficulty == Util.MissionUtil.Difficulty.Easy);
        m_normalSelectObj.SetActive(m_currDifficulty == Util.MissionUtil.Difficulty.Normal);
        m_hardSelectObj.SetActive(m_currDifficulty == Util.MissionUtil.Difficulty.Hard);
    }

    private void SetDiffBtnClickable(bool isClickable) {
        m_easyBtn.GetComponent<BoxCollider>().enabled = (isClickable && m_easy);
        m_normalBtn.GetComponent<BoxCollider>().enabled = (isClickable && m_normal);
        m_hardBtn.GetComponent<BoxCollider>().enabled = (isClickable && m_hard);
    }

    private void SetArrowBtnClickable(bool isClickable) {
        m_leftArrowBtn.GetComponent<BoxCollider>().enabled = isClickable;
        m_rightArrowBtn.GetComponent<BoxCollider>().enabled = isClickable;
    }

    private void MoveMaps() {
        float target = -(m_targetOrder - 1) * WIDTH;
        float dir = 0;

        SetArrowBtns();

        // Exact equality is reachable because any overshoot is snapped onto the target at the end
        // of each step.
        if (target == m_missionWorld.transform.localPosition.x) {
            m_isPlaying = false;

            SetDiffBtnClickable(true);
            return;
        }
        // A dir of 1 moves the container right, toward lower world orders; -1 moves it toward
        // higher ones.
        if (target > m_missionWorld.transform.localPosition.x) {
            dir = 1.0f;
        } else {
            dir = -1.0f;
        }

        // Picks the world being entered. At x = -1500, floor(1500 / 1249) + 1 = 2 when heading
        // toward lower orders, and 3 when heading toward higher ones.
        ShowMap(Mathf.FloorToInt(-m_missionWorld.transform.localPosition.x / WIDTH) + 1 + (dir == 1 ? 0 : 1));

        SetSpeed(target);

        m_missionWorld.transform.localPosition += new Vector3(dir * m_speed * Time.deltaTime, 0, 0);
        if(dir > 0 && m_missionWorld.transform.localPosition.x > target || dir < 0 && m_missionWorld.transform.localPosition.x < target) {
            m_missionWorld.transform.localPosition = new Vector3(target, m_missionWorld.transform.localPosition.y, m_missionWorld.transform.localPosition.z);
        }
    }

    private void SetSpeed(float targetPositionX) {
        float currPosX = m_missionWorld.transform.localPosition.x;

        // After the map travels more than one WIDTH from where the scroll started, extra clicks no
        // longer raise the speed.
        if(Mathf.Abs(m_fromPositionX - currPosX) > WIDTH) {
            m_canPreClick = false;
        }

        if(m_canPreClick) {
            // Cruise speed is 1500 plus 1000 per world of distance from the start, with the extra
            // capped at 5000; three worlds away gives 4500.
            m_additionalSpeed = Mathf.Clamp(Mathf.Abs(m_targetOrder - m_fromOrder) * 1000.0f, 0.0f, 5000.0f);
        }

        // Within 312.25 (a quarter of WIDTH) of the target, speed falls linearly from the speed at
        // entry: speed = start * distance / 312.25, floored at 500. For example, a start of 2500
        // at distance 156.125 gives 1250.
        if(Mathf.Abs(targetPositionX - currPosX) < 312.25f) {
            if(m_decreaseStartSpeed == 0) {
                m_decreaseStartSpeed = m_speed;
            }

            m_speed = m_decreaseStartSpeed - (m_decreaseStartSpeed / 312.25f * (312.25f - Mathf.Abs(targetPositionX - currPosX)));
            m_speed = Mathf.Clamp(m_speed, 500.0f, 10000.0f);
        }else if(m_speed < 1500 + m_additionalSpeed) {
            m_decreaseStartSpeed = 0;
            m_speed += 100.0f;
        }else if(m_speed > 1500 + m_additionalSpeed) {
            m_decreaseStartSpeed = 0;
            m_speed -= 100.0f;
        }
    }
    #endregion

    #region プライベートメソッド

    private void ShowMap(int centerOrder) {
        if (m_currMissionWorld == null) {
            InitMap(centerOrder);
            return;
        }
        // Each shift moves the pool by one slot, so centerOrder is expected to be one away from
        // the current item's sort.
        if (centerOrder > m_currMissionWorld.imw.sort) {
            ShiftMapRight(centerOrder);
        } else if (centerOrder < m_currMissionWorld.imw.sort) {
            ShiftMapLeft(centerOrder);
        }
    }

    private void InitMap(int order) {
        // The current item is built first so the animation choice applies to it. Prev and next are
        // built for order - 1 and order + 1 even at the first or last world.
        m_currMissionWorld = PrefabManager.LoadPrefab(m_missionWorld, PrefabManager.Prefab.Mission_MissionWorldItem).GetComponent<MissionWorldItem>();
        m_currMissionWorld.InitMissionWorld(gameObject);
        m_currMissionWorld.ShowMissionWorld(order, m_currDifficulty);

        // Buttons stay disabled until EndAni is called. An m_nextIma with sort 1 plays the
        // world-opening animation; any other value, null included, takes the area-clear branch.
        if(m_showAni) {
            SetDiffBtnClickable(false);
            SetArrowBtnClickable(false);

            if(m_nextIma != null && m_nextIma.sort == 1) {
                m_currMissionWorld.SetOpenMissionWorldAni(m_nextIma);
            } else {
                m_currMissionWorld.SetMissionAreaClearAni(m_nextIma);
            }
        } else {
            m_currMissionWorld.ShowMissionAreaItem();
        }

        m_prevMissionWorld = PrefabManager.LoadPrefab(m_missionWorld, PrefabManager.Prefab.Mission_MissionWorldItem).GetComponent<MissionWorldItem>();
        m_prevMissionWorld.InitMissionWorld(gameObject);
        m_prevMissionWorld.ShowMissionWorld(order - 1, m_currDifficulty);
        m_prevMissionWorld.ShowMissionAreaItem();

        m_nextMissionWorld = PrefabManager.LoadPrefab(m_missionWorld, PrefabManager.Prefab.Mission_MissionWorldItem).GetComponent<MissionWorldItem>();
        m_nextMissionWorld.InitMissionWorld(gameObject);
        m_nextMissionWorld.ShowMissionWorld(order + 1, m_currDifficulty);
        m_nextMissionWorld.ShowMissionAreaItem();

        SetMapName(order);
    }

    private void ShiftMapRight(int order) {
        //古いPrevをNextとして使いまわす
        var temp = m_prevMissionWorld;

        m_prevMissionWorld = m_currMissionWorld;
        m_currMissionWorld = m_nextMissionWorld;
        m_nextMissionWorld = temp;

        m_nextMissionWorld.ShowMissionWorld(order + 1, m_currDifficulty);
        m_nextMissionWorld.ShowMissionAreaItem();

        SetMapName(order);
    }

    private void ShiftMapLeft(int order) {
        //古いNextをPrevとして使いまわす
        var temp = m_nextMissionWorld;

        m_nextMissionWorld = m_currMissionWorld;
        m_currMissionWorld = m_prevMissionWorld;
        m_prevMissionWorld = temp;

        m_prevMissionWorld.ShowMissionWorld(order - 1, m_currDifficulty);
        m_prevMissionWorld.ShowMissionAreaItem();

        SetMapName(order);
    }

    private void SetMapName(int order) {
        // Names are zero-padded to two digits; order 3 gives 02, 03 and 04.MissionWorldItem.
        m_prevMissionWorld.gameObject.name = (order - 1).ToString("D2") + ".MissionWorldItem";
        m_currMissionWorld.gameObject.name = order.ToString("D2") + ".MissionWorldItem";
        m_nextMissionWorld.gameObject.name = (order + 1).ToString("D2") + ".MissionWorldItem";
    }

    public void HideArrow(bool hideArrow) {
        m_rightArrowTween.Play(hideArrow);
        m_leftArrowTween.Play(hideArrow);
    }

    /// <summary>
    /// Called when the map opens. It starts the current item's animation, then continues the chain
    /// set up by ShowWorld(prevIm, nextIm, difficulty) if a mission list popup is open.
    /// </summary>
    void OnOpened() {
        Debug.Log("onopen worldMap");
        m_currMissionWorld.StartAni();

        if(!m_showAni) {
            tutorialManager.TutorialEndPause(TutorialManager.State.Step2);
        }

        MissionListPopup mlp = popupManager.popupPanel.GetComponentInChildren<MissionListPopup>();
        Debug.Log("onopen worldMap 1");
        if(mlp != null) {
            Debug.Log("onopen worldMap 2");
            // Each flag is cleared at once rather than inside the timeouts, so the chain runs only
            // once. m_cover drops only when a MissionListItem matching m_nextIm is found and
            // entered.
            if(m_moveToNextMission) {
                Debug.Log("onopen worldMap 3");
                mlp.SetSpringPosition(m_nextIm);
                SetTimeout(0.5f, () => {
                    foreach(MissionListItem mli in mlp.missionListPanel.GetComponentsInChildren<MissionListItem>()) {
                        if(mli.im == m_nextIm) {
                            mli.OnClickEnter(mli.gameObject);
                            m_cover.SetActive(false);
                            break;
                        }
                    }
                });
                m_moveToNextMission = false;
            }else if(m_moveToNextArea) {
                Debug.Log("onopen worldMap 4");
                mlp.OnClickClose(mlp.gameObject);
                SetTimeout(0.2f, () => {
                    m_currMissionWorld.ShowList(MissionUtil.GetInfoMissionAreaByInfoSN(m_nextIm.imasn), m_nextIm);
                });
                SetTimeout(0.6f, () => {
                    foreach(MissionListItem mli in popupManager.popupPanel.GetComponentsInChildren<MissionListItem>()) {
                        if(mli.im == m_nextIm) {
                            mli.OnClickEnter(mli.gameObject);
                            m_cover.SetActive(false);
                            break;
                        }
                    }
                });
                m_moveToNextArea = false;
            }else if(m_moveToNextWorld) {
                Debug.Log("onopen worldMap 5");
                mlp.OnClickClose(mlp.gameObject);
                SetTimeout(0.1f, () => {
                    OnClickArrow(m_rightArrowBtn);
                });
                SetTimeout(0.4f, () => {
                    m_currMissionWorld.ShowList(MissionUtil.GetInfoMissionAreaByInfoSN(m_nextIm.imasn), m_nextIm);
                });
                SetTimeout(0.7f, () => {
                    foreach(MissionListItem mli in popupManager.popupPanel.GetComponentsInChildren<MissionListItem>()) {
                        if(mli.im == m_nextIm) {
                            mli.OnClickEnter(mli.gameObject);
                            m_cover.SetActive(false);
                            break;
                        }
                    }
                });
                m_moveToNextWorld = false;
            }else{
                Debug.Log("onopen worldMap 6");
                m_cover.SetActive(false);
            }
        }else{
            Debug.Log("onopen worldMap 7");
            m_cover.SetActive(false);
        }
    }

    /// <summary>
    /// Undoes the button lock that InitMap applies when m_showAni is set, re-enabling both button
    /// sets.
    /// </summary>
    public void EndAni() {
        SetDiffBtnClickable(true);
        SetArrowBtnClickable(true);
    }

    


    void TutorialMission() {
    }
    #endregion
}
