/*
 * Card skill button that, after the base state handling, shows the equipped card's thumbnail or,
 * with no card equipped, an unequipped marker.
 */
using UnityEngine;

[RequireComponent(typeof(BoxCollider))]
public class BattleUI_CardSkillButton : BattleUI_CommandButton
{
    [SerializeField] private CardThumbnailUI m_cardThumbnailUI;
    [SerializeField] private GameObject m_unequipped;

    public void Set(Battle.BattleCardSkillData cardSkillData)
    {
        // The base handles the command and visual state first; the card and marker toggles below
        // run whatever it decided.
        base.Set(cardSkillData);

        if (false == cardSkillData.notEquipped)
        {
            if(m_cardThumbnailUI)
            {
                // The thumbnail is set up fresh on each Set before the card data is applied.
                m_cardThumbnailUI.InitUI(gameObject, null, false, false, false, false, false);
                m_cardThumbnailUI.SetData(cardSkillData.card);
            }
            SetActive(m_cardThumbnailUI, true);
            SetActive(m_unequipped, false);
        }
        else
        {
            SetActive(m_cardThumbnailUI, false);
            SetActive(m_unequipped, true);
        }
    }
}
