/*
 * Base class for battle command buttons. Set takes a skill's battle data and picks one visual
 * state in a fixed priority: usable, locked, not equipped, sealed, cooling down, else no
 * candidate. Each state is a virtual method that toggles frames, labels, icons and the fill cover.
 * The thumbnail is either an atlas sprite or a texture loaded by file name, with a loading
 * indicator and background shown until it is ready. Selection is exclusive across the buttons the
 * parent BattleUI reports. Awake caches that BattleUI and is run lazily from OnEnable and
 * isSelected if Unity has not run it yet.
 */
using UnityEngine;
using Battle;

[RequireComponent(typeof(BoxCollider))]
public abstract class BattleUI_CommandButton : BaseBehaviour
{
    [SerializeField] protected UIWidget m_background;
    [SerializeField] protected UIWidget m_thumbnail;
    [SerializeField] protected GameObject m_loading;
    [SerializeField] protected GameObject m_checkmark;

    [SerializeField] protected UIWidget m_frame_enable;
    [SerializeField] protected UIWidget m_frame;
    [SerializeField] protected UIWidget m_frame_empty;

    [SerializeField] protected UILabel m_nameLabel;
    [SerializeField] protected UILabel m_levelLabel;
    [SerializeField] protected UILabel m_countLabel;

    [SerializeField] protected UIWidget m_lockIcon;
    [SerializeField] protected UIWidget m_sealIcon;
    /// <summary>
    /// Sprite whose fill amount covers the button: full when locked, sealed or unequipped, and the
    /// cooldown ratio while cooling down.
    /// </summary>
    [SerializeField] protected UISprite m_cover;

    protected BattleUI m_battleUI;

    protected Command m_command;
    public Command command
    {
        get { return m_command; }
        set { m_command = value; }
    }

    protected BattleSkillData m_battleSkillData;
    public BattleSkillData battleSkillData
    {
        get { return m_battleSkillData; }
    }

    private bool m_inited;

    private bool m_isSelected;
    /// <summary>
    /// A selected button is drawn 20% larger in x and y; a deselected one goes back to unit scale.
    /// </summary>
    private Vector3 m_selectedScale = new Vector3(1.2f, 1.2f, 1f);

    /// <summary>
    /// Guarded so it can be called early from OnEnable or isSelected and still look up the parent
    /// BattleUI only once.
    /// </summary>
    protected void Awake()
    {
        if (m_inited)
        {
            return;
        }

        m_battleUI = NGUITools.FindInParents<BattleUI>(gameObject);

        m_inited = true;
    }

    void OnEnable()
    {
        if (false == m_inited)
        {
            Awake();
        }
    }

    /// <summary>
    /// Re-applies the last data given to Set, so state flags that changed on that data are shown
    /// again.
    /// </summary>
    public void Refresh()
    {
        Set(m_battleSkillData);
    }

    public virtual void Set(BattleSkillData battleSkillData)
    {
        m_command = battleSkillData.command;
        // A None command hides the button and keeps the previously stored skill data.
        if (Command.None == m_command)
        {
            SetActive(false);
            return;
        }

        m_battleSkillData = battleSkillData;
        // Without data the button is left in whatever visibility it already had.
        if (!m_battleSkillData)
        {
            return;
        }

        // The thumbnail widget type decides the loading path: an atlas sprite name or a texture
        // file.
        if(m_thumbnail is UISprite)
        {
            SetThumbnail(m_thumbnail as UISprite);
        }
        else if (m_thumbnail is UITexture)
        {
            SetThumbnail(m_thumbnail as UITexture);
        }

        // Order matters: data that is both locked and cooling down shows as locked, since only the
        // first true flag is used.
        if (m_battleSkillData.canUse)
        {
            OnCanUse();
        }
        else if (m_battleSkillData.isLocked)
        {
            OnLocked();
        }
        else if (m_battleSkillData.notEquipped)
        {
            OnNotEquipped();
        }
        else if (m_battleSkillData.isSealed)
        {
            OnSealed();
        }
        else if (m_battleSkillData.isCoolTime)
        {
            OnCooltime();
        }
        else
        {
            OnNoCandidate();
        }

        // The cooldown-ready effect plays only for usable skills that have a cooldown at all.
        if (m_battleSkillData.canUse && m_battleSkillData.maxCooldown > 0)
        {
            ShowCoolTimeEffect();
        }

        SetActive(true);
    }

    protected virtual void ShowCoolTimeEffect()
    {
        PrefabManager.LoadUIEffect(gameObject, PrefabManager.UIEffect.Battle_UI_CoolTimeEffect);
    }

    private void SetThumbnail(UISprite thumbnail)
    {
        string filename = Info.InfoSkill.Get_thumbnail(battleSkillData.infoSkill);
        SetSpriteName(thumbnail, filename);

        // The sprite shows only if the atlas has the named sprite; otherwise the background and
        // loading indicator stand in for it.
        bool isLoadedSprite = thumbnail.GetAtlasSprite() != null;
        if (isLoadedSprite)
        {
            SetActive(thumbnail, true);
            SetActive(m_background, false);
            SetActive(m_loading, false);
        }
        else
        {
            SetActive(thumbnail, false);
            SetActive(m_background, true);
            SetActive(m_loading, true);
        }
    }

    private void SetThumbnail(UITexture thumbnail)
    {
        var skill = battleSkillData.infoSkill;
        // A skill tied to a card uses the card's thumbnail; otherwise the skill's own thumbnail
        // file is used.
        var card = infoManager.infoCardMapByISSN[Info.InfoSkill.Get_sn(skill)];
        string filename = null;
        if (card)
        {
            filename = Util.CardUtil.GetCardThumbnailName(card.filename);
            // A load starts only when the material name differs from the target file; if it
            // already matches, the image is shown at once.
            if (thumbnail && thumbnail.material && thumbnail.material.name != filename)
            {
                SetActive(thumbnail, false);
                SetActive(m_loading, true);
                SetActive(m_background, true);
                // The callback restores visibility whether or not the load succeeded.
                resourceManager.SetImage(thumbnail, filename, delegate (string resFilename, bool isSuccess)
                {
                    SetActive(thumbnail, true);
                    SetActive(m_loading, false);
                    SetActive(m_background, false);
                });
            }
            else
            {
                SetActive(thumbnail, true);
                SetActive(m_loading, false);
                SetActive(m_background, false);
            }
        }
        else if (skill)
        {
            filename = Info.InfoSkill.Get_thumbnail(skill);
            if (thumbnail && thumbnail.material && thumbnail.material.name != filename)
            {
                SetActive(thumbnail, false);
                SetActive(m_loading, true);
                SetActive(m_background, true);
                resourceManager.SetImage(thumbnail, filename, delegate (string resFilename, bool isSuccess)
                {
                    SetActive(thumbnail, true);
                    SetActive(m_loading, false);
                    SetActive(m_background, false);
                });
            }
            else
            {
                SetActive(thumbnail, true);
                SetActive(m_loading, false);
                SetActive(m_background, false);
            }
        }
        else
        {
            // With neither a card nor a skill, only the background is shown.
            SetActive(thumbnail, false);
            SetActive(m_loading, false);
            SetActive(m_background, true);
        }
    }

    protected virtual void OnCanUse()
    {
        SetActive(m_frame_enable, true);
        SetActive(m_frame, false);
        SetActive(m_frame_empty, false);

        SetActive(m_nameLabel, false);

        SetActive(m_levelLabel, false);
        SetActive(m_countLabel, false);

        SetActive(m_lockIcon, false);
        SetActive(m_sealIcon, false);
        SetActive(m_cover, false);
        SetActive(m_background, false);

        // The scale tween is restarted from its start each time the button turns usable; the
        // object needs a TweenScale component.
        GetComponent<TweenScale>().Reset();
        GetComponent<TweenScale>().Play(true);
    }
    protected virtual void OnLocked()
    {
        SetActive(m_frame_enable, false);
        SetActive(m_frame, true);
        SetActive(m_frame_empty, false);

        // The command name is both the script key and the source key for the name label.
        SetLabelText_new(m_nameLabel, GetScript(battleSkillData.command.ToString()), battleSkillData.command.ToString());
        SetActive(m_nameLabel, true);

        // The level label shows the level at which the skill opens.
        SetLabelText_new(m_levelLabel, FormatScript(Script.COMMON_CHAR_LEVEL, battleSkillData.openLv), Script.COMMON_CHAR_LEVEL.ToString());
        SetActive(m_levelLabel, true);
        SetActive(m_countLabel, false);

        SetActive(m_lockIcon, true);
        SetActive(m_sealIcon, false);
        SetSpriteFillAmount(m_cover, 1f);
        SetActive(m_cover, true);
    }
    protected virtual void OnNotEquipped()
    {
        SetActive(m_frame_enable, false);
        SetActive(m_frame, false);
        // The empty frame marks a slot with nothing equipped.
        SetActive(m_frame_empty, true);
        SetLabelText_new(m_nameLabel, GetScript(battleSkillData.command.ToString()), battleSkillData.command.ToString());
        SetActive(m_nameLabel, true);

        SetActive(m_levelLabel, false);
        SetActive(m_countLabel, false);

        SetActive(m_lockIcon, false);
        SetActive(m_sealIcon, false);
        SetActive(m_loading, false);

        SetSpriteFillAmount(m_cover, 1f);
        SetActive(m_cover, true);
    }
    protected virtual void OnSealed()
    {
        SetActive(m_frame_enable, false);
        SetActive(m_frame, true);
        SetActive(m_frame_empty, false);

        SetActive(m_nameLabel, false);

        SetActive(m_levelLabel, false);
        SetActive(m_countLabel, false);

        SetActive(m_lockIcon, false);
        SetActive(m_sealIcon, true);
        SetSpriteFillAmount(m_cover, 1f);
        SetActive(m_cover, true);
    }
    protected virtual void OnCooltime()
    {
        SetActive(m_frame_enable, false);
        SetActive(m_frame, true);
        SetActive(m_frame_empty, false);

        SetActive(m_nameLabel, false);

        SetActive(m_levelLabel, false);
        // The count label shows the remaining cooldown, and the cover fill follows cooldownRatio,
        // e.g. 0.5 covers half the button.
        SetLabelText_new(m_countLabel, battleSkillData.currentCooldown, null);
        SetActive(m_countLabel, true);

        SetActive(m_lockIcon, false);
        SetActive(m_sealIcon, false);
        SetSpriteFillAmount(m_cover, battleSkillData.cooldownRatio);
        SetActive(m_cover, true);
    }
    protected virtual void OnNoCandidate()
    {
        SetActive(m_frame_enable, true);
        SetActive(m_frame, false);
        SetActive(m_frame_empty, false);

        SetActive(m_nameLabel, false);

        SetActive(m_levelLabel, false);
        SetActive(m_countLabel, false);

        SetActive(m_lockIcon, false);
        SetActive(m_sealIcon, false);
        // The cover is switched on here without a new fill amount, so it keeps the fill from the
        // last state that set one.
        SetActive(m_cover, true);
        SetActive(m_background, false);
    }

    public bool isSelected
    {
        get { return m_isSelected; }
        set
        {
            if (false == m_inited)
            {
                Awake();
            }

            m_isSelected = value;
            transform.localScale = m_isSelected ? m_selectedScale : Vector3.one;
            SetActive(m_checkmark, m_isSelected);

            // Deselecting others sets false on them, which does not loop, so the change goes only
            // one level deep.
            if (m_isSelected)
            {
                foreach (var button in m_battleUI.GetAllCommandButtons())
                {
                    if (button == this)
                    {
                        continue;
                    }
                    button.isSelected = false;
                }
            }
        }
    }

    /// <summary>
    /// Restarts the count label's tween to draw attention to the cooldown; does nothing without the
    /// label or a tweener on it.
    /// </summary>
    public void HighlightCooldown()
    {
        if (!m_countLabel)
        {
            return;
        }

        var tween = m_countLabel.GetComponent<UITweener>();
        if(!tween)
        {
            return;
        }
        
        tween.Reset();
        tween.enabled = true;
    }
}
