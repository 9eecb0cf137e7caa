/*
 * Grid row for non-package entries that adds the item's description and a count label to the base
 * row, shown as a period or a quantity depending on the item's use type.
 */
using UnityEngine;

public class ShopTab_NonePackageItem : ShopTab_ItemItem
{
	[SerializeField] private UILabel m_quantityLabel;
	[SerializeField] private UILabel m_periodLabel;

	public override void Set(Info.InfoShop infoShop)
	{
		base.Set(infoShop);

		Info.InfoItem infoItem = infoManager.infoItemMap[infoShop.iisn];

		SetLabelText(m_descriptionLabel, infoItem.description2);

		string countLabel = Util.ItemShopUtil.GetShopCountLabelString(infoShop);
		if (string.IsNullOrEmpty(infoShop.thumbnail_fontcolor) == false)
		{
			// Wraps the text in NGUI color markup, e.g. color "ff0000" and text "10" give
			// "[ff0000]10[-]".
			countLabel = string.Format("[{0}]{1}[-]", infoShop.thumbnail_fontcolor, countLabel);
		}

		// Period items show the text in the period label; every other use type shows it in the
		// quantity label.
		if (infoItem.usetype == Enum.ItemUseType.Period)
		{
			SetLabelText(m_periodLabel, countLabel);
			SetActive(m_quantityLabel, false);
			SetActive(m_periodLabel, true);
		}
		else
		{
			SetLabelText(m_quantityLabel, countLabel);
			SetActive(m_periodLabel, false);
			SetActive(m_quantityLabel, true);
		}
	}
}
