/*
 * Drives the guild guardian battle header: the enemy guardian's level, HP and buffs on one side,
 * and on the other the player guild's guardian HP, member count and combo bonus, plus a countdown
 * to the battle's end. Set must run first, since it stores the enemy controller and the BattleUI
 * that every refresh reads. It fills the fixed fields once and registers a one-second timer for
 * the clock. Refresh re-reads both sides' live values.
 */
using UnityEngine;
using Battle;
using Info;
using Util;

public class BattleUI_GuardianAddon : BaseBehaviour
{
    [SerializeField] private UILabel m_timeLabel;
    [SerializeField] private UISprite m_enemyAttrRing;
    [SerializeField] private UILabel m_enemyLevelLabel;
    [SerializeField] private UISlider m_enemyHpHar;
    [SerializeField] private UILabel m_enemyHpLabel;
    [SerializeField] private BattleUI_Buff m_enemyBuff;

    [SerializeField] private UISprite m_playerAttrRing;
    [SerializeField] private UILabel m_playerLevelLabel;
    [SerializeField] private UISlider m_playerHpHar;
    [SerializeField] private UILabel m_playerHpRatioLabel;
    [SerializeField] private UILabel m_playerGuardianNameLabel;
    [SerializeField] private UILabel m_playerCountLabel;
    [SerializeField] private UILabel m_playerBonusLabel;

    private bool m_inited = false;
    private BattleUI m_battleUI;
    private BattleCharCtrl m_enemyGuardianCtrl;
    
    void Awake()
    {
        if (m_inited) return;
        m_inited = true;
    }

    public void Set(BattleCharCtrl enemyGuardian)
    {
        // Runs Awake's setup if Unity has not called it yet.
        if (!m_inited) Awake();
        m_battleUI = BattleManager.currentInstance.battleUI;
        m_enemyGuardianCtrl = enemyGuardian;

        SetEnemyInfo();
        SetPlayerInfo();

        SetTimer(1.0f, true, OnTimer);
    }

    private void SetEnemyInfo()
    {
        SetWidgetColor(m_enemyAttrRing, ColorUtil.GetUIColor(m_enemyGuardianCtrl.infoCharacter.attribution));
        SetLabelText(m_enemyLevelLabel, m_enemyGuardianCtrl.character.level);
        m_enemyBuff.Set(m_enemyGuardianCtrl);
        RefreshEnemyInfo();
    }

    private void RefreshEnemyInfo()
    {
        // Negative HP is shown as 0.
        int enemyHp = Mathf.Max(0, m_enemyGuardianCtrl.status.uiHp);
        int enemyMaxHp = m_enemyGuardianCtrl.status.maxHp;
        SetLabelText(m_enemyHpLabel, "{0:N0} / {1:N0}", enemyHp, enemyMaxHp);
        SetSliderValue(m_enemyHpHar, m_enemyGuardianCtrl.status.hpRatio);
        // Also refreshes the shared enemy status panel held by BattleUI.
        m_battleUI.enemy1StatusUI.Refresh();
        m_enemyBuff.Refresh();
    }

    private void SetPlayerInfo()
    {
        InfoCharacter infoCharacter = infoManager.infoCharacterMap[dataManager.myGuild.guardian_icsn];
        SetWidgetColor(m_playerAttrRing, ColorUtil.GetUIColor(infoCharacter.attribution));
        SetLabelText(m_playerLevelLabel, dataManager.myGuild.guardian_level.ToString());
        SetLabelText(m_playerGuardianNameLabel, dataManager.myGuild.guardian_title);

        RefreshPlayerInfo();
    }

    public void RefreshPlayerInfo()
    {
        // Current guardian HP comes from the battle record, and the maximum comes from the guild
        // record.
        int playerHp = dataManager.myGuildBattle.guardian_hp;
        int playerMaxHp = dataManager.myGuild.guardian_hp;
        float playerHpRatio = SetSliderValue(m_playerHpHar, playerHp, playerMaxHp);
        // SetSliderValue returns the ratio it set, which is shown here in percent format.
        SetLabelText(m_playerHpRatioLabel, "{0:P}", playerHpRatio);
        SetLabelText(m_playerCountLabel, FormatScript(Script.BATTLE_GUARDIAN_JOIN_USER, dataManager.myGuildBattle.member_cnt));

        float bonus = GuildUtil.GetComboBonus();
        // The bonus is a multiplier, and only the part above 1 is shown, so 1.25 is passed as
        // 0.25.
        if (bonus > 1.0f)
        {
            SetLabelText(m_playerBonusLabel, GetScript(Script.BATTLE_GUARDIAN_COMBO_BONUS), bonus - 1.0f);
        }
        else
        {
            SetLabelText(m_playerBonusLabel, GetScript(Script.BATTLE_GUARDIAN_COMBO_BONUS_NONE));
        }
    }

    public void Refresh()
    {
        RefreshEnemyInfo();
        RefreshPlayerInfo();
    }

    private void OnTimer()
    {
        // Seconds left, split into minutes and seconds: 125 gives 2:05. Once the end time has
        // passed both parts clamp to 0, so -5 gives 0:00.
        int remainTime = dataManager.myGuildBattle.end_time - TimeUtil.now;
        int minute = Mathf.Max(0, remainTime / 60);
        int second = Mathf.Max(0, remainTime % 60);
        SetLabelText(m_timeLabel, "{0}:{1:D2}", minute, second);
    }
}
