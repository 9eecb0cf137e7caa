/*
 * Queues completed achievement and daily-mission numbers and shows them one at a time as sliding
 * banners under m_bannerPosition. The Set methods only queue an entry and raise the
 * new-achievement badge. LateUpdate does the showing, and only after StartShowingBanner and while
 * no slide is running: it takes one entry from a queue, and if banners are already on screen,
 * MoveBanner first pushes them all up by m_moveY before the new one is added. Each added banner
 * stays in m_playingBannerList until ShowBanner fades and destroys it. The two showEnd flags let
 * callers keep item-reward and character-reward achievements waiting in the queue.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class AchievementBannerUI : BaseBehaviour
{
    /// <summary>
    /// Parent object under which every banner prefab is spawned.
    /// </summary>
    [SerializeField] private GameObject m_bannerPosition = null;

    private bool m_isShowBanner = false;
    /// <summary>
    /// Set while MoveBanner runs so that LateUpdate neither starts a second slide nor adds a banner
    /// mid-tween; MoveBanner clears it when it ends.
    /// </summary>
    private bool m_isMoving = false;

    private float m_duration = 0.5f;
    private float m_moveY = 110f;
    private float m_displayTime = 2.0f;

    /// <summary>
    /// Local spawn position of a new banner; after one push it sits at y 10 (-100 + 110), after two
    /// pushes at y 120.
    /// </summary>
    private Vector3 m_initPosition = new Vector3(0,-100f,0);

    /// <summary>
    /// Both queues keep arrival order: daily missions leave from the front, achievements leave as
    /// the first entry that is not held back.
    /// </summary>
    private List<int> m_completeBannerList = new List<int>();
    private List<int> m_dailyMissionBannerList = new List<int>();
    /// <summary>
    /// Banners now on screen; MoveBanner shifts every entry and ShowBanner removes each one after
    /// m_displayTime.
    /// </summary>
    private List<GameObject> m_playingBannerList = new List<GameObject>();

    [HideInInspector] public bool showEndOfItemReward = true;
    [HideInInspector] public bool showEndOfCharReward = true;

    /// <summary>
    /// Achievements whose ccode is STORY are dropped here; SetStoryBanner queues story achievements
    /// instead.
    /// </summary>
    public void SetBanner(int iasn)
    {
        Info.InfoAchievement ia = Util.AchievementUtil.GetInfoAchievementByInfoSN(iasn);
        if (ia.ccode == "STORY")
            return;

        m_completeBannerList.Add(iasn);

        SetAchieveBadge();
    }

    public void SetBannerDM(int idmsn)
    {
        m_dailyMissionBannerList.Add(idmsn);

        SetAchieveBadge();
    }

    /// <summary>
    /// For the last chapter the banner is queued only when the player confirms the ending popup,
    /// SetAchieveBadge is not called, and two PlayerPrefs keys tied to the user number are written:
    /// LPMW_ORDER as 1 and LPMW_DIFFICULTY as Hard. Any other chapter is queued at once.
    /// </summary>
    public void SetStoryBanner(int chapterNumber)
    {
        Info.InfoAchievement ia = Util.AchievementUtil.GetStoryAchieve(chapterNumber);
        // A chapter with no story achievement queues nothing.
        if (ia is null)
            return;

        if (chapterNumber == Util.StoryUtil.LAST_CHAPTER)
        {
            CommonOkPopup popup = CommonOkPopup.Show(string.Empty, GetScript("STORY_ENDING_MSG"), (GameObject userData) =>
            {
                m_completeBannerList.Add(ia.iasn);
            });
            PrefabManager.LoadUIEffectLoop(popup.gameObject, PrefabManager.UIEffect.Common_FireworkEffect);

            PlayerPrefs.SetInt("LPMW_ORDER_" + dataManager.GetUSN(), 1);
            PlayerPrefs.SetInt("LPMW_DIFFICULTY_" + dataManager.GetUSN(), (int)Util.MissionUtil.Difficulty.Hard);
        }
        else
        {
            m_completeBannerList.Add(ia.iasn);

            SetAchieveBadge();
        }
    }

    void LateUpdate()
    {
        if (!m_isShowBanner) return;
        if (m_isMoving) return;


        // Achievement banners always take priority; daily missions wait until no queued
        // achievement can be shown.
        if(HasShowableAchievement())
        {
            // With banners already visible, the new one is added only in MoveBanner's callback,
            // after the others have slid up.
            if(0 < m_playingBannerList.Count)
            {
                m_isMoving = true;
                StartCoroutine(MoveBanner(AddAchievementBanner));
            }
            else
            {
                AddAchievementBanner();
            }

        }
        else if (0 < m_dailyMissionBannerList.Count)
        {
            // Daily-mission banners are shown only while the tutorial state is Finish or Step1; in
            // any other state they stay queued.
            if (tutorialManager.currState == TutorialManager.State.Finish || tutorialManager.currState == TutorialManager.State.Step1)
            {
                if(0 < m_playingBannerList.Count)
                {
                    m_isMoving = true;
                    StartCoroutine(MoveBanner(AddDailyMissionBanner));
                }
                else
                {
                    AddDailyMissionBanner();
                }
            }
        }
    }

    /// <summary>
    /// Starts an EaseInOut tween on every visible banner, waits the tween length (0.5 s), then runs
    /// OnFinish and clears m_isMoving. Because the new banner is created inside OnFinish, it is
    /// never part of the push.
    /// </summary>
    IEnumerator MoveBanner(System.Action OnFinish)
    {
        foreach (GameObject banner in m_playingBannerList)
        {
            Vector3 toPosition = banner.transform.localPosition + new Vector3(0, m_moveY, 0);
            TweenPosition.Begin(banner, m_duration, toPosition).method = UITweener.Method.EaseInOut;
        }
        yield return new WaitForSeconds(m_duration);
        if (OnFinish != null)
            OnFinish();

        m_isMoving = false;
    }

    /// <summary>
    /// Takes the first achievement that is not held back; 0 means none is eligible and nothing is
    /// spawned. If the lookup returns null, the banner is still spawned, only without its text
    /// being set.
    /// </summary>
    void AddAchievementBanner()
    {
        int iasn = 0;
        if(0 < m_completeBannerList.Count)
        {
            iasn = GetIASNforBanner();

        }
        if (iasn == 0) return;

        GameObject banner = PrefabManager.LoadUIEffectLoop(m_bannerPosition, PrefabManager.UIEffect.Achievement_AchievementBanner);
        banner.transform.localPosition = m_initPosition;

        Info.InfoAchievement infoAchievement = Util.AchievementUtil.GetInfoAchievementByInfoSN(iasn);
        if (infoAchievement != null)
        {
            AchievementBanner achieveBanner = banner.GetComponent<AchievementBanner>();
            achieveBanner.SetBanner(infoAchievement.reward_point, infoAchievement.title, infoAchievement.description);
        }

        // Registered before ShowBanner starts so that the next MoveBanner also pushes this banner.
        m_playingBannerList.Add(banner);
        StartCoroutine(ShowBanner(banner, m_initPosition));

    }

    /// <summary>
    /// Daily missions are taken strictly first in, first out; the hold-back flags do not apply to
    /// them.
    /// </summary>
    void AddDailyMissionBanner()
    {
        int dmsn = 0;
        if(0 < m_dailyMissionBannerList.Count)
        {
            dmsn = m_dailyMissionBannerList[0];
            m_dailyMissionBannerList.RemoveAt(0);
        }
        if (dmsn == 0) return;

        GameObject banner = PrefabManager.LoadUIEffectLoop(m_bannerPosition, PrefabManager.UIEffect.Achievement_AchievementBanner);
        banner.transform.localPosition = m_initPosition;

        AchievementBanner achieveBanner = banner.GetComponent<AchievementBanner>();
        achieveBanner.SetBannerDM(dmsn);

        m_playingBannerList.Add(banner);
        StartCoroutine(ShowBanner(banner, m_initPosition));
    }

    /// <summary>
    /// Scans in queue order, then removes and returns the first entry that is not held back, or
    /// returns 0. Example: for the queue [A with FP_GAIN, B] and showEndOfCharReward false, it
    /// returns B and leaves [A].
    /// </summary>
    int GetIASNforBanner()
    {
        int resultData = 0;
        for(int i = 0; i < m_completeBannerList.Count; i++)
        {
            if (IsHeldBack(m_completeBannerList[i])) continue;

            resultData = m_completeBannerList[i];
            m_completeBannerList.RemoveAt(i);
            break;
        }

        return resultData;
    }

    private bool HasShowableAchievement()
    {
        return m_completeBannerList.Exists(iasn => !IsHeldBack(iasn));
    }

    /// <summary>
    /// An entry is held back when item rewards are off and its ccode is MISSION_GOLD or
    /// CARD_COLLECTION, or when character rewards are off and its ccode is FP_GAIN.
    /// </summary>
    private bool IsHeldBack(int iasn)
    {
        return (!showEndOfItemReward && CheckRewardItemTiming(iasn)) || (!showEndOfCharReward && CheckRewardCharTiming(iasn));
    }

    private bool CheckRewardItemTiming(int iasn)
    {
        Info.InfoAchievement ia = Util.AchievementUtil.GetInfoAchievementByInfoSN(iasn);
        return ia.ccode == "MISSION_GOLD" || ia.ccode == "CARD_COLLECTION";
    }

    private bool CheckRewardCharTiming(int iasn)
    {
        Info.InfoAchievement ia = Util.AchievementUtil.GetInfoAchievementByInfoSN(iasn);
        return ia.ccode == "FP_GAIN";
    }

    /// <summary>
    /// Keeps the banner for 2.0 s, then drops it from the playing list before the fade so later
    /// pushes skip it, fades its children's alpha over 0.5 s and destroys it.
    /// </summary>
    IEnumerator ShowBanner(GameObject banner, Vector3 pos)
    {
        yield return new WaitForSeconds(m_displayTime);

        m_playingBannerList.Remove(banner);

        TweenAlphaChildren(banner, m_duration, 0f, UITweener.Method.Linear, true);

        yield return new WaitForSeconds(m_duration);

        Destroy(banner);
    }

    /// <summary>
    /// Only stops LateUpdate from taking new entries; queued entries and banners already on screen
    /// are kept.
    /// </summary>
    public void StopShowingBanner()
    {
        m_isShowBanner = false;
    }

    public void StartShowingBanner()
    {
        m_isShowBanner = true;
    }

    /// <summary>
    /// Sets the per-user new-achievement flag, which AchievementPopup resets to 0 when it opens,
    /// and asks MainUI, if one is found, to recheck its badge.
    /// </summary>
    void SetAchieveBadge()
    {
        PlayerPrefs.SetInt("NewAchieve_" + dataManager.GetUSN(), 1);

        MainUI ui = uiManager.uiPanel.GetComponentInChildren<MainUI>();
        if (ui != null)
        {
            ui.CheckAchievement();
        }
    }
}
