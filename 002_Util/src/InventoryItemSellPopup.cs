using System;
using UnityEngine;

/// <summary>
/// Sell-quantity popup: the player steps a count between 1 and the owned stack and sees resell gold
/// times count. Selection state is static, so only one instance is meaningful at a time.
/// </summary>
public class InventoryItemSellPopup : CommonYesNoPopup
{
    public UILabel        m_CountLabel     = null;
    public UILabel        m_GoldLabel      = null;
    public UIButton       m_PlusButton     = null;
    public UIButton       m_MinusButton    = null;
    public UIButton       m_AllButton      = null;
    /// <summary>
    /// Static and public, so the chosen count outlives the popup and can be read by the onYes
    /// callback after it closes.
    /// </summary>
    public static int     m_iCount         = 0;
    private static int    m_iSelectItemSN  = 0;
    private static bool   m_bSelectItemUse = false;
    [SerializeField]
    private GameObject m_itemThumbPosition = null;
    public UILabel   itemName            = null; 

    public static void Show(string title, string text, System.Action onYes, System.Action onNo, int selectItem, bool use)
    {
        GameObject go = popupManager.Show(PopupManager.Popup.Inventory_InvenSell);
        go.GetComponent<InventoryItemSellPopup>().Setup(title, text, null, null, onYes, onNo, false);

        // Set after Setup but before SetupItem, which reads m_iSelectItemSN; Start runs later
        // still, so InitUI also sees these values.
        m_iSelectItemSN  = selectItem;
        m_bSelectItemUse = use;

        go.GetComponent<InventoryItemSellPopup>().SetupItem();
    }

    void Start()
    {
        InitUI();
        Refresh();
    }

    private void SetupItem()
    {
        ItemThumbnail itemThumbnail = PrefabManager.LoadPrefab(m_itemThumbPosition, PrefabManager.Prefab.Common_ItemThumbnail).GetComponent<ItemThumbnail>();
        // Scaled after InitUI so the thumbnail shows slightly larger than list thumbnails.
        itemThumbnail.InitUI(this.gameObject, itemThumbnail.LongClickThumbnail, false, true);
        itemThumbnail.transform.localScale = Vector3.one * 1.1f;
        itemThumbnail.SetData(infoManager.infoItemMap[m_iSelectItemSN], 0);

        itemName.text = infoManager.infoItemMap[m_iSelectItemSN].title;
    }

    private void InitUI()
    {
        GetChild<UILabel>("Label_Title", out m_titleLabel);
        GetChild<UILabel>("Label_sub", out m_textLabel);
        GetChild("Btn_Sell", out m_yesButton);
        GetChild("Btn_Cancel", out m_noButton);

        AddOnClick(m_yesButton,  OnClick_yesButton);
        AddOnClick(m_noButton,   OnClick_noButton);

        AddOnClick(m_PlusButton, OnPlusBtnClick);
        AddOnClick(m_MinusButton, OnMinusBtnClick);
        AddOnClick(m_AllButton, OnAllBtnClick);

        // Both branches start at 1, so the count never begins at zero and the first gold shown is
        // one unit's resell price.
        if (m_bSelectItemUse == true)
            m_iCount = 1;
        else
            m_iCount = 1;

        m_CountLabel.text = m_iCount.ToString();
        // Matches count 1, so no multiplication is needed here; "N0" adds group separators, e.g.
        // 12500 shows as "12,500".
        m_GoldLabel.text  = infoManager.infoItemMap[m_iSelectItemSN].resell_gold.ToString("N0");
    }

    void OnPlusBtnClick(GameObject go)
    {       
        // An item in use is capped at a count of 1; Plus and All keep resetting it rather than
        // growing it.
        if (m_bSelectItemUse == true)
        {
            m_iCount          = 1;
            m_CountLabel.text = m_iCount.ToString();
            m_GoldLabel.text  = (infoManager.infoItemMap[m_iSelectItemSN].resell_gold * m_iCount).ToString("N0");
        }
        else 
        {
            // Stops at the owned stack size, e.g. with cnt 5 the count climbs 1..5 and further
            // clicks do nothing.
            if (dataManager.itemMap[dataManager.SearchKeyInventoryItem(m_iSelectItemSN)].cnt > m_iCount)
            {
                m_iCount++;
                m_CountLabel.text = m_iCount.ToString();
                m_GoldLabel.text  = (infoManager.infoItemMap[m_iSelectItemSN].resell_gold * m_iCount).ToString("N0");
            }
        }
    }

    void OnMinusBtnClick(GameObject go)
    {
        // Keeps the floor at 1 so a sale is never for zero items.
        if (m_iCount > 1)
        {
            m_iCount--;
            m_CountLabel.text = m_iCount.ToString();
            m_GoldLabel.text  = (infoManager.infoItemMap[m_iSelectItemSN].resell_gold * m_iCount).ToString("N0");
        }
    }

    void OnAllBtnClick(GameObject go)
    {
        if (m_bSelectItemUse == true)
            m_iCount = 1;
        else
            m_iCount = dataManager.itemMap[dataManager.SearchKeyInventoryItem(m_iSelectItemSN)].cnt;

        m_CountLabel.text = m_iCount.ToString();
        m_GoldLabel.text  = (infoManager.infoItemMap[m_iSelectItemSN].resell_gold * m_iCount).ToString("N0");
    }

    void Update()
    {

    }
}
