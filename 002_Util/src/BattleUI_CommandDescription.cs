/*
 * Fills a battle command's description panel from a character's skill data and returns the skill's
 * attack range. The panel is a UITable of three groups: a description group, a second group that
 * Set always hides and a skill name group. Lock widgets show only for locked skills. Set falls
 * back to SetEmpty when the character is not set up or has no data for the command. Each update
 * asks the table to reposition, and the callback registered in Awake then resizes the background
 * to the content height.
 */
using System;
using UnityEngine;

public class BattleUI_CommandDescription : BaseBehaviour
{
    [SerializeField] private UIWidget m_background;
    [SerializeField] private UITable m_table;

    [SerializeField] private GameObject m_tableGroup1;
    [SerializeField] private UILabel m_descriptionLabel;

    [SerializeField] private GameObject m_tableGroup2;
    [SerializeField] private UILabel m_aktLabel;

    [SerializeField] private GameObject m_tableGroup3;
    [SerializeField] private UILabel m_skillNameLabel;

    [SerializeField] private UISprite m_lockIcon;
    [SerializeField] private UILabel m_lockConditionLabel;
    [SerializeField] private UILabel m_lockDescriptionLabel;

    private void Awake()
    {
        m_table.onReposition = OnRepositionTable;
    }

    /// <summary>
    /// Stretches the background to the table content plus 26 units, e.g. content 100 high gives a
    /// background scale of 126.
    /// </summary>
    private void OnRepositionTable()
    {
        var bounds = NGUIMath.CalculateRelativeWidgetBounds(m_table.transform);
        var scale = m_background.cachedTransform.localScale;
        scale.y = bounds.size.y + 26f;
        m_background.cachedTransform.localScale = scale;
    }

    public AttrRangeSet Set(Battle.BattleCharCtrl battleCharCtrl, Battle.Command command)
    {
        var battleUnitEnable = battleCharCtrl && battleCharCtrl.isSetup;
        if (!battleUnitEnable)
        {
            Debug.LogWarning(string.Format("BattleCharCtrl({0}) is Not setup!!", battleCharCtrl ? battleCharCtrl.name : "null"));
            return SetEmpty();
        }

        Battle.BattleSkillData skillData = battleCharCtrl.GetSkillData(command);

        var skillDataEnable = skillData;
        if (!skillDataEnable)
        {
            Debug.LogWarning(string.Format("SkillData({0}) is Not exist!!", command));
            return SetEmpty();
        }

        // Without an info skill, the command name serves as the source key and is formatted as the
        // skill name.
        var skill = skillDataEnable ? skillData.infoSkill : null;
        var sourceKey = skill ? skill.GetSource_name() : command.ToString();
        var skillName = skill ? Util.SkillUtil.GetSkillName(skillData) : FormatScript(sourceKey);
        // The name group is hidden when no name resolves.
        if (!string.IsNullOrEmpty(skillName))
        {
            SetLabelText_new(m_skillNameLabel, skillName, sourceKey);
            SetActive(m_tableGroup3, true);
        }
        else
        {
            SetActive(m_tableGroup3, false);
        }

        var range = skillData.atkRange;

        SetActive(m_tableGroup2, false);

        var communDescriptionText = Util.SkillUtil.GetSkillDescription(skillData);
        var communDescriptionScriptKey = string.Empty;

        // Unlocked skills show the description group; usable or cooling-down skills only log and
        // keep the normal description.
        if (false == skillData.isLocked)
        {
            var isFail = false;
            
            if (skillData.canUse)
            {
                Debug.Log(string.Format("BattleUI_CommandDescription.Set({0})", "skillData.canUse"));
            }
            else if (skillData.isCoolTime)
            {
                Debug.Log(string.Format("BattleUI_CommandDescription.Set({0})", "skillData.isCoolTime"));
            }
            else if (skillData.notEquipped)
            {
                // A not-equipped skill counts as a failure; Item and Card1–3 swap in a "nothing
                // equipped" message, while other commands keep the normal description.
                isFail = true;
                if (skillData.command == Battle.Command.Item)
                {
                    communDescriptionScriptKey = Script.BATTLE_UI_NO_ITEM_EQUIPED.ToString();
                }
                else if (skillData.command == Battle.Command.Card1)
                {
                    communDescriptionScriptKey = Script.BATTLE_UI_NO_CARD_EQUIPED.ToString();
                }
                else if (skillData.command == Battle.Command.Card3)
                {
                    communDescriptionScriptKey = Script.BATTLE_UI_NO_CARD_EQUIPED.ToString();
                }
                else if (skillData.command == Battle.Command.Card2)
                {
                    communDescriptionScriptKey = Script.BATTLE_UI_NO_CARD_EQUIPED.ToString();
                }
                Debug.Log(string.Format("BattleUI_CommandDescription.Set({0})", "skillData.notEquipped"));
            }

            if (string.IsNullOrEmpty(communDescriptionScriptKey))
            {
                SetLabelText_new(m_descriptionLabel, communDescriptionText, sourceKey);
            }
            else
            {
                SetLabelText_new(m_descriptionLabel, GetScript(communDescriptionScriptKey), communDescriptionScriptKey);
            }
            
            // On failure the color tween is switched on; otherwise it is stopped and the color
            // reset to white, so an earlier failure tint does not linger.
            if(isFail)
            {
                if (m_descriptionLabel)
                {
                    var tween = m_descriptionLabel.GetComponent<TweenColor>();
                    if (tween)
                    {
                        tween.enabled = true;
                    }
                }
            }
            else
            {
                if (m_descriptionLabel)
                {
                    var tween = m_descriptionLabel.GetComponent<TweenColor>();
                    if (tween)
                    {
                        tween.enabled = false;
                        SetWidgetColor(m_descriptionLabel, Color.white);
                    }
                }
            }
            
            SetActive(m_tableGroup1, true);
        }
        else
        {
            if (skillData is Battle.BattleSmashSkillData)
            {
                // Smash and spell lock messages come in two script variants chosen by
                // HasFinalConsonant on the open level; other skill types keep the normal
                // description.
                if (Util.StringUtil.HasFinalConsonant(skillData.openLv))
                {
                    communDescriptionText = FormatScript(Script.BATTLE_UI_SMASH_LOCK_INFO_FC, skillData.openLv);
                    communDescriptionScriptKey = Script.BATTLE_UI_SMASH_LOCK_INFO_FC.ToString();
                }
                else
                {
                    communDescriptionText = FormatScript(Script.BATTLE_UI_SMASH_LOCK_INFO, skillData.openLv);
                    communDescriptionScriptKey = Script.BATTLE_UI_SMASH_LOCK_INFO.ToString();
                }
            }
            else if (skillData is Battle.BattleSpellSkillData)
            {
                if (Util.StringUtil.HasFinalConsonant(skillData.openLv))
                {
                    communDescriptionText = FormatScript(Script.BATTLE_UI_SPELL_LOCK_INFO_FC, skillData.openLv);
                    communDescriptionScriptKey = Script.BATTLE_UI_SPELL_LOCK_INFO_FC.ToString();
                }
                else
                {
                    communDescriptionText = FormatScript(Script.BATTLE_UI_SPELL_LOCK_INFO, skillData.openLv);
                    communDescriptionScriptKey = Script.BATTLE_UI_SPELL_LOCK_INFO.ToString();
                }
            }

            // The lock condition label always states the level at which the skill opens.
            SetLabelText_new(m_lockConditionLabel, FormatScript(Script.BATTLE_SKILL_LOCK_INFO, skillData.openLv), Script.BATTLE_SKILL_LOCK_INFO.ToString());

            if (string.IsNullOrEmpty(communDescriptionScriptKey))
            {
                SetLabelText_new(m_lockDescriptionLabel, communDescriptionText, sourceKey);
            }
            else
            {
                SetLabelText_new(m_lockDescriptionLabel, communDescriptionText, communDescriptionScriptKey);
            }
            SetActive(m_tableGroup1, false);
            Debug.Log(string.Format("BattleUI_CommandDescription.Set({0})", "skillData.isLocked"));
        }

        // All three lock widgets follow isLocked, so they are hidden again when an unlocked skill
        // is shown.
        SetActive(m_lockIcon, skillData.isLocked);
        SetActive(m_lockConditionLabel, skillData.isLocked);
        SetActive(m_lockDescriptionLabel, skillData.isLocked);

        m_table.repositionNow = true;

        return range;
    }

    /// <summary>
    /// Hides all three groups and returns a default range for callers that still expect a value.
    /// </summary>
    private AttrRangeSet SetEmpty()
    {
        SetActive(m_tableGroup1, false);
        SetActive(m_tableGroup2, false);
        SetActive(m_tableGroup3, false);
        if (m_table)
        {
            m_table.repositionNow = true;
        }
        return new AttrRangeSet();
    }

    private string GetAtkText(Range range, Script atkScript, Script atkRangeScript)
    {
        // Uses the single-value script when min equals max, else the range script; both values are
        // passed to the format either way.
        return string.Format(range.min == range.max ? GetScript(atkScript) : GetScript(atkRangeScript), range.min, range.max);
    }
}
