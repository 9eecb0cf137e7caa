/*
 * One shop cell serves two kinds of product: Set(InfoGoldCharge) sells gold for in-game cash
 * through a server request, and Set(InfoCharge) shows a real-money product with a USD or KRW icon.
 * Each Set nulls the other record and rebinds the charge button, so the click handler matches the
 * last Set call. The gold path runs from click to cash check, then a yes/no popup, then
 * ReqGoldCharge, then OnAnsGoldCharge, which writes the user's new balances and refreshes the
 * header and the parent ShopMainPopup.
 */
using UnityEngine;

using Newtonsoft.Json.Linq;
using Util;


public class ShopTab_ChargeItem : BaseBehaviour
{
	[SerializeField] GameObject m_bonus = null;
	[SerializeField] UILabel m_bonusLabel = null;

	[SerializeField] UISprite m_thumbnail;
	[SerializeField] UILabel m_titleLabel;

	[SerializeField] GameObject m_chargeButton;
	[SerializeField] UILabel m_chargeButtonLabel;

	[SerializeField] UIWidget m_usdIcon;
	[SerializeField] UIWidget m_krwIcon;
	[SerializeField] UIWidget m_cashIcon;

	Info.InfoGoldCharge m_infoGoldCharge;
	Info.InfoCharge m_infoCharge;

	void Awake()
	{
		// The bonus badge is hidden by alpha rather than deactivation; it stays at 0 until
		// Set(InfoCharge) gets a bonus above 0.
		SetWidgetAlpha( m_bonus, 0 );
	}

	#region updated
	public void Set( Info.InfoGoldCharge infoGoldCharge )
	{
		m_infoGoldCharge = infoGoldCharge;
		m_infoCharge = null;
		name = infoGoldCharge.title;

		// Gold products never show the bonus badge, even on a cell earlier used for a cash product
		// with a bonus.
		SetWidgetAlpha( m_bonus, 0 );

		SetSpriteName( m_thumbnail, infoGoldCharge.filename );

		SetLabelText( m_titleLabel, infoGoldCharge.title );

		int cost = infoGoldCharge.is_discount ? infoGoldCharge.discount_price_cash : infoGoldCharge.price_cash;
		SetLabelText( m_chargeButtonLabel, Util.Formatter.Currency(cost) );

		SetActive( m_usdIcon, false );
		SetActive( m_krwIcon, false );
		SetActive( m_cashIcon, true );
		SetActive( true );

		// Clearing first keeps a reused cell from stacking handlers, which would fire one purchase
		// flow per earlier Set.
		ClearOnClick( m_chargeButton );
		AddOnClick( m_chargeButton, OnClick_chargeGoldButton );
	}
	#endregion


	#region updated
	void OnClick_chargeGoldButton( GameObject go )
	{
		// Guards against a click on a cell last set for a cash product, where this record is null.
		if( !m_infoGoldCharge ) return;

		// The yes/no popup appears only when the cash check passes; otherwise no request is sent
		// from here.
		if( Util.ItemShopUtil.CheckMoney( Enum.MoneyType.Cash, m_infoGoldCharge.price_cash ) )
		{
			string message = FormatScript( "SHOP_CHARGE_POPUP", Util.HangleUtil.AddEuL( m_infoGoldCharge.title ) );
			CommonYesNoPopup.Show( string.Empty, message, OnYes_chargeGold, null );
		}
	}


	void OnYes_chargeGold()
	{
		var reqData = new Msg.ItemShop.ReqGoldCharge();
		reqData.igcsn = m_infoGoldCharge.igcsn;
		// The request carries only the product serial igcsn.
		dataManager.Request( reqData, OnAnsGoldCharge );
	}


	void OnAnsGoldCharge( string serverFile, Msg.ItemShop.ReqGoldCharge requestData, string answerData, string error )
	{
		var ansData = Msg.ItemShop.AnsGoldCharge. Parse( answerData );

		// success
		if( ansData.msgCode > 0 )
		{
			// Balances are replaced with the server's current totals c_gold and c_cash, not
			// incremented by the deltas, and only when the matching delta is nonzero.
			if( ansData.d_gold != 0 )
			{
				dataManager.myUser.gold = ansData.c_gold;
			}

			if( ansData.d_cash != 0 )
			{
				dataManager.myUser.cash = ansData.c_cash;
			}

			uiManager.headerUI.Refresh();
			// Assumes this cell sits under a ShopMainPopup; the result is used without a null
			// check.
			var shopMainPopup = NGUITools.FindInParents<ShopMainPopup>( gameObject );
			shopMainPopup.SetAssets( true );

			CommonOkPopup.Show( FormatScript( "SHOP_CHARGE_GOLD_RESULT", ansData.d_gold ) );
			return;
		}

		// failed
		if ( Util.UserUtil.isMsgCodeCashNotEnough( ansData.msgCode ) )
		{
			Util.ItemShopUtil.OpenMoneyCharageConfirmPopup( Enum.MoneyType.Cash );
		}
		else if ( Util.UserUtil.isMsgCodeGoldNotEnough( ansData.msgCode ) )
		{
			Util.ItemShopUtil.OpenMoneyCharageConfirmPopup( Enum.MoneyType.Gold );
		}
		else
		{
			CommonOkPopup.Show( GetScript( "COMMON_ERROR" ), ansData.msgStr );
		}
	}
	#endregion updated


	public void Set( Info.InfoCharge infoCharge )
	{
		m_infoCharge = infoCharge;
		m_infoGoldCharge = null;
		name = m_infoCharge.title;

		bool hasBonus = infoCharge.bonus > 0;

		// The bonus text is always written, but only becomes visible through the alpha set next.
		SetLabelText( m_bonusLabel, FormatScript( Script.SHOP_CHARGE_BONUS, infoCharge.bonus ) );
		SetWidgetAlpha( m_bonus, hasBonus ? 1 : 0 );

		SetSpriteName( m_thumbnail, infoCharge.thumbnail );

		SetLabelText( m_titleLabel, infoCharge.title );

		// The price comes as a ready-made string, unlike the gold path, which formats an int.
		SetLabelText( m_chargeButtonLabel, infoCharge.price );
		SetActive( m_usdIcon, infoCharge.payment_currency == Enum.PaymentCurrency.USD );
		SetActive( m_krwIcon, infoCharge.payment_currency == Enum.PaymentCurrency.KRW );
		SetActive( m_cashIcon, false );
		SetActive( true );

		ClearOnClick( m_chargeButton );
		AddOnClick( m_chargeButton, OnClick_chargeCashButton );
	}

	void OnClick_chargeCashButton( GameObject go )
	{
		if( !m_infoCharge ) return;

		RequestCashCharge( m_infoCharge.icsn );
	}

	void RequestCashCharge( int icsn )
	{
		// Looks the product up again by icsn and stops if the lookup gives nothing.
		Info.InfoCharge info = infoManager.infoChargeMap[ icsn ];
		if( !info )
		{
			return;
		}

		// Builds a JSON object naming class InAppBilling, function buy, and the product_id as
		// data.
		JObject jObject = new JObject();
		jObject.Add( "className", "InAppBilling" );
		jObject.Add( "funcName", "buy" );
		jObject.Add( "data", info.product_id );
	}

}
