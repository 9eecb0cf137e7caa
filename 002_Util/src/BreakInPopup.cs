/*
 * Shows a popup offering a reward card with two buttons, and reports the choice once through a
 * callback before destroying itself. Awake wires both buttons to one handler, loads the card
 * thumbnail and a looping title effect, and shows the popup. SetData must run before any click,
 * because it fills the card and stores the callback that the click handler invokes. StartAnimation
 * plays the intro, and the click path plays the outro.
 */
using Info;
using UnityEngine;

public class BreakInPopup : PopupObject
{
    public delegate void OnSelect(bool startNextBattle);

    [SerializeField] Animation m_leftObject;
    [SerializeField] TweenPosition m_bottomObject;

    [SerializeField] GameObject m_startBattleBtn;
    [SerializeField] GameObject m_endBattleBtn;
    [SerializeField] GameObject m_cardPosition;

    [SerializeField] UILabel m_cardNameLabel;

    [SerializeField] GameObject m_effPosition;

    CardThumbnailUI m_rewardCard;
    OnSelect m_onSelect;

    bool m_escClicked;

    void Awake()
    {
        AddOnClick(m_startBattleBtn, OnClickSelect);
        AddOnClick(m_endBattleBtn, OnClickSelect);

        m_rewardCard = PrefabManager.LoadPrefab(m_cardPosition, PrefabManager.Prefab.Card_CardThumbnailUI).GetComponent<CardThumbnailUI>();
        m_rewardCard.InitUI(gameObject, null, false, false, false, true, false);

        PrefabManager.LoadUIEffectLoop(m_effPosition, PrefabManager.UIEffect.Battle_UI_BreakInTitleEffect);

        ShowPopup();
    }

    public void SetData(int icsn, int level, OnSelect onSelect)
    {
        m_cardNameLabel.text = infoManager.infoCardMap[icsn].title;

        m_rewardCard.SetData(Util.CardUtil.CreateCardByInfoSN(icsn, level));

        m_onSelect = onSelect;
    }

    public void StartAnimation()
    {
        m_leftObject.Play("BreakIn_text_ani");
        m_bottomObject.Play(true);
    }

    void OnClickSelect(GameObject go)
    {
        // Both buttons are disabled before anything else, so a second click cannot invoke the
        // callback again.
        m_startBattleBtn.GetComponent<UIImageButton>().isEnabled = false;
        m_endBattleBtn.GetComponent<UIImageButton>().isEnabled = false;

        m_leftObject.Play("BreakIn_text_out_ani");
        m_bottomObject.Play(false);

        // Passes true only for the start button. The shortcut path passes the end button, so it
        // reports false.
        m_onSelect(go == m_startBattleBtn);

        // Destruction waits 0.2 seconds so the outro tweens started above can begin on screen.
        SetTimeout(0.2f, popupManager.DestroyPopup, gameObject);
    }

    public override void CloseByShortcutKey()
    {
        // The flag lets the shortcut key trigger the end choice only once.
        if (m_escClicked)
            return;

        OnClickSelect(m_endBattleBtn);

        m_escClicked = true;
    }
}
