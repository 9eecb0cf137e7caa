/*
 * Shows a banner for the buff of the current server weekday, and opens the daily buff popup when
 * the banner is clicked. ShowUI looks up today's entry in infoWeekBuffMap and, unless it is
 * missing or has weekday 0, sets the icon, title and background tint from its weekday code. A
 * timer set in Awake calls CheckDayChange; when the reset time has moved on, the tween plays
 * forward and its finish callback ChangeBuff refreshes the content and plays the tween back.
 */
using System;
using UnityEngine;
using Info;
using Util;

public class DailyBuffMainBanner : BaseBehaviour
{
    [SerializeField]
    GameObject m_bannerObj;
    [SerializeField]
    UISprite m_cardImg;
    [SerializeField]
    GameObject m_guardianImg;
    [SerializeField]
    GameObject m_heroImg;
    [SerializeField]
    GameObject m_pvpImg;
    [SerializeField]
    UILabel m_titleLabel;
    [SerializeField]
    GameObject m_background;
    [SerializeField]
    TweenPosition m_tween;

    /// <summary>
    /// Reset time seen at the last check; CheckDayChange compares the current reset time against it
    /// to detect a new day.
    /// </summary>
    int m_todayResetTime;

    private void Awake()
    {
        AddOnClick(gameObject, OnClickIcon);

        m_todayResetTime = TimeUtil.GetResetTime();

        SetTimer(1.0f, false, CheckDayChange);
    }

    void OnClickIcon(GameObject go)
    {
        popupManager.Show(PopupManager.Popup.DailyBuff_DailyBuff);
    }

    public void ShowUI()
    {
        // DayOfWeek cast to int gives Sunday = 0 through Saturday = 6, which is the key into
        // infoWeekBuffMap.
        InfoWeekBuff iwb = infoManager.infoWeekBuffMap[(int)TimeUtil.GetServerNowDateTime().DayOfWeek];

        if (iwb == null || iwb.weekday == 0)
        {
            m_bannerObj.SetActive(false);
            return;
        }

        m_bannerObj.SetActive(true);
        SetIcon(iwb);
        SetLabel(iwb);
        SetBg(iwb);

        // The UpdateColliderScale component must be on this object, or GetComponent returns null
        // and the Reset call throws.
        gameObject.GetComponent<UpdateColliderScale>().Reset();
    }

    void CheckDayChange()
    {
        int curResetTime = TimeUtil.GetResetTime();

        if (m_todayResetTime != curResetTime)
        {
            // The finish callback is given as a method name string, so ChangeBuff must keep
            // exactly that name for the refresh to happen.
            m_tween.Play(true);
            m_tween.callWhenFinished = "ChangeBuff";
            m_todayResetTime = curResetTime;
        }
    }

    void ChangeBuff()
    {
        ShowUI();
        // Plays the tween back and clears the callback, so reaching the end of the reverse play
        // does not call ChangeBuff again.
        m_tween.Play(false);
        m_tween.callWhenFinished = null;
    }

    void SetIcon(InfoWeekBuff iwb)
    {
        // Exactly one icon is active for codes 0 to 6: 0 guardian, 1 to 4 the element card, 5
        // hero, 6 PvP; any other code leaves all four hidden.
        m_guardianImg.SetActive(iwb.weekday == 0);
        m_heroImg.SetActive(iwb.weekday == 5);
        m_cardImg.gameObject.SetActive(iwb.weekday == 1 || iwb.weekday == 2 || iwb.weekday == 3 || iwb.weekday == 4);
        m_pvpImg.SetActive(iwb.weekday == 6);

        if (m_cardImg.gameObject.activeSelf)
        {
            if (iwb.weekday == 1)
            {
                m_cardImg.spriteName = "thum_daymission_earth";
            }
            else if (iwb.weekday == 2)
            {
                m_cardImg.spriteName = "thum_daymission_fire";
            }
            else if (iwb.weekday == 3)
            {
                m_cardImg.spriteName = "thum_daymission_water";
            }
            else if (iwb.weekday == 4)
            {
                m_cardImg.spriteName = "thum_daymission_air";
            }
        }
    }

    void SetLabel(InfoWeekBuff iwb)
    {
        m_titleLabel.text = iwb.title;
    }

    void SetBg(InfoWeekBuff iwb)
    {
        // Codes 1 to 6 each tint the background sprite; code 0 and any other value leave its
        // previous color untouched.
        if (iwb.weekday == 0)
        {
            // 가디언
        }
        else if (iwb.weekday == 1)
        {
            // 어스 황토
            m_background.GetComponent<UISprite>().color = new Color(0.85490197f, 0.65882355f, 0f);
        }
        else if (iwb.weekday == 2)
        {
            // 파이어
            m_background.GetComponent<UISprite>().color = new Color(1f, 0.21176471f, 0.21176471f);
        }
        else if (iwb.weekday == 3)
        {
            // 워터
            m_background.GetComponent<UISprite>().color = new Color(0.3254902f, 0.6784314f, 1f);
        }
        else if (iwb.weekday == 4)
        {
            // 에어
            m_background.GetComponent<UISprite>().color = new Color(0.30588236f, 0.87058824f, 0.17254902f);
        }
        else if (iwb.weekday == 5)
        {
            // 히어로
            m_background.GetComponent<UISprite>().color = new Color(0.94509804f, 0.5686275f, 0f);
        }
        else if (iwb.weekday == 6)
        {
            // PVP
            m_background.GetComponent<UISprite>().color = new Color(0, 0.9529412f, 1f);
        }
    }
}
