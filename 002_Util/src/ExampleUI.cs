/*
 * Finds a back button and title label by child path, hooks the click, and sets the title text;
 * Refresh does nothing until Start has found the children.
 */
using UnityEngine;
using Info;
using Data;

public class ExampleUI : BaseBehaviour 
{
    private UIImageButton m_backButton;
    private UILabel m_titleLabal;

    private bool m_started = false;
    
    void InitUI()
    {
        GetChild<UIImageButton>("BackButton", out m_backButton);
        GetChild<UILabel>("Title/Label", out m_titleLabal);

        AddOnClick(m_backButton, OnClick_backButton);
    }

    void Start()
    {
        InitUI();
        m_started = true;
        Refresh();
    }

    void OnEnable()
    {
        Refresh();
    }

    public void Refresh()
    {
        Setup();
    }

    public void Setup()
    {
        // OnEnable runs before Start on first activation, while the label is still unassigned.
        if(!m_started)
        {
            return;
        }

        m_titleLabal.text = "Title";
    }

    #region Button callback

    private void OnClick_backButton(GameObject go)
    {

    }

    #endregion
}
