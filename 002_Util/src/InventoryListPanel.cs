/*
 * Builds the inventory list panel. It reads the player's items from dataManager, looks each one up
 * in infoManager, and keeps a flat m_itemInfoList that both tabs share. SetInventory then sorts
 * that list, moves in-use period items to the front, and creates one grid row for each item on the
 * current tab (Normal or Battle). Sell and use requests go to the server through
 * dataManager.Request. A successful answer updates the local item data and rebuilds the whole list
 * through OnInventoryUpdate. In insert mode the Use button instead hands the selected item to a
 * parent object and closes the popup.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Enum;
using Info;
using Msg.ItemShop;
using UnityEngine;
using Util;

public class InventoryListPanel : BaseBehaviour
{
    /// <summary>
    /// The count label shows "count/MaxItemCount", and the label twinkles only when the count is
    /// above this value; 30/30 does not twinkle, 31/30 does.
    /// </summary>
    public const int MaxItemCount = 30;

    /// <summary>
    /// One entry of m_itemInfoList. For a counted item, Remain holds its cnt. For a live period
    /// item, Remain holds its due_time and Use is true.
    /// </summary>
    public struct InventoryItemInfo
    {
        public Data.Item itemData;
        public int Remain;
        public bool Use;
        public bool IsNew;

        public InventoryItemInfo(Data.Item data, int remain, bool use, bool isNew)
        {
            this.itemData = data;
            this.Remain = remain;
            this.Use = use;
            this.IsNew = isNew;
        }
    }

    [SerializeField] UIImageButton m_BtnSell;
    [SerializeField] UIImageButton m_BtnUse;
    [SerializeField] UIPopupList m_SortPopupList;
    [SerializeField] UILabel m_ItemCountLabel;
    [SerializeField] UILabel m_NoneItemLabel;
    [SerializeField] GameObject m_ItemListLoot;
    [SerializeField] GameObject m_ItemListPrefab;
    [SerializeField] GameObject m_ItemCount;

    // Item List.
    private UIGrid m_itemGrid;
    private UIDraggablePanel m_itemGridPanel;
    private List<GameObject> m_lItemList = new List<GameObject>();
    /// <summary>
    /// Number of items counted by AddItem for the count label. This includes items on both tabs,
    /// not only the rows shown.
    /// </summary>
    private List<int> m_lNewList = new List<int>();

    // Select Item.
    private int m_selected_iisn = 0;
    private int m_iItemCount = 0;
    private bool m_bSelectItemUse = false;
    /// <summary>
    /// Set only by SetInsertItemMode. It changes the Use button into "hand the selection to
    /// m_parentObj and close" and lets the Use button work on the Battle tab.
    /// </summary>
    private bool m_bInsertItemMode = false;

    // Insert Item.
    private GameObject m_parentObj = null;
    public GameObject m_BtnSelect;

    // Tap on Insert Item.
    private ItemType m_itemType = ItemType.Normal;

    // reference when call items.
    private List<InventoryItemInfo> m_itemInfoList = new List<InventoryItemInfo>();

    /// <summary>
    /// This is read in Awake to choose between the Sell/Use buttons and the Select button, so it
    /// must already be set when the component wakes. Setting it later does not swap the buttons.
    /// </summary>
    public bool calledFromTrade;
    /// <summary>
    /// Once the list is built, SetItemInfoList(false) returns at once. Only a forced rebuild (from
    /// Awake or after a server answer) reads the item data again.
    /// </summary>
    private bool m_itemInfoListInited = false;
    private InventoryPopup m_inventoryPopup;

    private void Awake()
    {
        m_inventoryPopup = NGUITools.FindInParents<InventoryPopup>(this.gameObject);

        SetPanelElement();

        AddOnClick(m_BtnSell, OnSellBtnClick);
        AddOnClick(m_BtnUse, OnUseBtnClick);

        m_SortPopupList.onSelectionChange = OnSortPopupListChange;
        m_BtnSell.isEnabled = false;
        m_BtnUse.isEnabled = false;

        if (calledFromTrade)
        {
            m_BtnUse.gameObject.SetActive(false);
            m_BtnSell.gameObject.SetActive(false);
            AddOnClick(m_BtnSelect, OnSelectBtnClick);
            m_BtnSelect.SetActive(true);
            // Select stays disabled until OnClickListItem picks a row.
            m_BtnSelect.GetComponent<UIImageButton>().isEnabled = false;
        }
        else
        {
            m_BtnSelect.SetActive(false);
        }

        this.SetItemInfoList(true);
    }

    /// <summary>
    /// Rebuilds m_itemInfoList and the count from dataManager.itemMap. A period item is added only
    /// while UsingItem reports time left, whatever its stock. Any other item needs cnt &gt; 0 and a
    /// Normal, Material or Battle type. Rows and m_iItemCount are reset first, so each rebuild
    /// starts from zero.
    /// </summary>
    void SetItemInfoList(bool forceUpdate)
    {
        if (m_itemInfoListInited && !forceUpdate)
        {
            return;
        }

        m_itemInfoList.Clear();
        ClearItemList();
        m_iItemCount = 0;

        foreach (Data.Item pair in dataManager.itemMap.Values)
        {
            Info.InfoItem tempInfoItem = infoManager.infoItemMap[pair.iisn];
            if (!tempInfoItem)
            {
                continue;
            }

            if (tempInfoItem.usetype == ItemUseType.Period)
            {
                SetPeriodItem(pair);
            }
            else if (pair.cnt > 0)
            {
                if (tempInfoItem.itemtype == ItemType.Normal || tempInfoItem.itemtype == ItemType.Material)
                {
                    AddItem(pair, pair.cnt, false, false);
                }
                else if (tempInfoItem.itemtype == ItemType.Battle)
                {
                    AddItem(pair, pair.cnt, false, false);
                }
            }
        }

        // Example: 32 counted items give "32/30", and the twinkle is turned on because 32 > 30.
        m_ItemCountLabel.text = string.Format("{0}/{1}", m_iItemCount, MaxItemCount);
        var spriteTwinkleLabel = UITwinkle.Get(m_ItemCountLabel);
        if (spriteTwinkleLabel != null)
        {
            spriteTwinkleLabel.enabled = m_iItemCount > MaxItemCount;
        }

        m_itemInfoListInited = true;
    }

    /// <summary>
    /// Finds the grid and draggable panel under m_ItemListLoot once, including inactive children,
    /// and keeps the first match of each.
    /// </summary>
    void SetPanelElement()
    {
        if (m_itemGrid == null)
        {
            m_itemGrid = m_ItemListLoot.GetComponentsInChildren<UIGrid>(true).FirstOrDefault();
        }

        if (m_itemGridPanel == null)
        {
            m_itemGridPanel = m_ItemListLoot.GetComponentsInChildren<UIDraggablePanel>(true).FirstOrDefault();
        }
    }

    /// <summary>
    /// Switches to the Normal tab, clears any selection and redraws. SetBattleItemList does the
    /// same for the Battle tab.
    /// </summary>
    public void SetCommonItemList()
    {
        m_itemType = ItemType.Normal;

        InitItemSelect();
        SetInventory();
    }

    public void SetBattleItemList()
    {
        m_itemType = ItemType.Battle;

        InitItemSelect();
        SetInventory();
    }

    void SetPeriodItem(Data.Item invenItem)
    {
        if (UsingItem(invenItem.due_time) == true)
        {
            AddItem(invenItem, invenItem.due_time, true, false);
        }
    }

    /// <summary>
    /// Appends the entry. It adds to m_iItemCount only for Normal, Battle or Material items that
    /// still have stock, or that have zero stock but a due_time not yet passed.
    /// </summary>
    void AddItem(Data.Item invenItem, int remain, bool use, bool isNew)
    {
        InventoryItemInfo item = new InventoryItemInfo(invenItem, remain, use, isNew);

        m_itemInfoList.Add(item);

        // Check item count.
        Info.InfoItem infoItem = infoManager.infoItemMap[invenItem.iisn];
        if (infoItem.itemtype == ItemType.Normal || infoItem.itemtype == ItemType.Battle || infoItem.itemtype == ItemType.Material)
        {
            if (invenItem.cnt > 0 || 
                   (invenItem.cnt == 0 && invenItem.due_time >= Util.TimeUtil.now))
            {
                m_iItemCount++;
            }
        }
    }

    void OnSellBtnClick(GameObject go)
    {
        InfoItem ii = infoManager.infoItemMap[m_selected_iisn];
        if (!ii)
        {
            return;
        }

        // Builds the confirmation text as "[title] " followed by the localized prefix. The popup
        // calls OnRequestSell on confirm.
        string text = string.Format("[{0}] {1}", ii.title, GetScript("INVEN_ITEM_SELL_PRE"));
        string textPost = GetScript("INVEN_ITEM_SELL_POST");
        InventoryItemSellPopup.Show(text, textPost, OnRequestSell, null, m_selected_iisn, m_bSelectItemUse);
    }

    void OnRequestSell()
    {
        InfoItem ii = infoManager.infoItemMap[m_selected_iisn];
        if (!ii)
        {
            return;
        }

        // The amount sent is capped at what is owned. Example: owning 5 with 8 chosen in the popup
        // sends 5.
        int itemCount = Util.ItemShopUtil.GetItemCount(ii.iisn);
        int count = Mathf.Min(itemCount, InventoryItemSellPopup.m_iCount);
        ReqSellItem param = new ReqSellItem(m_selected_iisn, count);
        dataManager.Request(param, OnItemSellAns);
    }

    void OnItemSellAns(string serverFile, ReqSellItem requestData, string answerData, string error)
    {
        // A msgCode above zero means success. The local count and gold are then overwritten with
        // the server's values rather than worked out here.
        AnsSellItem ansSellItem = AnsSellItem.Parse(answerData);
        if (ansSellItem.msgCode > 0)
        {
            Data.Item invenItem = dataManager.itemMap[requestData.iisn];
            if (invenItem != null)
            {
                invenItem.cnt = ansSellItem.c_cnt;
            }

            // A forced rebuild, followed by redrawing the current tab. This also clears the
            // selection, so Sell and Use go back to disabled.
            OnInventoryUpdate(true);

            dataManager.myUser.gold = ansSellItem.c_gold;
            uiManager.headerUI.Refresh();
        }
        else
        {
            CommonOkPopup.Show(GetScript("COMMON_ERROR"), ansSellItem.msgStr);
        }
    }

    void OpenGuildManagement(GuildUI guildUI, GuildMainUI guildMainUI)
    {
        CommonOkPopup.Show("under construction\nremind to jordan");
    }

    void OnUseBtnClick(GameObject go)
    {
        // In insert mode no server request is made; the selected iisn is only passed on to the
        // parent.
        if (m_bInsertItemMode == true)
        {
            Info.InfoItem ii = infoManager.infoItemMap[m_selected_iisn];
            if (ii)
            {
                // parentObject message coding. must know this object.
                if (m_parentObj)
                {
                    m_parentObj.SendMessage("OnSelectItem", m_selected_iisn, SendMessageOptions.DontRequireReceiver);
                }

                InventoryPopup inventoryPopup = NGUITools.FindInParents<InventoryPopup>(this.gameObject);
                if (inventoryPopup)
                {
                    // Removes ShowShop from the popup's destroy event so that the Close just below
                    // does not call it.
                    LifeCycleEventListener.Get(inventoryPopup.gameObject).onDestroy -= popupManager.ShowShop;
                }

                Close();
            }
            else
            {
                Debug.LogWarning(string.Format("Not exist InfoItem[{0}]", m_selected_iisn));
            }
        }
        else
        {
            // The inventory key is found through SearchKeyInventoryItem from the selected iisn,
            // and the item's link type picks the action. Most branches open another UI and close
            // this popup. The default branch asks for confirmation and then sends a use request.
            Data.Item invenItem = dataManager.itemMap[dataManager.SearchKeyInventoryItem(m_selected_iisn)];
            InfoItem ii = infoManager.infoItemMap[invenItem.iisn];

            switch (ii.link)
            {
            case ItemLinkType.GachaMain:
                uiManager.OpenUI(UIManager.State.GachaMain, UIManager.Effect.AnimateEach);
                Close();
                break;

            case ItemLinkType.GuildMain:
                // The guild screen counts as locked while the highest hero level is below the
                // open_lv of menu entry 40. The arena branch checks entry 10 the same way.
                if (Util.CharacterUtil.GetMaxHeroLevel() < infoManager.infoMenuMap[40].open_lv)
                {
                    CommonOkPopup.Show(GetScript("DAILYMISSION_LOCKED"));
                    break;
                }

                uiManager.OpenUI(UIManager.State.Guild, UIManager.Effect.AnimateEach);
                Close();
                break;

            case ItemLinkType.GuildManagement:
                // Only the guild master may use this item. Anyone else, or a player without a
                // guild, gets the failure popup.
                if (dataManager.myGuild && dataManager.myGuild.master_usn == dataManager.usn)
                {
                    uiManager.OpenUI(UIManager.State.Guild, UIManager.Effect.AnimateEach, (GameObject ui) =>
                    {
                        GuildUI guildUI = ui.GetComponent<GuildUI>();
                        if (guildUI)
                        {
                        }
                    });
                    Close();
                }
                else
                {
                    CommonOkPopup.Show(GetScript("USE_ITEM_FAIL_GUILD_MANAGEMENT"));
                }
                break;

            case ItemLinkType.GuildGuardian:
                // Succeeds only while the guild's guardian_evol_time is still in the future.
                if (dataManager.myGuild && dataManager.myGuild.guardian_evol_time > TimeUtil.now)
                {
                    uiManager.OpenUI(UIManager.State.Guild, UIManager.Effect.AnimateEach);
                    Close();
                }
                else
                {
                    CommonOkPopup.Show(GetScript("USE_ITEM_FAIL_GUILD_GUARDIAN"));
                }
                break;

            case ItemLinkType.ArenaMain:
                if (Util.CharacterUtil.GetMaxHeroLevel() < infoManager.infoMenuMap[10].open_lv)
                {
                    CommonOkPopup.Show(GetScript("DAILYMISSION_LOCKED"));
                    break;
                }
                
                // The static tab is set before OpenUI so that the PvP screen opens on the arena
                // battle tab.
                PvPMainUI.tab = PvPMainUI.Tab.ArenaBattle;
                uiManager.OpenUI(UIManager.State.PvPMain, UIManager.Effect.AnimateEach);
                Close();
                break;

            case ItemLinkType.ChargeStamina:
                // At full stamina only a notice is shown. In either case the inventory popup stays
                // open.
                if (UserUtil.GetCurrentStamina() >= dataManager.myUser.stamina_max)
                {
                    CommonOkPopup.Show(null, GetScript("STAMINA_CHARGE_MAX"));
                }
                else
                {
                    StaminaChargePopup.Show(null, GetScript("STAMINA_CHARGE_HEADER"));
                }
                break;

            default:
                string text = string.Format("[{0}] {1}", infoManager.infoItemMap[m_selected_iisn].title, GetScript("INVEN_ITEM_USE_PRE"));
                string textPost = GetScript("INVEN_ITEM_USE_POST");
                InventoryItemUsePopup.Show(text, textPost, OnRequestUse, null);
                break;
            }
        }
    }

    void OnRequestUse()
    {
        // Sends a use request only if the item still has an info entry. The answer arrives in
        // OnItemUseAns.
        if (infoManager.infoItemMap.ContainsKey(m_selected_iisn) == true)
        {
            ReqUseItem param = new ReqUseItem(m_selected_iisn);
            dataManager.Request(param, OnItemUseAns);
        }
    }

    void OnItemUseAns(string serverFile, ReqUseItem requestData, string answerData, string error)
    {
        AnsUseItem ansUseItem = new AnsUseItem();
        ansUseItem.Load(answerData);
        if (ansUseItem.msgCode > 0)
        {
            Data.Item invenItem = dataManager.itemMap[requestData.iisn];
            if (invenItem != null)
            {
                // On success the local count goes down by exactly one before the list is rebuilt.
                invenItem.cnt--;
            }

            OnInventoryUpdate(true);
        }
        else
        {
            CommonOkPopup.Show(GetScript("COMMON_ERROR"), ansUseItem.msgStr);
        }
    }

    /// <summary>
    /// Forces a fresh read of the item data, then redraws whichever tab is active. The redraw's own
    /// SetItemInfoList(false) call returns early because the list was just built.
    /// </summary>
    void OnInventoryUpdate(bool bresult)
    {
        SetItemInfoList(true);
        switch (m_itemType)
        {
        case ItemType.Normal:
            SetCommonItemList();
            break;

        case ItemType.Battle:
            SetBattleItemList();
            break;
        }
    }

    void OnSortPopupListChange(string index)
    {
        SetInventory();
    }

    /// <summary>
    /// Redraws the grid for m_itemType. Expired period items and permanent items with cnt &lt;= 0
    /// are skipped, so a row exists only for something usable. gridIndex counts only the rows
    /// created, and that count decides whether the "no items" label shows.
    /// </summary>
    void SetInventory()
    {
        SetItemInfoList(false);
        ClearItemList();
        SetPanelElement();

        SortItemList();
        MoveUsingItem();

        int gridIndex = 0;
        for (int i = 0, imax = m_itemInfoList.Count; i < imax; i++)
        {
            ItemType itemType = GetItemType(i);
            if (itemType != m_itemType)
            {
                continue;
            }

            InventoryItemInfo item = m_itemInfoList[i];
            if (!item.itemData)
            {
                continue;
            }

            Data.Item storageItem = item.itemData;
            if (!storageItem)
            {
                continue;
            }

            InfoItem ii = infoManager.infoItemMap[storageItem.iisn];
            if (!ii)
            {
                continue;
            }

            if (ii.usetype == ItemUseType.Period)
            {
                if (storageItem.due_time < Util.TimeUtil.now)
                {
                    continue;
                }
            }
            else if (ii.usetype == ItemUseType.Permanent)
            {
                if (storageItem.cnt <= 0)
                {
                    continue;
                }
            }

            GameObject itemObj = InstantiatePrefab(m_itemGrid.gameObject, m_ItemListPrefab);
            InventoryListItem itemScript = itemObj.GetComponent<InventoryListItem>();
            if (itemScript)
            {
                bool isNew = false;
                // The new badge comes from ItemShopUtil.GetNewItemList, not from the entry's IsNew
                // field.
                if (Util.ItemShopUtil.GetNewItemList().Contains(storageItem.iisn))
                {
                    isNew = true;
                }

                itemScript.SetItem(gridIndex, storageItem, item.Remain, item.Use, calledFromTrade, isNew, this.OnClickListItem, this.OnLongClickListItem);
            }

            m_lItemList.Add(itemObj);
            gridIndex += 1;
        }

        ShowNoItemLabel(gridIndex);
        // Repositioning the grid and resetting the scroll panel after filling it puts the rows in
        // place and scrolls back to the top.
        m_itemGrid.Reposition();
        m_itemGridPanel.ResetPosition();

        if (calledFromTrade)
        {
            m_BtnSelect.GetComponent<UIImageButton>().isEnabled = false;
        }
    }

    /// <summary>
    /// Sorts according to the popup's selection string: title descending, title ascending, or most
    /// recently updated first. Any other selection leaves the order as it is.
    /// </summary>
    void SortItemList()
    {
        if (m_SortPopupList.selection == "INVEN_SORT_DESC")
        {
            m_itemInfoList.Sort(SortByDESC);
        }
        else if (m_SortPopupList.selection == "INVEN_SORT_ASC")
        {
            m_itemInfoList.Sort(SortByASC);
        }
        else if (m_SortPopupList.selection == "INVEN_SORT_RECENT")
        {
            m_itemInfoList.Sort(SortByRecent);
        }
    }

    /// <summary>
    /// Moves every entry with Use set to the front, keeping their order. Example: [A, P1, B, P2]
    /// becomes [P1, P2, A, B]. Removing at i and inserting at count &lt;= i never moves an entry
    /// that has not been looked at yet past i, so no entry is skipped.
    /// </summary>
    void MoveUsingItem()
    {
        int count = 0;
        for (int i = 0; i < m_itemInfoList.Count; i++)
        {
            if (m_itemInfoList[i].Use == true)
            {
                InventoryItemInfo tempItem = m_itemInfoList[i];
                m_itemInfoList.Remove(m_itemInfoList[i]);
                m_itemInfoList.Insert(count, tempItem);
                count++;
            }
        }
    }

    /// <summary>
    /// Maps an entry to its tab. Material is shown under Normal, and any type not listed also falls
    /// back to Normal.
    /// </summary>
    ItemType GetItemType(int index)
    {
        switch (infoManager.infoItemMap[m_itemInfoList[index].itemData.iisn].itemtype)
        {
        case ItemType.Normal:
        case ItemType.Material:
            return ItemType.Normal;

        case ItemType.Battle:
            return ItemType.Battle;
        }

        return ItemType.Normal;
    }

    void ShowNoItemLabel(int count)
    {
        if (count > 0)
        { // Activate item.
            m_NoneItemLabel.gameObject.SetActive(false);
        }
        else
        {
            m_NoneItemLabel.gameObject.SetActive(true);
        }
    }

    void OnClickListItem(int selectItemSN, bool bUse)
    {
        m_selected_iisn = selectItemSN;
        m_bSelectItemUse = bUse;

        InfoItem ii = infoManager.infoItemMap[selectItemSN];
        if (ii != null && ii.usetype != ItemUseType.Period)
        {
            m_BtnSell.isEnabled = ii.resell_gold > 0;
            if (m_itemType == ItemType.Battle)
            {
                m_BtnUse.isEnabled = m_bInsertItemMode;
            }
            else if (m_itemType == ItemType.Normal)
            {
                m_BtnUse.isEnabled = (ii.link != ItemLinkType.None);
            }
            else
            {
                m_BtnUse.isEnabled = false;
            }

            if (calledFromTrade) { SetButtonEnabled(m_BtnSelect, true); }
        }
        else
        {
            m_BtnSell.isEnabled = false;
            m_BtnUse.isEnabled = false;
        }
    }

    void OnLongClickListItem(InfoItem ii)
    {
    }

    void InitItemSelect()
    {
        m_selected_iisn = 0;
        m_bSelectItemUse = false;
        m_BtnSell.isEnabled = false;
        m_BtnUse.isEnabled = false;

        if (calledFromTrade)
        {
            m_BtnSelect.GetComponent<UIImageButton>().isEnabled = false;
        }
    }
    
    /// <summary>
    /// Looks in a ';'-separated list for the first entry containing sn as text. It reads the number
    /// after '-' in that entry and returns count minus that number, or count itself if nothing
    /// matches.
    /// </summary>
    int CalculateNewItemCount(string storedCommonItem, int sn, int count)
    {
        string[] split = storedCommonItem.Split(';');
        string targetStoreString = string.Empty;
        foreach (string itemSet in split)
        {
            if (itemSet.Contains(sn.ToString()))
            {
                targetStoreString = itemSet;
                break;
            }
        }

        int storedCount = 0;
        if (targetStoreString.Length > 0)
        {
            split = targetStoreString.Split('-');
            int.TryParse(split[1], out storedCount);
        }

        return count - storedCount;
    }
    
    static public int SortByDESC(InventoryItemInfo a, InventoryItemInfo b)
    {
        // Arguments are swapped compared with SortByASC, which gives descending title order.
        return string.Compare(infoManager.infoItemMap[b.itemData.iisn].title, infoManager.infoItemMap[a.itemData.iisn].title);
    }

    static public int SortByASC(InventoryItemInfo a, InventoryItemInfo b)
    {
        return string.Compare(infoManager.infoItemMap[a.itemData.iisn].title, infoManager.infoItemMap[b.itemData.iisn].title);
    }

    static public int SortByRecent(InventoryItemInfo a, InventoryItemInfo b)
    {
        // Negating the comparison puts the largest update_time first.
        return -a.itemData.update_time.CompareTo(b.itemData.update_time);
    }

    /// <summary>
    /// True only when the due time is at least one whole second ahead of server time. A past time
    /// gives negative parts, and under one second left gives all zeros, so both return false.
    /// </summary>
    bool UsingItem(int period)
    {
        DateTime realTime = TimeUtil.GetServerDateTime(period);
        TimeSpan timeSpan = (realTime - TimeUtil.GetServerNowDateTime());
        if (timeSpan.Days > 0 || timeSpan.Hours > 0 || timeSpan.Minutes > 0 || timeSpan.Seconds > 0)
        {
            return true;
        }

        return false;
    }

    private void ClearItemList()
    {
        // Destroy only takes effect at the end of the frame. Detaching each row first keeps it out
        // of the grid when Reposition runs in the same frame.
        foreach (GameObject item in m_lItemList)
        {
            item.transform.parent = null;
            Destroy(item);
        }

        m_lItemList.Clear();
    }

    private void OnSelectBtnClick(GameObject go)
    {
        // Select closes the trade inventory by destroying this panel's parent object.
        Destroy(gameObject.transform.parent.gameObject);
    }

    /// <summary>
    /// Turns the panel into a picker for the given parent object. Sell and the count display are
    /// hidden. The Use button's label is changed two frames later through SetTimeoutFrame.
    /// </summary>
    public void SetInsertItemMode(GameObject parent)
    {
        m_bInsertItemMode = true;
        m_BtnUse.isEnabled = true;

        SetTimeoutFrame(2, () => {
            GetChild(m_BtnUse.gameObject, "Label_L").GetComponent<UILabel>().text = BaseBehaviour.GetScript("INVEN_EQUIP");
        });

        m_BtnSell.gameObject.SetActive(false);

        m_parentObj = parent;
        m_ItemCount.gameObject.SetActive(false);
    }

    /// <summary>
    /// Looks up the enclosing InventoryPopup again and asks popupManager to destroy it. If there is
    /// none, nothing happens.
    /// </summary>
    void Close()
    {
        InventoryPopup inventoryPopup = NGUITools.FindInParents<InventoryPopup>(this.gameObject);
        if (inventoryPopup)
        {
            popupManager.DestroyPopup(inventoryPopup.gameObject);
        }
    }
}
