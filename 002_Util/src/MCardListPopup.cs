/*
 * Lists the materials for one awakening step. ShowMCardList walks the entries for the given icasn
 * and step, adds one MCardListItem per entry and names each one with a two-digit counter. It then
 * flags the grid to reposition.
 */
using UnityEngine;
using Data;

public class MCardListPopup : PopupObject
{
    #region Field

    [SerializeField]
    private GameObject m_closeBtn;
    [SerializeField]
    private UIGrid m_cardListGrid;

    #endregion

    #region unity Methods

    private void Awake ()
    {
        AddOnClick(m_closeBtn, OnClickClose);
        ShowPopup();
    }

    #endregion

    #region Click Events
    private void OnClickClose (GameObject go)
    {
        popupManager.DestroyPopup(gameObject);
    }
    #endregion

    public void ShowMCardList (int icasn, int step)
    {
        int count = 0;
        foreach (var info in infoManager.infoCardAwakeningMaterialMap[icasn][step].Values)
        {
            MCardListItem item = PrefabManager.LoadPrefab(m_cardListGrid.gameObject, PrefabManager.Prefab.Card_MCardListItem).GetComponent<MCardListItem>();
            item.ShowCard(info);
            // The D2 format pads the counter, so the ninth item is named "09" and the tenth "10".
            item.gameObject.name = (++count).ToString("D2");
        }
        m_cardListGrid.repositionNow = true;
    }
}
