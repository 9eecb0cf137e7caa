/*
 * Shows a battle character's active skill effects as a row of buff icons with turn counters, plus
 * one separate guild buff icon. Set stores the character and raises a flag, and the next Update
 * runs Refresh, so several Set calls in one frame cost a single rebuild. Refresh walks the active
 * effects and skips those without a thumbnail or marked hidden. It sends the guild skill's effect
 * to the guild icon and fills the regular slots in order without repeating a skill/thumbnail pair.
 * Hide then switches off every slot past the last one filled.
 */
using System;
using UnityEngine;
using System.Linq;
using Newtonsoft.Json;
using Battle;

public class BattleUI_Buff : BaseBehaviour
{
    [SerializeField] private UISprite[] m_buff = new UISprite[6];
    [SerializeField] private UILabel[] m_buffTurn = new UILabel[6];
    [SerializeField] private UISprite m_guildBuffIcon;

    private int m_timerID = -1;

    private BattleCharCtrl m_battleCharCtrl;
    private bool m_needUpadate;
    private bool m_inited;

    /// <summary>
    /// Records the skill sn and thumbnail already placed in each slot, so later effects with the
    /// same pair are skipped.
    /// </summary>
    struct BuffData
    {
        public int issn;
        public string thumbnail;
    }

    void Awake()
    {
        // Refresh can call Awake before Unity does, so the guard keeps the setup from running
        // twice.
        if (m_inited)
        {
            return;
        }

        Hide(0);
        SetActive(m_guildBuffIcon, false);
        m_inited = true;
    }

    void Update()
    {
        if (m_needUpadate)
        {
            Refresh();
        }
    }

    public void Set(BattleCharCtrl battleCharCtrl)
    {
        m_battleCharCtrl = battleCharCtrl;
        m_needUpadate = true;

        // Activating the object makes sure Update runs and performs the deferred refresh.
        gameObject.SetActive(true);
    }

    public void Refresh()
    {
        if (false == m_inited)
        {
            Awake();
        }

        m_needUpadate = false;
        // The guild icon starts hidden on every refresh and is turned on again only if a guild
        // effect is found below.
        SetActive(m_guildBuffIcon, false);

        if (!m_battleCharCtrl)
        {
            Hide(0);
            return;
        }

        int buffIndex = 0;

        var isExistGuildBuffSkillData = null != m_battleCharCtrl.guildBuffSkill;
        // With no guild skill the sn is 0, but isGuildBuff also checks existence, so no effect is
        // routed to the guild icon then.
        var guildBuffSkillSn = isExistGuildBuffSkillData ? m_battleCharCtrl.guildBuffSkill.sn : 0;
        bool isExistBuff = false;
        var effectDatas = m_battleCharCtrl.GetAllActiveSkillEffectData();
        // Sized to the effect count; buffIndex rises at most once per effect, so it always stays
        // within this array.
        var buffDatas = new BuffData[effectDatas.Count()];
        foreach (var skillEffectData in effectDatas)
        {
            var infoSkillEffect = skillEffectData.infoSkillEffect;
            var thumbnail = Util.SkillUtil.GetBuffThumbnail(infoSkillEffect);
            if (string.IsNullOrEmpty(thumbnail))
            {
                continue;
            }

            if (false == skillEffectData.isShow)
            {
                continue;
            }

            var infoSkill = skillEffectData.infoSkill;
            var issn = infoSkill.sn;
            UISprite buffIcon = null;
            UILabel buffTurn = null;

            bool isGuildBuff = isExistGuildBuffSkillData && issn == guildBuffSkillSn;
            if (isGuildBuff)
            {
                buffIcon = m_guildBuffIcon;
            }
            else
            {
                // Once every slot is used, further regular effects are dropped, but a guild effect
                // later in the list is still shown.
                if ((buffIndex) >= m_buff.Length)
                {
                    continue;
                }

                var skip = false;
                // Unfilled entries hold a null thumbnail and never match the non-empty one here;
                // e.g. two effects of skill 101 with the same thumbnail fill only one slot.
                foreach (var buff in buffDatas)
                {
                    skip = buff.issn == issn && buff.thumbnail == thumbnail;
                    if (skip)
                    {
                        break;
                    }
                }

                if (skip)
                {
                    continue;
                }

                buffIcon = m_buff.ElementAtOrDefault(buffIndex);
                buffTurn = m_buffTurn.ElementAtOrDefault(buffIndex);
                isExistBuff = true;

                buffDatas[buffIndex].issn = issn;
                buffDatas[buffIndex].thumbnail = thumbnail;
                buffIndex++;
            }

            if (buffIcon)
            {
                SetSpriteName(buffIcon, thumbnail);
                SetActive(buffIcon, true);
            }
            if (buffTurn)
            {
                var turn = skillEffectData.ttl;
                // Only Duration effects show their remaining turns; for any other time type the
                // label is hidden.
                var isShowTurn = infoSkillEffect.effectTimeType == SkillEffectTimeType.Duration;
                if (isShowTurn)
                {
                    SetLabelText_new(buffTurn, turn, null);
                }
                SetActive(buffTurn, isShowTurn);
            }
        }

        if (m_guildBuffIcon)
        {
            // The guild icon's parent is shown only when at least one regular buff slot was
            // filled.
            SetActive(m_guildBuffIcon.transform.parent, isExistBuff);
        }

        // Clears the slots from the first unused one, e.g. 2 buffs placed hides slot 2 onward.
        Hide(buffIndex);
    }

    private void Hide(int hideFrom)
    {
        for (int i = hideFrom, iEnd = m_buff.Length; i < iEnd; ++i)
        {
            SetActive(m_buff.ElementAtOrDefault(i), false);
            SetActive(m_buffTurn.ElementAtOrDefault(i), false);
        }

        StopTimer(m_timerID);
    }
}
