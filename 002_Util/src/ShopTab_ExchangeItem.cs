/*
 * Fills one medal exchange cell from an InfoMedalShop record, and hides the cell when the record
 * or its item is missing or its sale window is closed. It shows the background tint, price,
 * thumbnail, title, and count, as a period or a quantity depending on the item's use type. It also
 * shows the remaining sale limit and the badge matching badgetype. ShopTab_Exchange reads the
 * stored record back through infoMedalShop when the cell is clicked.
 */
using UnityEngine;

using Msg;


public class ShopTab_ExchangeItem : BaseBehaviour
{
	[SerializeField] UIWidget	m_backgroud;
	[SerializeField] UITexture	m_thumbnail;
	[SerializeField] UILabel	m_quantityLabel;
	[SerializeField] UILabel	m_periodLabel;
	[SerializeField] UILabel	m_titleLabel;
	[SerializeField] UILabel	m_priceLabel;

	[SerializeField] UILabel	m_saleLimitTimeLabel;

	[SerializeField] GameObject	m_saleLimitCount;
	[SerializeField] UILabel	m_saleLimitCountLabel;
	[SerializeField] UILabel	m_saleLimitCountCompletedLabel;

	[SerializeField] GameObject	m_newBadge;
	[SerializeField] GameObject	m_bestBadge;
	[SerializeField] GameObject	m_eventBadge;
	[SerializeField] GameObject	m_hotBadge;
	[SerializeField] GameObject	m_discountBadge;

	Info.InfoMedalShop m_infoMedalShop;
	public Info.InfoMedalShop infoMedalShop { get{ return m_infoMedalShop; } }


	public void Set( Info.InfoMedalShop infoMedalShop )
	{
		m_infoMedalShop = infoMedalShop;

		// The record is stored before this check, so a hidden cell exposes null and the tab's
		// click handler returns early.
		if( !m_infoMedalShop )
		{
			Debug.LogWarning( "infoMedalShop is null!" );
			SetActive( false );
			return;
		}

		Info.InfoItem infoItem = infoManager.infoItemMap[ infoMedalShop.iisn ];
		if( !infoItem )
		{
			Debug.LogWarning( string.Format( "infoItem(iisn:{0}) is null!", infoMedalShop.iisn ) );
			SetActive( false );
			return;
		}

		// Only end times below this fixed cutoff count as time-limited: those outside the
		// start/end window are hidden, those inside show the end date. Later end times hide the
		// time label and skip the window check.
		if( m_infoMedalShop.sale_end_time < 1577804400 )
		{
			if( !Util.TimeUtil.InTime( m_infoMedalShop.sale_start_time,  m_infoMedalShop.sale_end_time ) )
			{
				SetActive( false );
				return;
			}

			string dateTime = Util.TimeUtil.To_yyyyMMdd( m_infoMedalShop.sale_end_time );
			FormatLabel(m_saleLimitTimeLabel, "SHOP_SALE_LIMIT_TIME_TO", dateTime);
			SetActive(m_saleLimitTimeLabel, true);
		}
		else
		{
			SetActive(m_saleLimitTimeLabel, false);
		}

		// Each channel is cast to byte, which keeps the low 8 bits, so a value of 300 becomes 44;
		// alpha is fixed at 255 and bg_power is passed separately.
		Color backgroundColor = (Color)new Color32( (byte)m_infoMedalShop.bg_red, (byte)m_infoMedalShop.bg_green, (byte)m_infoMedalShop.bg_blue, 255 );
		SetWidgetColor( m_backgroud, backgroundColor, m_infoMedalShop.bg_power );

		// N0 gives whole numbers with group separators of the current culture, such as 12,345.
		SetLabelText( m_priceLabel, "{0:N0}", infoMedalShop.price_medal );

		// Hidden until the load callback reports success, so a failed load shows no stale image.
		SetActive( m_thumbnail, false );
		resourceManager.SetImage( m_thumbnail, infoMedalShop.thumbnail, delegate( string filename, bool bSuccess )
		{
			SetActive( m_thumbnail, bSuccess );
		} );

		SetLabelText( m_titleLabel, infoMedalShop.title );

		var countLabel = Util.ItemShopUtil.GetCountLabelString( infoItem, infoMedalShop.cnt );

		// Period items show the count in the period label; all other use types show it in the
		// quantity label, and the unused label is hidden.
		if( infoItem.usetype == Enum.ItemUseType.Period )
		{
			SetLabelText( m_periodLabel, countLabel );
			SetActive( m_periodLabel, true );
			SetActive( m_quantityLabel, false );
		}
		else
		{
			SetLabelText( m_quantityLabel, countLabel );
			SetActive( m_periodLabel, false );
			SetActive( m_quantityLabel, true );
		}

		if( m_infoMedalShop.sale_limits > 0 )
		{
			int count = Util.ItemShopUtil.GetExchangeCount( m_infoMedalShop.imssn );
			// With sale_limits 5 and 2 exchanges counted, salable is 3 and the count label shows
			// it; at 5 or more counted, salable is 0 or below and the completed label shows
			// instead.
			int salable =  m_infoMedalShop.sale_limits - count;
			bool isSalable = salable > 0;

			if( isSalable )
			{
				FormatLabel( m_saleLimitCountLabel, "SHOP_SALE_LIMIT_COUNT", salable );
			}
			else
			{
				FormatLabel( m_saleLimitCountCompletedLabel, "SHOP_SALE_LIMIT_COMPLETED" );
			}

			SetActive( m_saleLimitCountLabel, isSalable );
			SetActive( m_saleLimitCountCompletedLabel, !isSalable );
			SetActive( m_saleLimitCount, true );
		}
		else
		{
			SetActive( m_saleLimitCount, false );
		}

		// At most one badge is shown; a badgetype outside these five shows none.
		SetActive( m_newBadge, m_infoMedalShop.badgetype == Enum.ShopBadgeType.New );
		SetActive( m_bestBadge, m_infoMedalShop.badgetype == Enum.ShopBadgeType.Best );
		SetActive( m_eventBadge, m_infoMedalShop.badgetype == Enum.ShopBadgeType.Event );
		SetActive( m_hotBadge, m_infoMedalShop.badgetype == Enum.ShopBadgeType.Hot );
		SetActive( m_discountBadge, m_infoMedalShop.badgetype == Enum.ShopBadgeType.Discount );
	}
}
