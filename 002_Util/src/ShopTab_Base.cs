using UnityEngine;
using System.Collections;
using System.Linq;
using System.Collections.Generic;

/// <summary>
/// Common base for shop tabs: gives access to the parent shop window and to sorted shop listings.
/// </summary>
public class ShopTab_Base : BaseBehaviour
{
  ShopMainPopup m_shopMainPopup;


//
// Protected Methods
//
  protected ShopMainPopup shopMainPopup
  {
    get
    {
      // Looked up lazily and cached. The lookup repeats while the cached reference is null or
      // destroyed.
      if (!m_shopMainPopup)
        m_shopMainPopup = NGUITools.FindInParents<ShopMainPopup>(gameObject);

      return m_shopMainPopup;
    }
  }

  /// <summary>
  /// Returns entries of one category that are on sale and whose item exists. Package entries are
  /// checked against packages, all others against items. Results are sorted by ascending sort
  /// value, and the query is deferred, so it runs each time it is enumerated.
  /// </summary>
  protected IEnumerable<Info.InfoShop> GetSortedInfoShop(Enum.ShopCategory category)
  {
    var infoShops =
      from infoShop in infoManager.infoShopMap.Values
      where infoShop.shopcat == category && Util.ItemShopUtil.IsInSale(infoShop) && ((infoShop.shopcat == Enum.ShopCategory.Package) ?
        infoManager.infoItemPackageMap.ContainsKey(infoShop.iisn) : infoManager.infoItemMap.ContainsKey(infoShop.iisn))
      orderby infoShop.sort ascending
      select infoShop;

    return infoShops;
  }
}
