/*
 * Gift variant of the buy-confirm popup. It is filled through the cash-charge overload, then adds
 * a confirmation line with the friend's nickname and the charge amount.
 */
using UnityEngine;
using System;

public class ShopGiftCashConfirmPopup : ShopBuyConfirmPopup {

    [SerializeField] private UILabel m_confirmLabel = null;

	public void Set(Data.FriendData friendData, Info.InfoCharge infoCharge, Action<ShopBuyConfirmPopup> onClick_okButton)
	{
        Set(infoCharge, onClick_okButton);

        SetLabelText(m_confirmLabel, GetScript("SHOP_CONFIRM_GIFT_CASH"), friendData.f_nick, infoCharge.amount);
	}
}
