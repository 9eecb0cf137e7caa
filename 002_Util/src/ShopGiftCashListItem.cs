/*
 * One friend row in the cash-gift list. Set stores the friend, the charge info and the OK
 * callback, loads a character thumbnail for the friend, and shows the nickname. Tapping the gift
 * button opens a ShopGiftCashConfirmPopup and passes it the same three values, so the callback
 * reaches that popup's OK button unchanged.
 */
using UnityEngine;
using System;

public class ShopGiftCashListItem : BaseBehaviour
{
    [SerializeField] private GameObject m_charThumbPosition = null;
    [SerializeField] private UILabel    m_nickLabel = null;
    [SerializeField] private GameObject m_giftButton = null;

    private Data.FriendData     m_friendData   = null;
    private Info.InfoCharge     m_infoCharge   = null;
    private Action<ShopBuyConfirmPopup> m_onClick_okButton;

    void Awake()
    {
        AddOnClick(m_giftButton, OnClick_giftButton);
    }

    /// <summary>
    /// Uses the values from the last Set call. A tap before any Set passes null friend and charge
    /// data.
    /// </summary>
    void OnClick_giftButton(GameObject go)
    {
        GameObject popupObject = popupManager.Show(PopupManager.Popup.Shop_GiftCashConfirm);
        ShopGiftCashConfirmPopup popup = popupObject.GetComponent<ShopGiftCashConfirmPopup>();
        popup.Set(m_friendData, m_infoCharge, m_onClick_okButton);
	}

    public void Set(Data.FriendData friendData, Info.InfoCharge infoCharge, Action<ShopBuyConfirmPopup> onClick_okButton)
    {
        m_friendData = friendData;
        m_infoCharge = infoCharge;

        m_onClick_okButton = onClick_okButton;

        Info.InfoCharacter infoCharacter = infoManager.infoCharacterMap[friendData.ihsn];

        CharacterThumbnail characterThumb = PrefabManager.LoadPrefab(m_charThumbPosition, PrefabManager.Prefab.Character_CharacterThumbnail).GetComponent<CharacterThumbnail>();
        characterThumb.InitUI(gameObject);

        characterThumb.SetUser(
            m_friendData.ihsn,
            m_friendData.ihsn_level,
            m_friendData.arena_iagsn,
            m_friendData.f_usn
		);

		SetLabelText(m_nickLabel, friendData.f_nick);
    }
}
