/*
 * Floating tooltip placed at the first touch point, with optional title, subtitle and content
 * labels. Every show method fills the labels and then calls SetToolTip, which positions the
 * tooltip and activates it. ShowGBuffToolTip also starts a repeating one-second timer that
 * rewrites the subtitle as a countdown. The countdown hides the tooltip through TurnOffToolTip
 * when time runs out, and that method also stops any timer. The background event listener is
 * switched on and off separately by callers.
 */
using UnityEngine;

public class ToolTipUI : BaseBehaviour
{
    [SerializeField] GameObject m_bgEventListener;
    [SerializeField] GameObject m_toolTip;
    [SerializeField] GameObject m_bg;
    [SerializeField] UILabel m_titleLabel;
    [SerializeField] UILabel m_subTitleLabel;
    [SerializeField] UILabel m_contentLabel;
    [SerializeField] AlignCtrl m_anchor;

    private bool m_showToolTip = false;
    /// <summary>
    /// Id of the countdown timer; a value of 0 or less is treated as no timer.
    /// </summary>
    private int m_timerID;

    private void Awake()
    {
        m_toolTip.SetActive(false);
    }

    public void TurnOnBg()
    {
        m_bgEventListener.SetActive(true);
    }

    public void TurnOffBg()
    {
        m_bgEventListener.SetActive(false);
    }

    public void TurnOffToolTip()
    {
        if (m_showToolTip)
            m_toolTip.SetActive(false);
        if (m_timerID > 0)
            m_timerID = StopTimer(m_timerID);
    }

    public void ShowToolTip(string title, string subtitle, string content)
    {
        // Each label is hidden when its text is null or empty, so only supplied parts take space.
        SetActive(m_titleLabel, !string.IsNullOrEmpty(title));
        SetLabelText_new(m_titleLabel, title);
        SetActive(m_subTitleLabel, !string.IsNullOrEmpty(subtitle));
        SetLabelText_new(m_subTitleLabel, subtitle);
        SetActive(m_contentLabel, !string.IsNullOrEmpty(content));
        SetLabelText_new(m_contentLabel, content);

        SetToolTip();
    }

    void SetToolTip()
    {
        SetSize();
        SetPosition();

        m_toolTip.SetActive(true);
        m_showToolTip = true;
    }

    void SetSize()
    {
    }

    void SetPosition()
    {
        // Viewport coordinates run from 0 to 1 across the camera view.
        Vector3 vInput = uiManager.uiCamera.ScreenToViewportPoint(Input.GetTouch(0).position);

        float x = (uiManager.topRight.transform.localPosition.x - uiManager.bottomLeft.transform.localPosition.x);
        float y = (uiManager.topRight.transform.localPosition.y - uiManager.bottomLeft.transform.localPosition.y);
        // Maps the touch onto the UI area between the bottomLeft and topRight markers, centred at
        // 0. For example, a width of 1280 at viewport x 0.75 gives 960 − 640 = 320.
        float finalX = x * vInput.x - (x / 2);
        float finalY = y * vInput.y - (y / 2);

        m_anchor.transform.localPosition = new Vector3(finalX, finalY, m_anchor.transform.localPosition.z);
        // The signs of x and y pick one of four anchor alignments. Every sign combination is
        // covered, so exactly one branch runs.
        if (finalX >= 0 && finalY >= 0) 
        {
            m_anchor.alignX = AlignCtrl.AlignX.Left;
            m_anchor.alignY = AlignCtrl.AlignY.Bottom;
        }
        else if (finalX < 0 && finalY >= 0) 
        {
            m_anchor.alignX = AlignCtrl.AlignX.Right;
            m_anchor.alignY = AlignCtrl.AlignY.Bottom;
        }
        else if (finalX < 0 && finalY < 0) 
        {
            m_anchor.alignX = AlignCtrl.AlignX.Right;
            m_anchor.alignY = AlignCtrl.AlignY.Top;
        }
        else if (finalX >= 0 && finalY < 0) 
        {
            m_anchor.alignX = AlignCtrl.AlignX.Left;
            m_anchor.alignY = AlignCtrl.AlignY.Top;
        }

    }

    public void ShowSkillToolTip(int issn)
    {
        SetLabelText_new(m_subTitleLabel, string.Empty, string.Empty);
        // An issn of zero or less shows the no-skill text; a valid id missing from the skill map
        // returns without showing anything.
        if (issn > 0)
        {
            Info.InfoSkill ins = infoManager.infoSkillMap[issn];
            if (ins == null)
                return;

            SetLabelText_new(m_titleLabel, Util.SkillUtil.GetSkillName(ins), ins.GetSource_name());
            SetLabelText_new(m_contentLabel, Util.SkillUtil.GetSkillDescription(ins), ins.GetSource_description());
        }
        else 
        {
            SetLabelText_new(m_titleLabel, GetScript("COMMON_NO_SKILL"), "COMMON_NO_SKILL");
            SetLabelText_new(m_contentLabel, GetScript("CARDSLOT_NOSKILL_INFO"), "CARDSLOT_NOSKILL_INFO");
        }

        SetToolTip();
    }
    public void ShowItemToolTip(Info.InfoItem ii)
    {
        if (ii == null)
            return;
        
        SetLabelText_new(m_subTitleLabel, string.Empty, string.Empty);
        SetLabelText_new(m_titleLabel, ii.title, ii.GetSource_title());
        SetLabelText_new(m_contentLabel, ii.description2, ii.GetSource_description2()); 

        SetToolTip();
    }

    /// <summary>
    /// A timer from an earlier call is stopped here before the new one starts.
    /// </summary>
    public void ShowGBuffToolTip(int issn, int endTime)
    {
        if (m_timerID > 0)
            m_timerID = StopTimer(m_timerID);
        // ShowSkillToolTip shows the tooltip at once; the first countdown text appears on a later
        // timer tick.
        ShowSkillToolTip(issn);
        m_timerID = SetTimer(1f, true, (System.Action)delegate {
            ShowGBuffTime(endTime); 
            });
    }

    void ShowGBuffTime(int endTime)
    {
        int now = Util.TimeUtil.now;
        // Seconds left until endTime, by the same clock as Util.TimeUtil.now.
        int t = endTime - now;    
        // This fixed endTime clears the subtitle instead of counting down, and the timer keeps
        // running.
        if (endTime == 1577804400)
        {
            SetLabelText_new(m_subTitleLabel, string.Empty, string.Empty);
        }
        else if (t <= 0)
        {
            // Hides the tooltip and stops this timer.
            TurnOffToolTip();
        }
        else
        {
            // Formats the time as h:mm:ss; for example, t = 3725 gives 1:02:05.
            SetLabelText_new(m_subTitleLabel, FormatScript("COMMON_REMAIN_POST", (t / 3600) + ":" + (t % 3600 / 60).ToString("D2") + ":" + (t % 60).ToString("D2")), "COMMON_REMAIN_POST");
        }
    }

    public void ShowCommonToolTip(string title, string subTitle, string content)
    {
        // Text is assigned directly without toggling visibility, so each label keeps whatever
        // active state an earlier call left.
        m_titleLabel.text = title;
        m_subTitleLabel.text = subTitle;
        m_contentLabel.text = content;

        SetToolTip();
    }
}
