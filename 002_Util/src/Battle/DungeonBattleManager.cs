/*
 * Runs a dungeon room battle on top of the shared BattleManager. StartBattle fills five player
 * slots from the friend and own dungeon parties and four enemy slots from the given monsters,
 * assigns guild buff skills, then starts the base battle. When the base EndBattle accepts a
 * result, EndDungeonBattle sends the clear flag, battle history and survivor flags to the server.
 * OnAnsEndDungeonBattle then applies the answer to user, character and dungeon progress data
 * before opening a win or lose result popup. The oldCharacter fields carry pre-update snapshots
 * from the answer handler to the popup callbacks, and m_idr set by StartBattle is read by every
 * later step.
 */
using UnityEngine;
using System.Collections.Generic;
using Util;
using Info;
using Data;
using Msg.Dungeon;

namespace Battle
{
    public class DungeonBattleManager : BattleManager
    {
        private static DungeonBattleManager s_instance = null;
        /// <summary>
        /// Lazy singleton: the first access creates a new GameObject carrying this component and
        /// caches it, while hasInstance checks for it without creating one.
        /// </summary>
        public static DungeonBattleManager instance
        {
            get 
            {
                if(s_instance == null)
                {
                    GameObject go = new GameObject("DungeonBattleManager", typeof(DungeonBattleManager));
                    s_instance = go.GetComponent<DungeonBattleManager>();
                }
                return s_instance;
            }
        }
        
        /// <summary>
        /// The room being fought, stored by StartBattle and read when ending, showing results,
        /// exiting and building the title.
        /// </summary>
        private InfoDungeonRoom2 m_idr;

        /// <summary>
        /// Snapshots of party characters used as the "before" side of the result popup. They start
        /// as empty Character objects and are replaced only for answer slots whose uhsn is
        /// positive.
        /// </summary>
        private Character oldCharacter1 = new Character();
        private Character oldCharacter2 = new Character();
        private Character oldCharacter3 = new Character();
        private Character oldCharacter4 = new Character();
        private Character oldCharacter5 = new Character();

        public override BattleType battleType { get{ return BattleType.Dungeon; } }
        public static bool hasInstance { get { return s_instance != null; } }

        /// <summary>
        /// If idr is null only m_idr is set and nothing starts. The monsters array must hold at
        /// least four entries, since indices 0 to 3 are read and enemy slot 4 is always left empty.
        /// </summary>
        public void StartBattle(InfoDungeonRoom2 idr, Character[] monsters)
        {
            m_idr = idr;
            if(m_idr == null) return;

            m_battleFieldName = m_idr.bg_filename;

            CharacterMap myCharacterMap = dataManager.myCharacterMap;
            CharacterMap otherCharacterMap = dataManager.otherUserCharacterMap;
            Data.Party party = PartyUtil.dungeonParty;
            Data.Party partyFriend = PartyUtil.dungeonFriendParty;
            // A friend's character in a slot takes priority over the player's own character in
            // that slot, and ids above zero mark an occupied slot. For example, if partyFriend[2]
            // is 0 and party[2] is 15, slot 2 gets own character 15; if both are 0, the slot is
            // null.
            for (int i = 0; i < 5; i++)
            {
                if(partyFriend[i] > 0)
                {
                    m_playerCharData[i] = otherCharacterMap[partyFriend[i]];
                }
                else if(party[i] > 0)
                {
                    m_playerCharData[i] = myCharacterMap[party[i]];
                }
                else
                {
                    m_playerCharData[i] = null;
                }
            }
            // SetPlayerGuildBuff reads m_playerCharData, so it has to run after the slots are
            // filled.
            SetPlayerGuildBuff();

            m_enemyCharData[0] = monsters[0];
            m_enemyCharData[1] = monsters[1];
            m_enemyCharData[2] = monsters[2];
            m_enemyCharData[3] = monsters[3];
            m_enemyCharData[4] = null;
            SetEnemyGuildBuff();

            // Buff skills are pushed onto controllers that already exist; slots whose controller
            // evaluates false are skipped.
            for (int i = 0; i < 5; i++)
            {
                if(!m_playerCharCtrls[i]) continue;
                m_playerCharCtrls[i].guildBuffSkill = m_playerGuildBuffSkills[i];
            }
            for (int i = 0; i < 5; i++)
            {
                if(!m_enemyCharCtrls[i]) continue;
                m_enemyCharCtrls[i].guildBuffSkill = m_enemyGuildBuffSkills[i];
            }

            if(!StartBattle()) return;
        }

        void SetPlayerGuildBuff()
        {
            // The skill is looked up only when GuildBuffAvailable returns true; otherwise every
            // slot receives null.
            InfoSkill buff_skill = Util.GuildUtil.GuildBuffAvailable() ? infoManager.infoSkillMap[dataManager.myGuild.buff_issn] : null;

            for (int i = 0; i < 5; i++)
            {
                Character charData = m_playerCharData[i];
                // Empty slots get null, so every filled slot shares the same guild skill and empty
                // slots never carry one.
                if (!charData)
                {
                    m_playerGuildBuffSkills[i] = null;
                    continue;
                }
                m_playerGuildBuffSkills[i] = buff_skill;
            }
        }

        void SetEnemyGuildBuff()
        {
            // 던전에서는 몬스터에 길드버프가 없다.
            for (int i = 0; i < 5; i++)
            {
                m_enemyGuildBuffSkills[i] = null;
            }
        }

        protected override void OnLoadUI(GameObject go) { base.OnLoadUI(go); }
        protected override void PlayBGM()
        {
            audioManager.PlayBGM(AudioManager.BGM_SOUND.bgm_dungeon);
        }
        protected override void OnEnd_CloseStartEffect() { base.OnEnd_CloseStartEffect(); }
        /// <summary>
        /// Returns false without contacting the server when the base class rejects the end.
        /// Otherwise it sends the end request for both outcomes, with EndDungeonBattle telling them
        /// apart by its flag, and returns true.
        /// </summary>
        public override bool EndBattle(bool win)
        {
            if(!base.EndBattle(win)) return false;
            if(win)
            {
                EndDungeonBattle(true);
            }
            else
            {
                EndDungeonBattle(false);
            }
            return true;
        }

        void EndDungeonBattle(bool win)
        {
            ReqEndDungeonBattle req = new ReqEndDungeonBattle();

            req.idrsn = m_idr.idrsn;
            req.is_clear = win;
            // The battle history is serialized only for a clear; a loss sends an empty string.
            req.bh = win ? m_battleHistory.ToString(true) : string.Empty;

            if(win)
            {
                // i counts only occupied own party slots, so is_alive1 to is_alive5 are packed in
                // order of occupancy rather than slot index. For example, with slots 0 and 3
                // occupied, is_alive1 comes from controller 0 and is_alive2 from controller 3. On
                // a loss every alive flag keeps its default.
                int i = 0;
                for(int n = 0; n < PartyUtil.dungeonParty.maxParty; n++)
                {
                    if(PartyUtil.dungeonParty[n] > 0)
                    {
                        if(i == 0) req.is_alive1 = m_playerCharCtrls[n].status.isAlive;
                        else if(i == 1) req.is_alive2 = m_playerCharCtrls[n].status.isAlive;
                        else if(i == 2) req.is_alive3 = m_playerCharCtrls[n].status.isAlive;
                        else if(i == 3) req.is_alive4 = m_playerCharCtrls[n].status.isAlive;
                        else if(i == 4) req.is_alive5 = m_playerCharCtrls[n].status.isAlive;
                        ++i;
                    }
                }
            }

            // The server's answer arrives later in OnAnsEndDungeonBattle.
            dataManager.Request<ReqEndDungeonBattle>(req, OnAnsEndDungeonBattle);
        }

        /// <summary>
        /// A positive msgCode means success and the win or lose branch is chosen by is_win. Code
        /// -7807 shows the message and logs out on confirmation, and any other code shows an error
        /// popup and clears the battlefield.
        /// </summary>
        void OnAnsEndDungeonBattle(string serverFile, ReqEndDungeonBattle requestData, string answerData, string error)
        {
            AnsEndDungeonBattle ans = AnsEndDungeonBattle.Parse(answerData);
            if(ans.msgCode > 0)
            {
                DailyMissionUtil.UpdateDailyMission(ans.dmDataMap);

                // Stamina is reset only when the answer reports a positive stamina change.
                if(ans.d_stamina > 0)
                    UserUtil.ResetStamina(ans.c_stamina);

                dataManager.myUser.fp = ans.c_fp;

                uiManager.headerUI.Refresh();

                // Each snapshot is copied from myCharacterMap before CharacterUtil.Load runs in
                // the win branch, so on a win it holds the pre-battle state.
                if(ans.uhsn1 > 0)
                {
                    oldCharacter1 = new Character();
                    oldCharacter1.CopyFrom(dataManager.myCharacterMap[ans.uhsn1]);
                }
                if(ans.uhsn2 > 0)
                {
                    oldCharacter2 = new Character();
                    oldCharacter2.CopyFrom(dataManager.myCharacterMap[ans.uhsn2]);
                }
                if(ans.uhsn3 > 0)
                {
                    oldCharacter3 = new Character();
                    oldCharacter3.CopyFrom(dataManager.myCharacterMap[ans.uhsn3]);
                }
                if(ans.uhsn4 > 0)
                {
                    oldCharacter4 = new Character();
                    oldCharacter4.CopyFrom(dataManager.myCharacterMap[ans.uhsn4]);
                }
                if(ans.uhsn5 > 0)
                {
                    oldCharacter5 = new Character();
                    oldCharacter5.CopyFrom(dataManager.myCharacterMap[ans.uhsn5]);
                }

                if(ans.is_win == "Y")
                {
                    MailUtil.OnAddMailData(ans.mDataMap);
                    AchievementUtil.OnProcessAchieve(ans.aDataMap);
                    CharacterUtil.Load(ans.chDataMap);
                    // The cleared room number only ever rises. With 3 cleared, winning room 5
                    // stores 5, while winning room 2 leaves 3.
                    if(dataManager.myDungeonMap[m_idr.idsn].cleared_room_no < m_idr.room_no)
                        dataManager.myDungeonMap[m_idr.idsn].cleared_room_no = m_idr.room_no;

                    InfoDungeon2 idrInfo = infoManager.infoDungeon2Map[m_idr.idsn];
                    // Progress is rewritten only for dungeons of type 0. An opened chest closes
                    // this dungeon, resets it to room 1 and adds the next dungeon at room 1 if it
                    // is not present. Otherwise the dungeon closes with last_room_no set to the
                    // server's next room.
                    if(idrInfo != null && idrInfo.dungeontype == 0)
                    {
                        if(ans.is_chest_open == "Y")
                        {
                            dataManager.myDungeonMap[m_idr.idsn].is_open = "N";
                            dataManager.myDungeonMap[m_idr.idsn].last_room_no = 1;
                            if(!dataManager.myDungeonMap.ContainsKey(ans.next_idsn))
                            {                                
                                dataManager.myDungeonMap.Add(ans.next_idsn, new UserDungeon(ans.next_idsn, 1, "N", -1));
                            }
                        }
                        else
                        {
                            dataManager.myDungeonMap[m_idr.idsn].is_open = "N";
                            dataManager.myDungeonMap[m_idr.idsn].last_room_no = ans.next_room_no;
                        }
                    }


                    ShowWinResult(requestData, ans);
                }
                else
                {
                    ShowLoseResult(requestData, ans);
                }
            }
            else if (ans.msgCode == -7807)
            {
                CommonOkPopup.Show(string.Empty, ans.msgStr, delegate(GameObject go)
                {
                    gameManager.Logout();
                });
            }
            else
            {
                CommonOkPopup.Show(BaseBehaviour.GetScript("COMMON_ERROR"), ans.msgStr, delegate(GameObject go)
                {
                });

                this.ClearBattleField();
            }
        }

        /// <summary>
        /// Builds the win popup inside the popup-load callback. Each slot with a positive uhsn
        /// pairs its snapshot with current data, its experience entry and its alive flag. Reward
        /// cards and items are applied, and gold and cash are overwritten with the server's totals.
        /// </summary>
        void ShowWinResult(ReqEndDungeonBattle requestData, AnsEndDungeonBattle msgAns)
        {
            popupManager.Show(PopupManager.Popup.Battle_BattleResult, delegate(PopupManager.Popup popup, GameObject popupGO)
            {
                List<BattleResultPopup.CharacterData> listChar = new List<BattleResultPopup.CharacterData>();
                if(msgAns.uhsn1 > 0) listChar.Add(new BattleResultPopup.CharacterData(oldCharacter1, dataManager.myCharacterMap[msgAns.uhsn1], msgAns.chExpDataMap[msgAns.uhsn1], requestData.is_alive1));
                if(msgAns.uhsn2 > 0) listChar.Add(new BattleResultPopup.CharacterData(oldCharacter2, dataManager.myCharacterMap[msgAns.uhsn2], msgAns.chExpDataMap[msgAns.uhsn2], requestData.is_alive2));
                if(msgAns.uhsn3 > 0) listChar.Add(new BattleResultPopup.CharacterData(oldCharacter3, dataManager.myCharacterMap[msgAns.uhsn3], msgAns.chExpDataMap[msgAns.uhsn3], requestData.is_alive3));
                if(msgAns.uhsn4 > 0) listChar.Add(new BattleResultPopup.CharacterData(oldCharacter4, dataManager.myCharacterMap[msgAns.uhsn4], msgAns.chExpDataMap[msgAns.uhsn4], requestData.is_alive4));
                if(msgAns.uhsn5 > 0) listChar.Add(new BattleResultPopup.CharacterData(oldCharacter5, dataManager.myCharacterMap[msgAns.uhsn5], msgAns.chExpDataMap[msgAns.uhsn5], requestData.is_alive5));
                List<Card> listGetReinforceCard = CardUtil.AddBattleRewardCards(msgAns.cDataMap);

                bool giftItem = false;
                List<BattleResultPopup.ItemData> listItems = new List<BattleResultPopup.ItemData>();
                // Gift items only raise the giftItem flag and are not inserted into the inventory,
                // but every item is still listed in the popup.
                foreach (Item item in msgAns.iDataMap.Values)
                {
                    if(item.is_gift == "Y") giftItem = true;
                    else ItemShopUtil.InsertItem(item);

                    listItems.Add(new BattleResultPopup.ItemData(item.iisn, item.cnt));
                }

                dataManager.myUser.gold = msgAns.c_gold;
                dataManager.myUser.cash = msgAns.c_cash;

                uiManager.headerUI.Refresh();

                // The gold shown is base plus boost, for example 100 plus 20 shows 120, and the
                // chest flag comes from the answer's is_chest_open.
                popupGO.GetComponent<BattleResultPopup>().ShowDungeonResult(m_idr, 
                    listChar, 
                    new int[]{msgAns.d_fp1, msgAns.d_fp2, msgAns.d_fp3, msgAns.d_fp4, msgAns.d_fp5}, 
                    new int[]{msgAns.f_usn1, msgAns.f_usn2, msgAns.f_usn3, msgAns.f_usn4, msgAns.f_usn5},
                    true, listGetReinforceCard, listItems, msgAns.d_gold + msgAns.d_boost_gold, msgAns.d_cash, msgAns.is_chest_open == "Y", giftItem
                    );

                // The battle UI is hidden only after the popup has been filled.
                HideBattleUI();
            });
        }

        public override void HideBattleUI()
        {
            base.HideBattleUI();
        }

        /// <summary>
        /// The lose popup passes null experience data and no rewards, reusing the snapshots and the
        /// alive flags sent in the request.
        /// </summary>
        void ShowLoseResult(ReqEndDungeonBattle requestData, AnsEndDungeonBattle msgAns)
        {
            popupManager.Show(PopupManager.Popup.Battle_BattleResult, delegate(PopupManager.Popup popup, GameObject popupGO)
            {
                List<BattleResultPopup.CharacterData> listChar = new List<BattleResultPopup.CharacterData>();
                if(msgAns.uhsn1 > 0) listChar.Add(new BattleResultPopup.CharacterData(oldCharacter1, dataManager.myCharacterMap[msgAns.uhsn1], null, requestData.is_alive1));
                if(msgAns.uhsn2 > 0) listChar.Add(new BattleResultPopup.CharacterData(oldCharacter2, dataManager.myCharacterMap[msgAns.uhsn2], null, requestData.is_alive2));
                if(msgAns.uhsn3 > 0) listChar.Add(new BattleResultPopup.CharacterData(oldCharacter3, dataManager.myCharacterMap[msgAns.uhsn3], null, requestData.is_alive3));
                if(msgAns.uhsn4 > 0) listChar.Add(new BattleResultPopup.CharacterData(oldCharacter4, dataManager.myCharacterMap[msgAns.uhsn4], null, requestData.is_alive4));
                if(msgAns.uhsn5 > 0) listChar.Add(new BattleResultPopup.CharacterData(oldCharacter5, dataManager.myCharacterMap[msgAns.uhsn5], null, requestData.is_alive5));
                uiManager.headerUI.Refresh();

                popupGO.GetComponent<BattleResultPopup>().ShowDungeonResult(m_idr, listChar);

                HideBattleUI();
            });
        }

        /// <summary>
        /// Battle flags and auto and fast modes are reset and Cleanup runs before returning to the
        /// previous UI.
        /// </summary>
        public override void ExitBattle()
        {
            m_battleStarted = false;

            autoMode = false;
            fastMode = false;

            Cleanup();

            uiManager.OpenPrevUI(UIManager.Effect.FadeBlack, delegate(GameObject go)
            {
                DungeonEntranceUI ui = go.GetComponent("DungeonEntranceUI") as DungeonEntranceUI;
                if(ui != null)
                {
                    // Non-zero dungeon types reopen the event category list focused on this
                    // dungeon, while type 0 reopens the dungeon's own view.
                    if(infoManager.infoDungeon2Map[m_idr.idsn].dungeontype != 0)
                    {
                        ui.ShowListPopup(DungeonUtil.DungeonCategory.DC_Event, m_idr.idsn, true, false);
                    }
                    else
                    {
                        ui.ShowDungeon(infoManager.infoDungeon2Map[m_idr.idsn]);
                    }
                }
            });
        }

        /// <summary>
        /// Joins the dungeon title and the room title with one space, so titles "X" and "Y" give "X
        /// Y".
        /// </summary>
        public override string GetTitle()
        {
            InfoDungeon2 id2 = infoManager.infoDungeon2Map[m_idr.idsn];
            return string.Format("{0} {1}", id2.title, m_idr.title);
        }
    }
}
