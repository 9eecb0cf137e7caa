/*
 * Wraps the current user's data: loading, cash and gold updates, stamina regeneration arithmetic,
 * a max-stamina push notification, the startup route, and a one-shot login bonus. Stamina is
 * stored as a count plus the time it was last set. Current stamina and the timers come from that,
 * now, and the game's staminaRegenTime. SetLoginBonus stores the bonus values, and ShowLoginBonus
 * uses them once.
 */
using Data;
using Info;
using UnityEngine;

namespace Util
{
    public abstract class UserUtil : UtilBase
    {
        /// <summary>
        /// Pending login bonus id and login count; while either is zero, ShowLoginBonus shows
        /// nothing.
        /// </summary>
        private static int s_ilbsn = 0;
        private static int s_loginCnt = 0;

        public const int CHATCHANNEL_GENENAL = 1;
        public const int CHATCHANNEL_GUILD = 2;

        /// <summary>
        /// Copies into the existing myUser instance rather than replacing it, so references held
        /// elsewhere see the new values.
        /// </summary>
        public static User Load(User value)
        {
            var user = dataManager.myUser;
            user.CopyFrom(value);
            return user;
        }

        /// <summary>
        /// Cash errors occupy (-10100, -10000]: -10000 counts as cash, while -10100 falls in the
        /// gold range below.
        /// </summary>
        public static bool isMsgCodeCashNotEnough( int msgcode )
        {
            if ( msgcode > -10100 && msgcode <= -10000 )
            {
                return true;
            }
            return false;
        }

        public static bool isMsgCodeGoldNotEnough( int msgcode )
        {
            if ( msgcode > -10200 && msgcode <= -10100 )
            {
                return true;
            }
            return false;
        }

        public static void updateCash( int c_cash )
        {
            dataManager.myUser.cash = c_cash;
        }

        public static void updateGold( int c_gold )
        {
            dataManager.myUser.gold = c_gold;
        }

        /// <summary>
        /// Restarts the regen clock at now, so stamina regenerates from this value, and reschedules
        /// the push for the new time to full.
        /// </summary>
        public static void ResetStamina(int stamina)
        {
            dataManager.myUser.stamina = stamina;
            dataManager.myUser.last_stamina_time = TimeUtil.now;
            RegisterMaxStaminaPush();
        }

        /// <summary>
        /// Adds one point per whole regen period since the last reset and clamps to 0..stamina_max.
        /// Example: stamina 5, regen 300 and 1000 s elapsed give 3 more, so 8.
        /// </summary>
        public static int GetCurrentStamina()
        {
            int regenTime = TimeUtil.now - dataManager.myUser.last_stamina_time;
            int count = 0;
            if (infoManager.infoGame.staminaRegenTime > 0)
            {
                count = Mathf.FloorToInt(regenTime / infoManager.infoGame.staminaRegenTime);
            }
            int current = dataManager.myUser.stamina + count;
            current = Mathf.Clamp(current, 0, dataManager.myUser.stamina_max);
            return current;
        }

        public static string GetNextStaminaTimeString()
        {
            int regenTime = TimeUtil.now - dataManager.myUser.last_stamina_time;
            // Counts down to the next tick, e.g. regen 300 s with 130 s elapsed -> 170 s ->
            // "2:50". This divides by staminaRegenTime with the same zero guard used above.
            int time = 0;
            if (infoManager.infoGame.staminaRegenTime > 0)
            {
                time = regenTime % infoManager.infoGame.staminaRegenTime;
            }
            int min = Mathf.FloorToInt((infoManager.infoGame.staminaRegenTime - time) / 60);
            int sec = (infoManager.infoGame.staminaRegenTime - time) % 60;
            return min.ToString() + ":" + sec.ToString("D2");
        }

        /// <summary>
        /// Counts partial regen progress. Example: stamina 5, max 10, regen 300 and 450 s elapsed
        /// give 6.5, so 3.5 remain and the result is 1050 s. Returns 0 when already over max.
        /// </summary>
        public static int GetTimeToMaxStamina()
        {
            var now = TimeUtil.now;

            int regenTime = now - dataManager.myUser.last_stamina_time;
            float count = (float)regenTime / (float)infoManager.infoGame.staminaRegenTime;

            float finalstamina = count + dataManager.myUser.stamina;
            float remain = dataManager.myUser.stamina_max - finalstamina;

            if (remain < 0.0f) return 0;
            return Mathf.CeilToInt(remain * infoManager.infoGame.staminaRegenTime);
        }

        /// <summary>
        /// Runs only when the user enabled this notification. The old push with the same id is
        /// removed first, and the callback registers the new one.
        /// </summary>
        public static void RegisterMaxStaminaPush()
        {
            if (!dataManager.myUserConfig.is_push_notify1) return;

            CHPlugin.GetInstance().Push_Unregister(10000, ReRegisterMaxStaminaPush);
        }

        /// <summary>
        /// Registers nothing when full is less than one regen period away, including when stamina
        /// is already full.
        /// </summary>
        private static void ReRegisterMaxStaminaPush(C2SModule.Parameter arg, C2SModule.Error error)
        {
            var delay = GetTimeToMaxStamina();
            if (delay < infoManager.infoGame.staminaRegenTime) return;
            string title = UtilBase.GetScript("PUSH_MAX_STAMINA_TITLE");
            string msg = UtilBase.GetScript("PUSH_MAX_STAMINA_MSG");
            CHPlugin.GetInstance().Push_Register(10000, delay, title, msg);
        }

        public static void UnRegisterMaxStaminaPush()
        {
            CHPlugin.GetInstance().Push_Unregister(10000, null);
        }

        /// <summary>
        /// Startup order: the opening until its per-user flag is at least 1, then a pending
        /// tutorial, then a registered story, else Main. The tutorial and story checks start their
        /// own flow when they return true.
        /// </summary>
        public static void CheckStartup()
        {
            if (OpeningPopup.OpeningAvailable && UnityEngine.PlayerPrefs.GetInt("Opening_" + dataManager.GetUSN()) < 1)
            {
                Debug.Log("Start Opening");
                var go = popupManager.Show(PopupManager.Popup.StartUp_Opening);
                go.GetComponent<OpeningPopup>().ShowOpening(true);
            }
            else if (tutorialManager.TutorialStartup())
            {
                Debug.Log("Start Tutorial");
            }
            else if (StoryUtil.StoryStartup())
            {
                Debug.Log("Start Story");
            }
            else
            {
                Debug.Log("Start Common");
                uiManager.OpenUI(UIManager.State.Main, UIManager.Effect.Cloud, null, null);
            }
        }

        public static void SetLoginBonus( int ilbsn, int loginCnt )
        {
            s_ilbsn = ilbsn;
            s_loginCnt = loginCnt;
        }

        /// <summary>
        /// Shows the popup only when both values are positive, otherwise calls onClose(null)
        /// directly. Both values are cleared either way, so the bonus appears once.
        /// </summary>
        public static void ShowLoginBonus( PopupManager.OnClose onClose )
        {
            if ( s_ilbsn > 0 && s_loginCnt > 0 )
            {
                var go = popupManager.Show(PopupManager.Popup.LoginBonus_LoginBonus, onClose);
                go.GetComponent<LoginBonusPopup>().ShowLoginBonus(s_ilbsn,s_loginCnt);
            }
            else
            {
                onClose(null);
            }
            s_ilbsn = 0;
            s_loginCnt = 0;
        }
    }
}
