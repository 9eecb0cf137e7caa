/*
 * Fills one gold-charge shop cell from an Info.InfoGoldCharge record, keeps that record for the
 * infoGoldCharge getter, and renames the GameObject to "[igcsn] title". The discount and bonus
 * widgets are shown or hidden from is_discount and bonus_amt. The amount label shows amt minus
 * bonus_amt, so amt 1100 with bonus_amt 100 reads 1000 beside a bonus of 100. The price is
 * discount_price_cash when is_discount is set, otherwise price_cash.
 */
using UnityEngine;

using Newtonsoft.Json.Linq;
using Util;


public class ShopTab_ChargeGoldItem : BaseBehaviour
{
	[SerializeField] GameObject m_discountBanner = null;

	[SerializeField] GameObject m_bonus = null;
	[SerializeField] UILabel m_bonusLabel = null;

	[SerializeField] UITexture m_thumbnail;
	[SerializeField] UILabel m_amountLabel;
	[SerializeField] UILabel m_titleLabel;

	[SerializeField] GameObject m_discount = null;
	[SerializeField] UILabel m_discountLabel;

	[SerializeField] UILabel m_priceLabel;

	Info.InfoGoldCharge m_infoGoldCharge;
	public Info.InfoGoldCharge infoGoldCharge { get { return m_infoGoldCharge; } }

	void Awake()
	{

	}

	public void Set( Info.InfoGoldCharge infoGoldCharge )
	{
		m_infoGoldCharge = infoGoldCharge;
		name = string.Format( "[{0}] {1}", infoGoldCharge.igcsn, infoGoldCharge.title );

		if( infoGoldCharge.is_discount )
		{
			// The discount label is only refilled when discounted; otherwise its widget is hidden
			// just below and keeps whatever text it had.
			FormatLabel( m_discountLabel, "SHOP_DISCOUNT_CHARGEGOLD", infoGoldCharge.discount_price_cash );
		}

		SetActive( m_discount, infoGoldCharge.is_discount );
		SetActive( m_discountBanner, infoGoldCharge.is_discount );
		SetActive ( m_bonus, infoGoldCharge.bonus_amt > 0 );
		FormatLabel ( m_bonusLabel, "COMMON_BONUS_AMOUNT", infoGoldCharge.bonus_amt );
		// Hidden before loading so that a failed load leaves no image; the callback shows it only
		// on success.
		SetActive ( m_thumbnail, false );
		resourceManager.SetImage( m_thumbnail, infoGoldCharge.filename, delegate(string filename, bool bSuccess)
		{
			SetActive(m_thumbnail, bSuccess);
		});

		FormatLabel( m_amountLabel, "COMMON_ASSET_AMOUNT", infoGoldCharge.amt - infoGoldCharge.bonus_amt );

		SetLabelText( m_titleLabel, infoGoldCharge.title );

		int cost = infoGoldCharge.is_discount ? infoGoldCharge.discount_price_cash : infoGoldCharge.price_cash;
		SetLabelText( m_priceLabel, Util.Formatter.Currency(cost) );

		SetActive( true );
	}
}
