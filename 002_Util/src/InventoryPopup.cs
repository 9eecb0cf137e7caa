/*
 * Inventory popup with a common tab and a battle tab backed by one InventoryListPanel. Assigning
 * the tabState property is what loads a list, and only when the value changes. Badges on each tab
 * reflect whether ItemShopUtil's new-item list holds items of that tab's types. A static instance
 * lets other code reach the open popup. Destroying the popup clears that new-item list and asks
 * the main UI to recheck its indicator.
 */
using Enum;
using Info;
using System.Collections.Generic;
using UnityEngine;
using Util;

public class InventoryPopup : PopupObject
{
    public static InventoryPopup instance { get; private set; }

    [SerializeField] UIImageButton m_btnClose;

    [SerializeField] UITabButton m_btnCommon;
    [SerializeField] GameObject m_ObjCommonBadge;

    [SerializeField] UITabButton m_btnBattle;
    [SerializeField] GameObject m_ObjBattleBadge;

    [SerializeField] GameObject m_btnShop;
    [SerializeField] InventoryListPanel m_inventoryListPanel;

    ItemConstValue.TabState m_tabState = ItemConstValue.TabState.NONE;
    private ItemConstValue.TabState tabState
    {
        set
        {
            // Reassigning the current tab does nothing, so the list is not rebuilt. Setting NONE
            // only stores the value.
            if (m_tabState == value)
            {
                return;
            }

            m_tabState = value;

            if(m_tabState == ItemConstValue.TabState.COMMON)
            {
                m_inventoryListPanel.SetCommonItemList();
            }
            else if (m_tabState == ItemConstValue.TabState.BATTLE)
            {
                m_inventoryListPanel.SetBattleItemList();
            }
        }

        get
        {
            return m_tabState;
        }
    }

    private void Awake()
    {
        instance = this;
        
        SetActive(m_ObjCommonBadge, false);
        SetActive(m_ObjBattleBadge, false);

        AddOnClick(m_btnCommon, OnClick_commonTabButton);
        AddOnClick(m_btnBattle, OnClick_battleTabButton);
        AddOnClick(m_btnShop, OnClick_btnShop);
        AddOnClick(m_btnClose, OnCloseBtnClick);

        ShowCommonBadge();
        ShowBattleBadge();
    }

    private void Start()
    {
        ShowPopup();
    }

    void OnOpened()
    {
        audioManager.PlaySE(AudioManager.SE_SOUND.ui_inventory);

        // On the first open no tab has been chosen yet, so the common tab is loaded by default.
        if (tabState == ItemConstValue.TabState.NONE)
        {
            tabState = ItemConstValue.TabState.COMMON;
        }
    }

    public void ShowGoShopBtn(bool bShow)
    {
        SetActive(m_btnShop, bShow);
    }

    void OnClick_commonTabButton(GameObject go)
    {
        // The handler acts only when the tab button reports itself selected after the click.
        if (m_btnCommon.isSelected != true)
        {
            return;
        }

        tabState = ItemConstValue.TabState.COMMON;
    }

    void OnClick_battleTabButton(GameObject go)
    {
        if (m_btnBattle.isSelected != true)
        {
            return;
        }

        tabState = ItemConstValue.TabState.BATTLE;
    }

    public void UpdateItemList()
    {
        // Every state other than COMMON, NONE included, reloads the battle list.
        if (m_tabState == ItemConstValue.TabState.COMMON)
        {
            m_inventoryListPanel.SetCommonItemList();
        }
        else
        {
            m_inventoryListPanel.SetBattleItemList();
        }
    }

    void OnClick_btnShop(GameObject go)
    {
        ShopMainPopup shopMainPopup = ShopMainPopup.Show(ShopCategory.Normal);
        if (shopMainPopup)
        {
            // Removing before adding keeps a single subscription, so reopening the shop does not
            // make the inventory reopen twice when the shop is destroyed.
            LifeCycleEventListener.Get(shopMainPopup.gameObject).onDestroy -= popupManager.ShowInventory;
            LifeCycleEventListener.Get(shopMainPopup.gameObject).onDestroy += popupManager.ShowInventory;

            // Unhooks ShowShop so that destroying this popup to open the shop does not also
            // trigger it.
            LifeCycleEventListener.Get(this.gameObject).onDestroy -= popupManager.ShowShop;
            popupManager.DestroyPopup(this.gameObject);
        }
    }

    void OnCloseBtnClick(GameObject go)
    {
        popupManager.DestroyPopup(this.gameObject);
    }

    public void ShowCommonBadge()
    {
        List<int> newItemList = ItemShopUtil.GetNewItemList();
        bool find = false;
        foreach (int iisn in newItemList)
        {
            var itemtype = infoManager.infoItemMap[iisn].itemtype;

            // The common tab counts both Normal and Material items.
            if (itemtype == ItemType.Normal || itemtype == ItemType.Material)
            {
                find = true;
                break;
            }
        }

        SetActive(m_ObjCommonBadge, find);
    }

    public void ShowBattleBadge()
    {
        List<int> newItemList = ItemShopUtil.GetNewItemList();
        bool find = false;
        foreach (int iisn in newItemList)
        {
            var itemtype = infoManager.infoItemMap[iisn].itemtype;

            if(itemtype == ItemType.Battle)
            {
                find = true;
                break;
            }
        }

        SetActive(m_ObjBattleBadge, find);
    }

    /// <summary>
    /// Locks the popup to the battle tab and disables the common tab.
    /// </summary>
    public void SetInsertItemMode(GameObject parent)
    {
        m_btnCommon.isEnabled = false;
        m_btnCommon.isSelected = false;
        m_btnBattle.isSelected = true;

        // The panel gets the parent before tabState triggers SetBattleItemList. If the tab was
        // already BATTLE, the setter does not reload the list.
        m_inventoryListPanel.SetInsertItemMode(parent);
        tabState = ItemConstValue.TabState.BATTLE;
    }

    /// <summary>
    /// when destroyed obj. clean new item status as real equipment.
    /// </summary>
    void OnDestroy()
    {
        // The new-item list is cleared before MainUI checks it, so the main indicator reflects the
        // cleared state.
        instance = null;
        ItemShopUtil.ClearNewItemList();

        MainUI mainUI = uiManager.uiPanel.GetComponentInChildren<MainUI>();
        if(mainUI)
        {
            mainUI.CheckNewInvenItem();
        }
    }
}
