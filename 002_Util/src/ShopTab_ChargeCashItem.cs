/*
 * Fills one cash charge tile with its bonus, amount, title, thumbnail, local price and gift
 * banner, and shows the tile. The thumbnail stays hidden until the image load callback reports
 * success; SetFree only swaps in a fixed thumbnail.
 */
using UnityEngine;

public class ShopTab_ChargeCashItem : BaseBehaviour
{
  [SerializeField]
  private GameObject m_discountBanner;

  [SerializeField]
  private GameObject m_bonus;
  [SerializeField]
  private UILabel m_bonusLabel;
  [SerializeField]
  private UITexture m_thumbnail;
  [SerializeField]
  private UILabel m_amountLabel;

  [SerializeField]
  private UILabel m_titleLabel;

  [SerializeField]
  private GameObject m_discount;
  [SerializeField]
  private UILabel m_discountLabel;
  [SerializeField]
  private UILabel m_priceLabel;

  [SerializeField]
  private UILabel m_freeLabel;

  [SerializeField]
  private GameObject m_giftBanner;

  Info.InfoCharge m_infoCharge;

  public Info.InfoCharge infoCharge { get {return m_infoCharge; } }

//
// Unity Methods
//
  void Awake()
  {
  }

//
// Public Methods
//
  public void Set(Info.InfoCharge infoCharge)
  {
    m_infoCharge = infoCharge;

    bool isBonus = (infoCharge.bonus > 0);
    SetLabelText(m_bonusLabel, FormatScript(Script.SHOP_CHARGE_BONUS, infoCharge.bonus));
    // The bonus is hidden through alpha rather than deactivation, so its space in the layout is
    // kept.
    SetWidgetAlpha(m_bonus, isBonus ? 1f : 0f);

    // Shows the amount without the bonus, for example amount 1100 with bonus 100 shows 1000.
    FormatLabel(m_amountLabel, "COMMON_ASSET_AMOUNT", infoCharge.amount - infoCharge.bonus);
    SetLabelText(m_titleLabel, infoCharge.title);

    SetActive(m_thumbnail, false);
    resourceManager.SetImage(m_thumbnail, infoCharge.thumbnail, OnSetThumbImage);

    float price = Util.ItemShopUtil.GetLocalPrice(infoCharge);
    // Whole prices show no decimals and others two, so 5.0 shows as 5 and 4.99 as 4.99.
    if (price == Mathf.Floor(price))
    {
      SetLabelText(m_priceLabel, string.Format("{0} {1:N0}", Util.ItemShopUtil.GetCurrencySymbol(), price));
    }
    else
    {
      SetLabelText(m_priceLabel, string.Format("{0} {1:N2}", Util.ItemShopUtil.GetCurrencySymbol(), price));
    }

    SetActive(m_giftBanner, infoCharge.is_gift);

    base.SetActive(true);
  }

  public void SetFree()
  {
    SetActive(m_thumbnail, false);
    resourceManager.SetImage(m_thumbnail, "itemthumb_item_sscharge03.png", OnSetThumbImage);
  }


//
// Private Methods
//
	private void OnSetThumbImage(string filename, bool bSuccess)
	{
    // The thumbnail appears only when the image loaded.
    SetActive(m_thumbnail, bSuccess);
	}
}
