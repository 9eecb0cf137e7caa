/*
 * Shows up to two friend items side by side as one list row. ShowUI passes each of the row's two
 * data entries to its own child item, loading each child once and reusing it. A null entry hides
 * its child. The grid then repositions its children.
 */
using UnityEngine;
using System.Collections.Generic;

public class FriendListItemRow : ListPanelItem
{
    [SerializeField]
    UIGrid m_grid;

    GameObject m_parent;

    FriendListItem.FriendType m_type;

    FriendListItem leftFriendItem;
    FriendListItem rightFriendItem;

    public override void SetSelect(List<ListPanelItemDetail> selectedList) { }

    public override void SetParent(GameObject parent)
    {
        m_parent = parent;
    }

    public override void ShowUI(ListPanelItemDetail listPanelItemDetail)
    {
        m_type = (listPanelItemDetail as FriendListItemRowDetail).type;

        leftFriendItem = SetFData(leftFriendItem, (listPanelItemDetail as FriendListItemRowDetail).fData1);
        rightFriendItem = SetFData(rightFriendItem, (listPanelItemDetail as FriendListItemRowDetail).fData2);

        m_grid.repositionNow = true;
    }

    /// <summary>
    /// The child is created and given m_parent only on first use. Every ShowUI passes it this row's
    /// type, so both halves share one layout.
    /// </summary>
    FriendListItem SetFData(FriendListItem friendListItem, Data.FriendData fData)
    {
        if (friendListItem == null)
        {
            friendListItem = PrefabManager.LoadPrefab(m_grid.gameObject, PrefabManager.Prefab.Friend_FriendListItem).GetComponent<FriendListItem>();
            friendListItem.SetParent(m_parent);
        }

        if (fData != null)
            friendListItem.ShowUI(new FriendListItemDetail(fData, m_type));
        else
            friendListItem.HideUI();

        return friendListItem;
    }
}
