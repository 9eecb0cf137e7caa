/*
 * Fills one shop grid cell from a shop entry and keeps that entry, so the tab can read it back
 * when the cell's checkbox turns on. Packages show only their art; single items also show a
 * quantity or period label.
 */
using UnityEngine;
using Util;

public class ShopTab_NormalItem : BaseBehaviour
{
    [SerializeField]
    UILabel m_titleLabel;
    [SerializeField]
    GameObject m_bestBanner;
    [SerializeField]
    GameObject m_newBanner;
    [SerializeField]
    UISprite m_thumbnail;
    [SerializeField]
    UILabel m_quantityLabel;
    [SerializeField]
    UILabel m_periodLabel;
    Info.InfoShop m_infoShop;

    public Info.InfoShop infoShop
    {
        get 
        {
            return m_infoShop;
        }
    }

    public void Set(Info.InfoShop infoShop)
    {
        m_infoShop = infoShop;
        // Names the object from the zero-padded sort value and the title, e.g. sort 7 and title
        // "Potion" give "[0007] Potion", so names follow the list order.
        name = string.Format("[{0:D4}] {1}", infoShop.sort, infoShop.title);

        SetLabelText(m_titleLabel, infoShop.title);
        // Best shows the best banner and Event shows the new banner; any other badge type hides
        // both.
        SetActive(m_bestBanner, infoShop.badgetype == Enum.ShopBadgeType.Best);
        SetActive(m_newBanner, infoShop.badgetype == Enum.ShopBadgeType.Event);

        if (infoShop.is_package)
        {
            var infoItemPackage = infoManager.infoItemPackageMap[infoShop.iisn];
            SetSpriteName(m_thumbnail, infoItemPackage.filename);
            SetActive(m_periodLabel, false);
            SetActive(m_quantityLabel, false);
        }
        else
        {
            var infoItem = infoManager.infoItemMap[infoShop.iisn];
            SetSpriteName(m_thumbnail, infoItem.filename);

            var quantityString = ItemShopUtil.GetShopCountLabelString(infoShop);
            if (infoItem.usetype == Enum.ItemUseType.Period)
            {
                SetLabelText(m_periodLabel, quantityString);
                SetActive(m_periodLabel, true);
                SetActive(m_quantityLabel, false);
            }
            else
            {
                SetLabelText(m_quantityLabel, quantityString);
                SetActive(m_periodLabel, false);
                SetActive(m_quantityLabel, true);
            }
        }
    }
}
