using UnityEngine;
using Util;

public class ShopTab_PackageItem : ShopTab_ItemItem
{
    public override void Set(Info.InfoShop infoShop)
    {
        base.Set(infoShop);

        // Looked up by the entry's iisn, so a package record must exist.
        var infoItemPackage = infoManager.infoItemPackageMap[infoShop.iisn];
        SetLabelText(m_descriptionLabel, infoItemPackage.description);
    }
}
