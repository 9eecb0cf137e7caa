/*
 * Abstract base for one shop grid row: Set stores the entry and fills the parts every row shares,
 * namely name, title, badge banners, background, thumbnail, price and bonus text. Subclasses
 * override Set, call it first and then fill their own fields.
 */
using UnityEngine;

public abstract class ShopTab_ItemItem : BaseBehaviour
{
	[SerializeField] protected GameObject m_bestBanner;
	[SerializeField] protected GameObject m_newBanner;
	[SerializeField] protected GameObject m_eventBanner;
	[SerializeField] protected GameObject m_hotBanner;
	[SerializeField] protected GameObject m_discountBanner;
	[SerializeField] protected GameObject m_recommendBanner;

	[SerializeField] protected UITexture m_thumbnail;
	[SerializeField] protected UISprite m_background;

	[SerializeField] protected UILabel m_titleLabel;
	[SerializeField] protected UILabel m_descriptionLabel;

	[SerializeField] protected GameObject m_goldIcon;
	[SerializeField] protected GameObject m_cashIcon;
	[SerializeField] protected UILabel m_priceLabel;

	[SerializeField] protected GameObject m_bonus;
	[SerializeField] protected UILabel m_bonusLabel;

	/// <summary>
	/// Kept so the click handler can read back which entry this row shows.
	/// </summary>
	protected Info.InfoShop m_infoShop = null;

	public Info.InfoShop infoShop { get { return m_infoShop; } }

	public virtual void Set(Info.InfoShop infoShop)
	{
		m_infoShop = infoShop;

		// Renames the GameObject from sort and title, e.g. sort 7 and title "Potion" give "[0007]
		// Potion".
		name = string.Format("[{0:D4}] {1}", infoShop.sort, infoShop.title);

		SetLabelText(m_titleLabel, infoShop.title);

		// At most one of these five banners shows, the one matching badgetype; the recommend
		// banner is set independently.
		SetActive(m_bestBanner, infoShop.badgetype == Enum.ShopBadgeType.Best);
		SetActive(m_newBanner, infoShop.badgetype == Enum.ShopBadgeType.New);
		SetActive(m_eventBanner, infoShop.badgetype == Enum.ShopBadgeType.Event);
		SetActive(m_hotBanner, infoShop.badgetype == Enum.ShopBadgeType.Hot);
		SetActive(m_discountBanner, infoShop.badgetype == Enum.ShopBadgeType.Discount);

		SetActive(m_recommendBanner, infoShop.is_recommend);

		// With no background name, the sprite is left as it was, so a reused row keeps its
		// previous background.
		if (!string.IsNullOrEmpty(infoShop.thumbnail_bg))
			SetSpriteName(m_background, infoShop.thumbnail_bg);

		// The thumbnail stays hidden until the image load callback reports success.
		SetActive(m_thumbnail, false);
		resourceManager.SetImage(m_thumbnail, infoShop.thumbnail, delegate(string filename, bool bSuccess) {
			SetActive(m_thumbnail, bSuccess);
		});

		int priceGold = Util.ItemShopUtil.GetPriceGold(infoShop);
		int priceCash = Util.ItemShopUtil.GetPriceCash(infoShop);

		// If neither price is positive, both icons and the price label are left as they were.
		if (priceGold > 0)
		{
			SetActive(m_cashIcon, false);
			SetActive(m_goldIcon, true);
			SetLabelText(m_priceLabel, Util.Formatter.Currency(priceGold));
		}
		else if (priceCash > 0)
		{
			SetActive(m_goldIcon, false);
			SetActive(m_cashIcon, true);
			SetLabelText(m_priceLabel, Util.Formatter.Currency(priceCash));
		}

		if (string.IsNullOrEmpty(infoShop.bonus_msg))
		{
			SetActive(m_bonus, false);
		}
		else
		{
			SetActive(m_bonus, true);
			SetLabelText(m_bonusLabel, infoShop.bonus_msg);
		}
	}
}
