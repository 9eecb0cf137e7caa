/*
 * Switches between a guild search panel and a guild creation panel through TabAnimation, with
 * ShowUI opening search. Each switch shows the panel, calls its ShowUI and marks its tab selected.
 */
using UnityEngine;

public class GuildJoinUI : BaseBehaviour
{
    [SerializeField] private UITabButton m_searchTab;
    [SerializeField] private UITabButton m_createTab;

    [SerializeField] private GameObject m_searchUI;
    [SerializeField] private GameObject m_createUI;

    [SerializeField] private TabAnimation m_tabControl;

    private enum MODE_GUILDJOIN
    {
        MD_NONE = 0,
        MD_SEARCH = 1,
        MD_CREATE = 2,
    };

    private MODE_GUILDJOIN m_mode;
    
    private void Awake()
    {
        AddOnClick(m_searchTab, OnClickSearch);
        AddOnClick(m_createTab, OnClickCreate);
        
        m_tabControl.InitTabObject(new GameObject[] { m_searchUI, m_createUI });
    }

    private void OnClickSearch(GameObject go)
    {
        ChangeMode(MODE_GUILDJOIN.MD_SEARCH);
    }

    private void OnClickCreate(GameObject go)
    {
        ChangeMode(MODE_GUILDJOIN.MD_CREATE);
    }

 
    public void ShowUI()
    {
        ChangeMode(MODE_GUILDJOIN.MD_SEARCH);
    }

    void ChangeMode(MODE_GUILDJOIN md)
    {
        // Picking the current mode again does nothing, so the panel's ShowUI is not re-run; m_mode
        // starts at MD_NONE, so the first ShowUI always goes through.
        if (m_mode == md) return;

        m_mode = md;

        if (m_mode == MODE_GUILDJOIN.MD_SEARCH)
        {
            m_tabControl.ShowTab(m_searchUI);
            m_searchUI.GetComponent<GuildSearchUI>().ShowUI();

            m_searchTab.isSelected = true;
        }
        else
        {
            // Any mode other than MD_SEARCH lands here and shows the creation panel.
            m_tabControl.ShowTab(m_createUI);
            m_createUI.GetComponent<GuildCreateUI>().ShowUI();

            m_createTab.isSelected = true;
        }
    }
}
