/*
 * Medal exchange tab: Set stores the medal item id, then SetItems fills a grid with one cell per
 * InfoMedalShop entry. A click checks the entry's sale limit, opens the buy confirm popup and, on
 * OK, sends ReqBuyItemByMedal. The answer handler writes the new medal count, adds mail, bumps the
 * locally stored exchange count and redraws the grid. Set must run before any answer arrives,
 * since the handler indexes dataManager.itemMap with the stored id.
 */
using UnityEngine;
using System.Linq;

using Enum;
using Msg;

using Util;



public class ShopTab_Exchange : ShopTab_Base
{
	[SerializeField] UIGrid		m_itemGrid;
	[SerializeField] GameObject	m_itemPrefab;

	private int m_medalIISN;

	void Awake()
	{

	}

	public void Set()
	{
		m_medalIISN =  Util.ItemShopUtil.eluneMedalIISN;

		SetItems();
	}

	void SetItems()
	{
		// The grid is sized to the map count, then children are filled by index in the map's
		// enumeration order; a child lacking ShopTab_ExchangeItem is hidden instead.
		SetGridItem( m_itemGrid, m_itemPrefab, infoManager.infoMedalShopMap.Count );

		int index = 0;
		Transform parent = m_itemGrid.transform;
		foreach( Info.InfoMedalShop infoMedalShop in infoManager.infoMedalShopMap.Values )
		{
			Transform item = parent.GetChild( index++ );
			ShopTab_ExchangeItem itemScript = item.GetComponent<ShopTab_ExchangeItem>();

			if( itemScript ) {
				itemScript.Set( infoMedalShop );
				AddOnClick( itemScript, OnClick_item );
			} else
				SetActive( item, false );
		}
	}


	void OnClick_item( GameObject go )
	{	
		var script = go.GetComponent<ShopTab_ExchangeItem>();
		if( !script ) return;

		Info.InfoMedalShop infoMedalShop     = script.infoMedalShop;
		if( !infoMedalShop ) return;

		// A limit of 0 or less means unlimited. With sale_limits 3 and 3 exchanges already
		// counted, only the completed notice is shown and no popup opens.
		if( infoMedalShop.sale_limits > 0 )
		{
			int count = Util.ItemShopUtil.GetExchangeCount( infoMedalShop.imssn );
			if( count >= infoMedalShop.sale_limits )
			{
				string title = GetScript( "SHOP_SALE_LIMIT_NOTICE_COMPLETED" );
				CommonOkPopup.Show( title );
				return;
			}
		}

		var popupGameObject = popupManager.Show( PopupManager.Popup.Shop_BuyConfirm );
		if( !popupGameObject ) return;

		var buyConfirmPopup = popupGameObject.GetComponent<ShopBuyConfirmPopup>();
		if( !buyConfirmPopup ) return;

		// OnOkExchange runs when the popup is confirmed and reads the entry back from the popup.
		buyConfirmPopup.Set( infoMedalShop, OnOkExchange );
	}


	void OnOkExchange( ShopBuyConfirmPopup popup )
	{
		Info.InfoMedalShop infoMedalShop = popup.infoMedalShop;

		Info.InfoItem infoItemSilverMedal = infoManager.infoItemMap.Values.FirstOrDefault( info => info.itemeffect == Enum.ItemSubType.Elune );
		Info.InfoItem infoItem = infoManager.infoItemMap[ infoMedalShop.iisn ];

		var reqData = new Msg.ItemShop.ReqBuyItemByMedal();
		reqData.imssn           = infoMedalShop.imssn;
		dataManager.Request( reqData, OnAnsBuyItemByMedal );
	}


	public void OnAnsBuyItemByMedal( string serverFile, Msg.ItemShop.ReqBuyItemByMedal requestData, string answerData, string error )
	{
		var ansData = Msg.ItemShop.AnsBuyItemByMedal.Parse( answerData );
		if( ansData.msgCode > 0 )
		{
			// Creates the medal entry if the user has none, then sets its count to the server's
			// absolute c_cnt.
			Data.Item item = dataManager.itemMap[ m_medalIISN ];
			if( !item )
			{
				item         = new Data.Item();
				item.iisn    = m_medalIISN;
				dataManager.itemMap[ m_medalIISN ] = item;
			}
			CHPlugin.GetInstance().SaveGPSData(ansData.AchievementType, ansData.AchievementID, ansData.AchievementVal);
			item.cnt    = ansData.c_cnt;

			Util.MailUtil.OnAddMailData( ansData.mDataMap );

			// The exchange count is kept on the client: 2 becomes 3, so the redraw below can show
			// the limit as reached.
			int count = Util.ItemShopUtil.GetExchangeCount( requestData.imssn );
			Util.ItemShopUtil.SetExchangeCount( requestData.imssn, count + 1 );

			shopMainPopup.SetAssets( true );
			SetItems();

			// The confirmation uses the entry's title, looked up by the imssn of the request.
			string lockDisplay = FormatScript( "SHOP_MEDAL_EXCHANGE_CONFIRM", Util.HangleUtil.AddEuRo( infoManager.infoMedalShopMap[ requestData.imssn ].title ) );
			CommonOkPopup.Show( lockDisplay );
		}
		else
		{
			CommonOkPopup.Show( GetScript( "COMMON_ERROR" ), ansData.msgStr );
		}
	}

}
