/*
 * Runs an endless dungeon battle as a subclass of BattleManager. StartBattle loads the dungeon
 * info, fills the player party from the infinite party and the first wave from a map of monsters
 * keyed by phase, then hands off to the base StartBattle. Each player command outside an extra
 * turn spends one of the remaining turns, and running out counts as a loss, while clearing a wave
 * can grant bonus turns. Between waves BeforeNextBattle heals the heroes, saves progress to the
 * server (whose reply can add phases to the map) and chains timeouts that show the round animation
 * and load the next wave. Ending the run sends the final state and shows a result popup built from
 * the server reply.
 */
using Info;
using Data;
using System;
using System.Collections.Generic;
using Msg.Dungeon;
using UnityEngine;

namespace Battle
{
    /// <summary>
    /// Reached through the lazily created singleton below; the phase counter, the turn budget and
    /// the cleared-wave slots are shared by the start, per-wave and end steps.
    /// </summary>
    public class InfiniteBattleManager : BattleManager
    {
        /// <summary>
        /// Run identifier sent with every save and end request; StartBattle stops early when it is
        /// below 1.
        /// </summary>
        private int m_uidsn = 0;
        private InfoInfiniteDungeon m_iid;
        /// <summary>
        /// Keyed by phase number; StartBattle replaces it with the caller's map and OnSaveProgress
        /// adds the phases the server returns.
        /// </summary>
        private IDungeonPhaseMonMap m_idpmMap = new IDungeonPhaseMonMap();
        /// <summary>
        /// Starts at init_turn_cnt, drops by one per player command and grows by wave bonuses; at
        /// zero or below OtherLoseBattleSituation reports a loss.
        /// </summary>
        private int m_remainTurn;
        private BattleUI_InfiniteAddon m_infiniteAddon;
        /// <summary>
        /// 1-based enemy slots (1 to 3) whose deaths emptied the enemy party; BeforeNextBattle
        /// reads them for healing, SaveProgress for the last_mon flags, and SaveProgress then
        /// clears them.
        /// </summary>
        private List<int> m_lastKilledPosition = new List<int>();
        /// <summary>
        /// Before-snapshots of the five heroes, taken in OnEndBattle before the server's character
        /// data is loaded, so the result popup can compare before and after.
        /// </summary>
        Data.Character oldCharacter1 = new Data.Character();
        Data.Character oldCharacter2 = new Data.Character();
        Data.Character oldCharacter3 = new Data.Character();
        Data.Character oldCharacter4 = new Data.Character();
        Data.Character oldCharacter5 = new Data.Character();

        private static InfiniteBattleManager s_instance = null;

        public override BattleType battleType { get { return BattleType.Infinite; } }

        /// <summary>
        /// First access creates a new GameObject carrying this component and keeps it in
        /// s_instance.
        /// </summary>
        public static InfiniteBattleManager instance
        {
            get
            {
                if (s_instance == null)
                {
                    GameObject go = new GameObject("InfiniteBattleManager", typeof(InfiniteBattleManager));
                    s_instance = go.GetComponent<InfiniteBattleManager>();
                }
                return s_instance;
            }
        }

        public static bool hasInstance
        {
            get { return s_instance != null; }
        }

        /// <summary>
        /// No fixed last phase is given here, since the phase map can keep growing from server
        /// replies.
        /// </summary>
        public override int maxBattlePhase { get { return -1; } }
        public override bool canContinue { get { return false; } }
        public override bool hasNextBattle { get { return true; } }

        /// <summary>
        /// Auto mode is switched off and the rank time reset before the validity check, so both
        /// happen even when the call returns early without starting a battle.
        /// </summary>
        public void StartBattle(int iidsn, int uidsn, IDungeonPhaseMonMap idpmMap)
        {
            Util.BattleUtil.SetAutoMode(battleType, false);

            m_uidsn = uidsn;
            m_idpmMap = idpmMap;

            m_iid = infoManager.infoInfiniteDungeonMap[iidsn];

            Util.DungeonUtil.m_rankGetTime = 0;

            // Any missing run id, empty phase map or unknown dungeon leaves the battle unstarted.
            if (m_uidsn < 1 || m_idpmMap == null || m_idpmMap.Count < 1 || m_iid == null)
            {
                return;
            }

            // The phase goes 0 here and 1 below, so the first wave is read from phase 1 of the
            // map.
            battlePhase = 0;
            m_battleFieldName = m_iid.filename;
            m_remainTurn = m_iid.init_turn_cnt;

            CharacterMap myCharacterMap = dataManager.myCharacterMap;
            Party party = Util.PartyUtil.infiniteParty;
            // Five party slots; a slot value of zero or less means no hero there.
            for (int i = 0; i < 5; i++)
            {
                if (party[i] > 0)
                {
                    m_playerCharData[i] = myCharacterMap[party[i]];
                }
                else
                {
                    m_playerCharData[i] = null;
                }
            }
            // Needs the player slots already filled, because it gives the buff only to occupied
            // slots.
            SetPlayerGuildBuff();

            battlePhase += 1;

            // Only three enemy slots are used; slots 1 to 3 match chData1 to chData3 and the
            // add_turn_cnt and add_hp fields used later.
            m_enemyCharData[0] = m_idpmMap[battlePhase].chData1;
            m_enemyCharData[1] = m_idpmMap[battlePhase].chData2;
            m_enemyCharData[2] = m_idpmMap[battlePhase].chData3;
            m_enemyCharData[3] = null;
            m_enemyCharData[4] = null;

            

            SetEnemyGuildBuff();

            // Copies the buff skills onto any controllers that already exist; the null checks skip
            // slots with no controller.
            for (int i = 0; i < 5; i++)
            {
                if (m_playerCharCtrls[i])
                {
                    m_playerCharCtrls[i].guildBuffSkill = m_playerGuildBuffSkills[i];
                }
                if (m_enemyCharCtrls[i])
                {
                    m_enemyCharCtrls[i].guildBuffSkill = m_enemyGuildBuffSkills[i];
                }
            }

            if (!StartBattle())
            {
                return;
            }
        }

        /// <summary>
        /// One guild skill is shared by every occupied player slot when GuildBuffAvailable is true;
        /// otherwise every slot gets null.
        /// </summary>
        private void SetPlayerGuildBuff()
        {
            Info.InfoSkill skill = Util.GuildUtil.GuildBuffAvailable() ? infoManager.infoSkillMap[dataManager.myGuild.buff_issn] : null;
            for (int i = 0; i < 5; i++)
            {
                Character ch = m_playerCharData[i];
                if (!ch)
                {
                    m_playerGuildBuffSkills[i] = null;
                }
                else
                {
                    m_playerGuildBuffSkills[i] = skill;
                }
            }
        }

        /// <summary>
        /// Enemies in this mode never get a guild buff.
        /// </summary>
        private void SetEnemyGuildBuff()
        {
            for (int i = 0; i < 5; i++)
            {
                m_enemyGuildBuffSkills[i] = null;
            }
        }

        /// <summary>
        /// Shows the round 1 animation and starts the first turn once its duration has passed.
        /// </summary>
        protected override void ShowBattleStartAni()
        {
            audioManager.PlaySE(AudioManager.SE_SOUND.sfx_battlestart);

            float delay = ShowRoundAni(1);

            SetTimeout(delay, () =>
            {
                ProcessTurn();
            });
        }

        /// <summary>
        /// Writes the round number into every child label named RoundNumberLabel and returns the
        /// effect's duration so callers can chain their next timeout on it.
        /// </summary>
        private float ShowRoundAni(int round)
        {
            GameObject roundAni = PrefabManager.LoadUIEffect(m_battleUI.effectPanel, PrefabManager.UIEffect.Battle_UI_IDungeonRoundAni);
            if (roundAni != null)
            {
                UILabel[] labels = roundAni.GetComponentsInChildren<UILabel>();
                foreach (UILabel label in labels)
                {
                    if (label.gameObject.name == "RoundNumberLabel")
                    {
                        SetLabelText_new(label, round.ToString());
                    }
                }
            }

            return PrefabManager.GetEffectDuration(roundAni);
        }

        protected override void PlayBGM()
        {
            audioManager.PlayBGM(AudioManager.BGM_SOUND.bgm_dungeon);
        }

        /// <summary>
        /// The infinite addon shows the remaining turns and the current phase; RunCommand and
        /// OnDead later update it through m_infiniteAddon.
        /// </summary>
        protected override void OnLoadUI(GameObject go)
        {
            base.OnLoadUI(go);

            GameObject infiniteAddon = battleUI.AddAddon(BattleUI.AddonType.Infinite);
            if (infiniteAddon)
            {
                m_infiniteAddon = infiniteAddon.GetComponent<BattleUI_InfiniteAddon>();
                m_infiniteAddon.SetRemainTurn(m_remainTurn, false);
                m_infiniteAddon.SetPhase(battlePhase);
            }

        }

        /// <summary>
        /// Only the player's commands cost turns, and extra turns are free; e.g. with 10 turns left
        /// a normal attack shows 9 before the base runs the command.
        /// </summary>
        public override void RunCommand(BattleCharCtrl attacker, Command command, BattleCharCtrl target)
        {
            if (IsPlayerParty(attacker))
            {
                if (!turnCtrl.isExtraTurn)
                {
                    m_infiniteAddon.SetRemainTurn(--m_remainTurn, true);
                }
            }

            base.RunCommand(attacker, command, target);
        }

        /// <summary>
        /// Bonus turns come only from the death that empties the enemy party, and the count depends
        /// on which slot that last enemy held in the current phase.
        /// </summary>
        public override void OnDead(BattleCharCtrl battleCharCtrl)
        {
            base.OnDead(battleCharCtrl);

            if (IsEnemyParty(battleCharCtrl))
            {
                if (!IsEnemyPartyAlive())
                {
                    // IndexOf gives a 0-based index, so +1 yields slots 1 to 3; a controller not
                    // found gives 0, which matches none of the branches.
                    int position = Array.IndexOf(m_enemyCharCtrls, battleCharCtrl) + 1;
                    m_lastKilledPosition.Add(position);

                    int addRuTurn = 0;
                    if (position == 1)
                    {
                        addRuTurn = m_idpmMap[battlePhase].add_turn_cnt1;
                    }
                    else if (position == 2)
                    {
                        addRuTurn = m_idpmMap[battlePhase].add_turn_cnt2;
                    }
                    else if (position == 3)
                    {
                        addRuTurn = m_idpmMap[battlePhase].add_turn_cnt3;
                    }
                    // E.g. last enemy in slot 2 with add_turn_cnt2 = 3: remaining turns go from 4
                    // to 7 and the effect shows 3.
                    if (addRuTurn > 0)
                    {
                        m_remainTurn += addRuTurn;
                        m_infiniteAddon.ShowEff(battleCharCtrl, addRuTurn);
                    }

                }
            }
        }

        /// <summary>
        /// Heal percentages are summed for the recorded slots using the phase just cleared, so this
        /// runs before battlePhase is incremented.
        /// </summary>
        protected override void BeforeNextBattle()
        {
            int addHp = 0;
            foreach (int position in m_lastKilledPosition)
            {
                if (position == 1)
                {
                    addHp += m_idpmMap[battlePhase].add_hp1;
                }
                else if (position == 2)
                {
                    addHp += m_idpmMap[battlePhase].add_hp2;
                }
                else if (position == 3)
                {
                    addHp += m_idpmMap[battlePhase].add_hp3;
                }
            }
            float delay = 0;
            // Incremented before SaveProgress and the timeouts, so the saved phase, the phase
            // label, the round animation and SetNextBattle all use the upcoming phase.
            battlePhase++;

            SaveProgress();

            if (addHp > 0)
            {
                foreach (BattleCharCtrl ctrl in m_playerCharCtrls)
                {
                    if (ctrl && ctrl.isSetup && ctrl.status.isAlive)
                    {
                        // addHp is a percentage of max hp; e.g. addHp 20 and maxHp 1234 heal
                        // floor(246.8) = 246, and only set-up, living heroes are healed.
                        ctrl.status.AddHeal(Mathf.FloorToInt((float)ctrl.status.maxHp * (float)addHp / 100f), ctrl);
                        battleUI.ShowHealLabel(ctrl);
                    }
                }

                // Gives the heal labels a second on screen before the round animation starts.
                delay = 1f;
            }

            // Order: update the phase label, play the round animation, load the next enemies, then
            // start the wave one second later.
            SetTimeout(delay, () =>
            {
                m_infiniteAddon.SetPhase(battlePhase);

                float delay2 = ShowRoundAni(battlePhase);

                SetTimeout(delay2, () =>
                {
                    SetNextBattle(true);

                    SetTimeout(1f, () =>
                    {
                        StartNextBattle();
                    });
                });

            });
        }

        /// <summary>
        /// Empty or unset slots are saved with 0 hp, and each recorded slot sets its last_mon flag
        /// to "Y".
        /// </summary>
        private void SaveProgress()
        {
            ReqSaveIDungeonBattle reqMsg = new ReqSaveIDungeonBattle();
            reqMsg.phase = battlePhase;
            reqMsg.remain_turn_cnt = m_remainTurn;
            reqMsg.uhsn_hp1 = (m_playerCharCtrls[0] && m_playerCharCtrls[0].isSetup) ? m_playerCharCtrls[0].status.hp : 0;
            reqMsg.uhsn_hp2 = (m_playerCharCtrls[1] && m_playerCharCtrls[1].isSetup) ? m_playerCharCtrls[1].status.hp : 0;
            reqMsg.uhsn_hp3 = (m_playerCharCtrls[2] && m_playerCharCtrls[2].isSetup) ? m_playerCharCtrls[2].status.hp : 0;
            reqMsg.uhsn_hp4 = (m_playerCharCtrls[3] && m_playerCharCtrls[3].isSetup) ? m_playerCharCtrls[3].status.hp : 0;
            reqMsg.uhsn_hp5 = (m_playerCharCtrls[4] && m_playerCharCtrls[4].isSetup) ? m_playerCharCtrls[4].status.hp : 0;
            reqMsg.uidsn = m_uidsn;
            foreach(int position in m_lastKilledPosition){
                if (position == 1)
                {
                    reqMsg.last_mon_pos1 = "Y";
                }
                else if (position == 2)
                {
                    reqMsg.last_mon_pos2 = "Y";
                }
                else if (position == 3)
                {
                    reqMsg.last_mon_pos3 = "Y";
                }
            }

            dataManager.Request(reqMsg, OnSaveProgress);

            // Cleared right after the request is built, so the flags already sit in the message
            // and the next wave starts with an empty list.
            m_lastKilledPosition.Clear();
        }

        /// <summary>
        /// On success every phase the reply carries is added to the map, which lets SetNextBattle
        /// find later waves.
        /// </summary>
        private void OnSaveProgress(string serverFile, ReqSaveIDungeonBattle requestData, string answerData, string error)
        {
            AnsSaveIDungeonBattle ans = AnsSaveIDungeonBattle.Parse(answerData);

            if (ans.msgCode > 0)
            {
                if (ans.idpmDataMap != null)
                {
                    foreach (IDungeonPhaseMon idpm in ans.idpmDataMap.Values)
                    {
                        m_idpmMap.Add(idpm.phase, idpm);
                    }
                }
            }
            else
            {
                // On a server error, the progress is not kept, so the message is shown. The field
                // stays: the next-wave timeouts still run and end the run with the heroes' hp.
                CommonOkPopup.Show(GetScript("COMMON_ERROR"), string.IsNullOrEmpty(error) ? ans.msgStr : error, delegate (GameObject _go)
                {
                });
            }
        }

        /// <summary>
        /// If the map yields null for the new phase, the enemies stay unchanged and the base call
        /// is skipped.
        /// </summary>
        protected override void SetNextBattle(bool playBuff)
        {
            IDungeonPhaseMon idpm = m_idpmMap[battlePhase];
            if (idpm == null)
            {
                return;
            }

            // Same three-slot layout as in StartBattle, with slots 4 and 5 emptied.
            m_enemyCharData[0] = idpm.chData1;
            m_enemyCharData[1] = idpm.chData2;
            m_enemyCharData[2] = idpm.chData3;
            m_enemyCharData[3] = null;
            m_enemyCharData[4] = null;

            SetEnemyGuildBuff();
            for (int i = 0; i < 5; i++)
            {
                if (m_enemyCharCtrls[i])
                {
                    m_enemyCharCtrls[i].guildBuffSkill = m_enemyGuildBuffSkills[i];
                }
            }

            base.SetNextBattle(playBuff);
            
        }

        /// <summary>
        /// Leaving counts as a win once at least one wave has been cleared, i.e. battlePhase is
        /// above 1.
        /// </summary>
        public override void ExitBattle()
        {
            EndBattle(battlePhase > 1);
        }

        /// <summary>
        /// Adds running out of turns to the base conditions for losing.
        /// </summary>
        protected override bool OtherLoseBattleSituation()
        {
            return (m_remainTurn <= 0);
        }

        /// <summary>
        /// The server is told the run ended only when the base accepted the end.
        /// </summary>
        public override bool EndBattle(bool win)
        {
            if (!base.EndBattle(win))
                return false;

            EndInfiniteDungeon();

            return true;
        }

        /// <summary>
        /// Sends the final phase, turns left, each hero's hp (0 when not set up) and the battle
        /// history as a normal end.
        /// </summary>
        private void EndInfiniteDungeon()
        {
            ReqEndIDungeonBattle reqMsg = new ReqEndIDungeonBattle();
            reqMsg.phase = battlePhase;
            reqMsg.remain_turn_cnt = m_remainTurn;
            reqMsg.uhsn_hp1 = m_playerCharCtrls[0].isSetup ? m_playerCharCtrls[0].status.hp : 0;
            reqMsg.uhsn_hp2 = m_playerCharCtrls[1].isSetup ? m_playerCharCtrls[1].status.hp : 0;
            reqMsg.uhsn_hp3 = m_playerCharCtrls[2].isSetup ? m_playerCharCtrls[2].status.hp : 0;
            reqMsg.uhsn_hp4 = m_playerCharCtrls[3].isSetup ? m_playerCharCtrls[3].status.hp : 0;
            reqMsg.uhsn_hp5 = m_playerCharCtrls[4].isSetup ? m_playerCharCtrls[4].status.hp : 0;
            reqMsg.uidsn = m_uidsn;
            reqMsg.is_unusual_end = false;
            reqMsg.bh = m_battleHistory.ToString(true);

            dataManager.Request(reqMsg, OnEndBattle);
        }

        /// <summary>
        /// On success, snapshots are taken before CharacterUtil.Load replaces the hero data, so
        /// each result row pairs the old and new character with its exp entry and alive state.
        /// </summary>
        private void OnEndBattle(string serverFile, ReqEndIDungeonBattle requestData, string answerData, string error)
        {
            AnsEndIDungeonBattle msgAns = AnsEndIDungeonBattle.Parse(answerData);

            if (msgAns.msgCode > 0)
            {
                // Stamina is reset only when the reply reports a positive stamina change.
                if (msgAns.d_stamina > 0)
                    Util.UserUtil.ResetStamina(msgAns.c_stamina);

                CHPlugin.GetInstance().SaveGPSData(msgAns.AchievementType, msgAns.AchievementID, msgAns.AchievementVal);

                if (m_playerCharCtrls[0].isSetup){
                    oldCharacter1 = new Data.Character();
                    oldCharacter1.CopyFrom(dataManager.myCharacterMap[m_playerCharCtrls[0].character.uhsn]);
                }
                if (m_playerCharCtrls[1].isSetup){
                    oldCharacter2 = new Data.Character();
                    oldCharacter2.CopyFrom(dataManager.myCharacterMap[m_playerCharCtrls[1].character.uhsn]);
                }
                if (m_playerCharCtrls[2].isSetup){
                    oldCharacter3 = new Data.Character();
                    oldCharacter3.CopyFrom(dataManager.myCharacterMap[m_playerCharCtrls[2].character.uhsn]);
                }
                if (m_playerCharCtrls[3].isSetup){
                    oldCharacter4 = new Data.Character();
                    oldCharacter4.CopyFrom(dataManager.myCharacterMap[m_playerCharCtrls[3].character.uhsn]);
                }
                if (m_playerCharCtrls[4].isSetup){
                    oldCharacter5 = new Data.Character();
                    oldCharacter5.CopyFrom(dataManager.myCharacterMap[m_playerCharCtrls[4].character.uhsn]);
                }


                Util.CharacterUtil.Load(msgAns.chDataMap);

                List<BattleResultPopup.CharacterData> listChar = new List<BattleResultPopup.CharacterData>();
                if (m_playerCharCtrls[0].isSetup)
                    listChar.Add(new BattleResultPopup.CharacterData(oldCharacter1, dataManager.myCharacterMap[m_playerCharCtrls[0].character.uhsn], msgAns.chExpDataMap[m_playerCharCtrls[0].character.uhsn], m_playerCharCtrls[0].status.isAlive));
                if (m_playerCharCtrls[1].isSetup)
                    listChar.Add(new BattleResultPopup.CharacterData(oldCharacter2, dataManager.myCharacterMap[m_playerCharCtrls[1].character.uhsn], msgAns.chExpDataMap[m_playerCharCtrls[1].character.uhsn], m_playerCharCtrls[1].status.isAlive));
                if (m_playerCharCtrls[2].isSetup)
                    listChar.Add(new BattleResultPopup.CharacterData(oldCharacter3, dataManager.myCharacterMap[m_playerCharCtrls[2].character.uhsn], msgAns.chExpDataMap[m_playerCharCtrls[2].character.uhsn], m_playerCharCtrls[2].status.isAlive));
                if (m_playerCharCtrls[3].isSetup)
                    listChar.Add(new BattleResultPopup.CharacterData(oldCharacter4, dataManager.myCharacterMap[m_playerCharCtrls[3].character.uhsn], msgAns.chExpDataMap[m_playerCharCtrls[3].character.uhsn], m_playerCharCtrls[3].status.isAlive));
                if (m_playerCharCtrls[4].isSetup)
                    listChar.Add(new BattleResultPopup.CharacterData(oldCharacter5, dataManager.myCharacterMap[m_playerCharCtrls[4].character.uhsn], msgAns.chExpDataMap[m_playerCharCtrls[4].character.uhsn], m_playerCharCtrls[4].status.isAlive));

                //이전 iidsn에 대한 현재 phase 값을 저장해둠 - 이전 iidsn 에 대한 보상을 돌려주기 위함
                int prePhase = dataManager.myIDungeon.iidsn2_phase - 1;
                //데이터 갱신
                dataManager.myIDungeon = msgAns.uidData;
                // Gold and the header are refreshed before the popup opens.
                dataManager.myUser.gold = msgAns.c_gold;
                uiManager.headerUI.Refresh();
                
                

                // With at least one cleared wave the popup shows gold (normal plus boost), the
                // earlier phase and rank data; otherwise it shows the heroes only.
                popupManager.Show(PopupManager.Popup.Battle_BattleResult, (popup, popupGO) => {
                    if (battlePhase > 1)
                    {
                        popupGO.GetComponent<BattleResultPopup>().ShowInfiniteResult(listChar,msgAns.d_gold + msgAns.d_boost_gold, prePhase,msgAns.frank,msgAns.pre_frank,msgAns.drankData, m_iid);
                        
                    }
                    else
                    {
                        popupGO.GetComponent<BattleResultPopup>().ShowInfiniteResult(listChar,m_iid);
                    }
                                
                    HideBattleUI();
                });
            }
            else
            {
                // On a server error the message is shown and the battle field is cleared without a
                // result popup.
                CommonOkPopup.Show(GetScript("COMMON_ERROR"), msgAns.msgStr, delegate (GameObject _go)
                {
                });

                ClearBattleField();
            }
        }

        public override void HideBattleUI()
        {
            base.HideBattleUI();
        }

        /// <summary>
        /// The title is the localized text for the infinite party key.
        /// </summary>
        public override string GetTitle()
        {
            return GetScript("PARTY_INFINITE");
        }
    }
}
