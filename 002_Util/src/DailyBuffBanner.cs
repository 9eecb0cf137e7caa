/*
 * Shows a banner naming today's daily buff for one of three content types, chosen by the server
 * date's weekday, and swaps it when the daily reset time changes. SetDailyBuff stores the type and
 * sends the weekday to one setter, which either hides the banner or fills in the label and
 * background color, fits the background to the text and shows it. CheckDayChange runs from a
 * one-second timer. When the reset time changes, it plays the tween forward. At the tween's end
 * ChangeBuff reapplies the stored type and plays the tween back.
 */
using UnityEngine;
using System;

public class DailyBuffBanner : BaseBehaviour
{
    public enum BuffType
    {
        CardComposition,
        PvP_Arena,
        PvP_Friend,
    }

    [SerializeField] UISprite m_bgSprite;
    [SerializeField] UILabel m_buffLabel;
    [SerializeField] TweenScale m_tween;
    [SerializeField] GameObject m_banner;

    /// <summary>
    /// Reset time last seen. CheckDayChange compares the current one against it to detect a new
    /// day.
    /// </summary>
    private int m_todayResetTime;
    /// <summary>
    /// Until SetDailyBuff is called, this holds the enum default, CardComposition, which is what
    /// ChangeBuff would reapply.
    /// </summary>
    private BuffType m_type;

    private void Awake()
    {
        m_todayResetTime = Util.TimeUtil.GetResetTime();
        SetTimer(1f, false, CheckDayChange);
    }

    void CheckDayChange()
    {
        int today = Util.TimeUtil.GetResetTime();
        if (m_todayResetTime != today)
        {
            m_tween.Play(true);
            // ChangeBuff is named as the finish callback, so the buff text is swapped only after
            // the forward tween finishes.
            m_tween.callWhenFinished = "ChangeBuff";
            // Storing the new value makes the tween fire once per reset change, not on every tick.
            m_todayResetTime = today;
        }
    }

    void ChangeBuff()
    {
        SetDailyBuff(m_type);
        m_tween.Play(false);
        // Clearing the callback keeps the reverse tween's finish from calling ChangeBuff again.
        m_tween.callWhenFinished = null;
    }

    public void SetDailyBuff(BuffType buffType)
    {
        // The weekday comes from server time, not the device clock.
        DayOfWeek today = Util.TimeUtil.GetServerNowDateTime().DayOfWeek;
        m_type = buffType;
        switch (buffType)
        {
            case BuffType.CardComposition:
                SetCardBuff(today);
                break;
            case BuffType.PvP_Arena:
                SetPvPArenaBuff(today);
                break;
            case BuffType.PvP_Friend:
                SetPvPFriendBuff(today);
                break;
        }
    }


    void SetCardBuff(DayOfWeek weekday)
    {
        // Friday to Sunday have no composition buff, so the banner is hidden and nothing else is
        // touched.
        if (weekday == DayOfWeek.Friday || weekday == DayOfWeek.Saturday || weekday == DayOfWeek.Sunday)
        {
            ShowBanner(false);
            return;
        }

        if (weekday == DayOfWeek.Monday)
        {
            m_buffLabel.text = GetScript("COMPOSITION_DAILY_BUFF_EARTH");
            // Colors are 0–255 channel values scaled to 0–1; for example, Tuesday's (255, 54, 54)
            // becomes about (1, 0.21, 0.21).
            m_bgSprite.color = new Color(218f/255f, 168f/255f,     0f/255f, 1f);
        }
        else if (weekday == DayOfWeek.Tuesday)
        {
            m_buffLabel.text = GetScript("COMPOSITION_DAILY_BUFF_FIRE");
            m_bgSprite.color = new Color(255f/255f,  54f/255f,    54f/255f, 1f);
        }
        else if (weekday == DayOfWeek.Wednesday)
        {
            m_buffLabel.text = GetScript("COMPOSITION_DAILY_BUFF_WATER");
            m_bgSprite.color = new Color( 83f/255f, 173f/255f,   255/255f, 1f);
        }
        else if (weekday == DayOfWeek.Thursday)
        {
            m_buffLabel.text = GetScript("COMPOSITION_DAILY_BUFF_AIR");
            m_bgSprite.color = new Color( 78f/255f, 222f/255f,    44f/255f, 1f);
        }


        SetSize();
        ShowBanner(true);
    }

    void SetPvPArenaBuff(DayOfWeek weekday)
    {
        // Arena and friend battle buffs exist only on Saturday; both use the same green.
        if (weekday != DayOfWeek.Saturday)
        {
            ShowBanner(false);
            return;
        }

        m_buffLabel.text = GetScript("ARENA_DAILY_BUFF");
        m_bgSprite.color = new Color(158f/255f, 222f/255f,  47f/255f, 1f);
        SetSize();
        ShowBanner(true);

    }


    void SetPvPFriendBuff(DayOfWeek weekday)
    {
        if (weekday != DayOfWeek.Saturday)
        {
            ShowBanner(false);
            return;
        }

        m_buffLabel.text = GetScript("FRIEND_BATTLE_DAILY_BUFF");
        m_bgSprite.color = new Color(158f/255f, 222f/255f,  47f/255f, 1f);
        SetSize();
        ShowBanner(true);
    }

    void SetSize()
    {
        float sizeMargin = 40f;
        // Displayed text width is the measured label width times the label's scale. It is read
        // after the text has been assigned.
        float buffWidth = m_buffLabel.realLabelSize.x * m_buffLabel.transform.localScale.x;

        // Only the x scale changes. For example, a width of 150 plus the 40 margin gives a
        // background scale of 190.
        m_bgSprite.transform.localScale = new Vector3(buffWidth + sizeMargin, m_bgSprite.transform.localScale.y, m_bgSprite.transform.localScale.z);
    }

    void ShowBanner(bool isShow)
    {
        m_banner.SetActive(isShow);
    }

}
