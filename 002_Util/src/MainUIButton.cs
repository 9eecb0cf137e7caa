/*
 * Drives one main-menu button's locked or open look, its badge, and the unlock tooltip for the
 * menu entry id held in m_imsn. SetIMSN must be called before SetOpen or OnClickDisable, since
 * both look that id up. SetOpen switches the lock and open visuals and enables or disables every
 * button component on the object. ShowOpen plays the unlock transition and returns how long the
 * caller should wait.
 */
using UnityEngine;
using Info;
using Util;

public class MainUIButton : BaseBehaviour
{
    [SerializeField] GameObject m_badgeObj;

    [SerializeField] GameObject m_badge;
    [SerializeField] UILabel m_badgeLabel;

    [SerializeField] GameObject m_lockObj;
    [SerializeField] UILabel m_unlockLevel;

    [SerializeField] GameObject m_openEff;
    [SerializeField] GameObject m_openObj;

    [SerializeField] GameObject m_disableBtn;

    private int m_imsn;

    public int imsn { get { return m_imsn; } }

    void Awake()
    {
        if (m_disableBtn != null)
            AddOnClick(m_disableBtn, OnClickDisable);
    }

    //------------------------------------------------------------------------------------------------------------------
    public void SetIMSN(int imsn)
    {
        m_imsn = imsn;
    }

    //------------------------------------------------------------------------------------------------------------------
    public void SetBadgeObj(bool isShow)
    {
        SetActive(m_badgeObj, isShow);
    }

    //------------------------------------------------------------------------------------------------------------------
    public void SetBadge(bool showBadge, string text, string textSource = "")
    {
        SetActive(m_badge, showBadge);
        SetLabelText_new(m_badgeLabel, text, textSource);
    }

    //------------------------------------------------------------------------------------------------------------------
    public void SetOpen(bool isOpen)
    {
        SetActive(m_lockObj, false == isOpen);
        SetActive(m_openObj, isOpen);

        // The badge container follows the open state, so a locked button never shows a badge.
        SetActive(m_badgeObj, isOpen);

        // When locked, the unlock level shown comes from the menu entry's open_lv. The label is
        // skipped when the entry is null.
        if (false == isOpen && null != infoManager.infoMenuMap[m_imsn])
        {
            SetLabelText_new(m_unlockLevel, infoManager.infoMenuMap[m_imsn].open_lv.ToString());
        }

        // Every UIButton on the object follows isOpen, not only the first.
        foreach (UIButton btn in GetComponents<UIButton>())
        {
            btn.isEnabled = isOpen;
        }

        if (GetComponent<UIImageButton>())
        {
            GetComponent<UIImageButton>().isEnabled = isOpen;
        }
    }

    public float ShowOpen()
    {
        SetActive(gameObject, false);

        foreach (UIButton btn in GetComponents<UIButton>())
        {
            btn.isEnabled = true;
        }

        if (GetComponent<UIImageButton>())
        {
            GetComponent<UIImageButton>().isEnabled = true;
        }

        SetActive(gameObject, true);

        audioManager.PlaySE(AudioManager.SE_SOUND.sfx_menuopen);

        // Entry 60 gets the second effect, and so does any button whose m_openEff is unassigned.
        if (m_openEff != null && imsn != 60)
        {
            PrefabManager.LoadUIEffect(m_openEff, PrefabManager.UIEffect.Main_MenuOpenEffect);
        }
        else
        {
            PrefabManager.LoadUIEffect(m_openEff, PrefabManager.UIEffect.Main_MenuOpen2Effect);
        }

        SetActive(m_openObj, true);

        if (m_lockObj != null)
        {
            // The lock visuals are tweened rather than switched off at once, and only when the
            // lock object is assigned.
            TweenAlphaChildren(m_lockObj, 0.5f, 0f);
        }

        // A fixed 2 seconds is returned as the wait for the open transition; it is not measured
        // from the effect.
        return 2f;
    }

    //------------------------------------------------------------------------------------------------------------------
    void OnClickDisable(GameObject go)
    {
        // The tooltip appears only while the button's own BoxCollider is disabled and an id other
        // than 0 has been set.
        if (gameObject.GetComponent<BoxCollider>().enabled)
            return;

        if (m_imsn == 0)
            return;

        uiManager.toolTipUI.ShowToolTip(string.Empty, string.Empty, MenuUtil.GetOpenText(m_imsn));

    }

    //------------------------------------------------------------------------------------------------------------------
    //------------------------------------------------------------------------------------------------------------------
}
