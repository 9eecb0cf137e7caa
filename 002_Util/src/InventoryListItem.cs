/*
 * Shows one inventory row: the item's name, description, thumbnail, a "new" marker and a
 * remaining-quantity or remaining-time label. The list fills the row through one of the SetItem
 * overloads, which caches the item serial, list index, remain value and in-use flag. OnTimer and
 * the click handlers later read those cached values, so SetItem must run before the first click
 * reaches OnClickItemThumb. Names, descriptions, use type, duration and tradability all come from
 * infoManager.infoItemMap, looked up by the item serial.
 */
using System;
using UnityEngine;

public class InventoryListItem : BaseBehaviour
{
    public delegate void OnClickItem(int itemSN, bool bUse);

    private int                               m_iItemSN                = -1;
    [SerializeField]
    private UILabel                           m_NameLabel              = null;
    [SerializeField]
    private UILabel                           m_DescriptionLabel       = null;
    [SerializeField]
    private UILabel                           m_RemainLabel            = null;
    [SerializeField]
    private GameObject                        m_itemThumbnailPosition  = null;
    [SerializeField]
    private UISprite                          m_NewImg                 = null;
    [SerializeField]
    private GameObject                        cover                    = null;
    [SerializeField]
    private float                             m_PopupPressTime         = 0f;
    private int                               m_iListIndex             = -1;
    private int                               m_iRemain                = 0;
    private bool                              m_bUse                   = false;
    private InventoryListItem.OnClickItem     m_OnClickItem            = null;
    private Util.ItemShopUtil.OnShowItemDescPopup m_ShowItemDescPopup  = null;
    private bool                              m_bLabelColorSaved       = false;
    private Color                             m_NameLabelColor;
    private Color                             m_DescriptionLabelColor;

    void Start()
    {
        // Clicks on the row itself and clicks on the thumbnail both go to OnClickItemThumb.
        AddOnClick(gameObject, OnClickItemThumb);

        // OnTimer is registered here with a 1.0 second argument. It recomputes the remaining time
        // only for rows flagged in use.
        SetTimer(1.0f, true, OnTimer);
    }

    /// <summary>
    /// Rebuilds the label from the time left until the server time derived from m_iRemain. Zero
    /// components are skipped: 1 day, 0 hours and 5 minutes gives only the day and minute parts.
    /// Once the finish time has passed, every component is at most zero and the label is left
    /// empty.
    /// </summary>
    void OnTimer()
    {
        if (m_bUse == false)
            return;

        DateTime remainFinishTime = Util.TimeUtil.GetServerDateTime(m_iRemain);
        m_RemainLabel.text  = string.Empty;

        TimeSpan time       = remainFinishTime - Util.TimeUtil.GetServerNowDateTime();
        if (time.Days > 0)
            m_RemainLabel.text += FormatScript("COMMON_DAY", time.Days.ToString());

        if (time.Hours > 0)
            m_RemainLabel.text += FormatScript("COMMON_HOUR", time.Hours.ToString());

        if (time.Minutes > 0)
            m_RemainLabel.text += FormatScript("COMMON_MINUTE", time.Minutes.ToString());

        if (time.Seconds > 0)
            m_RemainLabel.text += FormatScript("COMMON_SECOND", time.Seconds.ToString());
    }

    /// <summary>
    /// The trade-screen overload. It grays out items that cannot be traded, then delegates to the
    /// common SetItem and sets the "new" marker.
    /// </summary>
    public void SetItem(int index, Data.Item itemData, int remain, bool inUse, bool calledFromTrade, bool isNew, OnClickItem clickItem, Util.ItemShopUtil.OnShowItemDescPopup showItemDescPopup)
    {
        if (calledFromTrade == true)
        {
            // The original label colors are captured once, before any graying, so later calls can
            // restore them even after the row has been grayed.
            if (m_bLabelColorSaved == false)
            {
                m_NameLabelColor        = m_NameLabel.color;
                m_DescriptionLabelColor = m_DescriptionLabel.color;
                m_bLabelColorSaved      = true;
            }

            // A row is disabled when the item is in use or its info entry has is_trade false. The
            // cover object is shown over it in that case.
            if (inUse == true || infoManager.infoItemMap[itemData.iisn].is_trade == false)
            {
                cover.SetActive(true);

                m_NameLabel.color        = Color.gray;
                m_DescriptionLabel.color = Color.gray;
                m_RemainLabel.color      = Color.gray;
            }
            else
            {
                cover.SetActive(false);

                m_NameLabel.color        = m_NameLabelColor;
                m_DescriptionLabel.color = m_DescriptionLabelColor;
            }
        }

        SetItem(index, itemData, remain, inUse, clickItem, showItemDescPopup);
        m_NewImg.gameObject.SetActive(isNew);
    }

    /// <summary>
    /// Caches the row state, fills the labels and thumbnail, and stores the callbacks used by
    /// OnClickItemThumb.
    /// </summary>
    public void SetItem(int index, Data.Item itemData, int remain, bool use, OnClickItem clickItem, Util.ItemShopUtil.OnShowItemDescPopup showItemDescPopup)
    {
        m_iListIndex              = index;
        m_iItemSN                 = itemData.iisn;
        m_iRemain                 = remain;
        m_NameLabel.text          = infoManager.infoItemMap[itemData.iisn].title;
        m_DescriptionLabel.text   = infoManager.infoItemMap[itemData.iisn].description1;

        m_bUse                    = use;

        // The thumbnail prefab is created only once under m_itemThumbnailPosition. When a row is
        // refilled, the existing thumbnail is found and reused.
        ItemThumbnail itemThumbnail = m_itemThumbnailPosition.GetComponentInChildren<ItemThumbnail>();
        if(itemThumbnail == null)    
        {
            itemThumbnail = PrefabManager.LoadPrefab(m_itemThumbnailPosition, PrefabManager.Prefab.Common_ItemThumbnail).GetComponent<ItemThumbnail>();
            itemThumbnail.InitUI(this.gameObject, OnClickItemThumb, false, true);
        }
        
        itemThumbnail.SetData(infoManager.infoItemMap[m_iItemSN], 1);

        SetRemainLabel(remain, use);

        m_OnClickItem             = clickItem;
        m_ShowItemDescPopup       = showItemDescPopup;

        // Setting the radio root to the parent groups all sibling rows, so checking one row
        // unchecks the others.
        gameObject.GetComponent<UICheckbox>().radioButtonRoot = transform.parent;;
        // Example: index 3, name "Potion", serial 1001 gives "03.Potion-1001", so the objects sort
        // by list index.
        gameObject.name           = m_iListIndex.ToString("D2") + "." + m_NameLabel.text + "-" + m_iItemSN;
    }

    /// <summary>
    /// Period items show time while in use and their total duration otherwise. All other items show
    /// remain as a count.
    /// </summary>
    private void SetRemainLabel(int remain, bool use)
    {
        if (infoManager.infoItemMap[m_iItemSN].usetype == Enum.ItemUseType.Period)
        {
            DateTime remainFinishTime = Util.TimeUtil.GetServerDateTime(remain);
            m_RemainLabel.text        = string.Empty;

            TimeSpan time             = remainFinishTime - Util.TimeUtil.GetServerNowDateTime();
            if (use == true)
            {
                if (time.Days > 0)
                    m_RemainLabel.text += FormatScript("COMMON_DAY", time.Days.ToString());

                if (time.Hours > 0)
                    m_RemainLabel.text += FormatScript("COMMON_HOUR", time.Hours.ToString());

                if (time.Minutes > 0)
                    m_RemainLabel.text += FormatScript("COMMON_MINUTE", time.Minutes.ToString());

                // The remain suffix is appended only when the seconds component is above zero.
                if (time.Seconds > 0)
                    m_RemainLabel.text += FormatScript("COMMON_SECOND", time.Seconds.ToString()) + " " + GetScript("COMMON_REMAIN_POST");

                // Unity colors take 0..1 floats, so each byte value is divided by 255.
                m_RemainLabel.color    = new Color(255/(float)255, 80/(float)255, 61/(float)255); 
            }
            else
            {
                // Converts the info duration to days plus leftover hours. For example, usehours 50
                // gives days 2 and hours 2.
                int days  = infoManager.infoItemMap[m_iItemSN].usehours / 24;
                int hours = infoManager.infoItemMap[m_iItemSN].usehours - (days*24);

                if (days > 0)
                    m_RemainLabel.text += FormatScript("COMMON_DAY", days.ToString());

                if (hours > 0)
                    m_RemainLabel.text += FormatScript("COMMON_HOUR", hours.ToString());

                m_RemainLabel.text += GetScript("COMMON_REMAIN_POST");
                m_RemainLabel.color     = new Color(255/(float)255, 156/(float)255, 0/(float)255);
            }
        }
        else
        {
            m_RemainLabel.text      = FormatScript("COMMON_UNIT_COUNT", remain.ToString());
            m_RemainLabel.color     = new Color(154/(float)255, 232/(float)255, 46/(float)255);
        }
    }

    /// <summary>
    /// The row is checked before the callback runs, so the selection is already visible.
    /// m_OnClickItem is set only by SetItem.
    /// </summary>
    public void OnClickItemThumb(GameObject go)
    {
        if (gameObject.GetComponent<UICheckbox>().isChecked == false)
            gameObject.GetComponent<UICheckbox>().isChecked = true;      	
            
        m_OnClickItem(m_iItemSN, m_bUse);
        return;
    }

    public int GetItemSN()
    {
        return m_iItemSN;
    }

    public string GetItemName()
    {
        return m_NameLabel.text;
    }

    public string GetItemRemain()
    {
        return m_RemainLabel.text;
    }

    public string GetItemDescription()
    {
        return m_DescriptionLabel.text;
    }

    public bool GetUsing()
    {
        return m_bUse;
    }
}
