/*
 * Runs a step-by-step tutorial as a singleton component that is created on first access. At
 * startup it builds a list of save points for the player's current step. For step 0 it replays the
 * scripted opening from the saved level; for later steps it resumes only if that step's start
 * condition (a hero unlock or a cleared mission) already holds. While the state is not Finish,
 * Update reads the battle turn and, once the finished flag is set and pause is cleared, shows the
 * next tutorial row whose battleTurn matches. Progress goes to the server through save-level,
 * save-step and complete requests, and their callbacks update dataManager.myTutorial. Other
 * screens drive the flow through the public check, pause and screen methods, which share m_pause,
 * m_finished, m_currITSN and the popup reference.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// 일반 튜토리얼 순서
/// STEP0_1. 기본시작 - 
/// STEP0_2. 배틀 종료 보상 획득 후 

/// STEP1. 배틀 종류 버튼 설명 (시작 - GERARD_IHSN == 캐릭터 해금 조건)
/// STEP2. 월드맵 설명 (시작 - 배틀씬 진입)
/// STEP3. 파티 설정
/// STEP4. 스킬카드 합성 설명
/// STEP5. 카드 합성 레시피, 부스팅
/// STEP?. 튜토리얼 종료
/// 
/// method :
/// StartTutorial() -	튜토리얼 단계가 저장되어 있는것부터 시작
/// </summary>
public class TutorialManager : BaseBehaviour
{
    /// <summary>
    /// These values are only compared for equality in this file, so their numbers carry no ordering
    /// here.
    /// </summary>
    public enum State
    {
        None            = 100,  // 생성 직전
        Finish          = 101, // 튜토리얼 끝  
        FirstBattle     = 10,   // 시작하자 마자 싸울때
        Step0_1         = 11,   // 시작하자 마자 ~ 보상창까지(끝) - 강제로 싸움, 끝나면 팝업
        MissionBattle1  = 12,   // 스토리 전투 첫 튜토리얼 전투(정화)
        Step0_2         = 13,  // 보상창 팝업 부터
        Step1           = 1,    // 냐하 해금전까지 - 팝업, 해금후 팝업
        Step2           = 2,    // 월드맵 - 월드 맵 누르면 팝업
        Step3           = 3,    // 파티 설정 - 팝업
        Step4           = 4,    // 합성 설명
        Step5           = 5,    // 부스팅 설명
    }

    static TutorialManager s_instance = null;
    /// <summary>
    /// The first access creates a GameObject carrying this component and caches it. s_instance is
    /// assigned only here, so a TutorialManager added any other way is not what this property
    /// returns.
    /// </summary>
    public static TutorialManager instance
    {
        get
        {
            if (s_instance == null)
            {
                GameObject go = new GameObject("TutorialManager", typeof(TutorialManager));
                s_instance = go.GetComponent<TutorialManager>();
            }

            return s_instance;
        }
    }

    [SerializeField]
    State m_currState = State.None;                     //  튜토리얼 진행 상태
    public State currState                              //  튜토리얼 상태
    {
        get { return m_currState; }
        set { m_currState = value; }
    }

    /// <summary>
    /// Holds tutorial info serial numbers for the current step. Index 0 is the step's lowest sn
    /// minus one, followed by each distinct nonzero isStopStep in the order infoTutorialMap.Values
    /// yields them. The index into this list is the "level" sent to and read back from the server.
    /// For example, rows 201 to 206, two of them with isStopStep 203 and one with 205, give [200,
    /// 203, 205], and level 1 means 203.
    /// </summary>
    private List<int> m_savePoint = new List<int>();    //  튜토리얼 세이브 포인트
    [SerializeField]
    private int m_currITSN = 0;                         //  현재 진행중인 튜토리얼 ITSN
    public int currITSN
    {
        get { return m_currITSN; }
    }

    /// <summary>
    /// Mirrors the save point at the server-confirmed level; it is set in StartTutorial and
    /// OnSaveTutorial and zeroed when a step finishes.
    /// </summary>
    private int m_savedITSN = 0;                        //  저장된 튜토리얼의 ITSN
    private int m_savedLevel = 0;                       //  저장된 튜토리얼의 레벨
    [SerializeField]
    private int m_currTurn = 0;                         //  현재 전투 턴
    public int currTurn
    {
        get { return m_currTurn; }
    }

    /// <summary>
    /// Set to false when a popup row is shown; Update advances to the next row only after this is
    /// true again and m_pause is false.
    /// </summary>
    private bool m_finished = true;                     //  현재 튜토리얼의 팝업이 끝났는가?( 튜토리얼 끝나느냐 X)
    public bool finished
    {
        get { return m_finished; }
        set { m_finished = value; }
    }

    /// <summary>
    /// Starts true, so nothing advances until TutorialEndPause clears it; most start methods set it
    /// back to true.
    /// </summary>
    private bool m_pause = true;
    public bool pause
    {
        get { return m_pause; }
    }

    private Info.InfoTutorial m_currTutorial;           //  현재 실행중인 튜토리얼
    public Info.InfoTutorial currTutorial               //  현재 실행중인 튜토리얼
    {
        get { return m_currTutorial; }
    }

    private TutorialPopup m_tutorialPopup;              //  튜토리얼 화면
    public TutorialPopup tutorialPopup
    {
        get { return m_tutorialPopup; }
    }

    /// <summary>
    /// 튜토리얼 시작
    /// 가장 먼저 할것 : SetTutorialSavePoint()
    /// 세이브 포인트 세우기
    /// 저장된 튜토리얼을 바탕으로 길을 찾아감
    /// </summary>
    public bool TutorialStartup()
    {
        //  세이브 포인트 설정
        SetTutorialSavePoint();

        //  튜토리얼 시작
        if (m_currState == State.None)
        {
            // A completed tutorial goes straight to Finish, which stops Update from polling, and
            // the method returns false.
            if (dataManager.myTutorial.is_complete == true)
            {
                m_currState = State.Finish;
                return false;
            }

            // On step 0 the scripted opening replays from the saved level. Any other step resumes
            // only when CheckTutorialStepAtStart finds its start condition already met.
            if (dataManager.myTutorial.step == 0)
            {
                //  맨 처음엔 무조건 0
                StartTutorial();
                return true;
            }
            else
            {
                //  기존 action으로 인해 튜토리얼 끝나야 할 곳에 다다른 경우
                if (CheckTutorialStepAtStart() == true)
                {
                    return true;
                }

                // Only the session state becomes Finish; the stored step is unchanged, so a later
                // battle-end or party check can still start that step.
                m_currState = State.Finish;
                m_pause = true;
                return false;
            }
        }
        // Once the state has left None, calling this again does nothing and returns false.
        return false;
    }

    /// <summary>
    /// This must run before StartTutorial and the Start* methods, because they all index into
    /// m_savePoint; OnSaveStep calls it again after a step advances.
    /// </summary>
    private void SetTutorialSavePoint()
    {
        m_savePoint.Clear();

        int firstITSN = GetFirstITSN();
        m_savePoint.Add(firstITSN);

        var infoList = infoManager.infoTutorialMap.Values.Where(info => (info.step == dataManager.myTutorial.step));

        foreach (Info.InfoTutorial info in infoList)
        {
            // Zero means the row has no stop point, and a repeated value is skipped, so each stop
            // sn gets exactly one index.
            if (info.isStopStep > 0 && !m_savePoint.Contains(info.isStopStep))
            {
                m_savePoint.Add(info.isStopStep);
            }
        }
    }

    /// <summary>
    /// Key into infoHeroMap for the hero whose unlock condition starts step 1 in
    /// CheckTutorialStepAtStart.
    /// </summary>
    private const int GERARD_IHSN = 11;

    int GetFirstITSN()
    {
        int minITSN = 0;

        // The rows are ordered by sn, and the loop keeps only the first one, which is the lowest
        // sn of the current step.
        var infoList = infoManager.infoTutorialMap.Values.Where(info => (info.step == dataManager.myTutorial.step)).OrderBy(info => info.sn);
        foreach (Info.InfoTutorial info in infoList)
        {
            minITSN = info.sn;
            break;
        }

        // Subtracting one places save point 0 just before the first row, so CheckNextStep's
        // m_currITSN + 1 lands on that row; for example, rows starting at 201 give 200. With no
        // rows for the step, this returns -1.
        return minITSN - 1;
    }
    #region  튜토리얼 시작
    private void StartTutorial()
    {
        int idx = 0;
        // The saved level indexes m_savePoint directly, so a level at or beyond the list's count
        // throws.
        m_savedITSN = m_savePoint[dataManager.myTutorial.level];
        m_currITSN = m_savePoint[dataManager.myTutorial.level];
        m_currTutorial = infoManager.infoTutorialMap[m_currITSN];

        // idx post-increments, so this test uses index 0 and each following test uses the next
        // index. The else-if chain reaches index 7, so it needs that many save points unless an
        // earlier branch matches.
        if (m_savedITSN == m_savePoint[idx++]) // 캐릭터 해금
        {
            StartFirstBattle();
        }

        // The popup is created on every path, after the first-battle request has been sent.
        TutorialInitPopup();

        if(m_savedITSN == m_savePoint[idx++])   // 캐릭터 단계에서 0단계 시작
        {
            m_currState = State.Step0_1;
            uiManager.OpenUI(UIManager.State.Main, UIManager.Effect.Cloud);
        }
        else if (m_savedITSN == m_savePoint[idx++]) // 캐릭터 단계에서 1단계 시작
        {
            m_currState = State.Step0_1;
            uiManager.OpenUI(UIManager.State.CharacterMain, UIManager.Effect.Cloud);
        }
        else if (m_savedITSN == m_savePoint[idx++]) // 캐릭터 단계에서 캐릭터 장착
        {
            m_currState = State.Step0_2;
            uiManager.OpenUI(UIManager.State.Main, UIManager.Effect.Cloud);
        }
        else if (m_savedITSN == m_savePoint[idx++]) // 캐릭터 장착
        {
            m_currState = State.Step0_2;
            uiManager.OpenUI(UIManager.State.CharacterMain, UIManager.Effect.Cloud, delegate(GameObject obj)
            {
                // Runs after CharacterMain has opened; if no object with this name exists, nothing
                // is sent.
                GameObject characterMainUI = GameObject.Find("CharacterMainUI");
                if (characterMainUI != null)
                {
                    characterMainUI.SendMessage("TutorialSelectHero2");
                }
            });
        }
        else if (m_savedITSN == m_savePoint[idx++])  // 스킬 카드 장착
        {
            m_currState = State.Step0_2;
            uiManager.OpenUI(UIManager.State.CardComposition, UIManager.Effect.Cloud, delegate(GameObject obj)
            {
                obj.GetComponent<CardCompositionUI>().SetMode(CardCompositionUI.COMP_MODE.CM_GROWTH);                
            });
        }
        else if (m_savedITSN == m_savePoint[idx++])  // 가차
        {
            m_currState = State.Step0_2;
            uiManager.OpenUI(UIManager.State.GachaMain, UIManager.Effect.Cloud);
        }
        else if(m_savedITSN == m_savePoint[idx++])  // 뽑기 성공 연출까지
        {
            m_currState = State.Step0_2;
            uiManager.OpenUI(UIManager.State.GachaMain, UIManager.Effect.Cloud);
        }
    }
    #endregion

    #region 튜토리얼 종료
    #region 일반 튜토리얼
    //  튜토리얼 종료
    private void FinishTutorial(bool isComplete)
    {
        // Pausing first keeps Update from showing rows while the request is in flight.
        m_pause = true;

        // The "Y" or "N" flag is echoed back on the request object, and OnCompleteTutorial
        // branches on it.
        Msg.Tutorial.ReqCompleteTutorial reqData = new Msg.Tutorial.ReqCompleteTutorial(isComplete ? "Y" : "N");
        dataManager.Request<Msg.Tutorial.ReqCompleteTutorial>(reqData, OnCompleteTutorial);
    }

    void OnCompleteTutorial(string serverFile, Msg.Tutorial.ReqCompleteTutorial requestCompleteTutorial, string answerData, string error)
    {
        Msg.Tutorial.AnsCompleteTutorial data = new Msg.Tutorial.AnsCompleteTutorial();
        data.Load(answerData);

        // A positive msgCode means success; any other value only shows the server's message, and
        // local state is left unchanged.
        if (data.msgCode > 0)
        {
            // The tutorial is marked complete locally for both flag values, before the flag is
            // checked.
            dataManager.myTutorial.is_complete = true;
            Util.MailUtil.OnAddMailData(data.mDataMap);

            // "Y" shows the ending reward popup with fireworks, and OnComplete runs when it is
            // confirmed. "N" returns to Main without a popup and does not change m_currState.
            if (requestCompleteTutorial.is_complete == "Y")
            {
                string title = string.Empty;
                string message = FormatScript("TUTORIAL_ENDING", infoManager.infoGame.tutorial_reward_cash.ToString());
                CommonOkPopup popup = CommonOkPopup.Show(title, message, OnComplete);

                PrefabManager.LoadUIEffectLoop(popup.gameObject, PrefabManager.UIEffect.Common_FireworkEffect);
            }
            else
            {
                uiManager.OpenUI(UIManager.State.Main, UIManager.Effect.AnimateEach);
            }

            // The tutorial popup is destroyed 0.3 seconds later, whichever branch ran.
            SetTimeout(0.3f, ClosePopup);
        }
        else
        {
            CommonOkPopup.Show(GetScript("COMMON_ERROR"), data.msgStr);
        }
    }
    /// <summary>
    /// Setting Finish stops Update; the main UI's badges are refreshed only if a MainUI exists
    /// under the panel.
    /// </summary>
    void OnComplete(GameObject go)
    {
        m_currState = State.Finish;
        MainUI mainUI = uiManager.uiPanel.GetComponentInChildren<MainUI>();
        if (mainUI)
        {
            mainUI.SetAllBadge(true);
            mainUI.OnOpened();
        }
    }
    #endregion
    #region 텀 튜토리얼
    //  튜토리얼 저장
    private void SaveTutorial(int step)
    {
        // step is a tutorial sn; its index in m_savePoint becomes the level, and its own row's
        // step value is sent with it. IndexOf returns -1 if the sn is not a save point.
        Msg.Tutorial.ReqSaveTutorial reqData = new Msg.Tutorial.ReqSaveTutorial(m_savePoint.IndexOf(step), infoManager.infoTutorialMap[step].step);
        dataManager.Request<Msg.Tutorial.ReqSaveTutorial>(reqData, OnSaveTutorial);
    }


    void OnSaveTutorial(string serverFile, Msg.Tutorial.ReqSaveTutorial requestSaveTutorial, string answerData, string error)
    {
        Msg.Tutorial.AnsSaveTutorial data = new Msg.Tutorial.AnsSaveTutorial();
        data.Load(answerData);

        if (data.msgCode > 0)
        {
            // On success, the local level and step mirror the request, and the saved ITSN is taken
            // from the save point at that level.
            dataManager.myTutorial.level = requestSaveTutorial.level;
            dataManager.myTutorial.step = requestSaveTutorial.step;

            m_savedITSN = m_savePoint[requestSaveTutorial.level];
            m_savedLevel = requestSaveTutorial.level;

            // When d_cash is positive, c_cash replaces the local cash total and the header is
            // refreshed.
            if (data.d_cash > 0)
            {
                dataManager.myUser.cash = data.c_cash;
                uiManager.headerUI.Refresh();
            }

            // The popup held back by ShowTutorialPopup is shown only after the save succeeds.
            m_tutorialPopup.ShowTutorial(m_currTutorial);
        }
        else
        {
            CommonOkPopup.Show(GetScript("COMMON_ERROR"), data.msgStr);
        }
    }

    /// <summary>
    /// Pauses and clears the screen before reporting the finished step, so nothing advances while
    /// the reply is pending.
    /// </summary>
    void TutorialFinishStep()
    {
        m_pause = true;
        ClearScreen();

        Msg.Tutorial.ReqSaveTutorialStep reqData = new Msg.Tutorial.ReqSaveTutorialStep(dataManager.myTutorial.step);
        dataManager.Request<Msg.Tutorial.ReqSaveTutorialStep>(reqData, OnSaveStep);
    }

    void OnSaveStep(string serverFile, Msg.Tutorial.ReqSaveTutorialStep requestData, string answerData, string error)
    {
        Msg.Tutorial.AnsSaveTutorialStep data = new Msg.Tutorial.AnsSaveTutorialStep();
        data.Load(answerData);
        if (data.msgCode > 0)
        {
            Util.MailUtil.OnAddMailData(data.mDataMap);

            // Finishing step 0 places owned characters into mission party slots by group: group 1
            // goes to slot 1, and group 2 goes to slot 2 and also sets a per-user PlayerPrefs
            // flag. If several characters share a group, the last one enumerated wins.
            if (requestData.step == 0)
            {
                Data.Party party = Util.PartyUtil.missionParty;
                foreach (Data.Character c in dataManager.myCharacterMap.Values)
                {
                    if (Util.HeroUtil.GetIHGSN(c.ihsn) == 1)
                    {
                        party.char1SN = c.uhsn;
                        Util.PartyUtil.SaveMissionParty();
                    }
                    else if (Util.HeroUtil.GetIHGSN(c.ihsn) == 2)
                    {
                        party.char2SN = c.uhsn;
                        Util.PartyUtil.SaveMissionParty();
                        PlayerPrefs.SetInt(string.Format("Party_include_{0}_{1}", dataManager.GetUSN().ToString(),
                            Util.HeroUtil.GetIHGSN(c.ihsn).ToString()), 1);
                    }
                }
            }

            // The step advances by one, and the level and ITSN fields are reset to the start of
            // the new step.
            dataManager.myTutorial.level = 0;
            dataManager.myTutorial.step = requestData.step + 1;

            m_currITSN = 0;
            m_savedITSN = 0;
            m_savedLevel = 0;

            // Step 2 skips the reward popup and calls OnFinishStep directly. Other steps show the
            // script keyed by the step number with that step's reward cash; finishing step 1, for
            // example, uses TUTORIAL_ENDING_STEP_1.
            if (requestData.step != 2)
            {
                CommonOkPopup popup = CommonOkPopup.Show(string.Empty, FormatScript("TUTORIAL_ENDING_STEP_" + requestData.step.ToString(), infoManager.infoTutorialStepMap[requestData.step].reward_cash.ToString()), OnFinishStep);
                PrefabManager.LoadUIEffectLoop(popup.gameObject, PrefabManager.UIEffect.Common_FireworkEffect);
            }
            else
            {
                OnFinishStep(null);
            }

            SetTimeout(0.3f, ClosePopup);

            // If there is no row for the next step, the tutorial is marked complete; otherwise
            // save points are rebuilt for the new step.
            Info.InfoTutorialStep next = infoManager.infoTutorialStepMap[requestData.step + 1];
            if(next == null)
            {
                dataManager.myTutorial.is_complete = true;
            }
            else
            {
                SetTutorialSavePoint();
            }
        }
        else
        {
            CommonOkPopup.Show(GetScript("COMMON_ERROR"), data.msgStr);
        }
    }

    /// <summary>
    /// Same as OnComplete. Setting Finish here means the next step waits for startup or one of the
    /// public check methods to start it.
    /// </summary>
    void OnFinishStep(GameObject go)
    {
        m_currState = State.Finish;

        MainUI mainUI = uiManager.uiPanel.GetComponentInChildren<MainUI>();
        if (mainUI)
        {
            mainUI.SetAllBadge(true);
            mainUI.OnOpened();
        }
    }
    #endregion
    #endregion

    #region 스텝별 시작 로직
    void StartFirstBattle()
    {
        // The loop writes every character into char2SN in turn, so only the last one enumerated
        // stays in the party.
        m_currState = State.FirstBattle;
        Data.Party party = Util.PartyUtil.missionParty;
        party.Clear(4);
        foreach (Data.Character c in dataManager.myCharacterMap.Values)
        {
            party.char2SN = c.uhsn;
        }
        Util.PartyUtil.SaveMissionParty();

        // The friend party is emptied and saved as well, so the first battle runs with the
        // player's own party only.
        Data.Party friendParty = Util.PartyUtil.missionFriendParty;
        friendParty.Clear(4);
        Util.PartyUtil.SaveMissionFriendParty();

        StartMissionBattle();
    }

    void StartMissionBattle()
    {
        Msg.Mission.ReqStartMissionBattle reqData = new Msg.Mission.ReqStartMissionBattle();
        // The same mission detail serial number is used again in OnAns_StartMissionBattle to look
        // up the mission info for the battle.
        reqData.imdsn = 10001;
        // The request takes the first three party slots; the fourth slot and the friend user are
        // sent as 0.
        int[] partyArray = Util.PartyUtil.GetCharacterArray(Util.PartyUtil.missionParty, 3);
        reqData.uhsn1 = partyArray[0];
        reqData.uhsn2 = partyArray[1];
        reqData.uhsn3 = partyArray[2];
        reqData.uhsn4 = 0;
        reqData.f_usn = 0;
        reqData.is_story_replay = "N";
        dataManager.Request<Msg.Mission.ReqStartMissionBattle>(reqData, OnAns_StartMissionBattle);
    }

    void OnAns_StartMissionBattle(string serverFile, Msg.Mission.ReqStartMissionBattle requestData, string answerData, string error)
    {
        Msg.Mission.AnsStartMissionBattle data = Msg.Mission.AnsStartMissionBattle.Parse(answerData);

        if (data.msgCode > 0)
        {
            
            int[] partyArray = Util.PartyUtil.GetCharacterArray(Util.PartyUtil.missionParty, 3);

            // Stamina is set to the server's value before the battle starts.
            Util.UserUtil.ResetStamina(data.c_stamina);

            missionBattleManager.StartBattle(Util.MissionUtil.GetInfoMissionByInfoSN(10001), Util.MissionUtil.GetInfoMissionDetailByInfoSN(10001), 0, null, data.pmDataMap, data.mbData,true);
            
        }
        else
        {
            CommonOkPopup.Show(GetScript("COMMON_ERROR"), data.msgStr);
        }
    }
    #endregion 

    private void ShowTutorialPopup(Info.InfoTutorial infoTutorial)
    {
        // A null row is ignored, which leaves m_finished and m_currITSN unchanged.
        if (infoTutorial == null) return;

        // Clearing the finished flag blocks Update from advancing until the popup sets finished
        // back to true.
        m_finished = false;

        m_currTutorial = infoTutorial;
        m_currITSN = infoTutorial.sn;

        if (m_tutorialPopup == null)
        {
            TutorialInitPopup();
        }

        //  튜토리얼 팝업을 보여주기 전에 선행 단계를 처리해야한다면
        if (m_currTutorial.isStopStep > 0 && dataManager.myTutorial.level != m_savePoint.IndexOf(m_currTutorial.isStopStep))
        {
            SaveTutorial(m_currTutorial.isStopStep);
        }
        else
        {
            //  UI 튜토리얼의 경우
            m_tutorialPopup.ShowTutorial(m_currTutorial);
        }
    }  

    void Update()
    {
        if (m_currState != State.Finish)
        {
            // In the two battle states the turn comes from the battle manager; otherwise it is 0,
            // so only rows with battleTurn 0 can appear outside battle.
            if (m_currState == State.FirstBattle || m_currState == State.MissionBattle1)
            {
                m_currTurn = missionBattleManager.turnCount;
            }
            else
            //  게임 튜토리얼 시작이 튜토리얼 팝업부터니까 턴 초기화 시켜줌
            {
                m_currTurn = 0;
            }

            if (m_finished == true && m_pause == false)
            {
                CheckNextStep();
            }
        }
    }

    void CheckNextStep()
    {
        // Rows are read strictly in sn order, one past the current one, so a gap in the numbering
        // stops progress here.
        Info.InfoTutorial infoTutorial = infoManager.infoTutorialMap[m_currITSN + 1];
        if(infoTutorial == null)
        {
            return;
        }

        // For example, at battle turn 3 a next row with battleTurn 3 is shown; any other value
        // waits for a later frame. Showing a row moves m_currITSN forward, so the following row is
        // checked next.
        if(infoTutorial.battleTurn == m_currTurn)
        {
            ShowTutorialPopup(infoTutorial);
        }
    }
    
    //  화면 클리어
    public void TutorialClearScreen()
    {
        ClearScreen();
    }

    public void ClearScreen()
    {
        // These screen helpers all do nothing when no popup exists, such as after ClosePopup.
        if (m_tutorialPopup == null)
            return;

        m_tutorialPopup.ClearScreen();
    }

    public void ShowScreen()
    {
        if (m_tutorialPopup == null)
            return;

        m_tutorialPopup.ShowScreen();
    }

    public void ClosePopup()
    {
        if (m_tutorialPopup == null)
            return;

        // The reference is cleared, so the null checks in the Start* methods create a fresh popup
        // through TutorialInitPopup.
        popupManager.DestroyPopup(m_tutorialPopup);
        m_tutorialPopup = null;
    }

    public void DisableCover()
    {
        if (m_tutorialPopup == null)
            return;

        m_tutorialPopup.DisableCover();
    }

    public void EnableCover()
    {
        if (m_tutorialPopup == null)
            return;

        m_tutorialPopup.EnableCover();
    }

    #region   대사 텀 튜토리얼
    /// <summary>
    /// Pauses, removes the entries keyed 1 from the local card, card slot and character maps, then
    /// refreshes the header and tells the battle reward object, if present, to continue.
    /// </summary>
    void TutorialRecoverSetting()
    {
        ClearScreen();
        m_pause = true;

        dataManager.myCardMap.Remove(1);
        dataManager.myCharCardSlotMap.Remove(1);
        dataManager.myCharacterMap.Remove(1);

        uiManager.headerUI.Refresh();

        GameObject battleResultRewards = GameObject.Find("BattleResultRewards");
        if (battleResultRewards != null)
            battleResultRewards.SendMessage("TutorialNext");
    }

    void TutorialFreeBattle()
    {
        ClosePopup();
    }

    #region STEP0_2
    //  처음게임이 시작할 때는 STEP0_1에서 바로 연결되서 했지만 파티 장착하고 스토리 1-1-2(해당 상황에서는 2전투)부터는 UI에서 배틀버튼 맵버튼이 있기 때문에 이전 걸 참조함
    public void StartStep0_2()
    {
        // This only pauses and prepares a blank popup; rows start appearing after TutorialEndPause
        // is called.
        m_pause = true;
        m_currState = State.Step0_2;

        if (m_tutorialPopup == null)
        {
            TutorialInitPopup();
        }

        ClearScreen();
    }
    #endregion

    #endregion


    #region 순서 체크
    bool CheckTutorialStepAtStart()
    {
        // Only steps 1 to 5 are handled, and a missing step row or any other step returns false.
        Info.InfoTutorialStep infoTutorialStep = infoManager.infoTutorialStepMap[dataManager.myTutorial.step];
        if (infoTutorialStep == null)
        {
            return false;
        }

        // Step 1 starts when the hero can be unlocked; steps 2 to 5 start when the step's start
        // mission has been cleared.
        if (dataManager.myTutorial.step == 1)
        {
            Debug.Log("check step 1");
            Info.InfoHero2 infoHero = infoManager.infoHeroMap[GERARD_IHSN];

            if (Util.HeroUtil.CanUnlock(infoHero))
            {
                StartStep1FromMain();
                return true;
            }

            return false;
        }
        else if (dataManager.myTutorial.step == 2)
        {
            if (Util.MissionUtil.IsCleared(Util.MissionUtil.GetInfoMissionDetailByInfoSN(infoTutorialStep.start_imdsn)))
            {
                StartStep2FromMain();
                return true;
            }

            return false;
        }
        else if (dataManager.myTutorial.step == 3)
        {
            if (Util.MissionUtil.IsCleared(Util.MissionUtil.GetInfoMissionDetailByInfoSN(infoTutorialStep.start_imdsn)))
            {
                StartStep3FromMain();
                return true;
            }

            return false;
        }
        else if (dataManager.myTutorial.step == 4)
        {
            if (Util.MissionUtil.IsCleared(Util.MissionUtil.GetInfoMissionDetailByInfoSN(infoTutorialStep.start_imdsn)))
            {
                // In steps 4 and 5, level 2 resumes on the composition screen, and any other level
                // resumes from Main.
                if (dataManager.myTutorial.level != 2)
                {
                    StartStep4FromMain();
                }
                else
                {
                    StartStep4FromComposition();
                }

                return true;
            }

            return false;
        }
        else if (dataManager.myTutorial.step == 5)
        {
            if (Util.MissionUtil.IsCleared(Util.MissionUtil.GetInfoMissionDetailByInfoSN(infoTutorialStep.start_imdsn)))
            {
                if (dataManager.myTutorial.level != 2)
                {
                    StartStep5FromMain();
                }
                else
                {
                    StartStep5FromComposition();
                }

                return true;
            }

            return false;
        }
        return false;
    }

    #region STEP1 - 유저 캐릭터 조각 1개,냐하 장착 전까지 - 팝업이랑 캐릭터 해금 팝업에만 관여
    void StartStep1FromMain()
    {
        m_pause = true;
        m_currState = State.Step1;

        if (m_tutorialPopup == null)
        {
            TutorialInitPopup();
        }

        // Setting save point 1 makes CheckNextStep show the row after it once the tutorial is
        // unpaused. The FromMain and FromComposition variants differ only in the index used, the
        // state, and the screen they open.
        m_currITSN = m_savePoint[1];
        uiManager.OpenUI(UIManager.State.Main, UIManager.Effect.Cloud);
    }
    #endregion

    #region STEP2 - 월드맵 팝업 관여
    void StartStep2FromMain()
    {
        m_pause = true;
        m_currState = State.Step2;

        if (m_tutorialPopup == null)
        {
            TutorialInitPopup();
        }

        m_currITSN = m_savePoint[3];
        // The first callback shows the world on the opened map, and the second adds Main to the UI
        // history.
        uiManager.OpenUI(UIManager.State.WorldMap, UIManager.Effect.Cloud, delegate(GameObject worldMapObj)
        {
            worldMapObj.GetComponent<WorldMapUI>().ShowWorld();
        }, delegate(GameObject obj)
        {
            uiManager.AddHistory(UIManager.State.Main);
        });
    }
    #endregion

    #region STEP3
    void StartStep3FromMain()
    {
        m_pause = true;
        m_currState = State.Step3;

        if (m_tutorialPopup == null)
        {
            TutorialInitPopup();
        }

        m_currITSN = m_savePoint[1];
        uiManager.OpenUI(UIManager.State.Main, UIManager.Effect.Cloud);
    }
    #endregion

    #region STEP4
    //  메인에서 팝업
    void StartStep4FromMain()
    {
        m_pause = true;
        m_currState = State.Step4;

        if (m_tutorialPopup == null)
        {
            TutorialInitPopup();
        }

        m_currITSN = m_savePoint[1];
        uiManager.OpenUI(UIManager.State.Main, UIManager.Effect.Cloud);
    }

    //  배틀 종료 - 보상 창 - 합성 종류 파트 튜토리얼
    void StartStep4FromComposition()
    {
        m_pause = true;
        m_currState = State.Step4;

        if (m_tutorialPopup == null)
        {
            TutorialInitPopup();
        }

        m_currITSN = m_savePoint[2];
        uiManager.OpenUI(UIManager.State.CardComposition, UIManager.Effect.Cloud, delegate(GameObject obj)
        {
            obj.GetComponent<CardCompositionUI>().SetMode(CardCompositionUI.COMP_MODE.CM_STRENGTHEN);
        }, delegate(GameObject obj)
        {
            uiManager.AddHistory(UIManager.State.Main);
        });
    }
    #endregion

    #region STEP5
    //  메인에서 팝업
    void StartStep5FromMain()
    {
        m_pause = true;
        m_currState = State.Step5;

        if (m_tutorialPopup == null)
        {
            TutorialInitPopup();
        }

        m_currITSN = m_savePoint[1];
        uiManager.OpenUI(UIManager.State.Main, UIManager.Effect.Cloud);
    }

    //  배틀 종료 - 보상 창 - 합성 종류 파트 튜토리얼
    void StartStep5FromComposition()
    {
        m_pause = true;
        m_currState = State.Step5;

        if (m_tutorialPopup == null)
        {
            TutorialInitPopup();
        }

        m_currITSN = m_savePoint[2];
        uiManager.OpenUI(UIManager.State.CardComposition, UIManager.Effect.Cloud, delegate(GameObject obj)
        {
            obj.GetComponent<CardCompositionUI>().SetMode(CardCompositionUI.COMP_MODE.CM_RECIPE);
        }, delegate(GameObject obj)
        {
            uiManager.AddHistory(UIManager.State.Main);
        });
    }
    #endregion

    #region 텀 튜토리얼 체크
    //  배틀 전체로직 끝난 이후
    public void TutorialCheckStepAtBattleEnd(Info.InfoMissionDetail imd)
    {
        //  튜토리얼 클리어
        if (dataManager.myTutorial.is_complete == true || imd == null) return;

        //  튜토리얼 끝나는 전투 체크
        bool isCleared = dataManager.myMissionMap[imd.imsn].cnt1 == 1;
        // Proceeds only when the mission's cnt1 is exactly 1; the mission's entry in myMissionMap
        // is read without a presence check.
        if (isCleared == false) return;

        int nowStepIdx = dataManager.myTutorial.step;
        Info.InfoTutorialStep infoTutorialStep = infoManager.infoTutorialStepMap[nowStepIdx];
        if (infoTutorialStep == null) return;

        // Each step starts only when the finished battle matches that step's start_imdsn; step 2
        // uses its battle variant, which starts at save point 2.
        if (nowStepIdx == 1 && infoTutorialStep.start_imdsn == imd.imdsn)
        {
            //  0-1 시작 팝업
            StartStep1();
        }
        else if (nowStepIdx == 2 && infoTutorialStep.start_imdsn == imd.imdsn)
        {
            StartStep2FromBattle();
        }
        else if (nowStepIdx == 3 && infoTutorialStep.start_imdsn == imd.imdsn)
        {
            StartStep3();
        }
        else if (nowStepIdx == 4 && infoTutorialStep.start_imdsn == imd.imdsn)
        {
            StartStep4();
        }
        else if (nowStepIdx == 5 && infoTutorialStep.start_imdsn == imd.imdsn)
        {
            StartStep5();
        }
    }

    //  파티 설정
    public void TutorialCheckStepAtParty(Info.InfoMissionDetail imd)
    {
        if (dataManager.myTutorial.is_complete == true || imd == null) return;

        int nowStepIdx = dataManager.myTutorial.step;
        Info.InfoTutorialStep infoTutorialStep = infoManager.infoTutorialStepMap[nowStepIdx];
        if (infoTutorialStep == null) return;

        if (nowStepIdx == 2 && infoTutorialStep.start_imdsn == imd.imdsn)
        {
            // PlayerPrefs.GetInt returns 0 when the key is absent. TutorialSaveLocal later sets
            // the flag to 1, so this part runs once per user on a device.
            int localSave = PlayerPrefs.GetInt("TutorialStep2_1_" + dataManager.GetUSN().ToString());

            //  조각 획득 팝업까지 그다음은 장착
            if (localSave == 0)
            {
                // Unlike the other start methods, StartStep2 leaves the tutorial unpaused, so rows
                // begin on the next frame from save point 0.
                StartStep2(0);
            }
        }
    }

    //  전투 시작 버튼
    public void TutorialCheckStepAtBattleStart(Info.InfoMissionDetail imd)
    {
        if (dataManager.myTutorial.is_complete == true || imd == null) return;

        int nowStepIdx = dataManager.myTutorial.step;
        Info.InfoTutorialStep infoTutorialStep = infoManager.infoTutorialStepMap[nowStepIdx];
        if (infoTutorialStep == null) return;

        if (nowStepIdx == 2 && infoTutorialStep.start_imdsn == imd.imdsn)
        {
            // Works the same way with its own key, which TutorialSaveLocal2 sets, starting from
            // save point 1.
            int localSave = PlayerPrefs.GetInt("TutorialStep2_2_" + dataManager.GetUSN().ToString());

            //  조각 획득 팝업까지 그다음은 장착
            if (localSave == 0)
            {
                StartStep2(1);
            }
        }
    }

    #endregion
    #region Start Step
    //  StartStep1FromMain의 진행 버전, CheckTutorialStepAtStart에서 캐릭터 해금이 실패했으나 자동으로 넘어간 케이스
    void StartStep1()
    {
        // The battle-end starts for steps 1, 3, 4 and 5 begin at save point 0, and step 2 begins
        // at save point 2. They drop the cover and stay paused until TutorialEndPause is called.
        m_pause = true;
        m_currState = State.Step1;

        if (m_tutorialPopup == null)
        {
            TutorialInitPopup();
        }

        m_currITSN = m_savePoint[0];
        DisableCover();
    }

    //  배틀후 월드맵으로 진행 - cheat 허락 부분
    void StartStep2(int savePoint)
    {
        // The savePoint argument is an index into m_savePoint, not an sn.
        m_pause = false;
        m_currState = State.Step2; 

        if (m_tutorialPopup == null)
        {
            TutorialInitPopup();
        }

        m_currITSN = m_savePoint[savePoint];
    }

    //  전투 끝나고 월드맵으로 진행 함 - 로직을 잘못 짬
    void StartStep2FromBattle()
    {
        m_pause = true;
        m_currState = State.Step2;

        if (m_tutorialPopup == null)
        {
            TutorialInitPopup();
        }

        m_currITSN = m_savePoint[2];
        DisableCover();
    }

    //  보상창에서 바로 넘어옴 - 로직을 잘못 짬
    void StartStep3()
    {
        m_pause = true;
        m_currState = State.Step3;

        if (m_tutorialPopup == null)
        {
            TutorialInitPopup();
        }

        m_currITSN = m_savePoint[0];
        DisableCover();
    }

    //  - 로직을 잘못 짬
    void StartStep4()
    {
        m_pause = true;
        m_currState = State.Step4;

        if (m_tutorialPopup == null)
        {
            TutorialInitPopup();
        }

        m_currITSN = m_savePoint[0];
        DisableCover();
    }

    //  - 로직을 잘못 짬
    void StartStep5()
    {
        m_pause = true;
        m_currState = State.Step5;

        if (m_tutorialPopup == null)
        {
            TutorialInitPopup();
        }

        m_currITSN = m_savePoint[0];
        DisableCover();
    }
    #endregion
    #endregion

    #region PlayerPrefs 세이브
    //  튜토리얼에서 사용하는 로컬 세이브
    public void TutorialSaveLocal()
    {
        ClearScreen();
        m_pause = true;
        ClosePopup();

        // Writing this flag keeps TutorialCheckStepAtParty from starting this part again, and
        // Finish stops Update.
        PlayerPrefs.SetInt("TutorialStep2_1_" + dataManager.GetUSN().ToString(), 1);

        m_currState = State.Finish;
    }

    //  튜토리얼에서 사용하는 로컬 세이브
    public void TutorialSaveLocal2()
    {
        ClearScreen();
        m_pause = true;
        ClosePopup();

        // Counterpart for the battle-start part, checked by TutorialCheckStepAtBattleStart.
        PlayerPrefs.SetInt("TutorialStep2_2_" + dataManager.GetUSN().ToString(), 1);

        m_currState = State.Finish;
    }
    #endregion

    #region 정지
    //  튜토리얼 멈춤
    public bool TutorialEndPause(params State[] stateList)
    {
        // Unpauses only when the current state is in the list, returning true; an empty list or a
        // finished tutorial returns false.
        if (m_currState == State.Finish)
        {
            return false;
        }

        foreach (State state in stateList)
        {
            if (state == m_currState)
            {
                TutorialEndPause();
                return true;
            }
        }
        
        return false;
    }

    //  튜토리얼 멈춤
    public void TutorialEndPause(State state, int nowTurn, params int[] turnList)
    {
        if (m_currState == State.Finish)
        {
            return;
        }

        // Unpauses when the state matches and nowTurn appears in turnList; a repeated turn only
        // unpauses again.
        if (m_currState == state)
        {
            foreach (int turn in turnList)
            {
                if (nowTurn == turn)
                {
                    TutorialEndPause();
                }
            }
        }   
    }

    //  튜토리얼 팝업에서의 체크
    public void TutorialEndPause()
    {
        // Clearing pause lets Update call CheckNextStep once the finished flag is also set.
        m_pause = false;
    }
    #endregion

    public void TutorialStartPause()
    {
        // Stops Update from advancing rows until one of the TutorialEndPause overloads is called.
        m_pause = true;
    }

    #region Init
    public void TutorialInitPopup()
    {
        // Each call shows a new tutorial popup and replaces the reference, so the Start* methods
        // call it only when the reference is null. It is cleared right away so it opens blank.
        m_tutorialPopup = popupManager.Show(PopupManager.Popup.Tutorial_Tutorial).GetComponent<TutorialPopup>();
        m_tutorialPopup.ClearScreen();
    }
    #endregion
}
