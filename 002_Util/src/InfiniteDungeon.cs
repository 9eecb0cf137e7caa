/*
 * Entrance panel for the infinite dungeon. It shows the season title and countdown, the player's
 * grade and best scores, and a ranking list with all and friend tabs. Awake wires the buttons and
 * builds the UI once; InitUI caches the current season entry in m_iid, and later steps check it
 * for null. ShowRanking loads rankings through a callback and keeps any season result it receives.
 * Each frame, while the parent entrance is open and no popup is pending, Update first deals with
 * positive d_gold by ending the last battle through ReqEndIDungeonBattle, and otherwise shows the
 * stored season-end result once. Entering may first require a paid reset through ReqResetIDungeon
 * before the party popup opens.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using Data.Dungeon;

public class InfiniteDungeon : BaseBehaviour {
    [SerializeField]
    private UILabel             m_seasonLabel;
    [SerializeField]
    private UILabel             m_remainTimeLabel;
    [SerializeField]
    private GameObject          m_rewardBtn;
    [SerializeField]
    private UILabel             m_myRankLabel;
    [SerializeField]
    private UITabButton         m_allTab;
    [SerializeField]
    private UITabButton         m_friendTab;
    [SerializeField]
    private GameObject          m_allPanel;
    [SerializeField]
    private UIGrid              m_allGrid;
    [SerializeField]
    private GameObject          m_friendPanel;
    [SerializeField]
    private UIGrid              m_friendGrid;
    [SerializeField]
    private UIScrollBar         m_scrollBar;
    [SerializeField]
    private GameObject          m_loading;
    [SerializeField]
    private GameObject          m_gradePosition;
    [SerializeField]
    private UILabel             m_allSeasonBestScore;
    [SerializeField]
    private UILabel             m_currSeasonBestScore;
    [SerializeField]
    private GameObject          m_enterBtn;
    [SerializeField]
    private DungeonEntranceUI   m_parent;

    /// <summary>
    /// Chooses which panel ShowRanking fills and shows; the tab handlers flip it before refetching.
    /// </summary>
    private bool                m_isAllTab = true;
    private Info.InfoInfiniteDungeon m_iid;
    /// <summary>
    /// Set when Update opens a popup so it is not reopened every frame. Only the battle-result
    /// close callback in OnEndBattle clears it, so after the season-end popup Update opens nothing
    /// more.
    /// </summary>
    private bool                m_isShowPopup = false;
    /// <summary>
    /// Filled by the ShowRanking callback, then read once and cleared by Update.
    /// </summary>
    private Data.Dungeon.iDungeonSeasonResult m_dresult = null;

    private void Awake() {
        AddOnClick(m_rewardBtn, OnClickReward);
        AddOnClick(m_allTab, OnClickAllTab);
        AddOnClick(m_friendTab, OnClickFriendTab);
        // The loading indicator stays hidden until ShowRanking starts a request.
        m_loading.SetActive(false);
        AddOnClick(m_enterBtn, OnClickEnter);
        InitUI();
    }

    private void Update() {
        if (m_parent.opened && m_isShowPopup == false) {
            // Positive d_gold takes priority over the season-end popup. When it is positive, a
            // stored season result waits until the flag is cleared again.
            if (dataManager.myIDungeon.d_gold > 0) {
                CommonOkPopup.Show(string.Empty, GetScript("INFINITE_REWARD"), delegate(GameObject go){
                    // Built only when the player confirms the popup; the request ends the battle
                    // identified by last_uidsn and is flagged with is_unusual_end.
                    Msg.Dungeon.ReqEndIDungeonBattle msgRei = new Msg.Dungeon.ReqEndIDungeonBattle();
                    msgRei.uidsn = dataManager.myIDungeon.last_uidsn;
                    msgRei.is_unusual_end = true;
                    // The battle history is attached only when an infinite battle manager instance
                    // exists.
                    if (Battle.InfiniteBattleManager.hasInstance) {
                        msgRei.bh = infiniteBattleManager.battleHistory.ToString(true);
                    }
                    dataManager.Request(msgRei, OnEndBattle);
                }, true);
                m_isShowPopup = true;
            } else if (m_dresult != null) {
                GameObject obj = popupManager.Show(PopupManager.Popup.Dungeon_IDungeonSeasonEnd);
                obj.GetComponent<IDungeonSeasonEndPopup>().Set(m_dresult);
                // Cleared so the same season result is shown only once.
                m_dresult = null;
                m_isShowPopup = true;
            }
        }
    }

    private void OnEndBattle(string serverFile, Msg.Dungeon.ReqEndIDungeonBattle requestData, string answerData, string error) {
        Msg.Dungeon.AnsEndIDungeonBattle msgAns = Msg.Dungeon.AnsEndIDungeonBattle.Parse(answerData);
        if (msgAns.msgCode > 0) {
            // Copies of the characters are taken before CharacterUtil.Load replaces their data.
            // The result popup can then compare each old copy with the updated entry in
            // myCharacterMap.
            List<Data.Character> charList = new List<Data.Character>();
            foreach (var chData in msgAns.chExpDataMap.Values) {
                Data.Character chr = new Data.Character();
                chr.CopyFrom(dataManager.myCharacterMap[chData.uhsn]);
                charList.Add(chr);
            }
            Util.CharacterUtil.Load(msgAns.chDataMap);
            List<BattleResultPopup.CharacterData> listChar = new List<BattleResultPopup.CharacterData>();
            foreach (var chr in charList) {
                listChar.Add(new BattleResultPopup.CharacterData(chr, dataManager.myCharacterMap[chr.uhsn], msgAns.chExpDataMap[chr.uhsn], true));
            }
            // prePhase is read before myIDungeon is replaced by the answer's data, so it holds the
            // phase before this battle, minus one.
            int prePhase = dataManager.myIDungeon.iidsn2_phase - 1;
            dataManager.myIDungeon = msgAns.uidData;
            dataManager.myUser.gold = msgAns.c_gold;
            popupManager.Show(PopupManager.Popup.Battle_BattleResult, delegate(PopupManager.Popup popup, GameObject popupGO) {
                // The gold figure shown is the dungeon gold plus the boost gold from the answer.
                popupGO.GetComponent<BattleResultPopup>().ShowInfiniteResult( listChar, (msgAns.d_gold + msgAns.d_boost_gold), prePhase, msgAns.frank, msgAns.pre_frank, msgAns.drankData, infoManager.infoInfiniteDungeonMap[msgAns.uidData.iidsn]);
            }, delegate(GameObject go) {
                uiManager.headerUI.Refresh();
                // Closing the result popup refreshes the header and lets Update show popups again.
                m_isShowPopup = false;
            });
        } else {
            CommonOkPopup.Show(GetScript("COMMON_ERROR"),  true);
        }
    }

    private void InitUI() {
        // m_iid is null when there is no current season; the title, timer, ranking, grade and
        // score steps each handle that case.
        m_iid = Util.DungeonUtil.GetInfiniteDungeon();
        InitSeasonData();
        InitMyData();
    }

    private void InitSeasonData() {
        SetSeasonTitle();
        // Updates the remaining-time label on a one-second timer.
        SetTimer(1.0f, true, SetRemainTime);
        ShowRanking();
    }

    private void SetSeasonTitle() {
        if (m_iid == null) {
            m_seasonLabel.text = GetScript("INFINITE_NO_SEASON");
            return ;
        }

        m_seasonLabel.text = m_iid.title;
    }

    private void SetRemainTime() {
        if (m_iid == null) { 
            m_remainTimeLabel.text = string.Empty;
            return ;
        }

        m_remainTimeLabel.text = Util.DungeonUtil.GetIDungeonRemainTimeText(m_iid);
    }
    
    private void ShowRanking() {
        // Without a season, no ranking request is made and both panels stay as they are.
        if (m_iid == null) { return ; }
        m_loading.SetActive(true);
        Util.DungeonUtil.GetIDungeonRanking(m_iid.iidsn, 0, 0, (Data.Dungeon.iDungeonSeasonResult dresult) => {
            m_loading.SetActive(false);
            m_friendPanel.SetActive(!m_isAllTab);
            m_allPanel.SetActive(m_isAllTab);
            // Only the panel being shown gets the shared scroll bar; the other one's scroll bar is
            // cleared.
            m_friendPanel.GetComponent<UIDraggablePanel>().verticalScrollBar = m_isAllTab ? null : m_scrollBar;
            m_allPanel.GetComponent<UIDraggablePanel>().verticalScrollBar = m_isAllTab ? m_scrollBar : null;
            if (m_isAllTab) {
                // Old rows are removed first because each tab switch refetches and rebuilds the
                // list.
                DestroyAllChildren(m_allGrid.gameObject);
                // Rows are spawned in ascending rank order, whatever order the ranking map holds
                // them in.
                var iter = from data in Util.DungeonUtil.s_allRanking.Values
                           orderby data.rank
                           select data;
                foreach (var data in iter) {
                    GameObject go = PrefabManager.LoadPrefab(m_allGrid.gameObject, PrefabManager.Prefab.Dungeon_IDungeonRankItem);
                    IDungeonRankItem itemUI = go.GetComponent<IDungeonRankItem>();
                    itemUI.Set(data);
                }
                m_allGrid.repositionNow = true;
            } else {
                DestroyAllChildren(m_friendGrid.gameObject);
                var iter = from data in Util.DungeonUtil.s_friendRanking.Values
                           orderby data.rank
                           select data;
                foreach (var data in iter) {
                    GameObject go = PrefabManager.LoadPrefab(m_friendGrid.gameObject, PrefabManager.Prefab.Dungeon_IDungeonRankItem);
                    IDungeonRankItem itemUI = go.GetComponent<IDungeonRankItem>();
                    itemUI.Set(data);
                }
                m_friendGrid.repositionNow = true;
            }

            m_dresult = dresult;

            // A rank of 0 shows the no-rank text. A rank below 10000 shows the rank with group
            // separators (1234 shows as 1,234). Anything higher shows the rate as a percentage
            // with two decimals (0.0123 shows as 1.23).
            if (Util.DungeonUtil.s_myIDungeonRank == 0) {
                m_myRankLabel.text = GetScript("COMMON_NORANK");
            } else if (Util.DungeonUtil.s_myIDungeonRank < 10000) {
                m_myRankLabel.text = FormatScript("COMMON_UNIT_RANK", Util.DungeonUtil.s_myIDungeonRank.ToString("N0"));
            } else {
                m_myRankLabel.text = FormatScript("ARENA_SEASON_RANK_RATIO", (Util.DungeonUtil.s_myIDungeonRankRate * 100.0f).ToString("N2"));
            }
        });
    }

    private void InitMyData() {
        SetGrade();
        SetScore();
    }

    private void SetGrade() {
        // Same rule as the reward popup: the grade comes from the phase only for the current
        // season and is otherwise 0. Like SetScore, no active season counts as another season.
        int grade = (m_iid != null && dataManager.myIDungeon.iidsn == m_iid.iidsn ? dataManager.myIDungeon.iidsn2_phase - 1 : 0);
        IDungeonGrade idungeonGrade = PrefabManager.LoadPrefab(m_gradePosition, PrefabManager.Prefab.Dungeon_InfiniteDungeonGrade).GetComponent<IDungeonGrade>();
        // The grade graphic uses the info entry of the player's own dungeon, not m_iid.
        idungeonGrade.ShowGrade(infoManager.infoInfiniteDungeonMap[dataManager.myIDungeon.iidsn], grade);
    }

    private void SetScore() {
        m_allSeasonBestScore.text               = dataManager.myIDungeon.score.ToString("N0");
        // The current-season best shows only when the player's dungeon is the current season;
        // otherwise it shows "0". The all-season best always comes from score.
        m_currSeasonBestScore.text              = (m_iid != null && dataManager.myIDungeon.iidsn == m_iid.iidsn ? dataManager.myIDungeon.iidsn_score.ToString("N0") : "0");
    }

    private void OnClickReward(GameObject go) {
        popupManager.Show(PopupManager.Popup.Dungeon_IDungeonRankingReward);
    }

    private void OnClickAllTab(GameObject go) {
        // A click on the tab already shown is ignored, so no refetch happens.
        if (m_isAllTab) { return ; }
        m_isAllTab = true;       
        ShowRanking();
    }

    private void OnClickFriendTab(GameObject go) {
        if (!m_isAllTab) { return ; }
        m_isAllTab = false;
        ShowRanking();
    }

    private void OnClickEnter(GameObject go) {
        // When last_play_time is not earlier than TimeUtil.GetResetTime(), entering goes through a
        // paid-reset prompt showing infinite_dungeon_reset_cash instead of opening the party popup
        // directly.
        if (dataManager.myIDungeon.last_play_time >= Util.TimeUtil.GetResetTime()) {
            CommonYesNoPopup.Show(string.Empty, FormatScript("INFINITE_RESET", infoManager.infoGame.infinite_dungeon_reset_cash.ToString()), GetScript("INFINITE_ENTER_NOW"), ResetIDungeon, null, true);
            return ;
        }

        GameObject obj = popupManager.Show(PopupManager.Popup.Party_Party);
        obj.GetComponent<PartyPopup>().Setup(PartyPopup.BattleType.Infinite);
    }

    private void ResetIDungeon() {
        // Cash is checked on the client before any request; a shortfall offers a jump to the cash
        // shop instead.
        if (dataManager.myUser.cash < infoManager.infoGame.infinite_dungeon_reset_cash) {
            CommonYesNoPopup.Show(string.Empty, GetScript("GACHA_NOT_ENOUGH_SOULSTONE"), GetScript("COMMON_MOVETO"), delegate() {
                ShopMainPopup.Show(Enum.ShopCategory.ChargeCash);
            });

            return ;
        }

        Msg.Dungeon.ReqResetIDungeon msgRri = new Msg.Dungeon.ReqResetIDungeon();
        dataManager.Request(msgRri, OnResetIDungeon);
    }

    private void OnResetIDungeon(string serverFile, Msg.Dungeon.ReqResetIDungeon requestData, string answerData, string error) {
        Msg.Dungeon.AnsResetIDungeon msgAri = Msg.Dungeon.AnsResetIDungeon.Parse(answerData);
        if (msgAri.msgCode > 0) {
            dataManager.myUser.cash = msgAri.c_cash;
            uiManager.headerUI.Refresh();
            // Zeroing last_play_time locally lets the OnClickEnter check pass next time, as long
            // as the reset time is above 0.
            dataManager.myIDungeon.last_play_time = 0;
            GameObject obj = popupManager.Show(PopupManager.Popup.Party_Party);
            obj.GetComponent<PartyPopup>().Setup(PartyPopup.BattleType.Infinite);
        } else {
            // On failure the server's message text is shown.
            CommonOkPopup.Show(GetScript("COMMON_ERROR"), msgAri.msgStr);
        }
    }
}
