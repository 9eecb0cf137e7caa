/*
 * One reward slot on the battle-win popup. Setup stores a reward description, and Refresh shows
 * its new badge and icon or hides the whole slot when the type is None. Refresh does nothing until
 * Start has found the child widgets, and Start then applies the last stored data, so Setup may be
 * called before the object starts.
 */
using UnityEngine;
using System;

//==============================================================================
/**
@file	BattleWinPopup.cs
@brief	バトル終了ポップアップ
@date	2013/07/05
*/
//==============================================================================
public class BattleWinPopupRewardItem : BaseBehaviour
{
    public enum Type {
        None,
        Gold,
        Card,
        Item,
    }

    /// <summary>
    /// A default ItemData has type None, so a slot that never gets data hides itself when it
    /// starts.
    /// </summary>
    public struct ItemData {
        public Type type;
        public bool isNew;
        public int sn;
        public int quantity;
        public int quality;
        public ItemData(Type type, bool isNew, int sn, int quantity, int quality) {
            this.type = type;
            this.isNew = isNew;
            this.sn = sn;
            this.quantity = quantity;
            this.quality = quality;
        }
    }

    UISprite m_newIcon = null; //New表示
    UISprite m_rewardIcon = null; //報酬アイテムアイコン
    UILabel m_rewardLabel = null; //報酬アイテム名
    ItemData m_rewardData;
    bool m_started = false;

    void InitUI() {
        GetChild("NewIcon", out m_newIcon);
        GetChild("Icon", out m_rewardIcon);
        GetChild("Label", out m_rewardLabel);
    }

    void Start() {
        InitUI();
        m_started = true;
        Setup(m_rewardData);
    }
    public void Setup(ItemData rewardData) {
        m_rewardData = rewardData;
        Refresh();
    }

    void Refresh () {
        if (!m_started) return;

        if (m_rewardData.type != Type.None) {
            SetActive(m_newIcon, m_rewardData.isNew);
	
            //アイコン表示
			if (m_rewardData.type == Type.Gold) {
				// Gold changes only the icon and leaves the label as it was, while Card and Item
				// clear the label text.
				SetSpriteName(m_rewardIcon, "thum_item_gold");
			}
			else if (m_rewardData.type == Type.Card) {	// カード
				SetSpriteName(m_rewardIcon, "ico_card");
				SetLabelText(m_rewardLabel, string.Empty);
			}
			else if (m_rewardData.type == Type.Item) {	// 所持品アイテム
				SetSpriteName(m_rewardIcon, "ico_spell");
				SetLabelText(m_rewardLabel, string.Empty);
			}

            gameObject.SetActive(true);
        }
        else {
            gameObject.SetActive(false);
        }
    }
}
