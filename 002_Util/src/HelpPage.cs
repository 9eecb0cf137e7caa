/*
 * Holds the pages of one help prefab and shows one at a time. All pages start hidden. ShowPage
 * swaps in the requested page, or asks the parent popup to close when the index is past the end.
 */
using UnityEngine;

public class HelpPage : BaseBehaviour
{
    /// <summary>
    /// Must be set with SetParent before ShowPage receives an out-of-range index.
    /// </summary>
    private HelpPopup m_parent;
    private GameObject m_currPage;

    [SerializeField]
    private GameObject[] m_page = new GameObject[1];

    private void Awake()
    {
        foreach (GameObject page in m_page)
        {
            page.SetActive(false);
        }
    }

    public void SetParent(HelpPopup parent)
    {
        m_parent = parent;
    }

    public void ShowPage(int i)
    {
        if (i >= m_page.Length)
        {
            m_parent.CloseHelp();
            return;
        }

        if (m_currPage != null && m_currPage != m_page[i])
            m_currPage.SetActive(false);

        m_page[i].SetActive(true);
        m_currPage = m_page[i];
    }

    public int GetPageLength()
    {
        return m_page.Length;
    }
}
