/*
 * Renders one card from its Card record and the matching InfoCard entry, and plays the gacha,
 * strengthen and awake effects on it. Every SetCardUI overload funnels into the five-argument one,
 * which stores the card, looks up its info and hands off to SetImage. The image-load callback then
 * fills stars, attribute colours, frame, name and contents, and adds the rarity effect.
 * m_cardData, m_infoCard and m_isUnkownCard are shared by those steps and by the later effect
 * methods, so a card must be set before any effect method is called. Update keeps attached effects
 * in step with the card's scale and z rotation, and a click on the card toggles a magnified view
 * whose tween targets are computed on the first click.
 */
using System.Collections;
using System.Collections.Generic;

using UnityEngine;

using Data;
using Enum;
using Info;
using Util;

/// <summary>
/// ExecuteInEditMode makes Update run in the editor as well, so effect scale and rotation follow
/// edits to the card's transform there too.
/// </summary>
[ExecuteInEditMode]
public class CardUI : BaseBehaviour
{
    /// <summary>
    /// Card width and height in UI units; InitMagnify compares their ratio with the screen's ratio
    /// to pick the magnified scale.
    /// </summary>
    private const float xLength = 524;
    private const float yLength = 790;

    public enum UIType
    {
        None = 0,
        Normal = 1,
        Cutin = 2,
        Gacha = 3,
        Streng = 4,
        Awake = 5
    }

    /// <summary>
    /// The card's root object: it is scaled, rotated, shown and hidden, and carries the
    /// BoxCollider, TweenRotation and TweenScale used for magnifying.
    /// </summary>
    [SerializeField] private GameObject m_cardObj = null;

    [Header("Attribution")]
    [SerializeField] private TweenAlpha m_bg = null;
    [SerializeField] private GameObject m_mainAttrPosition = null;
    [SerializeField] private UISprite m_mainAttr = null;
    [SerializeField] private UISprite m_leftAttr = null;
    [SerializeField] private UISprite m_rightAttr = null;
    [SerializeField] private UISprite m_matAttr = null;

    [Header("Image")]
    [SerializeField] private UITexture m_cardTexture = null;
    [SerializeField] private UITexture m_frameTexture = null;
    [SerializeField] private GameObject m_noCardImg = null;

    [Header("Name")]
    [SerializeField] private UILabel m_nameLabel = null;
    [SerializeField] private UISprite m_nameTagSprite = null;

    [Header("Stat")]
    [SerializeField] private GameObject m_statObj = null;

    [SerializeField] private UILabel m_hpLabel = null;
    [SerializeField] private UILabel m_atkLabel = null;
    [SerializeField] private UILabel m_levelLabel = null;
    [SerializeField] private UILabel m_strengthenLabel = null;
    [SerializeField] private UISprite m_skillSprite = null;
    [SerializeField] private UILabel m_skillName = null;

    [Header("Mat Desc")]
    [SerializeField] private GameObject m_matDescObj = null;
    [SerializeField] private UILabel m_matDescLabel = null;

    [Header("Cut In Skill")]
    [SerializeField] private GameObject m_cutInSkillObj = null;
    [SerializeField] private UILabel m_cutInSkillName = null;
    [SerializeField] private UILabel m_cutInSkillEffect = null;

    [Header("Stars")]
    [SerializeField] private GameObject[] m_starPosition = new GameObject[6];
    [SerializeField] private GameObject[] m_star = new GameObject[6];
    [SerializeField] private UISprite[] m_starBg = new UISprite[6];

    [Header("Effect")]
    [SerializeField] private GameObject m_effectPosition = null;

    [Header("Animation")]
    [SerializeField] private TweenPosition m_shakeAni = null;

    /// <summary>
    /// Read only by SetEffect. Setting it false stops new rarity effects from loading, but it does
    /// not remove one already shown.
    /// </summary>
    public bool showEffect { set { m_showEffect = value; } }

    private Card m_cardData = null;
    private InfoCard m_infoCard = null;
    /// <summary>
    /// Set on every SetCardUI call; when true, the image callback shows the hidden-card layout
    /// instead of the card's data.
    /// </summary>
    private bool m_isUnkownCard = false;
    /// <summary>
    /// Assigned only by the SetCardUI overload that takes it and never cleared, so it also runs
    /// after every later image load.
    /// </summary>
    private OnLoadCard m_OnLoad = null;
    private bool m_showEffect = true;
    private GameObject m_rarityEffect = null;
    /// <summary>
    /// Last scale applied by SetScaleFactor.
    /// </summary>
    [SerializeField] private float m_size = 1f;
    /// <summary>
    /// These start as NaN so the first Update sees a mismatch (NaN never equals anything) and
    /// pushes the card's scale and rotation to its effects.
    /// </summary>
    private float m_prevSize = float.NaN;
    private float m_prevAngle = float.NaN;
    /// <summary>
    /// Fade-in length used by the image callback; set only by the SetCardUI overload that takes a
    /// duration.
    /// </summary>
    private float m_duration = 1f;
    /// <summary>
    /// Name of the frame texture currently loaded. SetFrame and SetUnknownCard use it to reload
    /// only on change and to release the previous pair from the pool.
    /// </summary>
    private string m_frameTextureName = string.Empty;
    /// <summary>
    /// m_isMagnified flips on each click; m_magnifyInited makes InitMagnify compute the tween
    /// targets only once.
    /// </summary>
    private bool m_isMagnified = false;
    private bool m_magnifyInited = false;

    /// <summary>
    /// The click reaches ToggleMagnify only while the card's BoxCollider is enabled, which the
    /// three-argument InitCardUI controls.
    /// </summary>
    private void Awake()
    {
        // initialize listeners
        AddOnClick(m_cardObj, ToggleMagnify);
    }

    private void Update()
    {
        // Polls rather than being notified: any outside change to the card's x scale, for example
        // by the magnify TweenScale, goes through SetScaleFactor so the effects match.
        if (m_prevSize != m_cardObj.transform.localScale.x)
        {
            SetScaleFactor(m_cardObj.transform.localScale.x);
        }

        // Same for z rotation; only the angle is forwarded here, because scale is handled above.
        if (m_prevAngle != m_cardObj.transform.localEulerAngles.z)
        {
            m_prevAngle = m_cardObj.transform.localEulerAngles.z;
            EffectUtil.SetEffectZRotation(m_prevAngle, gameObject);
        }
    }

    public delegate void OnLoadCard();

    public void InitCardUI(float scaleFactor, string name, bool useMagnify)
    {
        // Disabling the collider keeps clicks from reaching ToggleMagnify.
        m_cardObj.GetComponent<BoxCollider>().enabled = useMagnify;
        InitCardUI(scaleFactor, name);
    }


    public void InitCardUI(float scaleFactor, string name)
    {
        // Renames the GameObject itself.
        this.name = name;

        SetScaleFactor(scaleFactor);

        // Hiding also destroys any rarity effect, so a freshly initialised card stays empty until
        // a SetCardUI call.
        HideCardUI();    
    }

    private void SetScaleFactor(float scaleFactor)
    {
        // NaN or infinite scales are ignored. m_prevSize is then left unchanged, so Update keeps
        // retrying each frame while the transform holds such a value.
        if (float.IsNaN(scaleFactor) || float.IsInfinity(scaleFactor)) { return; }

        // Sets all three axes to the same value, so any non-uniform scale on the card object is
        // replaced.
        m_cardObj.transform.localScale = Vector3.one * scaleFactor;
        EffectUtil.SetEffectScale(scaleFactor, gameObject);
        m_size = scaleFactor;
        // Recording the applied value stops Update from calling this again on the next frame.
        m_prevSize = scaleFactor;
    }

    public void HideCardUI()
    {
        DisableEffect();
        SetActive(m_cardObj, false);
    }

    /// <summary>
    /// showEffect is kept in m_showEffect, so it also governs later SetCardUI and EnableEffect
    /// calls.
    /// </summary>
    public void CreateCardUI(Card cardData, bool showEffect)
    {
        m_showEffect = showEffect;
        SetCardUI(cardData, true);
    }

    public void SetCardUI(Card cardData, OnLoadCard onLoad)
    {
        m_OnLoad = onLoad;
        SetCardUI(cardData, true);
    }

    public void SetCardUI(Card cardData, float fadeInDuration)
    {
        m_duration = fadeInDuration;
        // showCard is false here; the card becomes visible through FadeInCard, which activates it
        // before tweening alpha up from 0.
        SetCardUI(cardData, false, false, true);
    }

    public void SetCardCollectionUI(Card cardData, bool showCard)
    {
        if (cardData == null) return;
        // Turns the prism shader on when the collection entry exists and has a full-up timestamp;
        // otherwise the texture's shader is left as it was.
        if(dataManager.myCardCollectionMap[cardData.icsn] != null && dataManager.myCardCollectionMap[cardData.icsn].fullup_time != Util.TimeUtil.NULL_TIMESTAMP) { CardUtil.SetPrismShader(m_cardTexture, true); }
        SetCardUI(cardData, showCard);
    }

    public void SetCardUI(Card cardData, bool showCard)
    {
        SetCardUI(cardData, showCard, false);
    }

    public void SetCardUI(Card cardData, bool showCard, bool isUnkownCard)
    {
        SetCardUI(cardData, showCard, isUnkownCard, false);
    }

    public void SetCardUI(Card cardData, bool showCard, bool isUnkownCard, bool isFadeIn)
    {
        SetCardUI(cardData, showCard, isUnkownCard, isFadeIn, false);
    }

    public void SetCardUI(Card cardData, bool showCard, bool isUnkownCard, bool isFadeIn, bool isCutIn)
    {
        // Card and unknown flag are stored before the null checks, so a null card or missing info
        // still replaces them while the display is left untouched.
        m_cardData = cardData;

        m_isUnkownCard = isUnkownCard;

        if (m_cardData == null) return;

        // InfoCard supplies rarity, attribute, type, file name and texts, looked up by the card's
        // icsn; a missing entry stops here.
        m_infoCard = infoManager.infoCardMap[m_cardData.icsn];

        if (m_infoCard == null) return;

        SetImage(showCard, isFadeIn, isCutIn);
    }

    private void SetImage(bool showCard, bool isFadeIn, bool isCutIn)
    {
        // Everything visible is set inside the load callback, so the card shows new data only once
        // resourceManager reports the texture result. The callback reads m_isUnkownCard,
        // m_duration and m_OnLoad when it runs, not when SetImage was called.
        resourceManager.SetImage(m_cardTexture, m_infoCard.filename,
            delegate (string filename, bool bSuccess) {

                // An unknown card ignores the load result and skips the showCard, fade and onLoad
                // steps.
                if (m_isUnkownCard)
                {
                    SetUnknownCard();
                    return;
                }

                if (bSuccess == true)
                {
                    SetActive(m_cardTexture, true);
                    SetActive(m_noCardImg, false);
                }
                else
                {
                    // A failed load swaps in the placeholder image, and the rest of the card is
                    // still filled.
                    SetActive(m_cardTexture, false);
                    SetActive(m_noCardImg, true);

                }

                SetActive(m_cardObj, showCard);

                SetCardData(isCutIn);

                if (isFadeIn)
                {
                    FadeInCard(m_duration);
                }

                if (m_OnLoad != null) { m_OnLoad(); }
            });
    }

    private void SetCardData(bool isCutIn)
    {
        SetStars();
        SetAttribution();
        SetFrame();
        SetName();

        SetContents(isCutIn);

        // Cut-in layouts get no rarity effect; nothing here removes an effect left from an earlier
        // call, so it stays.
        if(isCutIn == false)
        {
            SetEffect();
        }
    }

    private void SetStars()
    {
        // Rarity 5 and above uses the rare star set. Example: rarity 3 turns on stars 0–2, hides
        // 3–5 and gives every background card_star_normal_off.
        string rare = (m_infoCard.rarity < 5) ? "normal" : "rare";

        for (int i = 0; i < m_star.Length; i++)
        {
            if (i < m_infoCard.rarity)
            {
                SetActive(m_star[i], true);
                m_starBg[i].spriteName = "card_star_" + rare + "_off";
            }
            else
            {
                SetActive(m_star[i], false);
                m_starBg[i].spriteName = "card_star_" + rare + "_off";
            }
        }
    }

    private void SetAttribution()
    {
        // Attributes outside the four keep white, power 1 and the previous main icon sprite.
        Color effectColor = Color.white;
        Color resultColor = Color.white;
        float effectColorPower = 1.0f;
        float resultColorPower = 1.0f;

        if (m_infoCard.attrtype == AttrType.Earth)
        {
            m_mainAttr.spriteName = "ico_card_earth";
            effectColor = new Color(1.0f, 0.81960785f, 0.03137255f, 1.0f);
            effectColorPower = 1.4f;
            resultColor = new Color(1.0f, 0.81960785f, 0.03137255f, 1.0f);
            resultColorPower = 1.2f;
        }
        else if (m_infoCard.attrtype == AttrType.Fire)
        {
            m_mainAttr.spriteName = "ico_card_fire";
            effectColor = new Color(1.0f, 0.17254902f, 0.17254902f, 1.0f);
            effectColorPower = 1.3f;
            resultColor = new Color(0.8745098f, 0.050980393f, 0.050980393f, 1.0f);
            resultColorPower = 1.0f;
        }
        else if (m_infoCard.attrtype == AttrType.Air)
        {
            m_mainAttr.spriteName = "ico_card_air";
            effectColor = new Color(0.043137256f, 0.76862746f, 0.19215687f, 1.0f);
            effectColorPower = 1.3f;
            resultColor = new Color(0.043137256f, 0.76862746f, 0.19215687f, 1.0f);
            resultColorPower = 1.0f;

        }
        else if (m_infoCard.attrtype == AttrType.Water)
        {
            m_mainAttr.spriteName = "ico_card_water";
            effectColor = new Color(0.14509805f, 0.68235296f, 1.0f, 1.0f);
            effectColorPower = 1.3f;
            resultColor = new Color(0.14509805f, 0.68235296f, 1.0f, 1.0f);
            resultColorPower = 1.0f;
        }

        // Side icons take the effect colour. The material icon takes the result colour, which
        // matches the particle colour CardUIAttrEffect uses for the same attribute.
        m_leftAttr.color = effectColor;
        m_leftAttr.colorPower = effectColorPower;
        m_rightAttr.color = effectColor;
        m_rightAttr.colorPower = effectColorPower;

        m_matAttr.color = resultColor;
        m_matAttr.colorPower = resultColorPower;
    }

    private void SetFrame()
    {
        string frameTextureName = string.Empty;

        // Rarity below 5 picks the normal set, otherwise the rare set. Card type Normal uses
        // card_frame_*, and any other type uses card_frame2_*. Example: a rarity-5 non-Normal card
        // gets card_frame2_rare.
        if (m_infoCard.rarity < 5)
        {
            if (m_infoCard.cardtype == CardType.Normal)
            {
                frameTextureName = "card_frame_normal";
            }
            else
            {
                frameTextureName = "card_frame2_normal";
            }
            
            m_nameTagSprite.spriteName = "card_nametag_normal";
        }
        else
        {
            if (m_infoCard.cardtype == CardType.Normal)
            {
                frameTextureName = "card_frame_rare";
            }
            else
            {
                frameTextureName = "card_frame2_rare";
            }
            m_nameTagSprite.spriteName = "card_nametag_rare";
        }

        // Reloads only when the name changes, loading the new pair before releasing the old one
        // from the pool.
        if (m_frameTextureName != frameTextureName)
        {
            m_frameTexture.mainTexture = resourceManager.LoadImageFromResource("card", frameTextureName);
            m_frameTexture.alphaTexture = resourceManager.LoadImageFromResource("card", frameTextureName + "_alpha");
            m_frameTexture.gameObject.SetActive(false);
            m_frameTexture.gameObject.SetActive(true);
            resourceManager.UnloadImageFromPool(m_frameTextureName);
            resourceManager.UnloadImageFromPool(m_frameTextureName + "_alpha");
            m_frameTextureName = frameTextureName;
        }

        // The material attribute icon is shown only for non-Normal cards.
        SetActive(m_matAttr, m_infoCard.cardtype != CardType.Normal);
    }

    private void SetName()
    {
        m_nameLabel.text = m_infoCard.title;
    }

    private void SetContents(bool isCutIn)
    {
        // Three layouts: cut-in shows only the skill name and effect, Normal cards show stats and
        // the skill icon, and other types show the material description.
        if(isCutIn == true)
        {
            SetActive(m_statObj, false);
            SetActive(m_matDescObj, false);
            SetActive(m_cutInSkillObj, true);
            SetSkill(isCutIn);
        }
        else if (m_infoCard.cardtype == CardType.Normal)
        {
            SetActive(m_statObj, true);
            SetActive(m_matDescObj, false);
            SetActive(m_cutInSkillObj, false);
            SetStat();
            SetSkill(isCutIn);
        }
        else
        {
            SetActive(m_statObj, false);
            SetActive(m_matDescObj, true);
            SetActive(m_cutInSkillObj, false);
            SetDesc();
        }
    }

    private void SetSkill(bool isCutIn)
    {
        // Cards with an issn of 0 or less, or with missing skill info, leave the skill widgets as
        // the previous card set them.
        if (m_cardData.issn > 0)
        { 
            var infoSkill = infoManager.infoSkillMap[m_cardData.issn];
            if (infoSkill == null) return;

            if (isCutIn == true)
            {
                SetLabelText(m_cutInSkillName, CardUtil.GetSkillName(m_cardData));
                SetLabelText(m_cutInSkillEffect, CardUtil.GetSkillDescription(m_cardData));
            }
            else
            {
                SetActive(m_skillSprite, true);

                // Categories other than these four keep the previous sprite name.
                if (CardUtil.GetSkillType(m_cardData) == CardSkillCategory.Offense)
                {
                    m_skillSprite.spriteName = "card_thumb_skill_atk";
                }
                else if (CardUtil.GetSkillType(m_cardData) == CardSkillCategory.Defence)
                {
                    m_skillSprite.spriteName = "card_thumb_skill_def";
                }
                else if (CardUtil.GetSkillType(m_cardData) == CardSkillCategory.Heal)
                {
                    m_skillSprite.spriteName = "card_thumb_skill_heal";
                }
                else if (CardUtil.GetSkillType(m_cardData) == CardSkillCategory.Support)
                {
                    m_skillSprite.spriteName = "card_thumb_skill_sup";
                }

                m_skillName.text = CardUtil.GetSkillName(m_cardData);
            }
        }
    }

    private void SetStat()
    {
        m_atkLabel.text = m_cardData.atk.ToString();
        m_hpLabel.text = m_cardData.hp.ToString();
        m_levelLabel.text = m_cardData.level.ToString();

        // Stopped first so a tween started for an earlier max-strengthened card does not keep
        // overwriting the text.
        m_strengthenLabel.GetComponent<EquipLabelAnimation>().Stop();
        SetActive(m_strengthenLabel, true);

        if (CardUtil.IsMaxStrengthen(m_cardData))
        {
            // At max strengthen the label animates between the rank and MAX, e.g. "+10" and MAX
            // for rank 10.
            m_strengthenLabel.GetComponent<EquipLabelAnimation>().StartTween("+" + m_cardData.rank, "MAX", gameObject);
        }
        else
        {
            m_strengthenLabel.text = "+" + m_cardData.rank;
        }        
    }

    private void SetDesc()
    {
        m_matDescLabel.text = m_infoCard.use_description2;
    }

    private void SetEffect()
    {
        // Nothing happens while m_showEffect is false, not even removal of an existing effect.
        if (m_showEffect == true)
        {
            // An existing effect is reused when its name matches the card's rarity, with only its
            // colour updated. Otherwise it is destroyed, and for rarities 4 to 6 a new one is
            // loaded below. Example: a rarity-5 card set after a rarity-4 card destroys
            // Rarity4Effect and loads the rarity-5 prefab.
            if (m_rarityEffect != null)
            {                
                string effectName = m_rarityEffect.name;

                if (m_infoCard.rarity == 4)
                {
                    if (effectName != "Rarity4Effect")
                        DisableEffect();
                    else
                    {
                        m_rarityEffect.GetComponent<CardUIAttrEffect>().SetAttr(m_infoCard.attrtype);
                        return;
                    }
                }
                else if (m_infoCard.rarity == 5)
                {
                    if (effectName != "Rarity5Effect")
                        DisableEffect();
                    else
                    {
                        m_rarityEffect.GetComponent<CardUIAttrEffect>().SetAttr(m_infoCard.attrtype);
                        return;
                    }
                }
                else if (m_infoCard.rarity == 6)
                {
                    if (effectName != "Rarity6Effect")
                        DisableEffect();
                    else
                    {
                        m_rarityEffect.GetComponent<CardUIAttrEffect>().SetAttr(m_infoCard.attrtype);
                        return;
                    }
                }
                else
                {
                    // Rarities other than 4, 5 and 6 have no effect, so the old one is removed and
                    // nothing is loaded.
                    DisableEffect();
                    return;
                }
            }

            // Reached only when no effect is present; rarities below 4 or above 6 load nothing.
            if (m_infoCard.rarity == 4)
            {
                m_rarityEffect = LoadEffect(m_effectPosition, PrefabManager.UIEffect.Card_UI_Rarity4Effect, true);
                m_rarityEffect.GetComponent<CardUIAttrEffect>().SetAttr(m_infoCard.attrtype);
            }
            else if (m_infoCard.rarity == 5)
            {
                m_rarityEffect = LoadEffect(m_effectPosition, PrefabManager.UIEffect.Card_UI_Rarity5Effect, true);
                m_rarityEffect.GetComponent<CardUIAttrEffect>().SetAttr(m_infoCard.attrtype);
            }
            else if (m_infoCard.rarity == 6)
            {
                m_rarityEffect = LoadEffect(m_effectPosition, PrefabManager.UIEffect.Card_UI_Rarity6Effect, true);
                m_rarityEffect.GetComponent<CardUIAttrEffect>().SetAttr(m_infoCard.attrtype);
            }
        }
    }

    /// <summary>
    /// Scales every effect under the given parent to the card's current x scale, not only a newly
    /// loaded one. It then asks EffectUtil to play the particle systems under the name
    /// element_light.
    /// </summary>
    private void SetEffectScale(GameObject go)
    {
        if (go != null)
        {
            EffectUtil.SetEffectScale(m_cardObj.transform.localScale.x, go);
            EffectUtil.PlayAllParticleSystem(go, "element_light");
        }
    }

    public void FadeInCard(float duration)
    {
        // Both fades activate the card first, so a hidden card becomes visible before its alpha
        // tween starts; FadeIn tweens up from alpha 0 and FadeOut tweens down to 0.
        SetActive(m_cardObj, true);
        TweenAlphaChildrenFrom(gameObject, duration, 0.0f, UITweener.Method.Linear, true);
        EffectUtil.FadeInEffect(m_effectPosition, duration);
    }

    public void FadeOutCard(float duration)
    {
        SetActive(m_cardObj, true);
        TweenAlphaChildren(gameObject, duration, 0.0f, UITweener.Method.Linear, true);
        EffectUtil.FadeOutEffect(m_effectPosition, duration);
    }

    public void ShowCard()
    {
        SetActive(m_cardObj, true);        
    }

    public void DisableEffect()
    {
        if(m_rarityEffect != null)
        {
            // Cleared to null so SetEffect treats the card as having no effect and loads a new
            // one.
            Destroy(m_rarityEffect);
            m_rarityEffect = null;
        }
    }

    public void EnableEffect()
    {        
        SetEffect();
    }

    /// <summary>
    /// Shows the hidden-card layout: placeholder image, normal frame and name tag, question marks
    /// for name and stats, and no stars, skill or rarity effect.
    /// </summary>
    public void SetUnknownCard()
    {
        SetActive(m_cardTexture, false);
        SetActive(m_noCardImg, true);

        var textureName = "card_frame_normal";
        if (m_frameTextureName != textureName)
        {
            m_frameTexture.mainTexture = resourceManager.LoadImageFromResource("card", textureName);
            m_frameTexture.alphaTexture = resourceManager.LoadImageFromResource("card", textureName + "_alpha");
            m_frameTexture.gameObject.SetActive(false);
            m_frameTexture.gameObject.SetActive(true);
            resourceManager.UnloadImageFromPool(m_frameTextureName);
            resourceManager.UnloadImageFromPool(m_frameTextureName + "_alpha");
            m_frameTextureName = textureName;
        }
        m_nameTagSprite.spriteName = "card_nametag_normal";

        SetActive(m_mainAttr, false);
        // Side attribute icons are emptied so ShowSideAttr can fill them later. SetAttribution
        // below still tints them with the real attribute colour, so m_infoCard must already be
        // set.
        m_leftAttr.fillAmount = 0f;
        m_rightAttr.fillAmount = 0f;
        SetActive(m_matAttr, false);

        SetAttribution();

        for (int i = 0; i < m_star.Length; i++)
        {
            SetActive(m_star[i], false);
        }

        m_nameLabel.text = "???";

        SetActive(m_statObj, true);
        SetActive(m_matDescObj, false);
        SetActive(m_cutInSkillObj, false);

        m_atkLabel.text = "?";
        m_hpLabel.text = "?";
        m_levelLabel.text = "?";

        m_strengthenLabel.text = "?";
        SetActive(m_skillSprite, false);
        m_skillName.text = string.Empty;

        DisableEffect();
    }

    /// <summary>
    /// Schedules one sound and sparkle per star, at 0.2, 0.4, 0.6, 1.0, 1.8 and 3.3 seconds for
    /// stars 1 to 6, and returns how long the caller should wait. Example: rarity 3 plays three
    /// stars and returns 1.5, and rarity 0 schedules nothing and returns 0. Needs m_infoCard set.
    /// </summary>
    public float ShowStarEffect()
    {
        float effectDuration = 0f;

        if (m_infoCard.rarity > 0)
        {
            SetTimeout(0.2f, delegate() {
                audioManager.PlaySE(AudioManager.SE_SOUND.sfx_gacha_2_1);
                LoadEffect(m_starPosition[0], PrefabManager.UIEffect.Card_UI_GachaStar1Effect, true);
            });
            effectDuration = 0.4f;
        }

        if(m_infoCard.rarity > 1)
        {
            SetTimeout(0.4f, delegate () {
                audioManager.PlaySE(AudioManager.SE_SOUND.sfx_gacha_2_2);
                LoadEffect(m_starPosition[1], PrefabManager.UIEffect.Card_UI_GachaStar2Effect, true);
            });
            effectDuration = 0.6f;
        }

        if(m_infoCard.rarity > 2)
        {
            SetTimeout(0.6f, delegate () {
                audioManager.PlaySE(AudioManager.SE_SOUND.sfx_gacha_2_3);
                LoadEffect(m_starPosition[2], PrefabManager.UIEffect.Card_UI_GachaStar3Effect, true);
            });
            effectDuration = 1.5f;
        }

        if(m_infoCard.rarity > 3)
        {
            SetTimeout(1.0f, delegate () {
                audioManager.PlaySE(AudioManager.SE_SOUND.sfx_gacha_2_4);
                LoadEffect(m_starPosition[3], PrefabManager.UIEffect.Card_UI_GachaStar4Effect, true);
            });
            effectDuration = 2f;
        }

        if(m_infoCard.rarity > 4)
        {
            SetTimeout(1.8f, delegate () {
                audioManager.PlaySE(AudioManager.SE_SOUND.sfx_gacha_2_5);
                LoadEffect(m_starPosition[4], PrefabManager.UIEffect.Card_UI_GachaStar5Effect, true);
            });
            effectDuration = 3.0f;
        }

        if(m_infoCard.rarity > 5)
        {
            SetTimeout(3.3f, delegate () {
                audioManager.PlaySE(AudioManager.SE_SOUND.sfx_gacha_2_6);
                LoadEffect(m_starPosition[5], PrefabManager.UIEffect.Card_UI_GachaStar6Effect, true);
            });
            effectDuration = 3.6f;
        }

        return effectDuration;
    }

    /// <summary>
    /// Plays the attribute emblem effect on the main icon position, then starts filling the side
    /// icons. An attribute outside the four loads the effect without setting its icon.
    /// </summary>
    public void ShowAttrEffect()
    {
        GameObject attrEffect = LoadEffect(m_mainAttrPosition, PrefabManager.UIEffect.Card_UI_GachaAttrEffect, true);

        if (m_infoCard.attrtype == AttrType.Earth)
        {
            attrEffect.GetComponent<GachaAttrEffect>().SetAttr("ico_card_earth");
        }
        else if (m_infoCard.attrtype == AttrType.Fire)
        {
            attrEffect.GetComponent<GachaAttrEffect>().SetAttr("ico_card_fire");
        }
        else if (m_infoCard.attrtype == AttrType.Air)
        {
            attrEffect.GetComponent<GachaAttrEffect>().SetAttr("ico_card_air");
        }
        else if (m_infoCard.attrtype == AttrType.Water)
        {
            attrEffect.GetComponent<GachaAttrEffect>().SetAttr("ico_card_water");
        }

        StartCoroutine(ShowSideAttr());
    }

    IEnumerator ShowSideAttr()
    {
        // After a 0.4 s wait the fill rises by Time.deltaTime per frame, so an empty icon fills in
        // about one second. Clamp01 caps it at 1, which ends the loop, and both side icons share
        // the left icon's amount.
        yield return new WaitForSeconds(0.4f);

        while (m_leftAttr.fillAmount < 1.0f)
        {
            float amount = Mathf.Clamp01(m_leftAttr.fillAmount + Time.deltaTime);
            m_leftAttr.fillAmount = amount;
            m_rightAttr.fillAmount = amount;

            yield return ConstWaitForEndOfFrame;
        }
    }

    public void RevealCard()
    {
        audioManager.PlaySE(AudioManager.SE_SOUND.sfx_gacha);
        // Cleared before the delayed redraw. SetCardUI then receives isUnkownCard false and draws
        // the real card one second after the result effect starts.
        m_isUnkownCard = false;
        LoadEffect(m_effectPosition, PrefabManager.UIEffect.Card_UI_GachaResultEffect, false);
        
        SetTimeout(1f, delegate ()
        {
            SetCardUI(m_cardData, true);            
        });
    }

    public void ShowStrengthenEff()
    {
        LoadEffect(m_effectPosition, PrefabManager.UIEffect.Card_UI_StrengthenEffect, false);
        // Loops the shake for 3.3 s, then switches it to Once so it stops looping.
        m_shakeAni.Play(true);
        m_shakeAni.style = UITweener.Style.Loop;

        SetTimeout(3.3f, delegate ()
        {
            m_shakeAni.style = UITweener.Style.Once;
        });
    }

    public float ShowAwakeEff()
    {
        if (m_infoCard == null) return 0;
        // The awake sparkle goes on the star slot at index rarity, which is the star the card is
        // gaining: rarity 3 uses m_starPosition[3], the fourth star. Rarity 6 and other values get
        // no sparkle.
        if(m_infoCard.rarity == 1)
        {
            LoadEffect(m_starPosition[1], PrefabManager.UIEffect.Card_UI_AwakeStarEffect, true);
        }            
        else if(m_infoCard.rarity == 2)
        {
            LoadEffect(m_starPosition[2], PrefabManager.UIEffect.Card_UI_AwakeStarEffect, true);
        }
        else if(m_infoCard.rarity == 3)
        {
            LoadEffect(m_starPosition[3], PrefabManager.UIEffect.Card_UI_AwakeStarEffect, true);
        }
        else if(m_infoCard.rarity == 4)
        {
            LoadEffect(m_starPosition[4], PrefabManager.UIEffect.Card_UI_AwakeStarEffect, true);
        }
        else if(m_infoCard.rarity == 5)
        {
            LoadEffect(m_starPosition[5], PrefabManager.UIEffect.Card_UI_AwakeStarEffect, true);
        }

        // Timeline: the shake starts at 1.2 s, the awake burst loads at 1.6 s and the shake stops
        // looping at 4.9 s, which is the value returned.
        SetTimeout(1.2f, delegate ()
        {
            m_shakeAni.Play(true);
            m_shakeAni.style = UITweener.Style.Loop;

            SetTimeout(0.4f, delegate ()
            {
                LoadEffect(m_effectPosition, PrefabManager.UIEffect.Card_UI_AwakeEffect, false);
            });

            SetTimeout(3.7f, delegate () 
            {
                m_shakeAni.style = UITweener.Style.Once;
            });
        });

        return 4.9f;
    }
    
    private GameObject LoadEffect(GameObject parent, PrefabManager.UIEffect effect, bool isLoop) 
    {
        GameObject go = null;

        if (isLoop)
        {
            go = PrefabManager.LoadUIEffectLoop(parent, effect);
        }
        else
        {
            go = PrefabManager.LoadUIEffect(parent, effect);
        }

        // Rescales every effect under parent, including ones loaded earlier.
        SetEffectScale(parent);

        return go;
    }

    #region Actions
    private void ToggleMagnify(GameObject go)
    {
        m_isMagnified = !m_isMagnified;

        // Each click alternates between playing the tweens forward and backward.
        MagnifyCard(m_isMagnified);
    }

    private void MagnifyCard(bool isMagnify)
    {
        // Targets are computed on first use only, so later changes to the card's scale or position
        // or to the screen size are not reflected.
        InitMagnify();

        m_bg.Play(isMagnify);
        m_cardObj.GetComponent<TweenRotation>().Play(isMagnify);
        m_cardObj.GetComponent<TweenScale>().Play(isMagnify);
        gameObject.GetComponent<TweenPosition>().Play(isMagnify);
    }

    private void InitMagnify()
    {
        if (m_magnifyInited) { return; }

        var cardScaleTween = m_cardObj.GetComponent<TweenScale>();
        // From values capture the card's scale and position at the first click.
        cardScaleTween.from = m_cardObj.transform.localScale;

        const float cardYLength = yLength;
        const float cardXLength = xLength;

        var uiXLength = uiManager.topRight.localPosition.x - uiManager.bottomLeft.localPosition.x;
        var uiYLength = uiManager.topRight.localPosition.y - uiManager.bottomLeft.localPosition.y;

        // Compares the card's height/width ratio with the screen's width/height ratio. Example
        // with a 1280×720 UI: 790/524 ≈ 1.51 is not above 1280/720 ≈ 1.78, so the target scale is
        // 720/524 ≈ 1.37. With 960×720 (ratio 1.33) the target is 960/790 ≈ 1.22.
        var isCardScaledByYLength = cardYLength / cardXLength > uiXLength / uiYLength;

        if (isCardScaledByYLength)
        {
            cardScaleTween.to = Vector3.one * uiXLength / cardYLength;
        }
        else
        {
            cardScaleTween.to = Vector3.one * uiYLength / cardXLength;
        }

        var cardPositionTween = gameObject.GetComponent<TweenPosition>();
        cardPositionTween.from = gameObject.transform.localPosition;

        var parentTransform = gameObject.transform.parent;
        var totalXValue = 0f;
        var totalYValue = 0f;
        // Walks up to uiPanel or popupPanel, summing each ancestor's position times its scale; the
        // card must sit under one of them for the walk to stop.
        while (parentTransform != uiManager.uiPanel.transform && parentTransform != popupManager.popupPanel.transform)
        {
            totalXValue += parentTransform.localPosition.x * parentTransform.localScale.x;
            totalYValue += parentTransform.localPosition.y * parentTransform.localScale.y;
            parentTransform = parentTransform.parent;
        }
        // Subtracting the summed ancestor offset from the start position cancels those offsets,
        // then shifts the card 10 in x and -50 in z.
        cardPositionTween.to = cardPositionTween.from + new Vector3(-totalXValue + 10, -totalYValue, -50);

        m_magnifyInited = true;
    }
    #endregion

    private void OnDestroy()
    {
        // Releases the frame texture pair still held for this card.
        resourceManager.UnloadImageFromPool(m_frameTextureName);
        resourceManager.UnloadImageFromPool(m_frameTextureName + "_alpha");
    }
}
