/*
 * Pages through a list with ten numbered buttons per block plus step and block-jump arrows. The
 * position is kept as m_pageBlockNumber (block of ten) and m_pageNumber (0 to 9 within it), so the
 * zero-based absolute page is block*10 + number. ShowUI must be called first to set items per
 * page, parent and scrollbar; UpdateUI later resyncs counts and page. Each click updates that
 * state, and Refresh sends the absolute page to the parent, resets the scrollbar and redraws the
 * button states.
 */
using UnityEngine;

public class PageBtnBundle : BaseBehaviour {

	public GameObject doubleLeftPageBtn;
	public GameObject leftPageBtn;
	/// <summary>
	/// Every loop indexes 0 to 9 and OnBtnClick checks indices 0 to 9, so this array needs ten
	/// entries.
	/// </summary>
	public GameObject[] pageBtn = new GameObject[10];
	public GameObject rightPageBtn;
	public GameObject doubleRightPageBtn;

	public GameObject pageGrid;
	
	private int m_pageNumber;	// 선택된 페이지
	private int m_pageBlockNumber;	// 그룹 넘버
	private int m_totalPage;
	private int m_itemPerPage;
	private int m_totalItemCount;
	
	private GameObject m_parent;
	private UIScrollBar m_scrollbar;

	void Start()
	{
		UIEventListener.Get(leftPageBtn).onClick = OnBtnClick;
		UIEventListener.Get(doubleLeftPageBtn).onClick = OnBtnClick;
		
		foreach( GameObject pagebtn in pageBtn )
		{
			UIEventListener.Get(pagebtn).onClick = OnBtnClick;
		}
		
		UIEventListener.Get(rightPageBtn).onClick = OnBtnClick;
		UIEventListener.Get(doubleRightPageBtn).onClick = OnBtnClick;
	}
	void Update()
	{
	}

	public void ShowUI( int itemPerPage, int totalItemCount, int currPageNum, float width, GameObject parent, UIScrollBar scrollbar)
	{
		m_parent = parent;
		m_scrollbar = scrollbar;

		// A zero-based page is split into block and slot, e.g. 23 gives block 2, slot 3, and that
		// button is labelled "24".
		m_pageNumber = currPageNum%10;
		m_pageBlockNumber = currPageNum/10;
		m_itemPerPage = itemPerPage;
		m_totalItemCount = totalItemCount;
		// Rounds up, e.g. 45 items at 10 per page gives 5 pages.
		m_totalPage = Mathf.CeilToInt((float)m_totalItemCount/(float)m_itemPerPage);
				
		pageGrid.GetComponent<UIGrid>().cellWidth = width;

		InitPageButton();
		SetPageButton();
	}
	
	public void UpdateUI( int totalItemCount, int currPageNum )
	{
		m_pageNumber = currPageNum%10;
		m_totalItemCount = totalItemCount;
		
		// Labels are rebuilt only when the page count or the block changes; otherwise only the
		// button states are redrawn.
		if( m_totalPage != Mathf.CeilToInt((float)m_totalItemCount/(float)m_itemPerPage) )
		{
			m_totalPage = Mathf.CeilToInt((float)m_totalItemCount/(float)m_itemPerPage);
			InitPageButton();
		}

		if( currPageNum/10 != m_pageBlockNumber )
		{
			m_pageBlockNumber = currPageNum/10;
			InitPageButton();
		}

		SetPageButton();
	}

	private void InitPageButton()
	{
		// No items hides the whole bundle; SetPageButton also returns early in that case.
		if( m_totalItemCount == 0 )
		{
			gameObject.SetActive(false);
			return;
		}
		else
		{
			gameObject.SetActive(true);
		}

		// The grid is scaled to zero while buttons are activated, labelled and repositioned. One
		// frame later it is scaled back and recentered, so it shows only after the layout pass.
		Hide();
		SetActiveAll(true);

		CenterPosition(pageGrid, true, false);

		int pageNum = 1;
		for ( int i = 0; i < 10; i++ )
		{
			// In the last block, buttons past the last page are hidden. With 23 pages the last
			// block is (23-1)/10 = 2, so buttons with index above (23-1)%10 = 2 are hidden,
			// leaving labels 21 to 23.
			if( m_pageBlockNumber == (m_totalPage-1)/10 && i > (m_totalPage-1)%10)
			{
				pageBtn[i].SetActive(false);
				continue;
			}

			string btnTitle = (pageNum++ + m_pageBlockNumber*10).ToString();
			
			pageBtn[i].GetComponentInChildren<UILabel>().text = btnTitle;
		}
		
		// With ten pages or fewer there is only one block, so the block-jump arrows are hidden.
		if( m_totalPage <= 10 )
		{
			doubleLeftPageBtn.SetActive(false);
			doubleRightPageBtn.SetActive(false);
		}
		
		pageGrid.GetComponent<UIGrid>().Reposition();
		
		SetTimeoutFrame(1, delegate()
		                {
			Show();
			CenterPosition(pageGrid, true, false);
		});
	}
		
	private void Hide()
	{
		pageGrid.transform.localScale = new Vector3(0,0,1);
	}

	private void Show()
	{
		pageGrid.transform.localScale = new Vector3(1,1,1);
	}

	private void SetActiveAll(bool flag)
	{
		pageGrid.SetActive(flag);
		
		doubleLeftPageBtn.SetActive(flag);
		leftPageBtn.SetActive(flag);
		
		foreach( GameObject pagebtn in pageBtn)
		{
			pagebtn.SetActive(flag);
		}
		
		rightPageBtn.SetActive(flag);
		doubleRightPageBtn.SetActive(flag);
	}
	
	private void SetPageButton()
	{
		if( m_totalItemCount == 0 )
		{
			return;
		}
		
		// All buttons start disabled; the steps below enable only what applies.
		InitButton();

		for ( int i=0 ; i < 10 ; i++)
		{
			if( m_pageBlockNumber == (m_totalPage-1)/10 && i > (m_totalPage-1)%10)
			{
				break;
			}
			
			if( i == m_pageNumber )
			{
				// The current page ends disabled, drawn enlarged in orange, so it cannot be
				// clicked again.
				pageBtn[i].transform.localScale = new Vector3(1.3f,1.3f,1f);
				pageBtn[i].GetComponent<UIButton>().isEnabled = true;
				pageBtn[i].GetComponent<UIButton>().disabledColor = new Color(255/255f, 156/255f, 0/255f);
				pageBtn[i].GetComponent<UIButton>().isEnabled = false;
			}
			else
			{
				pageBtn[i].GetComponent<UIButton>().isEnabled = true;
			}
		}
		
		if( m_pageBlockNumber > 0 )
		{
			doubleLeftPageBtn.GetComponent<UIButton>().isEnabled = true;
		}
		
		if( m_pageBlockNumber < (m_totalPage-1)/10 )
		{
			doubleRightPageBtn.GetComponent<UIButton>().isEnabled = true;
		}
		
		if( m_pageNumber > 0 || m_pageBlockNumber > 0 )
		{
			leftPageBtn.GetComponent<UIButton>().isEnabled = true;
		}
		
		// Right stays enabled while the absolute page is before the last one, e.g. page 4 of 5
		// (zero-based 3 < 4).
		if( m_pageBlockNumber*10 + m_pageNumber < m_totalPage-1 )
		{
			rightPageBtn.GetComponent<UIButton>().isEnabled = true;
		}
	}
	
	private void InitButton()
	{
		leftPageBtn.GetComponent<UIButton>().isEnabled = false;
		rightPageBtn.GetComponent<UIButton>().isEnabled = false;
		doubleLeftPageBtn.GetComponent<UIButton>().isEnabled = false;
		doubleRightPageBtn.GetComponent<UIButton>().isEnabled = false;
		
		foreach( GameObject pagenum in pageBtn )
		{
			pagenum.GetComponent<UIButton>().isEnabled = true;
			pagenum.transform.localScale = new Vector3(1f,1f,1f);
			pagenum.GetComponent<UIButton>().disabledColor = new Color(128/255f, 128/255f, 128/255f);
			pagenum.GetComponent<UIButton>().isEnabled = false;
		}
	}
	
	private void OnBtnClick(GameObject go)
	{
		if( go == doubleLeftPageBtn )
		{
			// A block jump back lands on the previous block's last slot; a jump forward lands on
			// the next block's first slot.
			m_pageNumber = 9;
			m_pageBlockNumber--;
			InitPageButton();
			Refresh();
			return;
		}
		else if ( go == doubleRightPageBtn )
		{
			m_pageNumber = 0;
			m_pageBlockNumber++;
			InitPageButton();
			Refresh();
			return;
		}
		else if ( go == leftPageBtn )
		{
			// Stepping left from slot 0 or right from slot 9 crosses into the neighbouring block
			// and relabels the buttons.
			if( m_pageNumber == 0 )
			{
				m_pageNumber = 9;
				m_pageBlockNumber--;
				InitPageButton();
				Refresh();
				return;
			}
			m_pageNumber--;
		}
		else if ( go == rightPageBtn )
		{
			if( m_pageNumber == 9 )
			{
				m_pageNumber = 0;
				m_pageBlockNumber++;
				InitPageButton();
				Refresh();
				return;
			}
			m_pageNumber++;
		}
		else if ( go == pageBtn[0] )
		{
			m_pageNumber = 0;

		}
		else if ( go == pageBtn[1] )
		{
			m_pageNumber = 1;
		}
		else if ( go == pageBtn[2] )
		{
			m_pageNumber = 2;
		}
		else if ( go == pageBtn[3] )
		{
			m_pageNumber = 3;
		}
		else if ( go == pageBtn[4] )
		{
			m_pageNumber = 4;
		}
		else if ( go == pageBtn[5] )
		{
			m_pageNumber = 5;
		}
		else if ( go == pageBtn[6] )
		{
			m_pageNumber = 6;
		}
		else if ( go == pageBtn[7] )
		{
			m_pageNumber = 7;
		}
		else if ( go == pageBtn[8] )
		{
			m_pageNumber = 8;
		}
		else if ( go == pageBtn[9] )
		{
			m_pageNumber = 9;
		}
		
		Refresh();
	}
	
	// parent에게 보냄
	private void Refresh()
	{
		if( m_parent )
		{
			// Sends the zero-based absolute page, e.g. block 2 slot 3 sends 23.
			m_parent.SendMessage("OnPageBtnClick", m_pageNumber+m_pageBlockNumber*10 );
		}
		
		if( m_scrollbar )
		{
			m_scrollbar.scrollValue = 0;
		}
		
		SetPageButton();
	}
}
