/*
 * Runs a step-through help popup. ShowHelp loads the prefab named from the content value, such as
 * Help_BattleHelp, and shows the listed page indices in order, one per Next click or shortcut key.
 * After the last page, CloseHelp hides the panel, plays a close effect under effParent and
 * destroys the popup.
 */
using System;
using UnityEngine;


public class HelpPopup : PopupObject
{
    [SerializeField]
    private GameObject m_helpPanel;
    [SerializeField]
    private GameObject m_nextBtn;
    [SerializeField]
    private GameObject m_cover;

    private HelpContent m_currContent = HelpContent.None;
    private HelpPage m_helpObj;
    public enum HelpContent
    {
        None = 0,
        Battle,
        CardAwaken,
        CardEvolution,
        CardGrowth,
        CardRecipe,
        CardSlot,
        CardSlotList,
        CardStrengthen,
        Costume,
        Dungeon,
        DungeonSelect,
        Guild,
        Party,
        Pvp,
        FriendBattle
    }

    private int[] m_pages;
    private int m_index;
    private GameObject m_effParent;

    private void Awake()
    {
        AddOnClick(m_nextBtn, OnClickNext);
    }

    public void ShowHelp(HelpContent content, GameObject effParent, params int[] showPages)
    {
        m_currContent = content;
        m_effParent = effParent;

        m_pages = showPages;
        m_index = 0;

        // Enum.Parse throws if PrefabManager.Prefab has no member with this exact name; case must
        // match.
        PrefabManager.Prefab prefab = (PrefabManager.Prefab)System.Enum.Parse(typeof(PrefabManager.Prefab), "Help_" + m_currContent.ToString() + "Help", false);
        m_helpObj = PrefabManager.LoadPrefab(m_helpPanel, prefab).GetComponent<HelpPage>();
        m_helpObj.SetParent(this);

        // showPages needs at least one entry. Afterwards m_index points at the next page to show.
        m_helpObj.ShowPage(m_pages[m_index++]);

        ShowPopup();
    }

    private void OnClickNext(GameObject go)
    {
        if(m_index >= m_pages.Length)
        {
            CloseHelp();
            return;
        }

        m_helpObj.ShowPage(m_pages[m_index++]);
    }

    public void CloseHelp()
    {
        m_nextBtn.SetActive(false);
        m_cover.SetActive(false);
        m_helpPanel.SetActive(false);

        PrefabManager.LoadUIEffect(m_effParent, PrefabManager.UIEffect.Common_HelpCloseEffect);
        popupManager.DestroyPopup(this);
    }

    public override void CloseByShortcutKey()
    {
        // The shortcut key acts as Next, so it closes only after the last page.
        OnClickNext(gameObject);
    }
}
