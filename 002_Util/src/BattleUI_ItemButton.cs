/*
 * Command button for battle items: after the base setup, item data also shows the item count and
 * tints the background with the item's colour values.
 */
using UnityEngine;
using Battle;
[RequireComponent(typeof(BoxCollider))]
public class BattleUI_ItemButton : BattleUI_CommandButton 
{
    [SerializeField] private UISprite m_itemBg;
    public override void Set(BattleSkillData battleSkillData)
    {
        base.Set(battleSkillData);
        if (battleSkillData is BattleItemSkillData)
        {
            BattleItemSkillData itemData = battleSkillData as BattleItemSkillData;
            SetLabelText(m_countLabel, itemData.itemCount);
            SetActive(m_countLabel, true);

            if (m_itemBg != null && itemData.infoItem != null)
            {
                // Channels are stored as 0 to 255 and scaled to 0 to 1, so 255 becomes 1.0; alpha
                // is always fully opaque.
                m_itemBg.color = new Color(itemData.infoItem.bg_red/255.0f, itemData.infoItem.bg_green/255.0f, itemData.infoItem.bg_blue/255.0f, 1.0f );
                m_itemBg.colorPower = itemData.infoItem.bg_cp;
            }
        }
    }
}
