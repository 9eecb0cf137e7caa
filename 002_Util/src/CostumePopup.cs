/*
 * A costume popup that shows the player's gold, cash and medal counts and fills a grid with one
 * CostumeItem per hero slot. Awake snapshots the three resource values into fields and labels.
 * SetAssetss later animates each label from that snapshot to the current value, then stores the
 * new values as the next starting point. ShowUI builds the items and keeps them in
 * m_costumeItemList, and RefreshList and ToggleInfo forward their calls to that list.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

public class CostumePopup : PopupObject
{
    #region static
    #endregion

    #region const
    #endregion

    #region enum
    #endregion

    #region delegate
    #endregion

    #region inspector public
    #endregion

    #region inspector private
    // Resource
    // Gold
    [SerializeField] private UILabel m_goldLabel;
    // Elune Cash
    [SerializeField] private UILabel m_cashLabel;
    // Elune Medal
    [SerializeField] private UILabel m_medalLabel;
    // Help Btn
    [SerializeField] private GameObject m_helpBtn;
    // Close Btn
    [SerializeField] private GameObject m_closeBtn;
    // Costume Grid
    [SerializeField] private UIGrid m_costumeGrid;
    #endregion

    #region public variables
    #endregion

    #region private variables
    // Costume Item List
    private List<CostumeItem> m_costumeItemList = new List<CostumeItem>();

    // Resources
    private int m_gold;
    private int m_cash;
    private int m_medal;
    #endregion

    #region protected - Override & Unity API 
    void Awake()
    {
        BaseBehaviour.AddOnClick(m_helpBtn, OnClickHelp);
        BaseBehaviour.AddOnClick(m_closeBtn, OnClickClose);

        InitAssets();
        ShowPopup();
    }

    void OnOpened()
    {
        tutorialManager.TutorialEndPause(TutorialManager.State.Step3);
    }
    #endregion

    #region public - 추가 & override
    #endregion

    #region public - Event Handler
    // Onclick Help
    public void OnClickHelp(GameObject go)
    {
        var popup = popupManager.Show(PopupManager.Popup.Help_Help);

        popup.GetComponent<HelpPopup>().ShowHelp(HelpPopup.HelpContent.Costume, m_helpBtn, new int[] { 0, 1 });
    }

    // OnClick Close
    void OnClickClose(GameObject go)
    {
        popupManager.DestroyPopup(gameObject);
    }
    #endregion

    #region protected - 추상화
    #endregion

    #region private - 초기화
    // Init Assets
    void InitAssets()
    {
        // Init local variable
        m_gold = dataManager.myUser.gold;
        m_cash = dataManager.myUser.cash;
        m_medal = Util.ItemShopUtil.GetEluneMedalCount();

        // Init Text labels
        m_goldLabel.text = Util.Formatter.Currency(m_gold);
        m_cashLabel.text = Util.Formatter.Currency(m_cash);
        m_medalLabel.text = Util.Formatter.Currency(m_medal);
    }
    #endregion

    #region private - 외형적인 변화
    // Set assets with effect
    public void SetAssetss()
    {
        // Get current assets
        var gold = dataManager.myUser.gold;
        var cash = dataManager.myUser.cash;
        var medal = Util.ItemShopUtil.GetEluneMedalCount();

        // Increase numbers of text label
        NumberIncreaseCtrl.GO(m_goldLabel, m_gold, gold, 0.4f);
        NumberIncreaseCtrl.GO(m_cashLabel, m_cash, cash, 0.4f);
        NumberIncreaseCtrl.GO(m_medalLabel, m_medal, medal, 0.4f);

        // Update current assets
        m_gold = gold;
        m_cash = cash;
        m_medal = medal;
    }
    #endregion

    #region public - ETC
    // Show UI
    public void ShowUI(int ihgsn)
    {
        // Items are created in ascending slot_num order. Each call appends to the grid and the
        // list without removing earlier items.
        foreach (Info.InfoHero2 info in infoManager.infoHeroMap2[ihgsn].Values.OrderBy(hero => hero.slot_num))
        {
            CostumeItem costumeItem = PrefabManager.LoadPrefab(m_costumeGrid.gameObject, PrefabManager.Prefab.Costume_CostumeItem).GetComponent<CostumeItem>();
            costumeItem.ShowUI(info, gameObject);
            // D2 pads the slot to two digits, so slot 7 becomes 07.CostumeItem and name order
            // matches slot order up to slot 99.
            costumeItem.gameObject.name = info.slot_num.ToString("D2") + ".CostumeItem";
            m_costumeItemList.Add(costumeItem);
        }
    }

    // Refresh List
    public void RefreshList()
    {
        // Only items created by ShowUI are refreshed; before ShowUI runs, the list is empty and
        // this does nothing.
        foreach (CostumeItem item in m_costumeItemList)
        {
            item.Refresh();
        }
    }

    public void ToggleInfo(bool toggle)
    {
        foreach (CostumeItem item in m_costumeItemList)
        {
            item.SetInfoPanel(toggle);
        }
    }
    #endregion
}
