/*
 * Shows the contents of an item package as a grid of entries. ShowUI takes a package serial, reads
 * that package's detail entries from infoManager and calls AddItem once per entry. AddItem builds
 * each entry from m_itemPrefab under the grid, with a name label and a thumbnail scaled to 0.7.
 * The popup's children are hidden while the grid is filled and shown again from a zero-delay
 * SetTimeout callback, which also calls ShowPopup.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class PackageResultPopup : PopupObject
{
    [SerializeField] private GameObject m_btnClose = null;
    [SerializeField] private UIGrid     m_itemGrid = null;
    [SerializeField] private GameObject m_itemPrefab = null;

    private Info.InfoItemPackage m_infoItemPackage = null;
    private GameObject m_effect = null;

    void Start()
    {
        AddOnClick(m_btnClose, OnClick_closeButton);
        SetActive(m_itemPrefab, false);
        ShowPopup();
    }

    public void ShowUI(int iipsn)
    {
        m_infoItemPackage = infoManager.infoItemPackageMap[iipsn];

        foreach(KeyValuePair<int, Info.InfoItemPackageDetail> pair in infoManager.infoItemPackageDetailMap[iipsn])
            AddItem(pair.Value.iisn, pair.Value.cnt);

        // Flags the NGUI grid to lay out the entries added above.
        m_itemGrid.repositionNow = true;

        // Children stay hidden until the SetTimeout callback below shows them again.
        Util.GameObjectUtil.ShowChildren(gameObject, false);

        SetTimeout(0f, delegate() {
            Util.GameObjectUtil.ShowChildren(gameObject, true);
            ShowPopup();
        });
    }

    void OnClick_closeButton(GameObject go)
    {
        Destroy(m_effect);
        popupManager.DestroyPopup(gameObject);
    }

    private void AddItem(int iisn, int itemCnt)
    {
        Info.InfoItem infoItem = infoManager.infoItemMap[iisn];
        // A serial with no item info is skipped, so no entry is created for it.
        if(infoItem == null)
            return;

        GameObject itemObj = InstantiatePrefab(m_itemGrid.gameObject, m_itemPrefab);
        SetLabelText(GetChild(itemObj, "Label_ItemName_V").GetComponent<UILabel>(), infoItem.title);

        ItemThumbnail itemThumb = PrefabManager.LoadPrefab(GetChild(itemObj, "Thumbnail_0.7_P").gameObject, PrefabManager.Prefab.Common_ItemThumbnail).GetComponent<ItemThumbnail>();
        itemThumb.InitUI(gameObject, itemThumb.LongClickThumbnail, true, true);
        itemThumb.transform.localScale = Vector3.one * 0.7f;

        // Period-type items show their usehours in place of the package count. For example, a
        // detail with cnt 1 for a 24-hour item passes 24.
        if(infoItem.usetype == Enum.ItemUseType.Period)
            itemThumb.SetData(infoItem, infoItem.usehours);
        else
            itemThumb.SetData(infoItem, itemCnt);
    }
}
