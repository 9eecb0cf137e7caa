/*
 * Runs an arena PvP battle through a lazily created singleton built on PvPBattleManager.
 * StartBattle must come first: it stores the server's arena entry answer, copies the opponent's
 * card data into dataManager, and fills four player and four enemy slots and their guild buff
 * skills before calling the base start. EndBattle, also reached through ExitBattle as a loss,
 * sends the result using the stored answer and handles the reply in OnAnsEndArenaBattle. That
 * handler applies the rewards and shows the result popup, logs out on code -1604, and otherwise
 * shows an error and returns to the previous UI.
 */
using Msg.Arena;
using System.Collections.Generic;
using UnityEngine;
using Info;
using Data;
using Util;

namespace Battle
{
    public class ArenaBattleManager : PvPBattleManager
    {
        /// <summary>
        /// Assigned only by the instance getter, so hasInstance lets callers check for the object
        /// without creating it.
        /// </summary>
        private static ArenaBattleManager s_instance = null;

        /// <summary>
        /// Copied from the entry answer and sent back in the end-battle request.
        /// </summary>
        private int m_ahsn;
        private Msg.Arena.AnsEnterArena m_ans;

        public override BattleType battleType { get { return BattleType.PvP; } }
        
        public static ArenaBattleManager instance
        {
            get
            {
                // On first access, creates a GameObject with this component and keeps the
                // component.
                if (s_instance == null)
                {
                    GameObject gobj = new GameObject("ArenaBattleManager", typeof(ArenaBattleManager));
                    s_instance = gobj.GetComponent<ArenaBattleManager>();
                }
                return s_instance;
            }
        }
        public static bool hasInstance { get { return s_instance != null; } }
        
        public void StartBattle(AnsEnterArena ansEnterArena)
        {
            // Auto mode is switched off for PvP at the start of every arena battle.
            Util.BattleUtil.SetAutoMode(battleType, false);

            m_ans       = ansEnterArena;
            m_enemy_nick = m_ans.enemy_nick;
            m_enemy_iagsn = m_ans.enemy_arena_iagsn;
            m_ahsn      = ansEnterArena.ahsn;
            m_battleFieldName = ArenaUtil.GetInfoCurrentSeason().map;

            dataManager.otherUserCharCardSlotMap.CopyFrom(m_ans.e_chSlotDataMap);
            dataManager.otherUserCardMap.CopyFrom(m_ans.e_cDataMap);

            // 플레이어 캐릭터 정보 설정
            m_playerCharData[0] = dataManager.myCharacterMap[dataManager.myArenaParty.uhsn1];
            m_playerCharData[1] = dataManager.myCharacterMap[dataManager.myArenaParty.uhsn2];
            m_playerCharData[2] = dataManager.myCharacterMap[dataManager.myArenaParty.uhsn3];
            m_playerCharData[3] = dataManager.myCharacterMap[dataManager.myArenaParty.uhsn4];
            // Only four slots take part; the fifth is left null on both sides.
            m_playerCharData[4] = null;
            // The same guild buff skill, or null when GuildUtil reports none available, is given
            // to each of the four player characters.
            InfoSkill playerGuildSkill = GuildUtil.GuildBuffAvailable() ? infoManager.infoSkillMap[dataManager.myGuild.buff_issn] : null;
            m_playerGuildBuffSkills[0] = playerGuildSkill;
            m_playerGuildBuffSkills[1] = playerGuildSkill;
            m_playerGuildBuffSkills[2] = playerGuildSkill;
            m_playerGuildBuffSkills[3] = playerGuildSkill;

            // 적 캐릭터 정보 설정
            m_enemyCharData[0] = ansEnterArena.e_chDataMap[ansEnterArena.e_apData.uhsn1];
            m_enemyCharData[1] = ansEnterArena.e_chDataMap[ansEnterArena.e_apData.uhsn2];
            m_enemyCharData[2] = ansEnterArena.e_chDataMap[ansEnterArena.e_apData.uhsn3];
            m_enemyCharData[3] = ansEnterArena.e_chDataMap[ansEnterArena.e_apData.uhsn4];
            m_enemyCharData[4] = null;
            // The opponent's buff is read straight from the entry answer and shared by all four
            // enemy slots.
            InfoSkill enemyGuildBuff = infoManager.infoSkillMap[m_ans.enemyGuildBuff];
            m_enemyGuildBuffSkills[0] = enemyGuildBuff;
            m_enemyGuildBuffSkills[1] = enemyGuildBuff;
            m_enemyGuildBuffSkills[2] = enemyGuildBuff;
            m_enemyGuildBuffSkills[3] = enemyGuildBuff;

            if (!base.StartBattle())
                return;
        }

        protected override void PlayBGM()
        {
            audioManager.PlayBGM(AudioManager.BGM_SOUND.bgm_pvpbattle);
        }
        
        protected override void OnEnd_CloseStartEffect()
        {
            base.OnEnd_CloseStartEffect();
        }


        public override void ExitBattle()
        {
            EndBattle(false);
        }
        
        /// <summary>
        /// Nothing is sent when the base class refuses to end the battle.
        /// </summary>
        public override bool EndBattle(bool win)
        {
            if (!base.EndBattle(win))
                return false;

            var req = new Msg.Arena.ReqEndArenaBattle();
            req.enemy_usn = m_ans.enemy_usn;
            req.ahsn = m_ahsn;
            req.is_win = win;
            // A survival flag can be true only on a win; a loss reports every character as not
            // alive.
            req.is_alive1 = win && m_playerCharCtrls[0].status.isAlive;
            req.is_alive2 = win && m_playerCharCtrls[1].status.isAlive;
            req.is_alive3 = win && m_playerCharCtrls[2].status.isAlive;
            req.is_alive4 = win && m_playerCharCtrls[3].status.isAlive;
            // The battle history is sent only on a win; a loss sends an empty string.
            req.bh = win ? m_battleHistory.ToString(true) : string.Empty;
            dataManager.Request(req, OnAnsEndArenaBattle);

            return true;
        }

        private void OnAnsEndArenaBattle(string serverFile, Msg.Arena.ReqEndArenaBattle requestData, string answerData, string error)
        {
            var msgAns = Msg.Arena.AnsEndArenaBattle.Parse(answerData);
            // A positive msgCode means success; -1604 and every other code are handled as failures
            // below.
            if (msgAns.msgCode > 0)
            {
                DailyMissionUtil.UpdateDailyMission(msgAns.idmsn, msgAns.idmsn_cnt, msgAns.idmsn_is_clear == "Y");

                // Stamina and gold are updated only when the answer's d_ field is positive, using
                // the matching c_ value.
                if (msgAns.d_stamina > 0)
                    UserUtil.ResetStamina(msgAns.c_stamina);

                CHPlugin.GetInstance().SaveGPSData(msgAns.AchievementType, msgAns.AchievementID, msgAns.AchievementVal);

                List<BattleResultPopup.CharacterData> listChar = new List<BattleResultPopup.CharacterData>();
                // The list is built before CharacterUtil.Load is called with the same answer data,
                // and it pairs each entry in dataManager.myCharacterMap with the answer's data and
                // experience for the same uhsn.
                foreach (var chData in msgAns.chDataMap.Values)
                {
                    listChar.Add(new BattleResultPopup.CharacterData(dataManager.myCharacterMap[chData.uhsn], chData, msgAns.chExpDataMap[chData.uhsn], IsAlive(chData.ihsn)));
                }

                CharacterUtil.Load(msgAns.chDataMap);
                AchievementUtil.OnProcessAchieve(msgAns.aDataMap);
                MailUtil.OnAddMailData(msgAns.mDataMap);

                if (msgAns.d_gold > 0)
                    UserUtil.updateGold(msgAns.c_gold);

                uiManager.headerUI.Refresh();
                popupManager.Show(PopupManager.Popup.Battle_BattleResult, (popup, popupGO) =>
                {
                    popupGO.GetComponent<BattleResultPopup>().ShowArenaResult(listChar, msgAns);
                });
            }
            else if (msgAns.msgCode == -1604)
            {
                CommonOkPopup.Show(string.Empty, msgAns.msgStr,
                    (go) =>
                    {
                        // The error message must be dismissed before the logout happens.
                        gameManager.Logout();
                    });
            }
            else
            {
                CommonOkPopup.Show(BaseBehaviour.GetScript("COMMON_ERROR"), msgAns.msgStr,
                    (go) =>
                    {
                        uiManager.OpenPrevUI();
                    });
            }
        }
    }
}
