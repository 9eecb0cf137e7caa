/*
 * Confirmation popup for a purchase. Awake hides all five tab views. The caller then picks one Set
 * overload by product kind: shop item, gold charge, cash charge, or medal exchange. That overload
 * stores the info in its matching property, keeps the OK callback, fills and shows the matching
 * tab, and sets the title. Each overload activates only its own tab, so calling two overloads on
 * one popup shows both tabs. Cancel just destroys the popup. OK requests destruction and then
 * passes the popup to the callback, which can read the stored info property.
 */
using UnityEngine;
using System;

public class ShopBuyConfirmPopup : PopupObject
{
    [SerializeField] private UILabel m_titleLabel = null;
    [SerializeField] private UILabel m_textLabel =  null;
    [SerializeField] private ShopTab_NonePackageItem m_shopTabNonePackageItem = null;
    [SerializeField] private ShopTab_PackageItem m_shopTabPackageItem = null;
    [SerializeField] private ShopTab_ChargeCashItem m_shopTabChargeCashItem = null;
    [SerializeField] private ShopTab_ChargeGoldItem m_shopTabChargeGoldItem = null;
    [SerializeField] private ShopTab_ExchangeItem m_shopTabExchangeItem = null;
    [SerializeField] private GameObject m_cancelButton = null;
    [SerializeField] private GameObject m_okButton = null;

    #region - Function -

    /// <summary>
    /// OK callback set by whichever Set overload was called. It may be null, and OK then only
    /// closes the popup.
    /// </summary>
    private Action<ShopBuyConfirmPopup> m_onClick_okButton;
    
    #endregion

    #region - MonoBehaviour -

    void Awake()
    {
        SetActive(m_shopTabNonePackageItem, false);
        SetActive(m_shopTabPackageItem, false);
        SetActive(m_shopTabChargeCashItem, false);
        SetActive(m_shopTabChargeGoldItem, false);
        SetActive(m_shopTabExchangeItem, false);
        AddOnClick(m_cancelButton, OnClick_cancelButton);
        AddOnClick(m_okButton, OnClick_okButton);
    }
    
    void Start()
    {
        ShowPopup();
    }
    
    void OnClick_cancelButton(GameObject go)
    {
        popupManager.DestroyPopup(gameObject);
    }

    void OnClick_okButton(GameObject go)
    {
        // DestroyPopup is requested before the callback runs. The callback still receives this
        // popup so it can read infoShop, infoCharge and the other info properties.
        popupManager.DestroyPopup(gameObject);

        if (m_onClick_okButton != null)
        {
            m_onClick_okButton(this);
        }
    }
    #endregion

    #region - Shop -

    public Info.InfoShop infoShop
    {
        get;
        private set;
    }

    public void Set(Info.InfoShop infoShop, Action<ShopBuyConfirmPopup> onClick_okButton)
    {
        this.infoShop = infoShop;

        m_onClick_okButton = onClick_okButton;

        // Package shop entries use the package tab, and every other shop entry uses the
        // non-package tab.
        if (infoShop.is_package) //패키지 타입 상점
        {
            m_shopTabPackageItem.Set(infoShop);

            SetActive(m_shopTabPackageItem, true);
        }
        else
        {
            m_shopTabNonePackageItem.Set(infoShop);
            
            SetActive(m_shopTabNonePackageItem, true);
        }

        SetLabelText( m_titleLabel, infoShop.title );
    }

    #endregion

    #region - GoldCharge -

    public Info.InfoGoldCharge infoGoldCharge
    {
        get;
        private set;
    }

    public void Set(Info.InfoGoldCharge infoGoldCharge, Action<ShopBuyConfirmPopup> onClick_okButton)
    {
        this.infoGoldCharge = infoGoldCharge;

        m_onClick_okButton = onClick_okButton;

        m_shopTabChargeGoldItem.Set(infoGoldCharge);

        SetActive(m_shopTabChargeGoldItem, true);

        SetLabelText(m_titleLabel, infoGoldCharge.title);
    }

    #endregion

    #region - Charge -

    public Info.InfoCharge infoCharge
    {
        get;
        private set;
    }

    public void Set(Info.InfoCharge infoCharge, Action<ShopBuyConfirmPopup> onClick_okButton)
    {
        this.infoCharge = infoCharge;
        
        m_onClick_okButton = onClick_okButton;
        
        m_shopTabChargeCashItem.Set(infoCharge);

        SetActive(m_shopTabChargeCashItem, true);

        SetLabelText(m_titleLabel, infoCharge.title);
    }

    #endregion

    #region - Exchange -

    public Info.InfoMedalShop infoMedalShop
    {
        get;
        private set;
    }

    public void Set(Info.InfoMedalShop infoMedalShop, Action<ShopBuyConfirmPopup> onClick_okButton)
    {
        this.infoMedalShop = infoMedalShop;
        
        m_onClick_okButton = onClick_okButton;
        
        m_shopTabExchangeItem.Set(infoMedalShop);

        SetActive(m_shopTabExchangeItem, true);
        
        SetLabelText(m_titleLabel, infoMedalShop.title);

		// Only limited-sale exchanges fill m_textLabel: the limit count plus start and end times
		// converted by To_yyyyMMdd. Otherwise the label keeps its prefab text.
		if(infoMedalShop.sale_limits > 0)
        {
			string start_date = Util.TimeUtil.To_yyyyMMdd(infoMedalShop.sale_start_time);
			string end_date = Util.TimeUtil.To_yyyyMMdd(infoMedalShop.sale_end_time);
			FormatLabel(m_textLabel, "SHOP_SALE_LIMIT_TIME_CONFIRM", infoMedalShop.sale_limits, start_date, end_date);
        }
    }

    #endregion
}
