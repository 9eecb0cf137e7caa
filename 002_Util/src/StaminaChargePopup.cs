/*
 * Popup for refilling stamina with cash or with stamina stones. The static Show stores the message
 * and the update callback before asking the popup manager to create the popup, because Awake reads
 * them. Awake then sets the labels, the starting stone count and the plus and minus buttons. Plus
 * and minus change the count within its limits. Either charge button sends one recover request.
 * The answer updates the cash balance or the stone count and the stamina, runs the callback, and
 * the popup is then destroyed whatever the answer was.
 */
using UnityEngine;
using Util;

public class StaminaChargePopup : PopupObject
{
    /// <summary>
    /// Key into the item info map for the stone whose effect value is the stamina one stone
    /// restores.
    /// </summary>
    const int STAMINA_STONE_ISN = 57;

    [SerializeField]
    GameObject m_closeBtn;
    [SerializeField]
    GameObject m_cashBtn;
    [SerializeField]
    GameObject m_staminaStoneBtn;
    [SerializeField]
    GameObject m_plusBtn;
    [SerializeField]
    GameObject m_minusBtn;
    [SerializeField]
    UILabel m_titleLabel;
    [SerializeField]
    UILabel m_staminaStoneLabel;
    [SerializeField]
    UILabel m_cashLabel;

    /// <summary>
    /// Static so that Show can hand values to the instance that Awake creates.
    /// </summary>
    static UIEventListener.VoidDelegate m_onUpdateStamina = null;
    static string m_msg = string.Empty;

    int m_stoneCnt;

    public static void Show(UIEventListener.VoidDelegate onUpdate, string msg)
    {
        m_msg = msg;
        m_onUpdateStamina = onUpdate;
        
        popupManager.Show(PopupManager.Popup.Shop_StaminaCharge);
    }

    void Awake()
    {
        BaseBehaviour.AddOnClick(m_closeBtn, OnClickClose);
        BaseBehaviour.AddOnClick(m_staminaStoneBtn, OnClickStaminaStone);
        BaseBehaviour.AddOnClick(m_cashBtn, OnClickCash);
        BaseBehaviour.AddOnClick(m_plusBtn, OnClickPlus);
        BaseBehaviour.AddOnClick(m_minusBtn, OnClickMinus);
        m_cashLabel.text = FormatScript("STAMINA_CHARGE_CASH", infoManager.infoGame.staminaRecoveryCash.ToString());
        m_titleLabel.text = m_msg;

        SetStaminaStone();
        SetCntBtns();

        ShowPopup();
    }

    /// <summary>
    /// Both charge buttons are turned off before a stone request is sent, so no second request
    /// starts while the answer is pending.
    /// </summary>
    void DisableBtns()
    {
        m_cashBtn.GetComponent<UIImageButton>().isEnabled = false;
        m_staminaStoneBtn.GetComponent<UIImageButton>().isEnabled = false;
    }

    void SetStaminaStone()
    {
        // The start count is the number of stones needed to fill stamina, capped by stones owned.
        // Example: max 100, current 35 and 30 per stone give a lack of 65, and ceil(65 / 30) = 3;
        // owning 2 gives 2.
        int recoveryStamina = (int)infoManager.infoItemMap[STAMINA_STONE_ISN].itemeffect_val;

        if (ItemShopUtil.GetItemCount(Enum.ItemSubType.ChargeStamina) > 0)
        {
            m_staminaStoneBtn.GetComponent<UIImageButton>().isEnabled = true;
            int lackStamina = dataManager.myUser.stamina_max - UserUtil.GetCurrentStamina();
            int needStonCnt = Mathf.CeilToInt((float)lackStamina / (float)recoveryStamina);
            m_stoneCnt = Mathf.Min(needStonCnt, ItemShopUtil.GetItemCount(Enum.ItemSubType.ChargeStamina));
        }
        else
        {
            m_staminaStoneBtn.GetComponent<UIImageButton>().isEnabled = false;
            // With no stones the button is disabled, and the count stays at 1 so the label still
            // shows one stone's worth.
            m_stoneCnt = 1;
        }

        SetStaminaStoneLabel();
    }

    void SetCntBtns()
    {
        int recoveryStamina = (int)infoManager.infoItemMap[STAMINA_STONE_ISN].itemeffect_val;

        int lackStamina = dataManager.myUser.stamina_max - UserUtil.GetCurrentStamina();
        int needStonCnt = Mathf.CeilToInt((float)lackStamina / (float)recoveryStamina);
        // The upper bound is worked out the same way as the start count in SetStaminaStone. Plus
        // is enabled only below that bound and minus only above 1, which keeps the count between 1
        // and the bound.
        int maxStoneCnt = Mathf.Min(needStonCnt, ItemShopUtil.GetItemCount(Enum.ItemSubType.ChargeStamina));
        int minStoneCnt = 1;

        m_minusBtn.GetComponent<UIImageButton>().isEnabled = (m_stoneCnt > minStoneCnt);
        m_plusBtn.GetComponent<UIImageButton>().isEnabled = (m_stoneCnt < maxStoneCnt);
    }

    void OnClickPlus(GameObject go)
    {
        m_stoneCnt += 1;
        SetStaminaStoneLabel();
        SetCntBtns();
    }

    void OnClickMinus(GameObject go)
    {
        m_stoneCnt -= 1;
        SetStaminaStoneLabel();
        SetCntBtns();
    }

    void SetStaminaStoneLabel()
    {
        int recoveryStamina = (int)infoManager.infoItemMap[STAMINA_STONE_ISN].itemeffect_val;
        // The label shows the stone count and the total recovery, e.g. 3 stones at 30 each give
        // 90.
        m_staminaStoneLabel.text = FormatScript("STAMINA_CHARGE_STONE", m_stoneCnt, (recoveryStamina * m_stoneCnt).ToString());
    }

    void OnClickStaminaStone(GameObject go)
    {
        DisableBtns();
        OnStaminaCharge(false);
    }

    void OnClickCash(GameObject go)
    {
        if(dataManager.myUser.cash >= infoManager.infoGame.staminaRecoveryCash)
        {
            // Only the tapped cash button is turned off; when cash is short, the player is asked
            // whether to move to the cash shop instead.
            go.GetComponent<UIButton>().isEnabled = false;
            OnStaminaCharge(true);
        }
        else
        {
            CommonYesNoPopup.Show(string.Empty, GetScript("COMMON_CASH_NOT_ENOUGH"), GetScript("COMMON_MOVETO"), () =>
            {
                ShopMainPopup.Show(Enum.ShopCategory.ChargeCash);
            }, null);
        }
    }

    void OnClickClose(GameObject go)
    {
        popupManager.DestroyPopup(gameObject);
    }

    void OnStaminaCharge(bool soulStone)
    {
        // True means the cash path, sent as "Y"; the stone path sends "N" with the chosen stone
        // count.
        var is_cash = soulStone ? "Y" : "N";
        var request = new Msg.ItemShop.ReqRecoverStamina(is_cash, m_stoneCnt);
        dataManager.Request(request, OnStaminaChargeAns);
    }

    void OnStaminaChargeAns(string serverFile, Msg.ItemShop.ReqRecoverStamina requestData, string answerData, string error)
    {
        var answer = new Msg.ItemShop.AnsRecoverStamina();
        answer.Load(answerData);
        // A code of 0 or above counts as success. Cash is updated only when the request was for
        // cash and cash was spent; otherwise the stone count drops by the amount the server
        // reports.
        if (answer.msgCode >= 0)
        {
            if (requestData.is_cash == "Y" && answer.d_cash > 0)
            {
                Util.UserUtil.updateCash(answer.c_cash);
            }
            else
            {
                Util.ItemShopUtil.DecreaseItemCount(Enum.ItemSubType.ChargeStamina, answer.d_cnt);
            }
            Util.UserUtil.ResetStamina(answer.c_stamina);
            uiManager.headerUI.Refresh();
            if (m_onUpdateStamina != null)
            {
                // The callback from Show gets a null object once the new stamina is stored and the
                // header is redrawn.
                m_onUpdateStamina(null);
            }
        }
        else if (Util.UserUtil.isMsgCodeCashNotEnough(answer.msgCode))
        {
            Util.ItemShopUtil.OpenMoneyCharageConfirmPopup(Enum.MoneyType.Cash);
        }
        else if (Util.UserUtil.isMsgCodeGoldNotEnough(answer.msgCode))
        {
            Util.ItemShopUtil.OpenMoneyCharageConfirmPopup(Enum.MoneyType.Gold);
        }
        else
        {
            CommonOkPopup.Show(GetScript("COMMON_ERROR"), answer.msgStr);
        }
        // Reached after every branch, including errors, so the popup closes after each answer.
        popupManager.DestroyPopup(gameObject);
    }
}
