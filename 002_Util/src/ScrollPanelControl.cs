/*
 * Shows a long list in an NGUI panel by recycling a small, fixed pool of ListPanelItem objects
 * rather than creating one object per entry. ShowPanel stores the data and builds or rewinds the
 * pool, which holds itemsInPage items plus extraItem on each side. It then sizes the content
 * markers and the drag collider, and records the panel's starting position and clip range. In each
 * Update, CheckForUpdate compares the panel's current position and clip range with that saved
 * baseline. For every full cell scrolled, it moves the pooled item at one end to the other end and
 * gives it a new data index, then redraws only the items that moved.
 */
using UnityEngine;
using System.Collections;				// Required to use Coroutines
using System.Collections.Generic;		// Required to use List


public class ScrollPanelControl : BaseBehaviour
{
	[SerializeField]
	private UIGrid m_grid;
	
	[SerializeField]
	private UIScrollBar m_scrollBar;

	/// <summary>
	/// Spare pooled items kept beyond each end of the visible page. The pool holds itemsInPage + 2
	/// * extraItem items, so 5 per page with extraItem 2 gives 9.
	/// </summary>
	[SerializeField]
	private int extraItem = 2;

	[SerializeField]
	private GameObject m_listCarrier;

	/// <summary>
	/// Helper children that Awake creates under m_listCarrier: the parent of the pooled items, two
	/// zero-scale sprites placed at the content's corners, and a drag collider that spans the
	/// content.
	/// </summary>
	private GameObject m_itemGrid;
	private GameObject m_topLeft;
	private GameObject m_bottomRight;
	private GameObject m_boxCollider;
	private UIPanel m_uiPanel;
	/// <summary>
	/// Padding before the first item. It also shifts the scroll baseline that
	/// InitCurrentListPosition saves.
	/// </summary>
	private float m_offset;
	/// <summary>
	/// Set once the pool has been built. Later ShowPanel calls reuse the same item objects.
	/// </summary>
	private bool m_init;
	/// <summary>
	/// Starts true so that Update skips scroll checks until ShowPanel has saved a baseline.
	/// </summary>
	private bool m_isRefreshing = true;

	/// <summary>
	/// 캐릭터 리스트가 준비되었는지 체크.
	/// </summary>
	[HideInInspector]
	public bool isListReady;

	private GameObject m_parent;
	/// <summary>
	/// Pooled items, whose slot order runs from 0 to Length - 1. The array is null until the first
	/// ShowPanel.
	/// </summary>
	private ListItem[] m_items;
	
	/// <summary>
	/// Selects the item source: a PrefabManager id, or m_prefabObj when the id is None.
	/// </summary>
	private PrefabManager.Prefab m_prefabName;
	private GameObject m_prefabObj;
	private List<ListPanelItemDetail> m_itemList;
	private List<ListPanelItemDetail> m_selectedItemList;
	private int m_itemsInPage;
	/// <summary>
	/// Panel position and clip range at the last shift. CheckForUpdate measures scrolling from
	/// these values.
	/// </summary>
	private Vector3 m_savedPosition;
	private Vector4 m_savedClipRange;

	public UIScrollBar scrollBar
	{
		get { return m_scrollBar; }
	}
	
	public GameObject bottomRight
	{
		get { return m_bottomRight; }
	}
	
	public UIPanel uiPanel
	{
		get { return m_uiPanel; }
	}
	
	public UIGrid uiGrid
	{
		get { return m_grid; }
	}
	
	public List<ListPanelItemDetail> itemList
	{
		get { return m_itemList;}
		set { m_itemList = value;}
	}
	
	public int itemsInPage
	{
		get { return m_itemsInPage; }
	}
	
	void Awake()
	{
		// Only this GameObject's own UIPanel is used. ShowPanel, SetListSize and CheckForUpdate
		// read it without null checks.
		if (m_uiPanel == null && gameObject.GetComponent<UIPanel>() != null)
		{
			m_uiPanel = gameObject.GetComponent<UIPanel>();
		}
		
		if (m_itemGrid == null)
		{
			m_itemGrid = InitGameObject("ItemGrid");
		}
		
		if (m_topLeft == null)
		{
			m_topLeft = InitGameObject("TopLeft");
			m_topLeft.AddComponent<UISprite>();
			m_topLeft.transform.localScale = new Vector3(0, 0, 1);
		}
		
		if (m_bottomRight == null)
		{
			m_bottomRight = InitGameObject("BottomRight");
			m_bottomRight.AddComponent<UISprite>();
			m_bottomRight.transform.localScale = new Vector3(0, 0, 1);
		}
		
		if (m_boxCollider == null)
		{
			m_boxCollider = InitGameObject("BoxCollider");
			m_boxCollider.AddComponent<BoxCollider>();
			m_boxCollider.AddComponent<UIEventListener>();
			m_boxCollider.AddComponent<UIDragPanelContents>();
		}
		
		// isListReady becomes true only here, after the helper objects exist. ShowPanel waits for
		// it.
		isListReady = true;
	}
	
	/// <summary>
	/// Creates an empty child of m_listCarrier on the same layer, at the local origin and unit
	/// scale. m_listCarrier must be assigned before Awake runs.
	/// </summary>
	private GameObject InitGameObject(string name)
	{
		GameObject gameObject = new GameObject();
		gameObject.transform.parent = m_listCarrier.transform;
		gameObject.name = name;
		gameObject.transform.localPosition = Vector3.zero;
		gameObject.transform.localScale = Vector3.one;
		gameObject.layer = m_listCarrier.layer;
		
		return gameObject;
	}
		
	public void SetParent(GameObject parent)
	{
		m_parent = parent;
	}
	
	public void SetSelectedItem(List<ListPanelItemDetail> selectedItemList)
	{
		m_selectedItemList = selectedItemList;
	}
	
	/// <summary>
	/// Reapplies the selection to every pooled item, hidden ones included. The pool must already
	/// exist, so ShowPanel has to run first.
	/// </summary>
	public void RefreshSelectedItem()
	{
		for (int i = 0; i < m_items.Length; i++)
		{
			m_items[i].listItem.SetSelect(m_selectedItemList);
		}
	}
	
	// By userprefab
	public void ShowPanel(GameObject prefabObj, List<ListPanelItemDetail> itemList, 
		int itemsInPage, List<ListPanelItemDetail> selectedItemList = null, 
		float offset = 15f, float delay = 0, ScrollBarPosition scrollBarPosition = ScrollBarPosition.Stay)
	{
		// Setting the id to None makes InitPanel instantiate this object. The choice matters only
		// when the pool is first built.
		m_prefabObj = prefabObj;
		m_prefabName = PrefabManager.Prefab.None;
		ShowPanel(itemList, itemsInPage, selectedItemList, offset, delay, scrollBarPosition);
	}
	
	// By defaultprefab
	public void ShowPanel(PrefabManager.Prefab prefab, List<ListPanelItemDetail> itemList, 
		int itemsInPage, List<ListPanelItemDetail> selectedItemList = null, 
		float offset = 15f, float delay = 0, ScrollBarPosition scrollBarPosition = ScrollBarPosition.Stay)
	{
		// Clearing the object and setting an id makes InitPanel load the items through
		// PrefabManager, again only when the pool is first built.
		m_prefabObj = null;
		m_prefabName = prefab;
		ShowPanel(itemList, itemsInPage, selectedItemList, offset, delay, scrollBarPosition);
	}
	
	// Default function
	private void ShowPanel(List<ListPanelItemDetail> itemList, int itemsInPage, List<ListPanelItemDetail> selectedItemList, 
		float offset, float delay, ScrollBarPosition scrollBarPosition)
	{
		if (!isListReady) // prefabm의 start함수에서 아직 uiGresid 생성되지 않았을때.
		{
			// Retries with the same arguments through SetTimeoutFrame and returns, so nothing is
			// stored until the list is ready.
			SetTimeoutFrame(1, () => {
				ShowPanel(itemList, itemsInPage, selectedItemList, offset, delay, scrollBarPosition);
			});
			return;
		}
		
		// Blocks scroll checks while the pool is rebuilt and rewound to the start of the list.
		m_isRefreshing = true;
		m_itemList = itemList;
		m_selectedItemList = selectedItemList;
		m_itemsInPage = itemsInPage;
		m_offset = offset;
		InitPanel();
		SetListSize();
		SetScrollBarPosition(scrollBarPosition);
		
		// Item i is shown and filled after i * delay seconds. For example, delay 0.1 with 9 items
		// spreads them from 0 to 0.8 s.
		float time = 0;
		for (int i = 0; i < m_items.Length; i++)
		{
			// Copies i because the lambda would otherwise capture the shared loop variable.
			int index = i;
			SetTimeout(time, () => {
				m_items[index].listItem.gameObject.SetActive(true);
				SetData(index);
				SetItemName(index);
			});
			time += delay;
		}
		
		// Save current list position and clipping
		int frame = isListReady ? 0 : 1;
		// The baseline is recorded in a deferred callback. After it runs, Update resumes scroll
		// checks.
		SetTimeoutFrame(frame, () => {
			InitCurrentListPosition(gameObject.transform.localPosition, m_uiPanel.clipRange);
			m_isRefreshing = false;
		});
	}
	
	/// <summary>
	/// 리스트에 아이템 한 개를 추가한다.
	/// </summary>
	public void AddItem(ListPanelItemDetail item)
	{
		Debug.Log(isListReady);
		// Wraps the single item in a list so that both overloads share one path.
		List<ListPanelItemDetail> itemList = new List<ListPanelItemDetail>();
		itemList.Add(item);
		
		AddItem(itemList);
	}
	
	/// <summary>
	/// 리스트에 여러 아이템을 추가한다.
	/// </summary>
	public void AddItem(List<ListPanelItemDetail> itemList)
	{	
		// m_itemList is the same list object the caller passed to ShowPanel or RefreshCurrentPage,
		// so the caller's list grows as well.
		foreach (ListPanelItemDetail item in itemList)
		{
			m_itemList.Add(item);
		}

		// Resizes the content markers first, then redraws the items without moving the scroll
		// position.
		SetListSize();
		RefreshCurrentPage();
	}
	
	/// <summary>
	/// 변경된 콘텐츠로 다시 그리고, 위치는 유지한다.
	/// </summary>
	public void RefreshCurrentPage()
	{
		// Redraws every pooled item for its current data index. No shift or resize happens here.
		for (int i = 0; i < m_items.Length; i++)
		{
			SetData(i);
			SetItemName(i);
		}
	}
	
	/// <summary>
	/// 변경된 콘텐츠로 다시 그리고, 스크롤바 위치는 나타낸다.
	/// </summary>
	public void RefreshCurrentPage(ScrollBarPosition barPosition)
	{
		RefreshCurrentPage(m_itemList, barPosition);
	}
	
	/// <summary>
	/// 새 콘텐츠로 다이얼로그를 다시 그리고, 위치는 유지한다.
	/// </summary>
	public void RefreshCurrentPage(List<ListPanelItemDetail> itemList)
	{
		RefreshCurrentPage(itemList, ScrollBarPosition.Stay);
	}
	
	/// <summary>
	/// 새 콘텐츠로 다시 그리고, 스크롤바 위치를 나타낸다.
	/// </summary>
	public void RefreshCurrentPage(List<ListPanelItemDetail> itemList, ScrollBarPosition barPosition)
	{
		// Replaces the data, resizes the content and redraws in place, then chooses a scroll
		// position.
		m_itemList = itemList;
		
		SetListSize();
		
		for (int i = 0; i < m_items.Length; i++)
		{
			SetData(i);
			SetItemName(i);
		}

		// In vertical lists, Stay is replaced once the panel offset plus the view height reaches
		// the content height (topLeft.y - bottomRight.y). For example, content 1030 with offset
		// 700 and view 400 gives 1100 >= 1030, so the list moves to Bottom, or to Top when it
		// holds fewer items than a page.
		if (barPosition == ScrollBarPosition.Stay && m_grid.arrangement == UIGrid.Arrangement.Vertical)
		{
 			if (m_uiPanel.transform.localPosition.y + m_uiPanel.clipRange.w >= m_topLeft.transform.localPosition.y - bottomRight.transform.localPosition.y)
			{
				if (m_itemList.Count < m_itemsInPage)
				{
					barPosition = ScrollBarPosition.Top;
				}
				else
				{
					barPosition = ScrollBarPosition.Bottom;
				}
			}
		}
		
		SetScrollBarPosition(barPosition);
	}
	
	/// <summary>
	/// The scroll value is written one frame and again two frames later, after the resized content.
	/// Stay writes nothing.
	/// </summary>
	private void SetScrollBarPosition(ScrollBarPosition scrollBarPosition)
	{
		if (scrollBarPosition == ScrollBarPosition.Bottom)
		{
			SetTimeoutFrame(1, () => {
				m_scrollBar.scrollValue = 0;
				m_scrollBar.scrollValue = 1;
			});
			
			// 프레임이 밀리거나 드래그 중일때 스크롤바 표시를 위한 대비책.
			SetTimeoutFrame(2, () => m_scrollBar.scrollValue = 1); 
		}
		else if (scrollBarPosition == ScrollBarPosition.Top)
		{
			SetTimeoutFrame(1, () => m_scrollBar.scrollValue = 0);
			SetTimeoutFrame(2, () => m_scrollBar.scrollValue = 0);
		}
	}
	
	/// <summary>
	/// The first call allocates the pool and instantiates each item under m_itemGrid; later calls
	/// keep the same objects. Either way, slot i + extraItem gets data index i, running from
	/// -extraItem to itemsInPage + extraItem - 1. With 5 per page and extraItem 2, indices -2 to 6
	/// fill slots 0 to 8. All items are hidden until SetData runs, and the array size is fixed by
	/// the first call.
	/// </summary>
	private void InitPanel()
	{
		if (!m_init)
		{
			m_items = new ListItem[m_itemsInPage + extraItem*2];
		}

		// index의 시작점은 아래에서 위로.
		for (int i = -extraItem; i < m_itemsInPage + extraItem; i++)
		{
			ListPanelItem listItem = null;
			
			if (!m_init)
			{
				if (m_prefabName != PrefabManager.Prefab.None)
				{
					listItem = PrefabManager.LoadPrefab(m_itemGrid, m_prefabName).GetComponent<ListPanelItem>();
				}
				else
				{
					listItem = InstantiatePrefab(m_itemGrid, m_prefabObj).GetComponent<ListPanelItem>();
				}
			}
			else
			{
				listItem = m_items[i+extraItem].listItem;
			}

			SetItemPosition(listItem.gameObject, i);
			m_items[i + extraItem] = new ListItem(listItem, i, i + extraItem);
			m_items[i + extraItem].listItem.SetParent(m_parent);
			listItem.SetActive(false);
		}
		
		m_init = true;
	}
	
	/// <summary>
	/// Places an item at the cell for its data index, measured from the grid origin plus m_offset:
	/// rightwards for Horizontal, downwards otherwise. For example, cellHeight 100, offset 15, grid
	/// y 0 and index 3 give y = -315. Negative indices sit before the grid.
	/// </summary>
	private void SetItemPosition(GameObject item, int index)
	{
		if (m_grid.arrangement == UIGrid.Arrangement.Horizontal)
		{
			item.transform.localPosition = new Vector3(m_grid.cellWidth * index + m_offset + m_grid.transform.localPosition.x, m_grid.transform.localPosition.y, 0);
		}
		else
		{
			item.transform.localPosition = new Vector3(m_grid.transform.localPosition.x, -m_grid.cellHeight * index - m_offset + m_grid.transform.localPosition.y, 0);
		}
	}
	
	/// <summary>
	/// Sizes the scrollable area from the item count. Vertical example with cellHeight 100, 10
	/// items, offset 15 and grid y 0: topLeft y = 50, bottomRight y = -1000 + 50 - 30 = -980, and
	/// the collider is 1060 tall, centred at y = -530 + 50 = -480.
	/// </summary>
	private void SetListSize()
	{
		if (m_grid.arrangement == UIGrid.Arrangement.Horizontal)
		{
			m_topLeft.transform.localPosition = new Vector3(-m_grid.cellWidth / 2, m_uiPanel.clipRange.w / 2 + m_grid.transform.localPosition.y, 0);
			m_bottomRight.transform.localPosition = new Vector3(m_grid.cellWidth * m_itemList.Count - m_grid.cellWidth / 2 + m_offset * 2, -m_uiPanel.clipRange.w / 2 + m_grid.transform.localPosition.y, 0);
			m_boxCollider.GetComponent<BoxCollider>().size = new Vector3(m_bottomRight.transform.localPosition.x - m_topLeft.transform.localPosition.x + m_offset * 2, m_uiPanel.clipRange.w, 0);
			m_boxCollider.transform.localPosition = new Vector3(m_boxCollider.GetComponent<BoxCollider>().size.x / 2 - m_grid.cellWidth / 2, 0, 0);
			CenterPosition(m_boxCollider, false, true);
		}
		else
		{
			m_topLeft.transform.localPosition = new Vector3(m_uiPanel.clipRange.x - m_uiPanel.clipRange.z / 2, m_grid.cellHeight / 2 + m_grid.transform.localPosition.y, 0);
			m_bottomRight.transform.localPosition = new Vector3(m_uiPanel.clipRange.x + m_uiPanel.clipRange.z / 2, -m_grid.cellHeight * m_itemList.Count + m_grid.cellHeight / 2 - m_offset * 2 + m_grid.transform.localPosition.y, 0);
			m_boxCollider.GetComponent<BoxCollider>().size = new Vector3(m_uiPanel.clipRange.z, m_topLeft.transform.localPosition.y - m_bottomRight.transform.localPosition.y + m_offset * 2, 0); 
			m_boxCollider.transform.localPosition = new Vector3(m_uiPanel.clipRange.x, -m_boxCollider.GetComponent<BoxCollider>().size.y / 2 + m_grid.cellHeight / 2 + m_grid.transform.localPosition.y, 0);
		}
	}

	/// <summary>
	/// Hides items whose data index is below 0 or at or past the list end. Other items are shown,
	/// filled with their entry and given the selection.
	/// </summary>
	private void SetData(int i)
	{
		if (m_items[i].index < 0)
		{
			m_items[i].listItem.gameObject.SetActive(false);
			return;
		}

		if (m_items[i].index >= m_itemList.Count)
		{
			m_items[i].listItem.gameObject.SetActive(false);
			return;
		}

		m_items[i].listItem.gameObject.SetActive(true);
		m_items[i].listItem.ShowUI(m_itemList[m_items[i].index]);
		m_items[i].listItem.SetSelect(m_selectedItemList);
	}

	/// <summary>
	/// Scroll handling runs only after ShowPanel's deferred callback has cleared m_isRefreshing.
	/// </summary>
	void Update()
	{
		if (m_isRefreshing == false)
		{
			CheckForUpdate();
		}
	}
	
	/// <summary>
	/// Stores the baseline with position and clip range shifted by m_offset in opposite directions,
	/// which matches the opposed movement that CheckForUpdate tests for.
	/// </summary>
	private void InitCurrentListPosition(Vector3 newPosition, Vector4 newClipRange)
	{
		if (m_grid.arrangement == UIGrid.Arrangement.Horizontal)
		{
			m_savedPosition = newPosition - new Vector3(m_offset, 0, 0); 
			m_savedClipRange = newClipRange + new Vector4(m_offset, 0, 0, 0);
		}
		else
		{
			m_savedPosition = newPosition + new Vector3(0, m_offset, 0); 
			m_savedClipRange = newClipRange - new Vector4(0, m_offset, 0, 0);
		}
	}
	
	private void CheckForUpdate()
	{
		m_isRefreshing = true;
		bool doUpdate = false;
		Vector3 newPosition = gameObject.transform.localPosition;
		Vector4 newClipRange = m_uiPanel.clipRange;

		// Each loop needs both the position and the clip range to have moved more than one cell
		// past the baseline, in opposite directions. Each pass moves the baseline one cell and
		// shifts once, so a big jump shifts several times in one frame. For example, cellHeight
		// 100, baseline y 0 and new y 250 give two passes, leaving the baseline at 200.
		if (m_grid.arrangement == UIGrid.Arrangement.Horizontal)
		{
			// x : -, clipRange x : +
			while (newPosition.x < m_savedPosition.x - m_grid.cellWidth && newClipRange.x > m_savedClipRange.x + m_grid.cellWidth)
			{
				m_savedPosition -= new Vector3(m_grid.cellWidth, 0, 0);
				m_savedClipRange += new Vector4(m_grid.cellWidth, 0, 0, 0); 
				ShiftListUpward();
				doUpdate = true;
			}
			
			// x : +, clipRange x : -
			while (newPosition.x > m_savedPosition.x + m_grid.cellWidth && newClipRange.x < m_savedClipRange.x - m_grid.cellWidth)
			{
				m_savedPosition += new Vector3(m_grid.cellWidth, 0, 0);
				m_savedClipRange -= new Vector4(m_grid.cellWidth, 0, 0, 0); 
				ShiftListDownward();
				doUpdate = true;
			}
		}
		else
		{
			// y : +, clipRange y : -
			while (newPosition.y > m_savedPosition.y + m_grid.cellHeight && newClipRange.y < m_savedClipRange.y - m_grid.cellHeight)
			{
				m_savedPosition += new Vector3(0, m_grid.cellHeight, 0);
				m_savedClipRange -= new Vector4(0, m_grid.cellHeight, 0, 0); 
				ShiftListUpward();
				doUpdate = true;
			}
			
			// y : -, clipRange y : +
			while (newPosition.y < m_savedPosition.y - m_grid.cellHeight && newClipRange.y > m_savedClipRange.y + m_grid.cellHeight)
			{
				m_savedPosition -= new Vector3(0, m_grid.cellHeight, 0);
				m_savedClipRange += new Vector4(0, m_grid.cellHeight, 0, 0);
				ShiftListDownward();
				doUpdate = true;
			}
		}
		
		// Only items that wrapped around are redrawn, and their flags are then cleared.
		if (doUpdate)
		{
			for (int i = 0; i < m_items.Length; i++)
			{
				if ( m_items[i].needUpdate == true)
				{
					SetData(i);
					SetItemName(i);
					m_items[i].needUpdate = false;
				}
			}
		}

		m_isRefreshing = false;
	}
	
	/// <summary>
	/// Moves the window one step toward later entries. The item in slot 0 takes the last slot and
	/// its index grows by the pool size, while every other item moves down one slot. With a pool of
	/// 9, index -2 becomes index 7 in slot 8.
	/// </summary>
	private void ShiftListUpward()
	{
		for (int i = 0; i < m_items.Length; i++)
		{
			if (m_items[i].positionInList == 0)
			{
				m_items[i].positionInList = m_items.Length - 1;
				m_items[i].index +=  (m_itemsInPage+extraItem*2);
				SetItemPosition(m_items[i].listItem.gameObject, m_items[i].index);
				m_items[i].needUpdate = true;
			}
			else
			{
				m_items[i].positionInList -= 1;
			}
			
			SetItemName(i);
		}
	}
	
	/// <summary>
	/// Mirror of ShiftListUpward: the item in the last slot wraps to slot 0 and its index drops by
	/// the pool size, for example from 7 back to -2.
	/// </summary>
	private void ShiftListDownward()
	{
		for (int i = 0; i < m_items.Length; i++)
		{
			if (m_items[i].positionInList == m_items.Length - 1)
			{
				m_items[i].positionInList = 0;
				m_items[i].index -= (m_itemsInPage+extraItem*2);
				SetItemPosition(m_items[i].listItem.gameObject, m_items[i].index);
				m_items[i].needUpdate = true;
			}
			else
			{
				m_items[i].positionInList += 1;
			}
			
			SetItemName(i);
		}
	}
	
	/// <summary>
	/// Names each item as slot.index with the index padded to four digits, so slot 3 with index 12
	/// gives 3.0012. followed by the entry's type name. Out-of-range items get an under or over
	/// list suffix, and index -2 prints as -0002.
	/// </summary>
	private void SetItemName(int i)
	{
		if (m_items[i].index < 0)
		{
			m_items[i].listItem.gameObject.name = m_items[i].positionInList + "." + m_items[i].index.ToString("D4") + ". under list index";
		}
		else if (m_items[i].index >= m_itemList.Count)
		{
			m_items[i].listItem.gameObject.name = m_items[i].positionInList + "." + m_items[i].index.ToString("D4") + ". over list index";
		}
		else
		{
			m_items[i].listItem.name = m_items[i].positionInList + "." + m_items[i].index.ToString("D4") + "." + m_itemList[m_items[i].index].GetType().ToString();
			m_items[i].listItem.SetName(m_items[i].positionInList + "." + m_items[i].index.ToString("D4") + ".");			
		}
	}
	
 	/// <summary>
 	/// Returns the pooled item currently bound to this data index, or null when the index lies
 	/// outside the pool's window. ShowPanel must have built the pool first.
 	/// </summary>
 	public GameObject GetListItem(int index)
    {
        foreach (ListItem item in m_items)
        {
            if (item.index == index)
                return item.listItem.gameObject;
        }
        return null;
    }
	
	/// <summary>
	/// Stay keeps the scroll value, except in the vertical end-of-list case that RefreshCurrentPage
	/// handles.
	/// </summary>
	public enum ScrollBarPosition
	{
		Stay,
		Bottom,
		Top
	}

	/// <summary>
	/// A struct, so every change goes through m_items[i]. index is the data entry, positionInList
	/// is the slot order used for wrapping, and needUpdate marks a wrapped item that is waiting to
	/// be redrawn.
	/// </summary>
	struct ListItem
	{
		public ListPanelItem listItem;
		public int index;
		public int positionInList;
		public bool needUpdate;

		public ListItem(ListPanelItem listItem, int index, int positionInList)
		{
			this.listItem = listItem;
			this.index = index;
			this.positionInList = positionInList;
			this.needUpdate = false;
		}
	}
}
