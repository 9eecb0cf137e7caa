/*
 * Animates an item drop flying from a battle character's head into the next free drop slot, then
 * reveals an icon sized by rarity in that slot. ShowDrops starts one coroutine per drop. The
 * coroutine records the card by phase and index so that a repeat is ignored, and claims a slot by
 * advancing a shared counter. It then tweens a temporary holder object and, once the flight ends,
 * plays a hit effect and fades in the slot icon. Awake hides the icons first, and HideAllDrop
 * deactivates them without resetting the counter or the recorded cards.
 */
using System.Collections;
using System.Linq;
using UnityEngine;
using Battle;
using Info;
using Util;

public class BattleUI_DropsAddon : BaseBehaviour
{
    /// <summary>
    /// Slot targets, claimed in order; once the counter passes the last one, further drops are
    /// still recorded but not shown.
    /// </summary>
    [SerializeField] private Transform[] m_drop = new Transform[5];
    [SerializeField] private UISprite[] m_dropIcon = new UISprite[5];
    public Transform[] drops { get { return m_drop; } }
    /// <summary>
    /// Remembers which card dropped at each phase and index, so the same drop is not animated
    /// twice.
    /// </summary>
    MultiKeyDictionary<int/*phase*/, int/*index*/, InfoCard> m_dropedCardMap = new MultiKeyDictionary<int, int, InfoCard>();

    private BattleUI m_battleUI;
    private BattleUI battleUI
    {
        get
        {
            if (!!!m_battleUI) m_battleUI = NGUITools.FindInParents<BattleUI>(gameObject);
            return m_battleUI;
        }
    }

    /// <summary>
    /// Number of slots claimed so far, which is also the index of the next free slot.
    /// </summary>
    private int m_dropCount = 0;

    private bool m_inited = false;
    void Awake()
    {
        // Icons start invisible with all their scripts switched off; each is switched back on
        // after its own fade-in.
        if (m_inited) return;
        foreach (UISprite uiSprite in m_dropIcon)
        {
            SetEnableScripts(uiSprite.gameObject, false);
            SetWidgetAlpha(uiSprite, 0f);
        }
        m_inited = true;
    }

    public void ShowDrops(BattleCharCtrl battleCharCtrl, int phase, int index, InfoCard infoCard)
    {
        StartCoroutine(ShowDropsCoroutine(battleCharCtrl, phase, index, infoCard));
    }

    IEnumerator ShowDropsCoroutine(BattleCharCtrl battleCharCtrl, int phase, int index, InfoCard infoCard)
    {
        if (!!!battleCharCtrl) yield break;
        if (infoCard == null) yield break;
        if (!!m_dropedCardMap[phase][index]) yield break;

        // The card is recorded before the slot check, so a drop that finds no free slot still
        // counts as handled.
        m_dropedCardMap[phase][index] = infoCard;

        Transform dropPosition = m_drop.ElementAtOrDefault(m_dropCount);
        if (!!!dropPosition) yield break;
        ++m_dropCount;
        // The slot index is captured now because other coroutines may advance the shared counter
        // while this one waits on the tween.
        int dropCount = m_dropCount - 1;
        // The label appears after 1 second, matching the tween start delay below.
        SetTimeout(1.0f, ShowDropLabel, infoCard.attrtype, battleCharCtrl);
        audioManager.PlaySE(AudioManager.SE_SOUND.sfx_getsoul);
        
        Vector3 fromPosition = battleUI.GetPosition(battleCharCtrl.GetEffectDummy(EffectDummyType.d_head));
        
        GameObject dropHolder = new GameObject("DropHolder");
        dropHolder.transform.parent = battleUI.effectPanel.transform;
        dropHolder.transform.localRotation = Quaternion.identity;
        dropHolder.transform.localScale = Vector3.one;
        dropHolder.transform.position = fromPosition;
        
        // Maps rarity to an effect level: rarity 1 or 2 gives 1, 3 or 4 gives 2, and 5 gives 3.
        int effectLevel = (infoCard.rarity + 1) >> 1;
        GameObject drop = PrefabManager.LoadUIEffect(dropHolder, CardUtil.GetDropEffect(infoCard.attrtype, effectLevel));

        // Target is in the effect panel's local space, matching the frame the position tweens run
        // in.
        Vector3 toPosition = battleUI.effectPanel.transform.InverseTransformPoint(dropPosition.position);

        float startDelay = 1.0f;
        float tweenDuration = 0.3f;

        // Separate X and Y tweens with random easing give each drop its own path; both wait 1
        // second, then run for 0.3 seconds.
        UITweener tweenX = TweenPositionX.Begin(dropHolder, tweenDuration, toPosition);
        tweenX.ignoreTimeScale = false;
        tweenX.method = SelectRandom<TweenPositionX.Method>();
        tweenX.delay = startDelay;

        UITweener tweenY = TweenPositionY.Begin(dropHolder, tweenDuration, toPosition);
        tweenY.ignoreTimeScale = false;
        tweenY.method = SelectRandom<TweenPositionX.Method>();
        tweenY.delay = startDelay;

        // Waits until the Y tween finishes, about 1.3 seconds after the start, before the hit
        // effect and the icon.
        while (tweenY.enabled)
        {
            yield return ConstWaitForEndOfFrame;
        }

        GameObject dropHit = PrefabManager.LoadUIEffect(dropHolder, CardUtil.GetDropHitEffect(infoCard.attrtype));
        // The holder and both effects under it are removed 7 seconds later.
        Destroy(dropHolder, 7.0f);
        
        UISprite dropIcon = m_dropIcon.ElementAtOrDefault(dropCount);
        if (!!dropIcon)
        {
            string attributionName = infoCard.attrtype.ToString().ToLower();
            // For example, effect level 2 with a Fire card gives ico_battle_02_fire.
            string spriteName= string.Format("ico_battle_{0:D2}_{1}", effectLevel, attributionName);
            
            SetSpriteName(dropIcon, spriteName);

            // Only levels 1 to 3 set a scale; any other level keeps the icon's current scale.
            if (effectLevel == 1)
            {
                dropIcon.transform.localScale = new Vector3(25, 25, 1);
            }
            else if (effectLevel == 2)
            {
                dropIcon.transform.localScale = new Vector3(34, 34, 1);
            }
            else if (effectLevel == 3)
            {
                dropIcon.transform.localScale = new Vector3(50, 52, 1);
            }

            // The icon must carry a TweenAlpha; its scripts are switched back on once the fade's
            // duration has passed.
            TweenAlpha tween = dropIcon.GetComponent<TweenAlpha>();
            tween.Play(true);
            SetTimeout(tween.duration, SetEnableScripts, dropIcon.gameObject, true);
        }
    }

    /// <summary>
    /// Turns every MonoBehaviour on the object on or off, including widgets and tweens.
    /// </summary>
    void SetEnableScripts(GameObject go, bool value)
    {
        MonoBehaviour[] scripts = go.GetComponents<MonoBehaviour>();
        foreach (MonoBehaviour script in scripts)
        {
            script.enabled = value;
        }
    }

    private void ShowDropLabel(AttrType attrtype, BattleCharCtrl parent)
    {
        // Any attribute type other than the four listed leaves the effect as None.
        PrefabManager.UIEffect effect = PrefabManager.UIEffect.None;
        if (attrtype == AttrType.Earth)
        {
            effect = PrefabManager.UIEffect.Battle_UI_GetEarthSoulEffect;
        }
        else if (attrtype == AttrType.Fire)
        {
            effect = PrefabManager.UIEffect.Battle_UI_GetFireSoulEffect;
        }
        else if (attrtype == AttrType.Air)
        {
            effect = PrefabManager.UIEffect.Battle_UI_GetAirSoulEffect;
        }
        else if (attrtype == AttrType.Water)
        {
            effect = PrefabManager.UIEffect.Battle_UI_GetWaterSoulEffect;
        }
        GameObject renderingObj = battleUI.ShowUIAni(effect);

        if (!!renderingObj)
        {
            // Placed at the character's body center, while the drop itself starts at the head.
            renderingObj.transform.position = battleUI.GetPosition(parent.GetEffectDummy(EffectDummyType.d_body_c));
        }
    }

    public void HideAllDrop()
    {
        foreach (UISprite uiSprite in m_dropIcon)
        {
            SetActive(uiSprite, false);
        }
    }
}
