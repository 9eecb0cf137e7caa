/*
 * Runs the guild guardian battle, in which the player's guardian party fights one enemy guardian
 * whose stats come from the server, and ends with a report of the guardian's remaining HP and the
 * damage dealt. StartBattle copies the server's start answer into the enemy guardian character and
 * the shared enemy guild guardian data, and fills the player and enemy slots. It then starts the
 * base battle and a one-second timer. Each turn, command and timer tick first checks that the
 * guardian battle time window is still open, and ends the battle as a loss when it is not. Damage
 * to the guardian is summed per finished hit sequence and sent by EndBattle, and the server's
 * answer drives the tutorial, result and chat updates.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using Data;
using Msg.Guild;
using Type = System.Type;
using Util;
using Info;

namespace Battle
{
    // 수호신전
    public class GuildBattleManager : BattleManager
    {
        private static GuildBattleManager s_instance = null;
        /// <summary>
        /// Lazily created singleton: the first access builds a new GameObject carrying this
        /// component, and later accesses return that stored component.
        /// </summary>
        public static GuildBattleManager instance
        {
            get
            {
                if(null == s_instance)
                {
                    var go = new GameObject("GuildBattleManager", typeof(GuildBattleManager));
                    s_instance = go.GetComponent<GuildBattleManager>();
                }
                return s_instance;
            }
        }


        /// <summary>
        /// Reused across battles; its hp is reset to full max HP, while the server's current HP
        /// stays in m_ansStartGuildBattle.enemy_chData.
        /// </summary>
        Character               m_enemyGuardianChar     = null;
        BattleCharCtrl          m_guardianCharCtrl      = null;
        /// <summary>
        /// Sum of damage the guardian took during this battle only; reset in LoadBattleField and
        /// reported as d_enemy_guardian_hp.
        /// </summary>
        int                     m_accDamage             = 0;
        BattleUI_GuardianAddon  m_guardianAddonUI       = null;
        /// <summary>
        /// Kept for the whole battle because ugbsn and the guardian's starting HP are read from it
        /// in later requests and in LoadBattleField.
        /// </summary>
        AnsStartGuildBattle     m_ansStartGuildBattle   = null;
        /// <summary>
        /// Timer id, -1 before any timer is set; StopTimer's return value is written back here.
        /// </summary>
        int                     m_tid                   = -1;


        public override BattleType battleType { get { return BattleType.Guild; } }

        /// <summary>
        /// Lets callers test for a live manager without the instance getter creating one.
        /// </summary>
        public static bool hasInstance { get { return null != s_instance; } }


        public void StartBattle(AnsStartGuildBattle ansStartGuildBattle)
        {
            m_ansStartGuildBattle = ansStartGuildBattle;

            Data.GuildGuardian guardian = dataManager.enemyGuildGuardian;
            if(!guardian)
            {
                guardian = new Data.GuildGuardian();
                dataManager.enemyGuildGuardian = guardian;
            }

            if(!m_enemyGuardianChar)
            {
                m_enemyGuardianChar = new Data.Character();
            }

            m_enemyGuardianChar.CopyFrom(ansStartGuildBattle.enemy_chData);
            InfoCharacter infoChar                  = infoManager.infoCharacterMap[m_enemyGuardianChar.ihsn];
            // HP is set to the level-based maximum, not the server value; LoadBattleField
            // subtracts the server HP from this to re-apply earlier damage.
            m_enemyGuardianChar.hp                  = CharacterUtil.GetValueByGrowthType(m_enemyGuardianChar.level, infoChar.maxHp, infoChar.growthType);
            guardian.atk_earth                      = m_enemyGuardianChar.atk_earth;
            guardian.atk_fire                       = m_enemyGuardianChar.atk_fire;
            guardian.atk_air                        = m_enemyGuardianChar.atk_air;
            guardian.atk_water                      = m_enemyGuardianChar.atk_water;
            guardian.def                            = m_enemyGuardianChar.def;
            guardian.guardian_icsn                  = m_enemyGuardianChar.ihsn;
            guardian.hp                             = m_enemyGuardianChar.hp;
            guardian.level                          = m_enemyGuardianChar.level;

            // The map depends on the guardian's level, so it is chosen after the level is copied.
            m_battleFieldName                       = GetBattleFieldName(guardian.level);

            InfoSkill guildBuffSkill = null;
            // The guild buff goes to every player slot only when available; enemy slots never get
            // one.
            if(GuildUtil.GuildBuffAvailable())
            {
                guildBuffSkill = infoManager.infoSkillMap[dataManager.myGuild.buff_issn];
            }

            Party guardianBattleParty = PartyUtil.guardianBattleParty;
            for (int i = 0; i < 5; i++)
            {
                m_playerCharData[i]             = dataManager.myCharacterMap[guardianBattleParty[i]];
                m_playerGuildBuffSkills[i]      = guildBuffSkill;
                m_enemyGuildBuffSkills[i]       = null;
            }
            
            // Only slot 0 holds the guardian, and LoadBattleField relies on m_enemyCharCtrls[0]
            // being its controller.
            m_enemyCharData[0]                  = m_enemyGuardianChar;
            m_enemyCharData[1]                  = null;
            m_enemyCharData[2]                  = null;
            m_enemyCharData[3]                  = null;
            m_enemyCharData[4]                  = null;

            // All slot arrays are filled before base.StartBattle runs; if it fails, the usn string
            // is not updated and no timer is set.
            if(!base.StartBattle())
            {
                return;
            }

            GuildUtil.OnUpdateBattleUsnStr(ansStartGuildBattle.gbattle_usn_str);

            // The id is stored so OnTimer and EndBattle can stop this timer.
            m_tid = SetTimer(1f, false, OnTimer);
        }


        /// <summary>
        /// Does nothing while preloading, and stops its own timer once the battle is not (or no
        /// longer) started. Otherwise it turns off auto mode when the time window has closed and,
        /// if a command is awaited, ends the battle as a loss.
        /// </summary>
        void OnTimer()
        {
            if(isPreloading)
            {
                return;
            }

            if(!m_battleStarted)
            {
                m_tid = StopTimer(m_tid);
                return;
            }

            if( !CheckBattleTime() )
            {
                autoMode = false;

                if(waitForCommand)
                {
                    EndBattle(false);
                }
            }
        }


        /// <summary>
        /// Levels 1 to 5 each have a map; any other level, including 0, negatives or levels above
        /// 5, falls back to the level-5 map.
        /// </summary>
        string GetBattleFieldName(int enemyGuardianLevel)
        {
            switch(enemyGuardianLevel)
            {
                case 1:     return infoManager.infoBattle.guardianLv1MapName;
                case 2:     return infoManager.infoBattle.guardianLv2MapName;
                case 3:     return infoManager.infoBattle.guardianLv3MapName;
                case 4:     return infoManager.infoBattle.guardianLv4MapName;
                case 5:     return infoManager.infoBattle.guardianLv5MapName;

                default:    return infoManager.infoBattle.guardianLv5MapName;
            }
        }


        protected override bool LoadBattleField()
        {
            if(!base.LoadBattleField())
            {
                return false;
            }

            // Damage carried over from earlier battles: for example a maximum of 10000 and a
            // server HP of 7500 give prevDamage 2500, which is applied to the guardian before this
            // battle's tracking starts.
            int prevDamage      = m_enemyGuardianChar.hp - m_ansStartGuildBattle.enemy_chData.hp;

            m_guardianCharCtrl  = m_enemyCharCtrls[0];
            m_guardianCharCtrl.status.SetDamage(prevDamage);
            m_guardianCharCtrl.status.ClearDHp();

            // Reset after the carried-over damage is applied, so only damage dealt in this battle
            // is reported.
            m_accDamage         = 0;

            m_damageBonusRatio  = Util.GuildUtil.GetComboBonus();

            return true;
        }


        protected override void OnLoadUI(GameObject go)
        {
            base.OnLoadUI(go);

            // The generic enemy status panel is hidden and replaced by the guardian addon, which
            // is bound to the guardian controller.
            SetActive(battleUI.enemyStatusUI, false);

            GameObject guardianAddonObj = battleUI.AddAddon(BattleUI.AddonType.Guardian);
            m_guardianAddonUI = guardianAddonObj.GetComponent<BattleUI_GuardianAddon>();
            m_guardianAddonUI.Set(m_guardianCharCtrl);
        }


        public override void ProcessTurn()
        {
            if( !CheckBattleTime() )
            {
                return;
            }

            // The combo bonus is recomputed at the start of every turn, before the base turn logic
            // runs.
            UpdateDamageBonus();

            base.ProcessTurn();
            m_guardianAddonUI.Refresh();
        }


        protected override void OnHitFrame(int hitCount, int maxHitCount, float ratio, AnimationType animationType, BattleCharCtrl attacker, BattleCharCtrl commandTarget, InfoSkill infoSkill, InfoSkillEffect infoSkillEffect1, InfoSkillEffect infoSkillEffect2, InfoSkillEffect infoSkillEffect3, List<BattleCharCtrl> skillTargets, List<BattleCharCtrl> skillEffect1Targets, List<BattleCharCtrl> skillEffect2Targets, List<BattleCharCtrl> skillEffect3Targets)
        {
            base.OnHitFrame(hitCount, maxHitCount, ratio, animationType, attacker, commandTarget, infoSkill, infoSkillEffect1, infoSkillEffect2, infoSkillEffect3, skillTargets, skillEffect1Targets, skillEffect2Targets, skillEffect3Targets);

            m_guardianAddonUI.Refresh();

            // Adds damagedAmount once per attack, on its final hit frame, and only when the
            // guardian's status marks it as damaged.
            if(hitCount == maxHitCount && m_guardianCharCtrl.status.damaged)
            {
                m_accDamage += m_guardianCharCtrl.status.damagedAmount;
            }
        }


        public override void RunCommand(BattleCharCtrl currentCharacter, Command command, BattleCharCtrl target)
        {
            if( !CheckBattleTime() )
            {
                return;
            }
            
            base.RunCommand(currentCharacter, command, target);
        }


        /// <summary>
        /// Has a side effect: when the window is closed it logs the server time and ends the battle
        /// as a loss, so callers only need to return.
        /// </summary>
        bool CheckBattleTime()
        {
            bool isGuardianBattleTime = GuildUtil.IsGuardianBattleTime();
            if( !isGuardianBattleTime )
            {
                Debug.LogWarning(@"Not GuardianBattleTime!! : " + TimeUtil.GetServerNowDateTime());
                EndBattle(false);
            }

            return isGuardianBattleTime;
        }


        protected override void RefreshBattleUI(BattleCharCtrl currentTurn)
        {
            base.RefreshBattleUI(currentTurn);

            m_guardianAddonUI.Refresh();
        }


        protected override BattleContinuePopup OpenBattleContinuePopup()
        {
            GameObject popupObj             = popupManager.Show(PopupManager.Popup.Battle_ContinueGuildBattle);
            return popupObj.GetComponent<BattleContinuePopup>();
        }


        /// <summary>
        /// The continue request is keyed by the ugbsn from the start answer.
        /// </summary>
        protected override void ReqContinueBattle()
        {
            ReqGuildBattleContinue req = new ReqGuildBattleContinue();
            req.ugbsn = m_ansStartGuildBattle.ugbsn;

            dataManager.Request<ReqGuildBattleContinue>(req, OnAns_guildBattleContinue);
        }


        void OnAns_guildBattleContinue(string serverFile, ReqGuildBattleContinue requestData, string answerData, string error)
        {
            AnsGuildBattleContinue msgAns = AnsGuildBattleContinue.Parse(answerData);
                
            // A positive msgCode means success. A positive d_cash means cash was spent, so the new
            // balance c_cash is stored and the ticket purchase count rises by one. Ticket counts
            // are then overwritten with the server's values before the battle resumes.
            if(0 < msgAns.msgCode)
            {
                if(0 < msgAns.d_cash)
                {
                    dataManager.myUser.cash = msgAns.c_cash;
                    dataManager.myGuildUser.gticket_buycnt++;
                }

                dataManager.myGuildUser.gticket = msgAns.gticket;
                dataManager.myGuildUser.gticket_extra = msgAns.gticket_extra;
                ContinueBattle();
            }
            else if( UserUtil.isMsgCodeCashNotEnough(msgAns.msgCode) )
            {
                ItemShopUtil.OpenMoneyCharageConfirmPopup(Enum.MoneyType.Cash);
            }
            else if( UserUtil.isMsgCodeGoldNotEnough(msgAns.msgCode) )
            {
                ItemShopUtil.OpenMoneyCharageConfirmPopup(Enum.MoneyType.Gold);
            }
            else
            {
                CommonOkPopup.Show(GetScript("COMMON_ERROR"), msgAns.msgStr);
            }
        }


        /// <summary>
        /// Leaving the battle is reported as a loss.
        /// </summary>
        public override void ExitBattle()
        {
            EndBattle(false);
        }


        public override bool EndBattle(bool win)
        {
            if( !base.EndBattle(win) )
            {
                return false;
            }

            // The timer is stopped only after the base class accepts the end.
            m_tid = StopTimer(m_tid);

            ReqEndGuildBattle req = new ReqEndGuildBattle();

            // The reported HP is clamped at 0, and negative HP (overkill) is taken out of the
            // damage total: with 3000 accumulated and hp -500, the request sends 0 HP and 2500
            // damage.
            int hp                      = m_guardianCharCtrl.status.hp;
            req.enemy_guardian_hp       = Mathf.Max(0, hp);
            req.d_enemy_guardian_hp     = m_accDamage;
            if(hp < 0)
            {
                req.d_enemy_guardian_hp += hp;
            }
            req.ugbsn                   = m_ansStartGuildBattle.ugbsn;
            // Only the first four player controllers' HP are sent, matching the four party slots
            // used for the result list.
            req.uhsn_hp1                = m_playerCharCtrls[0].status.hp;
            req.uhsn_hp2                = m_playerCharCtrls[1].status.hp;
            req.uhsn_hp3                = m_playerCharCtrls[2].status.hp;
            req.uhsn_hp4                = m_playerCharCtrls[3].status.hp;
            req.bh                      = m_battleHistory.ToString(true);
            
            dataManager.Request<ReqEndGuildBattle>(req, OnAnsEndGuardianBattle);

            return true;
        }
        
        
        void OnAnsEndGuardianBattle(string serverFile, ReqEndGuildBattle requestData, string answerData, string error)
        {
            AnsEndGuildBattle msgAns = AnsEndGuildBattle.Parse(answerData);
                
            if(0 < msgAns.msgCode)
            {
                if(0 < msgAns.d_stamina)
                {
                    UserUtil.ResetStamina(msgAns.c_stamina);
                }

                List<BattleResultPopup.CharacterData> charList = new List<BattleResultPopup.CharacterData>();

                Party guardianBattleParty = PartyUtil.guardianBattleParty;
                // AddCharData reads dataManager.myCharacterMap as the "before" state, so the list
                // is built ahead of CharacterUtil.Load with the answer's character data.
                AddCharData(charList, guardianBattleParty.char1SN, msgAns.chDataMap, msgAns.chExpDataMap);
                AddCharData(charList, guardianBattleParty.char2SN, msgAns.chDataMap, msgAns.chExpDataMap);
                AddCharData(charList, guardianBattleParty.char3SN, msgAns.chDataMap, msgAns.chExpDataMap);
                AddCharData(charList, guardianBattleParty.char4SN, msgAns.chDataMap, msgAns.chExpDataMap);
                    
                CharacterUtil.Load(msgAns.chDataMap);
                AchievementUtil.OnProcessAchieve(msgAns.aDataMap);
                MailUtil.OnAddMailData(msgAns.mDataMap);

                // The result popup is opened from the callback given to the tutorial popup rather
                // than directly.
                var tutorialPopupObj = popupManager.Show(PopupManager.Popup.Tutorial_Tutorial, (popup) => 
                {
                    var resultPopupObj              = popupManager.Show(PopupManager.Popup.Battle_BattleResult);
                    BattleResultPopup resultPopup   = resultPopupObj.GetComponent<BattleResultPopup>();
                    resultPopup.ShowGuildBattleResult(msgAns.is_win, charList);
                });

                TutorialPopup tutorialPopup = tutorialPopupObj.GetComponent<TutorialPopup>();
                tutorialPopup.SetupGuildBattle(msgAns.is_win);

                // Posts a system chat message built from the user's usn, nickname and the new
                // battle usn string.
                uiManager.headerUI.ChatObj.GetComponent<ChattingMainUI>().SubmitSystemMessage(40, true, 2, dataManager.myUser.usn.ToString(), dataManager.myUser.nick, msgAns.gbattle_usn_str, "0");
                GuildUtil.OnUpdateBattleUsnStr(msgAns.gbattle_usn_str);
                // Marks the guild battle log for refresh.
                GuildUtil.m_needUpdateBattleLog = true;
            }
            else if(-8804 == msgAns.msgCode) // [-8804][수호신전 전투 불가 시간]
            {
                // On time-over the popup's OK returns the player to the previous UI through
                // OnBattleTimeOver.
                CommonOkPopup.Show(string.Empty, GetScript("GUILD_BATTLE_TIME_OVER"), OnBattleTimeOver);
            }
            else
            {
                CommonOkPopup.Show(GetScript("COMMON_ERROR"), msgAns.msgStr);
            }
        }


        void OnBattleTimeOver(GameObject go)
        {
            uiManager.OpenPrevUI();
        }


        /// <summary>
        /// A slot SN of 0 or less is treated as empty and skipped. Otherwise new Character objects
        /// are built from the stored data (before) and the answer's data (after), then paired with
        /// the answer's experience gain.
        /// </summary>
        void AddCharData(List<BattleResultPopup.CharacterData> charList, int charSN, CharacterMap chDataMap, CharGainExpMap chExpDataMap)
        {
            if(0 >= charSN)
            {
                return;
            }

            Character prevChar              = new Character();
            prevChar.CopyFrom(dataManager.myCharacterMap[charSN]);
            Character nextChar              = new Character();
            nextChar.CopyFrom(chDataMap[charSN]);
            CharGainExp gainExp             = chExpDataMap[charSN];
            charList.Add( new BattleResultPopup.CharacterData(prevChar, nextChar, gainExp, true) );
        }


        void OnDestroyResultPopup(GameObject obj)
        {
            uiManager.OpenPrevUI();
        }


        /// <summary>
        /// The given list is not read; it only triggers a recompute of the damage bonus.
        /// </summary>
        public void UpdateBattleUsn(List<int> usnList)
        {
            UpdateDamageBonus();
        }


        /// <summary>
        /// Can run before the UI has loaded, so the addon refresh is guarded by a null check.
        /// </summary>
        void UpdateDamageBonus()
        {
            m_damageBonusRatio = Util.GuildUtil.GetComboBonus();

            // 플레이어 캐릭터 상태창 UI 갱신.
            if(m_guardianAddonUI)
            {
                m_guardianAddonUI.RefreshPlayerInfo();
            }
        }
    } 
} 
