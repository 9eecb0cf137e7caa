/*
 * Drives story cutscenes. It looks up a story group by story, phase and view type, may show a
 * title popup first, places temporary characters, and plays the script in the tutorial popup. When
 * the script finishes it may clear the characters, then either starts a story battle or ends the
 * story. The static currStoryMode decides how an ending behaves: Replay returns to the story list,
 * and StoryMode unregisters the story and shows a banner. Progress survives restarts through
 * PlayerPrefs keys suffixed with the user number: the registered story id that StoryStartup
 * resumes, and the highest story group id reached, which gates skipping.
 */
using System.Collections.Generic;
using System.Linq;
using Info;

namespace Util
{
    public abstract class StoryUtil : UtilBase
    {
        #region CONST VARIABLES

        public const int LAST_CHAPTER = 21;

        /// <summary>
        /// GetNextUIState matches these values against InfoStory.moveto_cat; any value outside this
        /// set falls back to the world map there.
        /// </summary>
        public enum MoveTo
        {
            WORLDMAP = 1,   // WorldMap
            MAIN = 2,   // Main
            HERO = 3,   // Character List
            GACHA = 4,   // GACHA
            PVP = 5,   // PvP
            GUILD = 6,   // Guild
            COMPOSITION = 7,   // Card Composition
        }

        /// <summary>
        /// Story data stores these as ints: viewtype 1 plays before and 2 plays after.
        /// ShowStoryScript compares against these casts.
        /// </summary>
        public enum ViewType
        {
            Before = 1,
            After = 2
        }

        /// <summary>
        /// StoryStartup sets StoryMode, and an ending or ReturnToStoryList sets None. Replay makes
        /// every script skippable and sends story endings back to the story list.
        /// </summary>
        public enum StoryMode
        {
            None,
            StoryMode,  // You are in Story Mode
            Replay,  // You are in Story Replay Mode
        }

        #endregion

        #region CALLBACK TRIGGERS

        /// <summary>
        /// Receives the seconds DeleteCharacters reports for clearing temporary characters, or 0
        /// when nothing was cleared or the story or group was missing.
        /// </summary>
        public delegate void OnFinish(float delay);

        public delegate void OnStart();

        #endregion

        #region MEMBER VARAIBLES

        private static StoryMode m_currStoryMode = StoryMode.None;

        public static StoryMode currStoryMode
        {
            get { return m_currStoryMode; }
            set { m_currStoryMode = value; }
        }

        /// <summary>
        /// Four slots per side, filled from the group's icsn1..4 and enemy_icsn1..4. A slot is only
        /// written when its id is above zero, so a slot keeps its earlier reference otherwise.
        /// </summary>
        public static UnityEngine.GameObject[] playerActor = new UnityEngine.GameObject[4];
        public static UnityEngine.GameObject[] enemyActor = new UnityEngine.GameObject[4];

        #endregion

        #region METHODS=

        /// <summary>
        /// Returns false for a cleared mission; otherwise returns true only when the story lookup
        /// by the mission's imdsn gives a story.
        /// </summary>
        public static bool IsStoryMode(InfoMissionDetail imd)
        {
            if (MissionUtil.IsCleared(imd)) return false;
            var istory = infoManager.infoStoryMap[imd.imdsn];
            if (istory == null) return false;
            return true;
        }

        /// <summary>
        /// Resolves the group for this phase and view type. When the story or group is missing it
        /// calls onFinish(0) without calling onStart. Phase 0 first shows the story title. Phase 4
        /// Before shows the subtitle under title_no + 1 when one exists. In both cases the script
        /// plays only after that popup closes.
        /// </summary>
        public static void ShowStoryScript(InfoStory istory, int phase, int viewType, OnStart onStart, OnFinish onFinish)
        {
            if (istory == null)
            {
                if (onFinish != null) onFinish(0);
                return;
            }
            var isg = infoManager.infoStoryGroupMap[istory.issn][phase][viewType];
            if (isg == null)
            {
                if (onFinish != null) onFinish(0);
                return;
            }

            if (onStart != null) onStart();

            if (phase == 0)
            {
                popupManager.Show(PopupManager.Popup.Tutorial_StoryTitle,
                    (arg1, arg2) => {
                        arg2.GetComponent<StoryTitlePopup>().ShowTitle(istory.title, istory.title_no);
                    }, (obj) => {
                        ShowStoryScript(istory, isg, onFinish);
                    });
            }
            else if (phase == 4 && viewType == (int)StoryUtil.ViewType.Before)
            {
                if (!string.IsNullOrEmpty(istory.subtitle))
                {
                    popupManager.Show(PopupManager.Popup.Tutorial_StoryTitle,
                        (arg1, arg2) =>
                        {
                            // The subtitle counts as the next title number, the same numbering the
                            // end banner and GetStoryDataByTitleNo use.
                            arg2.GetComponent<StoryTitlePopup>().ShowTitle(istory.subtitle, istory.title_no + 1);
                        }, (obj) =>
                        {
                            ShowStoryScript(istory, isg, onFinish);
                        });
                }
                else ShowStoryScript(istory, isg, onFinish);
            }
            else
            {
                ShowStoryScript(istory, isg, onFinish);
            }
        }

        /// <summary>
        /// Plays one group in the tutorial popup. Phase 4 stages no characters, so setup and
        /// removal are both skipped for it, and phase 3 with view type 2 keeps its characters after
        /// finishing. onFinish runs before the phase-4 endings below.
        /// </summary>
        public static void ShowStoryScript(InfoStory istory, InfoStoryGroup isg, OnFinish onFinish)
        {
            if (isg == null)
            {
                if (onFinish != null) onFinish(0);
                return;
            }

            if (isg.phase != 4)
            {
                SetupCharacters(isg);
            }

            var go = popupManager.Show(PopupManager.Popup.Tutorial_Tutorial);
            go.GetComponent<TutorialPopup>().SetupStory(isg.isgsn, (delayed) => {
                float delay = 0.0f;
                if (isg.phase != 4)
                {
                    if (!(isg.phase == 3 && isg.viewtype == 2))
                    {
                        delay = DeleteCharacters(isg);
                    }
                }
                if (onFinish != null) onFinish(delay);

                // When moveto_cat_val is positive, phase 4 Before launches the story battle;
                // otherwise the story ends here.
                if (isg.phase == 4 && isg.viewtype == 1)
                {
                    if (istory.moveto_cat_val > 0)
                    {
                        storyBattleManager.StartBattle(istory);
                    }
                    else
                    {
                        if (currStoryMode == StoryMode.Replay)
                        {
                            ReturnToStoryList();
                        }
                        else
                        {
                            // Outside replay, clearing the resume record stops StoryStartup from
                            // restarting this story. The banner then uses title_no, or title_no +
                            // 1 when a subtitle exists.
                            UnRegisterStory(istory.issn);
                            currStoryMode = StoryUtil.StoryMode.None;
                            if (HasSubTitle(istory))
                            {
                                uiManager.achievementUI.SetStoryBanner(istory.title_no + 1);
                            }
                            else uiManager.achievementUI.SetStoryBanner(istory.title_no);
                        }
                    }
                }
                // Phase 4 After always ends the story, with the same replay and non-replay
                // branches as above.
                if (isg.phase == 4 && isg.viewtype == 2)
                {
                    if (currStoryMode == StoryUtil.StoryMode.Replay)
                    {
                        ReturnToStoryList();
                    }
                    else
                    {
                        UnRegisterStory(istory.issn);
                        currStoryMode = StoryUtil.StoryMode.None;

                        if (HasSubTitle(istory))
                        {
                            uiManager.achievementUI.SetStoryBanner(istory.title_no + 1);
                        }
                        else
                        {
                            uiManager.achievementUI.SetStoryBanner(istory.title_no);
                        }
                    }
                }
            });
        }

        /// <summary>
        /// Spawns up to four player and four enemy temporary characters through the mission battle
        /// manager, passing the slot index and the side flag.
        /// </summary>
        private static void SetupCharacters(InfoStoryGroup isg)
        {
            if (isg.icsn1 > 0) playerActor[0] = missionBattleManager.SetTempCharacter(isg.icsn1, true, 0, 0.5f, 1f);
            if (isg.icsn2 > 0) playerActor[1] = missionBattleManager.SetTempCharacter(isg.icsn2, true, 1, 0.5f, 1f);
            if (isg.icsn3 > 0) playerActor[2] = missionBattleManager.SetTempCharacter(isg.icsn3, true, 2, 0.5f, 1f);
            if (isg.icsn4 > 0) playerActor[3] = missionBattleManager.SetTempCharacter(isg.icsn4, true, 3, 0.5f, 1f);

            if (isg.enemy_icsn1 > 0) enemyActor[0] = missionBattleManager.SetTempCharacter(isg.enemy_icsn1, false, 0, 0.5f, 1f);
            if (isg.enemy_icsn2 > 0) enemyActor[1] = missionBattleManager.SetTempCharacter(isg.enemy_icsn2, false, 1, 0.5f, 1f);
            if (isg.enemy_icsn3 > 0) enemyActor[2] = missionBattleManager.SetTempCharacter(isg.enemy_icsn3, false, 2, 0.5f, 1f);
            if (isg.enemy_icsn4 > 0) enemyActor[3] = missionBattleManager.SetTempCharacter(isg.enemy_icsn4, false, 3, 0.5f, 1f);
        }

        /// <summary>
        /// Returns the delay from ClearAllTempCharacters, which the caller passes to onFinish. When
        /// the group's issn is 3, nothing is cleared and the delay is 0.
        /// </summary>
        private static float DeleteCharacters(InfoStoryGroup isg)
        {
            if (isg.issn == 3) return 0.0f;
            return missionBattleManager.ClearAllTempCharacters(false);
        }

        /// <summary>
        /// Maps moveto_cat to a UI state. WorldMap is both the default and the result for any
        /// unmatched category, for example 0 or 8.
        /// </summary>
        public static UIManager.State GetNextUIState(InfoStory istory)
        {
            UIManager.State next = UIManager.State.WorldMap;
            if (istory.moveto_cat == (int)MoveTo.WORLDMAP)
            {
                next = UIManager.State.WorldMap;
            }
            else if (istory.moveto_cat == (int)MoveTo.MAIN)
            {
                next = UIManager.State.Main;
            }
            else if (istory.moveto_cat == (int)MoveTo.HERO)
            {
                next = UIManager.State.CharacterMain;
            }
            else if (istory.moveto_cat == (int)MoveTo.GACHA)
            {
                next = UIManager.State.GachaMain;
            }
            else if (istory.moveto_cat == (int)MoveTo.GUILD)
            {
                next = UIManager.State.Guild;
            }
            else if (istory.moveto_cat == (int)MoveTo.PVP)
            {
                next = UIManager.State.PvPMain;
            }
            else if (istory.moveto_cat == (int)MoveTo.COMPOSITION)
            {
                next = UIManager.State.CardComposition;
            }
            return next;
        }


        /// <summary>
        /// Plays a single group by id with no character staging. It always reports a delay of 0,
        /// whatever value the popup passes.
        /// </summary>
        public static void ShowStoryBattleScript(int isgsn, OnFinish onFinish)
        {
            var go = popupManager.Show(PopupManager.Popup.Tutorial_Tutorial);
            go.GetComponent<TutorialPopup>().SetupStory(isgsn, (delay) => {
                if (onFinish != null) onFinish(0.0f);
            });
        }

        /// <summary>
        /// Scans every group in the nested map in turn; returns null when no group has this id.
        /// </summary>
        public static InfoStoryGroup GetStoryGroupByInfoSN(int isgsn)
        {
            return infoManager.infoStoryGroupMap.CastValues().FirstOrDefault(info => info.isgsn == isgsn);
        }

        /// <summary>
        /// Records the highest group id reached by the current user, only while in StoryMode and
        /// only for ids that exist. Example: with 120 stored, 118 leaves 120 and 125 stores 125. A
        /// missing key reads as 0.
        /// </summary>
        public static void SaveLastStory(int isgsn)
        {
            if (currStoryMode != StoryMode.StoryMode) return;

            var isg = GetStoryGroupByInfoSN(isgsn);
            if (isg == null) return;

            string key = "LastStoryGroup_" + dataManager.GetUSN();
            if (UnityEngine.PlayerPrefs.GetInt(key) < isgsn)
            {
                UnityEngine.PlayerPrefs.SetInt(key, isgsn);
            }
        }

        /// <summary>
        /// Replay can always skip. Otherwise a group is skippable once its id is at or below the
        /// stored maximum, which relies on group ids rising through the story.
        /// </summary>
        public static bool IsSkipable(int isgsn)
        {
            if (currStoryMode == StoryMode.Replay) return true;

            string key = "LastStoryGroup_" + dataManager.GetUSN();
            return UnityEngine.PlayerPrefs.GetInt(key) >= isgsn;
        }

        /// <summary>
        /// Persists the running story's issn per user so StoryStartup can resume it on the next
        /// launch.
        /// </summary>
        public static void RegisterStory(InfoStory istory)
        {
            string key = "RegisteredStory_" + dataManager.GetUSN();
            UnityEngine.PlayerPrefs.SetInt(key, istory.issn);
        }

        /// <summary>
        /// Writes 0, which StoryStartup reads as no registered story.
        /// </summary>
        public static void UnRegisterStory(int issn)
        {
            string key = "RegisteredStory_" + dataManager.GetUSN();
            UnityEngine.PlayerPrefs.SetInt(key, 0);
        }

        /// <summary>
        /// Resumes a registered story. Returns false when none is stored or the id gives no story.
        /// Otherwise it fades to the story's next UI state and shows the world if that UI is a
        /// world map. It then resets back-history to Main and replays the phase 4 Before script,
        /// which leads into the battle or the ending. The mode is set to StoryMode before returning
        /// true.
        /// </summary>
        public static bool StoryStartup()
        {
            string key = "RegisteredStory_" + dataManager.GetUSN();
            int issn = UnityEngine.PlayerPrefs.GetInt(key);
            if (issn == 0) return false;
            InfoStory iStory = infoManager.infoStoryMap[issn];
            if (iStory == null) return false;
            UIManager.State nextState = UIManager.State.WorldMap;
            nextState = GetNextUIState(iStory);
            uiManager.OpenUI(nextState, UIManager.Effect.FadeBlack, (go) => {
                var wmUI = go.GetComponent<WorldMapUI>();
                if (wmUI != null) wmUI.ShowWorld();
            }, (go) => {
                uiManager.ClearHistory();
                uiManager.AddHistory(UIManager.State.Main);
                ShowStoryScript(iStory, 4, (int)StoryUtil.ViewType.Before, null, null);
            });
            currStoryMode = StoryUtil.StoryMode.StoryMode;
            return true;
        }

        /// <summary>
        /// Fades to Main, opens the achievement popup on category 2 and resets history so back
        /// leads to Main; also leaves story mode.
        /// </summary>
        public static void ReturnToStoryList()
        {
            uiManager.OpenUI(UIManager.State.Main, UIManager.Effect.FadeBlack, (go) => {
                var ap = popupManager.Show(PopupManager.Popup.Achievement_Achievement,
                     PopupManager.OpenEffect.None, PopupManager.CloseEffect.NoChange);
                ap.GetComponent<AchievementPopup>().ShowCategory(2);
            }, (go) => {
                uiManager.ClearHistory();
                uiManager.AddHistory(UIManager.State.Main);
            });
            currStoryMode = StoryUtil.StoryMode.None;
        }

        /// <summary>
        /// True only when phase 4 of this story has at least one group; a null story or a missing
        /// map level gives false.
        /// </summary>
        public static bool HasPostStory(InfoStory iStory)
        {
            if (iStory != null && infoManager.infoStoryGroupMap[iStory.issn] != null && infoManager.infoStoryGroupMap[iStory.issn][4] != null)
            {
                return infoManager.infoStoryGroupMap[iStory.issn][4].Count > 0;
            }
            return false;
        }

        public static bool HasSubTitle(InfoStory iStory)
        {
            return !string.IsNullOrEmpty(iStory.subtitle);
        }

        /// <summary>
        /// Finds the story that shows titleNo. The first story whose title_no equals titleNo wins,
        /// stops the scan, and sets m_isFirstTitle true. Otherwise m_is is the last story seen
        /// whose title_no + 1 equals titleNo, with false. Example: stories numbered 3 and 5 with
        /// titleNo 4 give story 3 and false. With no match, m_is is null.
        /// </summary>
        public static void GetStoryDataByTitleNo(int titleNo, out InfoStory m_is, out bool m_isFirstTitle)
        {
            InfoStory first = null;
            InfoStory second = null;
            foreach (var istory in infoManager.infoStoryMap.Values)
            {
                if (istory.title_no == titleNo)
                {
                    first = istory;
                    break;
                }
                if (istory.title_no + 1 == titleNo) second = istory;
            }
            if (first == null)
            {
                m_is = second;
                m_isFirstTitle = false;
            }
            else
            {
                m_is = first;
                m_isFirstTitle = true;
            }
        }

        #endregion

    }
}
