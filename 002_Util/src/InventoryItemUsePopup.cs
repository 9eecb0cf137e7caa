using System;
using UnityEngine;

/// <summary>
/// Plain confirm popup for using an item; it only maps its own child names onto the shared yes/no
/// fields.
/// </summary>
public class InventoryItemUsePopup : CommonYesNoPopup
{
    public static void Show(string title, string text, System.Action onYes, System.Action onNo)
    {
        GameObject go = popupManager.Show(PopupManager.Popup.Inventory_InvenUse);
        go.GetComponent<InventoryItemUsePopup>().Setup(title, text, null, null, onYes, onNo, false);

    }

    void Start()
    {
        InitUI();
        Refresh();
    }

    private void InitUI()
    {
        // Child names differ from the sell popup, so each popup binds its own labels and buttons
        // before Refresh.
        GetChild<UILabel>("Label_PopupMessage1",  out m_titleLabel);
        GetChild<UILabel>("Label_PopupMessage2",  out m_textLabel);
        GetChild("Btn_Confirmation", out m_yesButton);
        GetChild("Btn_Cancel", out m_noButton);

        AddOnClick(m_yesButton, OnClick_yesButton);
        AddOnClick(m_noButton,  OnClick_noButton);

    }

    void Update()
    {

    }
}
