/*
 * Base for the static util classes. It exposes each game manager singleton through a static
 * property and wraps localization lookups. Every property reads the singleton's instance on each
 * access, so nothing is cached here and callers always get the current instance.
 */
using UnityEngine;
using System.Text;
using Info;
using Battle;

namespace Util
{
    public abstract class UtilBase
    {
        public static readonly Encoding UTF8 = Encoding.UTF8;

        #region Get Manager

        public static GameManager gameManager
        {
            get
            {
                return GameManager.instance;
            }
        }

        public static FileManager fileManager
        {
            get
            {
                return FileManager.instance;
            }
        }

        public static InfoManager infoManager
        {
            get
            {
                return InfoManager.instance;
            }
        }

        public static DataManager dataManager
        {
            get
            {
                return DataManager.instance;
            }
        }

        public static ResourceManager resourceManager
        {
            get
            {
                return ResourceManager.instance;
            }
        }

        public static UIManager uiManager
        {
            get
            {
                return UIManager.instance;
            }
        }

        public static PopupManager popupManager
        {
            get
            {
                return PopupManager.instance;
            }
        }
        public static Localization localization
        {
            get
            {
                return Localization.instance;
            }
        }
        public static AudioManager audioManager
        {
            get
            {
                return AudioManager.instance;
            }
        }
        public static TutorialManager tutorialManager
        {
            get
            {
                return TutorialManager.instance;
            }
        }

        public static MissionBattleManager missionBattleManager
        {
            get
            {
                return MissionBattleManager.instance;
            }
        }

        public static ArenaBattleManager arenaBattleManager
        {
            get
            {
                return ArenaBattleManager.instance;
            }
        }

        public static FriendBattleManager friendBattleManager
        {
            get
            {
                return FriendBattleManager.instance;
            }
        }

        public static GuildBattleManager guildBattleManager
        {
            get
            {
                return GuildBattleManager.instance;
            }
        }

        public static DungeonBattleManager dungeonBattleManager
        {
            get
            {
                return DungeonBattleManager.instance;
            }
        }

        public static StoryBattleManager storyBattleManager
        {
            get { return StoryBattleManager.instance; }
        }

        public static InfiniteBattleManager infiniteBattleManager
        {
            get
            {
                return InfiniteBattleManager.instance;
            }
        }

        #endregion

        /// <summary>
        /// The enum member's name is used as the localization key.
        /// </summary>
        public static string GetScript(Script script)
        {
            return localization.Get(script.ToString());
        }

        public static string GetScript(string key)
        {
            return localization.Get(key);
        }

        public static string FormatScript(Script script, params object[] param)
        {
            return FormatScript(script.ToString(), param);
        }

        /// <summary>
        /// The localized text is the format string, so its {0}, {1} placeholders take param in
        /// order; for example, a day text with {0} and 3 is filled with 3.
        /// </summary>
        public static string FormatScript(string key, params object[] param)
        {
            string format = localization.Get(key);
            return string.Format(format, param);
        }
    }
}
