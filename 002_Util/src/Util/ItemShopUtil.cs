/*
 * Static helpers that read and change the user's items in dataManager.itemMap, look up their table
 * rows in infoManager.infoItemMap, and turn them into shop and inventory UI text, thumbnails,
 * prices and popups. Thumbnail requests flow from an item id, through a currency tier chosen by
 * amount, to an InfoItem whose filename resourceManager loads. The count mutators that take an id
 * or an effect type end by calling OnItemCountChanged, so an open inventory popup redraws.
 * InsertItem and UpdateItem also feed a per-user list of new item ids, which is loaded lazily from
 * PlayerPrefs and written back on each change. The Elune medal id is resolved from the table and
 * cached in static fields.
 */
using Data;
using Enum;
using Info;
using UnityEngine;

namespace Util {
	/// <summary>앱의 여러 부분에서 유틸리티 함수를 제공합니다. 유틸리티 함수는 TableManager Network와 같은 구체적인 클래스에 대한 참조 없이 처리 되어야 할 경우입니다. 유틸리티 함수는 여러 부분에서 재사용 되는 코드입니다.</summary>
	public abstract class ItemShopUtil : UtilBase {
		/// <summary>
		/// Selects which currency-tier branch the amount-based SetItemThumb takes; Item makes that
		/// overload return without touching the texture.
		/// </summary>
		public enum ItemMoneyType {
			Undefined = -1,
			Item = 0,
			Gold,
			SoulStone,
			FP,
			EluneMark,
		}
		public delegate void OnShowItemDescPopup( InfoItem ii );

		#region 이전 호환
		public const string GOLD = "GOLD";
		public const string CASH = "CASH";
		public const string WON = "WON";
		public const string DOLLAR = "DOLLAR";
		public const string CASH_TICKET = "CASH_TICKET";
		public const string FP = "FP";
		public const string GP = "GP";
		public const string GC = "GC";
		public const string GLDGOLD = "GLDGOLD";
		#endregion

		#region 이전 호환
		[System.Obsolete] public const int ITEM_GACHATICKET = 1;
		[System.Obsolete] public const int ITEM_GACHATICKET1 = 86;
		[System.Obsolete] public const int ITEM_GACHATICKET2 = 87;
		[System.Obsolete] public const int ITEM_GACHATICKET3 = 88;
		[System.Obsolete] public const int ITEM_GACHATICKET4 = 89;
		[System.Obsolete] public const int ITEM_GACHATICKET5 = 90;
		[System.Obsolete] public const int ITEM_GACHATICKET6 = 91;
		[System.Obsolete] public const int ITEM_GACHATICKET7 = 113;
		[System.Obsolete] public const int ITEM_GACHATICKET8 = 114;
		[System.Obsolete] public const int ITEM_GACHATICKET9 = 116;
		#endregion
		public const int IISN_SPIRIT = 7;
		public const int IISN_SOULSTONE = 92;
		public const int IISN_GOLD = 93;
		public const int IISN_FP = 94;
		/// <summary>엘룬 휘장</summary>
		public const int IISN_ELUNEMARK = 96;
		/// <summary>
		/// The extra gold and soul-stone ids are alternate icons chosen by amount in SetItemThumb;
		/// IsGold and IsSoulStone treat all six ids of each family as the same currency.
		/// </summary>
		public const int IISN_GOLD2 = 103;
		public const int IISN_GOLD3 = 104;
		public const int IISN_GOLD4 = 105;
		public const int IISN_GOLD5 = 106;
		public const int IISN_GOLD6 = 107;
		public const int IISN_SOULSTONE2 = 108;
		public const int IISN_SOULSTONE3 = 109;
		public const int IISN_SOULSTONE4 = 110;
		public const int IISN_SOULSTONE5 = 111;
		public const int IISN_SOULSTONE6 = 112;

		/// <summary>정력제(스태미너)</summary>
		public const int IISN_STAMINASTONE = 57;


		#region 내부변수 및 캐쉬 변수
		/// <summary>
		/// Cached table row of the first item whose effect is Elune; while it is null, the
		/// eluneMedalIISN getter rescans the table.
		/// </summary>
		private static InfoItem s_infoEluneMedal = null;
		/// <summary>
		/// Ids flagged as new for the current user; it stays null until InitNewItemList first runs,
		/// which loads it once from PlayerPrefs.
		/// </summary>
		private static System.Collections.Generic.List<int> s_newItemList = null;
		/// <summary>
		/// Id copied from s_infoEluneMedal when that row is found, and returned by eluneMedalIISN.
		/// </summary>
		private static int s_eluneMedalIISN = 0;
		#endregion
		#region 최적화
		public static bool IsGold( int iisn ) { return iisn == IISN_GOLD || iisn == IISN_GOLD2 || iisn == IISN_GOLD3 || iisn == IISN_GOLD4 || iisn == IISN_GOLD5 || iisn == IISN_GOLD6; }
		public static bool IsSoulStone( int iisn ) { return iisn == IISN_SOULSTONE || iisn == IISN_SOULSTONE2 || iisn == IISN_SOULSTONE3 || iisn == IISN_SOULSTONE4 || iisn == IISN_SOULSTONE5 || iisn == IISN_SOULSTONE6; }
		public static bool IsFp( int iisn ) { return iisn == IISN_FP; }
		public static bool IsEluneMark( int iisn ) { return iisn == IISN_ELUNEMARK; }
		/// <summary>
		/// Only the nine numbered ticket ids count; ITEM_GACHATICKET itself is not checked here.
		/// </summary>
		public static bool IsGachaTicket( int iisn ) { return iisn == ITEM_GACHATICKET1 || iisn == ITEM_GACHATICKET2 || iisn == ITEM_GACHATICKET3 || iisn == ITEM_GACHATICKET4 || iisn == ITEM_GACHATICKET5 || iisn == ITEM_GACHATICKET6 || iisn == ITEM_GACHATICKET7 || iisn == ITEM_GACHATICKET8 || iisn == ITEM_GACHATICKET9 ; }

		/// <summary>
		/// Currency ids go through the money-type overload, so the icon reflects the amount rather
		/// than the id: IISN_GOLD2 with amount 500 still shows the IISN_GOLD icon. Any other id
		/// uses its own table row directly.
		/// </summary>
		public static void SetItemThumb( UITexture texture, int iisn, int amount, ResourceManager.OnSetImage onSetImage )
		{
			if( IsGold( iisn ) )
				SetItemThumb( texture, ItemMoneyType.Gold, amount, onSetImage );
			else if( IsSoulStone( iisn ) )
				SetItemThumb( texture, ItemMoneyType.SoulStone, amount, onSetImage );
			else if( IsFp( iisn ) )
				SetItemThumb( texture, ItemMoneyType.FP, amount, onSetImage );
			else if( IsEluneMark( iisn ) )
				SetItemThumb( texture, ItemMoneyType.EluneMark, amount, onSetImage );
			else
				SetItemThumb( texture, UtilBase.infoManager.infoItemMap[iisn], onSetImage );
		}

		public static void SetItemThumb( UITexture texture, ItemMoneyType itemType, int amount, ResourceManager.OnSetImage onSetImage )
		{
			InfoItem infoItem = null;

			if( itemType == ItemMoneyType.Item )
				return;
			else if( itemType == ItemMoneyType.Gold )
			{
				// Tiers are upper-exclusive: 999 gives IISN_GOLD, 1000 gives IISN_GOLD2, and 4500
				// gives IISN_GOLD3 because it fails < 3000 but passes < 5000.
				if( amount < 1000 )
					infoItem = UtilBase.infoManager.infoItemMap[IISN_GOLD];
				else if( amount < 3000 )
					infoItem = UtilBase.infoManager.infoItemMap[IISN_GOLD2];
				else if( amount < 5000 )
					infoItem = UtilBase.infoManager.infoItemMap[IISN_GOLD3];
				else if( amount < 10000 )
					infoItem = UtilBase.infoManager.infoItemMap[IISN_GOLD4];
				else if( amount < 20000 )
					infoItem = UtilBase.infoManager.infoItemMap[IISN_GOLD5];
				else if( amount >= 20000 )
					infoItem = UtilBase.infoManager.infoItemMap[IISN_GOLD6];
				else
					infoItem = UtilBase.infoManager.infoItemMap[IISN_GOLD];
			}
			else if( itemType == ItemMoneyType.SoulStone )
			{
				// Same ladder with smaller bounds: 2 maps to IISN_SOULSTONE, 60 to
				// IISN_SOULSTONE4, and 200 or more to IISN_SOULSTONE6.
				if( amount < 3 )
					infoItem = UtilBase.infoManager.infoItemMap[IISN_SOULSTONE];
				else if( amount < 10 )
					infoItem = UtilBase.infoManager.infoItemMap[IISN_SOULSTONE2];
				else if( amount < 50 )
					infoItem = UtilBase.infoManager.infoItemMap[IISN_SOULSTONE3];
				else if( amount < 100 )
					infoItem = UtilBase.infoManager.infoItemMap[IISN_SOULSTONE4];
				else if( amount < 200 )
					infoItem = UtilBase.infoManager.infoItemMap[IISN_SOULSTONE5];
				else if( amount >= 200 )
					infoItem = UtilBase.infoManager.infoItemMap[IISN_SOULSTONE6];
				else
					infoItem = UtilBase.infoManager.infoItemMap[IISN_SOULSTONE];
			}
			else if( itemType == ItemMoneyType.FP )
			{
				infoItem = UtilBase.infoManager.infoItemMap[IISN_FP];
			}
			else if( itemType == ItemMoneyType.EluneMark )
			{
				infoItem = UtilBase.infoManager.infoItemMap[IISN_ELUNEMARK];
			}

			// For Undefined the variable is still null here, so the final overload's guard handles
			// it.
			SetItemThumb( texture, infoItem, onSetImage );
		}

		public static void SetItemThumb( UITexture texture, InfoItem infoItem, ResourceManager.OnSetImage onSetImage )
		{
			// A missing texture or a falsy infoItem ends the call with no image request, and
			// onSetImage is never passed on.
			if( texture == null || !infoItem )
				return;

			resourceManager.SetImage( texture, infoItem.filename, onSetImage );
		}

		/// <summary>
		/// Shows go only while the first owned item with this effect, as found by GetItem, has a
		/// due_time still in the future. It writes the remaining time to label when a label is
		/// given.
		/// </summary>
		public static void SetBooster( GameObject go, UILabel label, ItemSubType type )
		{
			Item item = GetItem( type );

			if( item )
			{
				// The difference is fed to TimeSpan.FromSeconds below, so due_time and
				// TimeUtil.now are treated as seconds.
				int remain = item.due_time - TimeUtil.now;
				if( remain > 0 )
				{
					go.SetActive( true );

					System.TimeSpan time = System.TimeSpan.FromSeconds( remain );
					if( label != null )
					{
						// 90000 seconds is 1 day 1 hour, so only the day count "1" is shown; 5400
						// seconds gives Days 0 and the label "1:30", with minutes padded to two
						// digits.
						if( time.Days > 0 )
							label.text = UtilBase.FormatScript( "COMMON_DAY", time.Days.ToString() );
						else
							label.text = time.Hours.ToString() + ":" + time.Minutes.ToString( "D2" );
					}
				}
				else
				{
					go.SetActive( false );
				}
			}
			else
			{
				go.SetActive( false );
			}
		}

		/// <summary>
		/// Returns the first owned entry, in the map's enumeration order, whose table effect equals
		/// type, whether or not it has expired; returns null when none match.
		/// </summary>
		public static Item GetItem( ItemSubType type )
		{
			Item item = null;

			foreach( Item each in dataManager.itemMap.Values )
			{
				InfoItem infoItem = infoManager.infoItemMap[each.iisn];
				if( infoItem != null && infoItem.itemeffect == type )
				{
					item = each;
					break;
				}
			}

			return item;
		}
		#endregion

		#region Item Count
		/// <summary>
		/// Sums cnt over every owned entry with this effect, so two stacks of 3 and 5 give 8.
		/// </summary>
		public static int GetItemCount( ItemSubType type )
		{
			var count = 0;
			foreach( var each in dataManager.itemMap.Values )
			{
				var infoItem = infoManager.infoItemMap[each.iisn];
				if( infoItem != null && infoItem.itemeffect == type )
				{
					count += each.cnt;
				}
			}

			return count;
		}

		/// <summary>
		/// Stops at the first entry with this id and returns its cnt; returns 0 when the user owns
		/// none.
		/// </summary>
		public static int GetItemCount( int iisn )
		{
			foreach( var each in dataManager.itemMap.Values )
			{
				if( each.iisn == iisn )
				{
					return each.cnt;
				}
			}

			return 0;
		}

		/// <summary>
		/// Scans the values rather than indexing by key, so it matches on each entry's own iisn
		/// field.
		/// </summary>
		public static Item GetUserItemByISN( int iisn )
		{
			foreach( var each in dataManager.itemMap.Values )
			{
				if( each.iisn == iisn )
				{
					return each;
				}
			}
			return null;
		}

		/// <summary>
		/// Adds val to every entry whose iisn matches and creates nothing when none does; the
		/// return value is 0 in every case.
		/// </summary>
		public static int IncreaseItemCount( int iisn, int val )
		{
			foreach( var each in dataManager.itemMap.Values )
			{
				if( each.iisn == iisn )
				{
					each.cnt += val;
				}
			}
			OnItemCountChanged();
			return 0;
		}

		/// <summary>
		/// Takes val out of matching stacks in enumeration order, emptying each stack before moving
		/// on: stacks of 3 and 5 with val 6 end as 0 and 2. If the stacks together hold less than
		/// val, all are left at 0 and the rest of val is dropped.
		/// </summary>
		public static int DecreaseItemCount( ItemSubType type, int val )
		{
			foreach( var each in dataManager.itemMap.Values )
			{
				InfoItem infoItem = infoManager.infoItemMap[each.iisn];

				if( infoItem && infoItem.itemeffect == type )
				{
					if( each.cnt >= val )
					{
						each.cnt -= val;
						break;
					}
					else
					{
						val -= each.cnt;
						each.cnt = 0;
					}
				}
			}
			OnItemCountChanged();
			return 0;
		}

		/// <summary>
		/// Subtracts the full val from each matching entry, with no lower-bound check, unlike the
		/// type-based overload.
		/// </summary>
		public static int DecreaseItemCount( int iisn, int val )
		{
			foreach( var each in dataManager.itemMap.Values )
			{
				if( each.iisn == iisn )
				{
					each.cnt -= val;
				}
			}
			OnItemCountChanged();
			return 0;
		}

		/// <summary>
		/// Keeps an open inventory popup in sync; nothing happens while it is closed.
		/// </summary>
		private static void OnItemCountChanged()
		{
			if( InventoryPopup.instance )
			{
				InventoryPopup.instance.UpdateItemList();
			}
		}
		#endregion

		#region PopupShop
		public static bool isPopupShopProduct( string product_id )
		{
			if( string.IsNullOrEmpty( product_id ) )
				return false;

			// Only the argument is trimmed, so table product_id values must match it exactly,
			// including case.
			product_id = product_id.Trim();
			foreach( var each in UtilBase.infoManager.infoPopupShopChargeMap.Values )
			{
				if( each.product_id == product_id )
					return true;
			}
			return false;
		}
		#endregion

		#region Item간의 공유 기능.

		#region public bool IsUsingItem(ItemSubType itemSubType) 타입에 해당하는 아이템이 지금 시간에 사용 기간이 유효한지를 계산합니다.
		/// <summary>
		/// 아이템에 지정한 타입이 지금 시간에 사용 기간이 유효한지를 계산합니다.
		/// </summary>
		/// <param name="itemSubType">계산하고자 하는 아이템의 타입</param>
		/// <returns>true - 사용 중, false - 미사용 중</returns>
		public static bool IsUsingItem(ItemSubType itemSubType)
		{
			// True exactly when GetUsingItem finds an item, so the same due_time rules apply.
			var item = GetUsingItem(itemSubType);
			return item != null;
		}
		#endregion
		#region public Item GetUsingItem(ItemSubType itemSubType) 타입을 이용하여 아이템의 사용 기간이 지금 시간에 포함될 경우 해당 아이템을 가져옵니다.
		/// <summary>
		/// 타입을 이용하여 아이템의 사용 기간이 지금 시간에 포함될 경우 해당 아이템을 가져옵니다.
		/// </summary>
		/// <param name="itemSubType">계산하고자 하는 아이템의 타입</param>
		/// <returns>지금 시간에 사용 기간이 포함되는 아이템 또는 null</returns>
		public static Item GetUsingItem(ItemSubType itemSubType)
		{
			// now is read once, so every entry is judged against the same instant.
			var now = TimeUtil.now;
			foreach( var each in dataManager.itemMap.Values )
			{
				if( !each )
					continue;

				var infoItem = infoManager.infoItemMap[each.iisn];
				if( !infoItem )
					continue;
				if( infoItem.itemeffect != itemSubType )
					continue;

				// An entry with due_time 0 is never returned, so items without a due time never
				// count as in use.
				if( each.due_time == 0 )
					continue;

				// isUsing is true once the due time has passed, and those entries are skipped, so
				// the returned item has now <= due_time.
				var isUsing = now > each.due_time;
				if( isUsing )
					continue;

				return each;
			}

			return null;
		}
		#endregion
		#region public string GetRemainingTimeText(ItemSubType itemSubType) 아이템의 사용 가능한 남은 기간을 구합니다. 구한 사간에 따라 분, 시간, 일 로 변환한 문자열로 만듭니다.
		/// <summary>
		/// 아이템의 사용 가능한 남은 기간을 구합니다. 구한 사간에 따라 분, 시간, 일 로 변환한 문자열로 만듭니다.
		/// </summary>
		/// <param name="itemSubType">계산하고자 하는 아이템의 타입</param>
		/// <returns>사용 기간을 변환한 문자열</returns>
		public static string GetRemainingTimeText(ItemSubType itemSubType)
		{
			// Gets 0 both when nothing is in use and when the due time is this very second.
			var remainingTimeSecond = GetRemainingTime(itemSubType);

			// Uses the largest whole unit, truncated: 90000 seconds gives 1 day, and 7300 gives 2
			// hours. 59 or less falls through to the less-than-a-minute text, and each result is
			// wrapped in COMMON_REMAIN_POST.
			if( remainingTimeSecond >= 86400 )
			{
				int days = remainingTimeSecond / 86400;
				return UtilBase.FormatScript( Script.COMMON_REMAIN_POST, UtilBase.FormatScript( Script.COMMON_DAY, days ) );
			}
			else if( remainingTimeSecond >= 3600 )
			{
				int hours = remainingTimeSecond / 3600;
				return UtilBase.FormatScript( Script.COMMON_REMAIN_POST, UtilBase.FormatScript( Script.COMMON_HOUR, hours ) );
			}
			else if( remainingTimeSecond >= 60 )
			{
				int minutes = remainingTimeSecond / 60;
				return UtilBase.FormatScript( Script.COMMON_REMAIN_POST, UtilBase.FormatScript( Script.COMMON_MINUTE, minutes ) );
			}

			return UtilBase.FormatScript( Script.COMMON_REMAIN_POST, UtilBase.GetScript( "COMMON_LESS_THAN_MINUTE" ) );
		}
		#endregion
		#region public int GetRemainingTime(ItemSubType itemSubType) 타입을 이용하여 아이템의 사용 가능한 남은 기간을 계산합니다.
		/// <summary>
		/// 아이템의 사용 가능한 남은 기간을 계산합니다.
		/// </summary>
		/// <param name="itemSubType">계산하고자 하는 아이템의 타입</param>
		/// <returns>사용 가능한 남은 기간(초단위), 0이면 만료 또는 미사용</returns>
		public static int GetRemainingTime(ItemSubType itemSubType)
		{
			int remainingTimeSecond = 0;
			var item = GetUsingItem(itemSubType);

			if(item)
			{
				// Seconds from now until the in-use item's due_time; stays 0 when GetUsingItem
				// finds nothing.
				remainingTimeSecond = item.due_time - TimeUtil.now;
			}

			return remainingTimeSecond;
		}
		#endregion
		#endregion
		#region 상점에서 사용 하는 기간제, 갯수제 아이템 카운트 표시 문자열 만들기
		/// <summary>
		/// 상점에서 사용 하는 기간제, 갯수제 아이템 카운트 표시 문자열 만들기
		/// </summary>
		/// <param name="infoShop">상점 정보</param>
		/// <returns>표기할 문자열</returns>
		public static string GetShopCountLabelString( InfoShop infoShop )
		{
			// Passes the shop row's itemcnt as the amount, which GetCountLabelString ignores for
			// period items.
			InfoItem _infoItem = infoManager.infoItemMap[infoShop.iisn];
			return GetCountLabelString( _infoItem, infoShop.itemcnt );
		}
		/// <summary>
		/// 상점에서 사용 하는 기간제, 갯수제 아이템 카운트 표시 문자열 만들기
		/// </summary>
		public static string GetCountLabelString( InfoItem infoItem, int amount )
		{
			// ㅂ 정보가 없는 아이템 이면 아무것도 표시 안함.
			if(!infoItem)
			{
				return string.Empty;
			}

			string countString = string.Empty;

			// ㅁ 사용 시간 타입의 아이템인 경우
			if( infoItem.usetype == ItemUseType.Period )
			{
                // Period items show their table usehours rather than the amount, so the label is
                // the same whatever quantity the shop row sells.
                countString = GetItemPeriodString(infoItem.usehours);
			}
			// ㅁ 갯수의 아이템인 경우
			else
			{
				countString = GetItemCountString(amount);
			}

			return countString;
		}

        /// <summary>
        /// 지정한 사용시간에 해당하는 텍스트
        /// </summary>
        public static string GetItemPeriodString(int periodHours)
        {
            string countString = string.Empty;

            // 50 hours splits into 2 days and 2 hours, and both texts are concatenated with no
            // separator; 24 yields only the day text, and 0 yields an empty string.
            int days = periodHours / 24;
            int hours = periodHours % 24;

            if( days > 0 )
                countString += UtilBase.FormatScript( "COMMON_DAY", days );

            if( hours > 0 )
                countString += UtilBase.FormatScript( "COMMON_HOUR", hours );

            return countString;
        }
        /// <summary>
        /// 지정한 갯수에 해당하는 텍스트
        /// </summary>
        public static string GetItemCountString(int amount)
        {
            return UtilBase.FormatScript("COMMON_ITEM_AMOUNT", amount);
        }
		#endregion
		#region 할인 세일 기능에 관련한 로직
		/// <summary>
		/// 현재 기간에 진열 가능한지 확인
		/// </summary>
		public static bool IsInSale( InfoShop infoShop )
		{
			// Needs both the is_sale flag and TimeUtil.InTime over the sale window; a null shop
			// row gives false.
			return infoShop && infoShop.is_sale && TimeUtil.InTime( infoShop.sale_start_time, infoShop.sale_end_time );
		}

		/// <summary>
		/// 골드로 구입시 현재 시점의 가격을 구한다.
		/// </summary>
		public static int GetPriceGold( InfoShop infoShop )
		{
			// Chosen only by is_discount_gold, not by IsInSale, so the discounted price applies
			// whenever the flag is set.
			return infoShop.is_discount_gold ? infoShop.discount_price_gold : infoShop.price_gold;
		}

		/// <summary>
		/// 캐쉬로 구입시 현재 시점의 가격을 구한다. 
		/// </summary>
		public static int GetPriceCash( InfoShop infoShop )
		{
			return infoShop.is_discount_cash ? infoShop.discount_price_cash : infoShop.price_cash;
		}
		#endregion
		#region 타입에 해당하는 돈의 보유량을 계산하고, 부족할 경우 충전 페이지로 이동 할 것인지를 팝업으로 표시합니다.
		/// <summary>
		/// 타입에 해당하는 돈의 보유량을 계산하고, 부족할 경우 충전 페이지로 이동 할 것인지를 팝업으로 표시합니다.
		/// </summary>
		/// <param name="moneyType">확인할 금액의 타입</param>
		/// <param name="price">확인할 금액</param>
		public static bool CheckMoney( MoneyType moneyType, int price )
		{
			// Types other than Cash and Gold leave ret false, so they always fail, and the popup
			// call for them then shows nothing.
			bool ret = false;

			if( moneyType == MoneyType.Cash )
			{
				ret = dataManager.myUser.cash >= price;
			}
			else if( moneyType == MoneyType.Gold )
			{
				ret = dataManager.myUser.gold >= price;
			}

			if( ret == false )
			{
				OpenMoneyCharageConfirmPopup(moneyType);
			}

			return ret;
		}

		/// <summary>
		/// 타입에 해당하는 부족한 돈 충전 페이지로 이동할 수 있도록 팝업을 엽니다.
		/// </summary>
		public static void OpenMoneyCharageConfirmPopup( MoneyType moneyType )
		{
			// Only Gold and Cash map to a charge shop; any other type reaches ShopCategory.None,
			// and no popup opens.
			ShopCategory shopCategory;
			string message;
			if( moneyType == MoneyType.Gold )
			{
				message = UtilBase.GetScript( "COMMON_GOLD_NOT_ENOUGH" );
				shopCategory = ShopCategory.ChargeGold;
			}
			else if( moneyType == MoneyType.Cash )
			{
				message = UtilBase.GetScript( "COMMON_CASH_NOT_ENOUGH" );
				shopCategory = ShopCategory.ChargeCash;
			}
			else
			{
				message = null;
				shopCategory = ShopCategory.None;
			}

			if( shopCategory != ShopCategory.None )
			{
				// The yes action opens the shop at the matching charge category; the no action is
				// null.
				CommonYesNoPopup.Show(string.Empty, message, UtilBase.GetScript("COMMON_MOVETO"), ()=>
				{
					ShopMainPopup.Show( shopCategory );
				}, null );
			}
		}
		#endregion

		/// <summary>
		/// 엘룬 휘장 이산번호를 돌려 줍니다.
		/// </summary>
		public static int eluneMedalIISN
		{
			get
			{
				// Resolves lazily on first access; if no table row has the Elune effect, the field
				// stays null and the scan repeats on every access.
				if(s_infoEluneMedal == null)
				{
					foreach(InfoItem each in infoManager.infoItemMap.Values)
					{
						if( each.itemeffect == ItemSubType.Elune)
						{
							s_infoEluneMedal = each;
							s_eluneMedalIISN = s_infoEluneMedal.iisn;
							break;
						}
					}
				}

				return s_eluneMedalIISN;
			}
		}
		/// <summary>
		/// 엘룬 휘장(엘룬 포인트) 보유수량.
		/// </summary>
		public static int GetEluneMedalCount()
		{
			// 엘룬 휘장 보유 수량. GetItemCount는 기간제 아이템의 경우 정상적으로 작동하지 않아 기존의 것으로 돌림.
			int count = 0;

			// Sums every entry with the Elune medal id instead of calling GetItemCount, so several
			// entries with that id are all counted.
			foreach( var each in ItemShopUtil.dataManager.itemMap.Values )
			{
				if( !each )
					continue;

				if( each.iisn == eluneMedalIISN )
					count += each.cnt;
			}

			return count;
		}

		//환전의 통화 종류
		public static string GetCurrencySymbol()
		{
			string currencySympol;
			// Only "ko" and "ja" get their own symbol; any other code falls back to the dollar
			// sign.
			string code = gameManager.getLangCode(true);
			switch (code)
			{
			case "ko":
				currencySympol = "₩"; //원
				break;
			case "ja":
				currencySympol = "¥"; //엔
				break;
			default:
				currencySympol = "$";
				break;
			}
			return currencySympol;
		}

		public static string GetCurrencyCode()
		{
			string currencySympol;
			// Uses the same language-code mapping as GetCurrencySymbol, so symbol and code stay
			// paired: "ja" gives "¥" and "JPY".
			string code = gameManager.getLangCode(true);
			switch (code)
			{
			case "ko":
				currencySympol = "KRW"; //원
				break;
			case "ja":
				currencySympol = "JPY"; //엔
				break;
			default:
				currencySympol = "USD";
				break;
			}
			return currencySympol;
		}

		/// <summary>
		/// 롤컬에따라 가격을 뽑는다.
		/// </summary>
		public static float GetLocalPrice(InfoCharge infoCharge)
		{
			// A falsy charge row yields a price of 0.
			if(!infoCharge)
			{
				return 0;
			}

			float price;

			// The price column follows the language code the same way as GetCurrencyCode: "ko"
			// reads price_kr, and anything other than "ko" or "ja" reads price_us.
			string code = gameManager.getLangCode(true);
			switch (code)
			{
			case "ko":
				price = infoCharge.price_kr;
				break;
			case "ja":
				price = infoCharge.price_jp;
				break;
			default:
				price = infoCharge.price_us;
				break;
			}

			return price;
		}

		/// <summary>
		/// 롤컬에따라 가격을 뽑는다.
		/// </summary>
		public static float GetLocalPrice(InfoPopupShopCharge ipsc)
		{
			// Same null guard and language mapping as the InfoCharge overload, applied to the
			// popup-shop charge row.
			if(!ipsc)
			{
				return 0;
			}

			float price;

			string code = gameManager.getLangCode(true);
			switch (code)
			{
			case "ko":
				price = ipsc.price_kr;
				break;
			case "ja":
				price = ipsc.price_jp;
				break;
			default:
				price = ipsc.price_us;
				break;
			}

			return price;
		}

		#region 아이템을 변경해 줄 때, NewItem에서 삭제하거나 등록한다.
		/// <summary>
		/// 유저의 아이템 리스트에 하나의 앤드리스를 추가 하면서 새로 등록된 아이템을 관리하기 위해 호출.
		/// </summary>
		/// <param name="iData"> 추가 할 아이템 </param>
		public static void InsertItem(Item iData)
		{
			// The map is keyed by iisn here. An existing entry gains iData.cnt and takes iData's
			// due_time and update_time, while a new id stores iData itself.
			if(iData == null)
			{
				return;
			}

			// 갯수만 늘인다.
			if(dataManager.itemMap.ContainsKey(iData.iisn))
			{
				dataManager.itemMap[iData.iisn].cnt += iData.cnt;
				dataManager.itemMap[iData.iisn].due_time = iData.due_time;
				dataManager.itemMap[iData.iisn].update_time = iData.update_time;
			}
			else
			{
				dataManager.itemMap[iData.iisn] = iData;
			}

			// Registered as new whether or not the id was already owned; AddNewItemList filters
			// out other types and duplicates.
			AddNewItemList( iData.iisn );
		}

		/// <summary>
		/// 유저의 아이템 리스터에 하나의 앤드리스를 변경하면서 새로 등록된 아이템을 관리하기 위해 호출.
		/// </summary>
		/// <param name="iData"> 변경 할 아이템 </param>
		public static void UpdateItem(Item iData)
		{
			if(iData == null)
			{
				return;
			}

			// Replaces the whole entry instead of adding counts as InsertItem does.
			dataManager.itemMap[iData.iisn] = iData;
			AddNewItemList(iData.iisn);
		}
		#endregion

		#region 새로 만들어진 아이템을 관리
		private static void InitNewItemList()
		{
			// Loads only once per process; later calls reuse the in-memory list.
			if(s_newItemList != null)
			{
				return;
			}

			s_newItemList = new System.Collections.Generic.List<int>();

			// Stored as ids joined by '|', such as "12|40"; a missing key gives an empty string
			// and an empty list.
			var str = PlayerPrefs.GetString("NewItem_" + dataManager.GetUSN());

			if(str.Length > 0)
			{
				var strArr = str.Split('|');

				foreach(var each in strArr)
				{
					int iisn = 0;

					// Unparseable pieces are skipped, and parsed ids are kept only if their table
					// row is a Booster, GachaTicket or StaminaStone, the same filter
					// AddNewItemList applies.
					if(int.TryParse(each, out iisn))
					{
						var info = infoManager.infoItemMap[iisn];

						if(info != null)
						{
							if(info.itemtype == ItemType.Booster || info.itemtype == ItemType.GachaTicket || info.itemtype == ItemType.StaminaStone)
							{
								s_newItemList.Add(iisn);
							}
						}
					}
				}
			}
		}
		public static System.Collections.Generic.List<int> GetNewItemList()
		{
			InitNewItemList();
			// Returns the live list, so callers that change it change the cached state, which
			// reaches PlayerPrefs only at the next SaveNewItemList.
			return s_newItemList;
		}

		private static void AddNewItemList(int iisn)
		{
			InitNewItemList();

			// Ignores ids already present, so each id appears at most once and nothing is written
			// for a repeat.
			if(s_newItemList.Contains(iisn))
			{
				return;
			}

			var info = infoManager.infoItemMap[iisn];

			if(info == null || (info.itemtype != ItemType.Booster && info.itemtype != ItemType.GachaTicket && info.itemtype != ItemType.StaminaStone))
			{
				return;
			}

			// Saves right away, so the PlayerPrefs copy follows every addition.
			s_newItemList.Add(iisn);
			SaveNewItemList();
		}

		private static void DeleteNewItemList(System.Collections.Generic.List<int> iisnList)
		{
			InitNewItemList();

			foreach(var each in iisnList)
			{
				if(s_newItemList.Contains(each))
				{
					s_newItemList.Remove(each);
				}
			}

			SaveNewItemList();
		}

		private static void SaveNewItemList()
		{
			// Builds the same '|' format that InitNewItemList parses: [12, 40] becomes "12|40",
			// and an empty list stores an empty string.
			string str = string.Empty;

			foreach(var each in s_newItemList)
			{
				if(str != string.Empty)
				{
					str += "|";
				}

				str += each.ToString();
			}

			PlayerPrefs.SetString("NewItem_" + dataManager.GetUSN(), str);
		}

		public static void ClearNewItemList()
		{
			// Initializes first, so the stored string is overwritten with an empty one even if the
			// list was never loaded.
			InitNewItemList();
			s_newItemList.Clear();
			SaveNewItemList();
		}
		#endregion

		#region 팝업 상점
		/// <summary>
		/// 팝업 상점을 보인다.
		/// </summary>
		public static void ShowPopupShop()
		{
			// Always uses the popup shop row with key 1.
			var ips = UtilBase.infoManager.infoPopupShopMap[1];

			// Also skipped while a PopupShopPopup instance already exists, so the popup is not
			// opened twice.
			if(CheckPopupShop(ips) && PopupShopPopup.instance == null)
			{
				var go = UtilBase.popupManager.Show(PopupManager.Popup.PopupShop_PopupShop);
				go.GetComponent<PopupShopPopup>().ShowPopupShop(ips);
			}
		}

		private static bool CheckPopupShop(InfoPopupShop ips)
		{
			if(ips == null)
			{
				return false;
			}

			// A row whose is_android is "N" is never shown.
			if(ips.is_android == "N")
			{
				return false;
			}

			// Hidden once the user's purchase count for this row reaches buyable_cnt; a
			// buyable_cnt of 0 or less skips the limit check.
			if(ips != null && ips.buyable_cnt > 0 && UtilBase.dataManager.myPSItemMap.ContainsKey(ips.ipssn) && UtilBase.dataManager.myPSItemMap[ips.ipssn].buycnt >= ips.buyable_cnt)
			{
				return false;
			}

			if(ips.is_showtype == 1) // 1번만 보여준다(지금이벤트에만 있다.)
			{
				// Reads a stored hide-until time per row and user; PlayerPrefs returns 0 for a
				// missing key, so a row never hidden is shown.
				var hideTime = PlayerPrefs.GetInt("PopupShop_" + ips.ipssn.ToString() + "_" + UtilBase.dataManager.GetUSN().ToString());

				if(hideTime > TimeUtil.now)
				{
					return false;
				}
				else
				{
					return true;
				}
			}
			else
			{
				return true;
			}
		}
		#endregion

		// 교환 가능 횟수 확인한 유저별로 다름
		public static int GetExchangeCount(int immsn)
		{
			Data.UserChangeMedal uCm;
			// Returns the stored count for this id, or 0 when there is no entry or the entry is
			// falsy.
			if (UtilBase.dataManager.userChangeMedalMap.TryGetValue(immsn, out uCm) && uCm)
			{
				return uCm.cnt;
			}
			return 0;
		}
		// 셋팅
		public static void SetExchangeCount(int immsn, int count)
		{
			Data.UserChangeMedal uCm;
			// Updates an existing entry in place; otherwise it creates one and stores it under the
			// key its GetPK1 returns.
			if (UtilBase.dataManager.userChangeMedalMap.TryGetValue(immsn, out uCm) && uCm)
			{
				uCm.cnt = count;
			}
			else
			{
				uCm = new UserChangeMedal(immsn, count);
				UtilBase.dataManager.userChangeMedalMap[uCm.GetPK1()] = uCm;
			}
		}
	}	//class
} // namespace Util
