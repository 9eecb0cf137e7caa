/*
 * Popup that clones a hidden template row seven times into a grid, passes each TimeTableItem its
 * index from 0 to 6, and then repositions the grid.
 */
using UnityEngine;

public class DungeonTimeTablePopup : PopupObject
{
	[SerializeField] private GameObject m_closeBtn;

	[SerializeField] private UIGrid m_timeTableGrid;
	[SerializeField] private GameObject m_timeTableItem;

	private void Awake()
	{
		m_timeTableItem.SetActive(false);

		AddOnClick(m_closeBtn, OnClickClose);

		SetupList();

		ShowPopup();
	}

	private void SetupList()
	{
		for(int i = 0 ; i < 7 ; ++i)
		{
			GameObject go = InstantiatePrefab(m_timeTableGrid.gameObject, m_timeTableItem);
			go.SetActive(true);

			go.GetComponent<TimeTableItem>().SetUI(i);
		}

		m_timeTableGrid.repositionNow = true;
	}
}
