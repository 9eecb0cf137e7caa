/*
 * Confirmation popup for a gacha draw. ShowUI fills the message for cash or ticket payment and
 * stores the OK and cancel callbacks. Either button runs its callback, if set, and then destroys
 * the popup. It also ends a tutorial pause when opened, and TutorialGacha presses OK for the
 * player.
 */
using UnityEngine;

using Data;
using Info;
using Enums = Enum;
using Util;

public class GachaConfirmPopup : PopupObject
{
    public delegate void CallFunc();

    [SerializeField]
    GameObject m_okBtn;
    [SerializeField]
    GameObject m_closeBtn;
    [SerializeField]
    UILabel m_msgLabel;

    CallFunc m_funcOK;
    CallFunc m_funcCancel;

    void Awake()
    {
        AddOnClick(m_okBtn, OnClickOK);
        AddOnClick(m_closeBtn, OnClickClose);

        ShowPopup();
    }

    void OnClickOK(GameObject go)
    {
        if (m_funcOK != null)
            m_funcOK();
        popupManager.DestroyPopup(gameObject);
    }

    void OnClickClose(GameObject go)
    {
        if (m_funcCancel != null)
            m_funcCancel();
        popupManager.DestroyPopup(gameObject);
    }

    void OnOpened()
    {
        tutorialManager.TutorialEndPause(TutorialManager.State.Step0_2);
    }

    public void ShowUI(Enum.MoneyType moneyType, bool isContinue, CallFunc okFunc, CallFunc cancelFunc)
    {
        // Shows the one-more price when isContinue is set and the normal price otherwise, both
        // taken from the IGSN_CASH gacha info.
        if (moneyType == Enum.MoneyType.Cash)
        {
            m_msgLabel.text = string.Format(GetScript("GACHA_CASH_CONFIRM_MSG"),
                (isContinue ? infoManager.infoGachaMap[GachaUtil.IGSN_CASH].onemore_price.ToString() : infoManager.infoGachaMap[GachaUtil.IGSN_CASH].price.ToString()));
        }
        else if (moneyType == Enum.MoneyType.Ticket)
        {
            m_msgLabel.text = GetScript("GACHA_TICKET_CONFIRM_MSG");
            // Moves the ticket message to x = 0, keeping y and z.
            m_msgLabel.transform.localPosition = new Vector3(0, m_msgLabel.transform.localPosition.y, m_msgLabel.transform.localPosition.z);
        }

        m_funcOK = okFunc;
        m_funcCancel = cancelFunc;
    }

    private void TutorialGacha()
    {
        tutorialManager.ClearScreen();
        tutorialManager.TutorialStartPause();
        OnClickOK(m_okBtn);
    }
}
