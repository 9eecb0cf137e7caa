/*
 * Runs a friend PvP battle on top of PvPBattleManager. StartBattle takes the server's enter-battle
 * answer, copies the enemy's card data into the shared other-user maps, fills four slots per side
 * from the arena parties and gives each side one guild buff skill, then starts the base battle.
 * EndBattle reports the result and the four players' survival, and OnAnsEndFriendBattle updates
 * stamina, the friend's last PvP time, characters, achievements, mail, fp and gold before showing
 * the result popup. m_ans must remain set from StartBattle because EndBattle reads the enemy's usn
 * from it.
 */
using System.Collections.Generic;
using Msg.FriendBattle;
using Msg.User;
using UnityEngine;
using Util;
using Data;
using Info;

namespace Battle
{
    public class FriendBattleManager : PvPBattleManager
    {
        private static FriendBattleManager s_instance = null;
        public static FriendBattleManager instance
        {
            get 
            {
                if(s_instance == null)
                {
                    GameObject go = new GameObject("FriendBattleManager", typeof(FriendBattleManager));
                    s_instance = go.GetComponent<FriendBattleManager>();
                }
                return s_instance;
            }
        }

        AnsEnterFriendBattle m_ans;

        public override BattleType battleType { get { return BattleType.PvP; } }
        public static bool hasInstance { get { return s_instance != null; } }

        public void StartBattle(AnsEnterFriendBattle ansEnterFriendBattle, int enemy_iagsn)
        {
            // Auto mode is switched off for this battle type before any setup.
            BattleUtil.SetAutoMode(this.battleType, false);

            m_ans = ansEnterFriendBattle;

            m_enemy_nick = ansEnterFriendBattle.enemy_nick;
            m_enemy_iagsn = enemy_iagsn;

            // The battlefield map comes from the current arena season rather than from the answer.
            m_battleFieldName = ArenaUtil.GetInfoCurrentSeason().map;

            // The enemy's card slots and cards are copied into dataManager's other-user maps
            // before the battle starts.
            dataManager.otherUserCharCardSlotMap.CopyFrom(m_ans.enemyCharCardSlotMap);
            dataManager.otherUserCardMap.CopyFrom(m_ans.enemyCardMap);

            // Friend battles are fixed at four against four from the player's arena party, so slot
            // 4 is always empty.
            m_playerCharData[0] = dataManager.myCharacterMap[dataManager.myArenaParty.uhsn1];
            m_playerCharData[1] = dataManager.myCharacterMap[dataManager.myArenaParty.uhsn2];
            m_playerCharData[2] = dataManager.myCharacterMap[dataManager.myArenaParty.uhsn3];
            m_playerCharData[3] = dataManager.myCharacterMap[dataManager.myArenaParty.uhsn4];
            m_playerCharData[4] = null;

            InfoSkill infoSkill = GuildUtil.GuildBuffAvailable() ? infoManager.infoSkillMap[dataManager.myGuild.buff_issn] : null;
            m_playerGuildBuffSkills[0] = infoSkill;
            m_playerGuildBuffSkills[1] = infoSkill;
            m_playerGuildBuffSkills[2] = infoSkill;
            m_playerGuildBuffSkills[3] = infoSkill;

            m_enemyCharData[0] = ansEnterFriendBattle.enemyCharacterMap[ansEnterFriendBattle.enemy_apData.uhsn1];
            m_enemyCharData[1] = ansEnterFriendBattle.enemyCharacterMap[ansEnterFriendBattle.enemy_apData.uhsn2];
            m_enemyCharData[2] = ansEnterFriendBattle.enemyCharacterMap[ansEnterFriendBattle.enemy_apData.uhsn3];
            m_enemyCharData[3] = ansEnterFriendBattle.enemyCharacterMap[ansEnterFriendBattle.enemy_apData.uhsn4];
            m_enemyCharData[4] = null;
            // The enemy buff is looked up from the answer's id unconditionally, unlike the
            // player's, which depends on GuildBuffAvailable.
            InfoSkill infoSkill_enemy = infoManager.infoSkillMap[m_ans.enemyGuildBuff];
            m_enemyGuildBuffSkills[0] = infoSkill_enemy;
            m_enemyGuildBuffSkills[1] = infoSkill_enemy;
            m_enemyGuildBuffSkills[2] = infoSkill_enemy;
            m_enemyGuildBuffSkills[3] = infoSkill_enemy;

            if(!StartBattle()) return;
        }

        /// <summary>
        /// Alive flags are read directly from controllers 0 to 3, which therefore must exist
        /// whenever the base class accepts the end.
        /// </summary>
        public override bool EndBattle(bool is_win)
        {
            if(!base.EndBattle(is_win)) return false;

            ReqEndFriendBattle req = new ReqEndFriendBattle();
            req.enemy_usn = m_ans.enemy_usn;
            req.is_win = is_win;
            req.is_alive1 = m_playerCharCtrls[0].status.isAlive;
            req.is_alive2 = m_playerCharCtrls[1].status.isAlive;
            req.is_alive3 = m_playerCharCtrls[2].status.isAlive;
            req.is_alive4 = m_playerCharCtrls[3].status.isAlive;
            dataManager.Request<ReqEndFriendBattle>(req, OnAnsEndFriendBattle);
            return true;
        }

        private void OnAnsEndFriendBattle(string serverFile, ReqEndFriendBattle requestData, string answerData, string error)
        {
            AnsEndFriendBattle msgAns = AnsEndFriendBattle.Parse(answerData);
            if (msgAns.msgCode > 0)
            {
                if (msgAns.d_stamina > 0) UserUtil.ResetStamina(msgAns.c_stamina);

                // A friend record found for the opponent gets its last PvP time set to now.
                FriendData fd = dataManager.fDataMap[requestData.enemy_usn];
                if (fd != null) fd.last_pvp_time = TimeUtil.now;

                // CHPlugin_업적 연동
                CHPlugin.GetInstance().SaveGPSData(msgAns.AchievementType, msgAns.AchievementID, msgAns.AchievementVal);

                // The list is built before CharacterUtil.Load, so myCharacterMap still holds the
                // pre-battle character while chara holds the server's updated one.
                List<BattleResultPopup.CharacterData> listChar = new List<BattleResultPopup.CharacterData>();
                foreach (Character chara in msgAns.chDataMap.Values)
                {
                    listChar.Add(new BattleResultPopup.CharacterData(dataManager.myCharacterMap[chara.uhsn], chara, msgAns.chExpDataMap[chara.uhsn], IsAlive(chara.ihsn)));
                }

                CharacterUtil.Load(msgAns.chDataMap);
                AchievementUtil.OnProcessAchieve(msgAns.aDataMap);
                MailUtil.OnAddMailData(msgAns.mDataMap);

                // fp and gold are updated only when their changes are positive.
                if(msgAns.d_fp > 0)
                {
                    dataManager.myUser.fp = msgAns.c_fp;
                }
                if(msgAns.d_gold > 0)
                {
                    UserUtil.updateGold(msgAns.c_gold);
                }

                uiManager.headerUI.Refresh();

                popupManager.Show(PopupManager.Popup.Battle_BattleResult, delegate(PopupManager.Popup popup, GameObject popupGO){
                    // The gold shown is base plus boost, and the win flag is true only for "Y".
                    popupGO.GetComponent<BattleResultPopup>().ShowFriendBattleResult(msgAns.is_win == "Y" ? true : false, msgAns.d_gold + msgAns.d_boost_gold, msgAns.d_fp, listChar);
                });
            }
            else if (msgAns.msgCode == -7202)
            {
                // This error code shows the server message and logs out on confirmation.
                CommonOkPopup.Show(string.Empty, msgAns.msgStr, delegate(GameObject go)
                {
                    gameManager.Logout();
                });
            }
            else
            {
                // Any other failure shows a generic error and returns to the previous UI when
                // confirmed.
                CommonOkPopup.Show(BaseBehaviour.GetScript("COMMON_ERROR"), msgAns.msgStr, delegate(GameObject go)
                {
                    uiManager.OpenPrevUI();
                });
            }
        }
    }
}
