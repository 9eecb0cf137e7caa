/*
 * Lists friends as gift rows for one cash charge. Set stores the charge and callback and sizes the
 * grid to the count of dataManager.fDataMap.
 */
using UnityEngine;
using System;

public class ShopGiftCashListPopup : PopupObject
{
    [SerializeField] private GameObject m_closeButton = null;
    [SerializeField] private UIGrid     m_grid = null;
    [SerializeField] private GameObject m_itemPrefab = null;

    private Info.InfoCharge m_infoCharge = null;
    private Action<ShopBuyConfirmPopup> m_onClick_okButton;

    void Awake()
    {
        AddOnClick(m_closeButton, OnClick_closeButton);
    }

    void Start()
    {
        ShowPopup();
    }

    void OnClick_closeButton(GameObject go)
    {
        popupManager.DestroyPopup(gameObject);
    }

    public void Set(Info.InfoCharge infoCharge, Action<ShopBuyConfirmPopup> onClick_okButton)
    {
        m_infoCharge = infoCharge;
        m_onClick_okButton = onClick_okButton;

        // The grid gets exactly one child per friend, so the child indices used below line up with
        // the map.
        SetGridItem(m_grid, m_itemPrefab, dataManager.fDataMap.Count);

        int i = 0;
        // Binds the i-th grid child to the i-th friend in the map's enumeration order. A child
        // without ShopGiftCashListItem is skipped but still uses up its index.
        foreach(Data.FriendData friendData in dataManager.fDataMap.Values)
        {
            Transform child = m_grid.transform.GetChild(i++);
            ShopGiftCashListItem item = child.GetComponent<ShopGiftCashListItem>();
            if (!item)
                continue;
            item.Set(friendData, infoCharge, onClick_okButton);
        }
    }
}
