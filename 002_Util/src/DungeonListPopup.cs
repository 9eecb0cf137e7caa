/*
 * Popup showing a snapping horizontal list of the open dungeons in the entrance UI's category.
 * ShowUI must be called first, because it stores the parent DungeonEntranceUI that closing,
 * ShowDungeon and the category depend on. It picks a dungeon to show first, filters and sorts the
 * dungeons, builds the list and jumps to that item one frame later. Each drag records the start
 * position and arms a one-shot finish handler that snaps to a cell through the SpringPanel.
 * Closing the popup or choosing a dungeon fades out the background and list, waits for the
 * background tween, then tells the parent and destroys the popup.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class DungeonListPopup : PopupObject
{
	[SerializeField] private ScrollPanelControl m_dungeonListPanel;
	[SerializeField] private UIScrollBar m_scrollBar;

	[SerializeField] private GameObject m_listPanelParent;
	[SerializeField] private TweenAlpha m_background;

	private Util.DungeonUtil.DungeonCategory m_category;
	private GameObject m_parent;
	private int m_itemCnt = 0;
	/// <summary>
	/// Stays -1 when ShowUI gets no positive idsn and there is no last playable normal dungeon. If
	/// no entry matches, the list starts at index 0.
	/// </summary>
	private int m_idsnToShowFirst = -1;

	private List<Info.InfoDungeon2> m_infoDungeonList = new List<Info.InfoDungeon2>();
	private List<ListPanelItemDetail> m_dungeonList = new List<ListPanelItemDetail>();

	private Vector3 m_oldPosition;
	public ScrollPanelControl dungeonListPanel
	{
		get
		{
			return m_dungeonListPanel;
		}
	}

	public Util.DungeonUtil.DungeonCategory category
	{
		get
		{
			return m_category;
		}
	}

	private void Awake()
	{
		AddOnClick(gameObject, OnClickClose);

		// After one frame, the clip width is set to the distance between the UI manager's
		// top-right and bottom-left corners, and the other clip values are kept.
		SetTimeoutFrame(1, () =>
		{
			m_dungeonListPanel.uiPanel.clipRange = new Vector4(
				m_dungeonListPanel.uiPanel.clipRange.x, m_dungeonListPanel.uiPanel.clipRange.y,
				uiManager.topRight.localPosition.x - uiManager.bottomLeft.localPosition.x,
				m_dungeonListPanel.uiPanel.clipRange.w);
		});

		m_dungeonListPanel.GetComponent<UIDraggablePanel>().onDragStart =
		() =>
		{
			// The handler is armed only when it is empty, because SetSpringPosition clears it.
			// This way each drag gesture snaps once.
			if(m_dungeonListPanel.GetComponent<UIDraggablePanel>().onDragFinished == null)
			{
				m_dungeonListPanel.GetComponent<UIDraggablePanel>().onDragFinished = SetSpringPosition;
			}

			// SetSpringPosition compares against this start position to tell which way the drag
			// went.
			m_oldPosition = m_dungeonListPanel.transform.localPosition;
		};

		m_background.GetComponent<UISprite>().alpha = 0;

		ShowPopup(2);
	}

	private void UpdateLast()
	{
	}

	/// <summary>
	/// Chooses a target cell from the drag direction, the momentum and the leftover within the
	/// current cell. Example with cellWidth 100 and panel x = -230: the base cell is 2 and the
	/// leftover is 30. A slow drag toward higher cells has a threshold of 12.5, so 30 passes and
	/// the target is 3. A slow drag back has a threshold of 87.5, so it stays at 2. A fast drag
	/// toward higher cells with momentum 0.3 adds round(3) = 3 and lands on 5. The result is
	/// clamped to the range 0 to m_itemCnt-1.
	/// </summary>
	private void SetSpringPosition()
	{
		if(m_itemCnt <= 0)
		{
			return;
		}

		m_dungeonListPanel.GetComponent<UIDraggablePanel>().onDragFinished = null;

		Vector3 currPosition = m_dungeonListPanel.transform.localPosition;
		bool isRight = m_oldPosition.x - currPosition.x < 0;
		// Momentum above 0.15 on x counts as a flick, and a flick can skip several cells.
		bool isFast = Mathf.Abs(m_dungeonListPanel.GetComponent<UIDraggablePanel>().currentMomentum.x) > 0.15f;

		float drag = 0;

		if(isRight)
		{
			if(isFast) drag = 1.0f;
			else drag = 0.875f;
		}
		else if(!isRight)
		{
			if(isFast) drag = 0.0f;
			else drag = 0.125f;
		}

		int progress = isFast ? Mathf.RoundToInt(Mathf.Abs(m_dungeonListPanel.GetComponent<UIDraggablePanel>().currentMomentum.x) * 10f) : 1;
		// During a flick the leftover can't pass a threshold of a full cell, so this negative step
		// moves the target back by the flick strength minus one.
		int backProgress = isFast ? 1 - Mathf.RoundToInt(Mathf.Abs(m_dungeonListPanel.GetComponent<UIDraggablePanel>().currentMomentum.x) * 10f) : 0;

		int targetIndex = Mathf.FloorToInt(-m_dungeonListPanel.transform.localPosition.x / m_dungeonListPanel.uiGrid.cellWidth) +
			(-m_dungeonListPanel.transform.localPosition.x % m_dungeonListPanel.uiGrid.cellWidth > m_dungeonListPanel.uiGrid.cellWidth * drag ? progress : backProgress);
		targetIndex = Mathf.Clamp(targetIndex, 0, m_itemCnt - 1);

		SetSpringPosition(-m_dungeonListPanel.uiGrid.cellWidth * targetIndex);
	}

	private void SetSpringPosition(float posX)
	{
		m_dungeonListPanel.GetComponent<SpringPanel>().target = new Vector3(posX, m_dungeonListPanel.transform.localPosition.y, m_dungeonListPanel.transform.localPosition.z);
		m_dungeonListPanel.GetComponent<SpringPanel>().enabled = true;

		// One frame after the spring reports finishing, it is turned back on if the panel is still
		// not at the target.
		m_dungeonListPanel.GetComponent<SpringPanel>().onFinished = () =>
		{
			SetTimeoutFrame(1, () =>
			{
				if(m_dungeonListPanel.transform.localPosition != m_dungeonListPanel.GetComponent<SpringPanel>().target)
				{
					m_dungeonListPanel.GetComponent<SpringPanel>().enabled = true;
				}
			});
		};
	}

	/// <summary>
	/// Matches the dungeon by reference against the built details and scrolls to the first match. A
	/// null or unknown dungeon leaves the list where it is.
	/// </summary>
	public void SetSpringPosition(Info.InfoDungeon2 id)
	{
		if(id == null)
		{
			return;
		}

		for(int i = 0 ; i < m_dungeonList.Count ; ++i)
		{
			if((m_dungeonList[i] as DungeonItemDetail).id == id)
			{
				SetSpringPosition(-m_dungeonListPanel.uiGrid.cellWidth * i);
				return;
			}
		}
	}

	private void OnClickClose(GameObject go)
	{
		// Turning off the collider stops a second click from closing again. CloseByShortcutKey
		// checks the same collider before it closes.
		go.GetComponent<BoxCollider>().enabled = false;

		m_background.Play(false);

		ShowList(false);

		SetTimeout(m_background.duration, () =>
		{
			m_parent.GetComponent<DungeonEntranceUI>().ShowSelectBox(true);
			m_parent.GetComponent<DungeonEntranceUI>().ShowHeader(false, false, false);

			popupManager.DestroyPopup(gameObject);
		});
	}

	public override void CloseByShortcutKey()
	{
		if(gameObject.GetComponent<BoxCollider>().enabled == true)
		{
			OnClickClose(gameObject);
		}
	}

	public void ShowUI(int idsn, bool openFast, bool showParty, GameObject parent)
	{
		m_parent = parent;
		m_category = m_parent.GetComponent<DungeonEntranceUI>().category;

		m_background.Play(true);

		// An explicit positive idsn takes priority; otherwise the last playable normal dungeon is
		// used.
		if(idsn > 0)
		{
			m_idsnToShowFirst = idsn;
		}
		else if(Util.DungeonUtil.GetLastPlayableNDungeon() != null)
		{
			m_idsnToShowFirst = Util.DungeonUtil.GetLastPlayableNDungeon().idsn;
		}

		GetDungeonList();

		ShowDungeonList(showParty);
	}

	/// <summary>
	/// Keeps only open dungeons. The normal category keeps the Normal type, and the event category
	/// keeps the three types listed below. Each category then uses its own sort.
	/// </summary>
	private void GetDungeonList()
	{
		m_infoDungeonList.Clear();

		foreach(Info.InfoDungeon2 idi in infoManager.infoDungeon2Map.Values)
		{
			if(!Util.DungeonUtil.IsDungeonOpen(idi))
			{
				continue;
			}

			if(m_category == Util.DungeonUtil.DungeonCategory.DC_Normal && idi.dungeontype == (int)Util.DungeonUtil.DungeonType.Normal)
			{
				m_infoDungeonList.Add(idi);
			}
			else if(m_category == Util.DungeonUtil.DungeonCategory.DC_Event)
			{
				if(idi.dungeontype == 3 || idi.dungeontype == (int)Util.DungeonUtil.DungeonType.EventDungeon || idi.dungeontype == (int)Util.DungeonUtil.DungeonType.Surprise)
				{
					m_infoDungeonList.Add(idi);
				}
			}
		}

		if(m_category == Util.DungeonUtil.DungeonCategory.DC_Event)
		{
			m_infoDungeonList.Sort(Util.DungeonUtil.SortEventDungeonList);
		}
		else if(m_category == Util.DungeonUtil.DungeonCategory.DC_Normal)
		{
			m_infoDungeonList.Sort(Util.DungeonUtil.SortNormalDungeonList);
		}
	}

	private void ShowDungeonList(bool showParty)
	{
		m_dungeonListPanel.SetParent(gameObject);

		int cnt = 0;
		int progressIndex = 0;
		int firstShowIndex = 0;

		// Null entries are skipped. m_itemCnt counts only the details that were added, and the
		// snapping logic uses it as the upper clamp.
		for(int i = 0 ; i < m_infoDungeonList.Count ; ++i)
		{
			if(m_infoDungeonList[i] == null)
			{
				continue;
			}

			m_dungeonList.Add(new DungeonItemDetail(m_infoDungeonList[i]));

			if(m_infoDungeonList[i].idsn == m_idsnToShowFirst)
			{
				firstShowIndex = i;
			}

			++cnt;
		}

		m_itemCnt = cnt;

		m_dungeonListPanel.ShowPanel(PrefabManager.Prefab.Dungeon_DungeonListItem, m_dungeonList, 1, new List<ListPanelItemDetail> (), 0, 0, ScrollPanelControl.ScrollBarPosition.Stay);

		// One frame later, the panel is moved left by index * cellWidth and the clip x is moved
		// the same amount, so the chosen item is in view. With showParty, that item's party popup
		// opens one frame after that.
		SetTimeoutFrame(1, () =>
		{
			if(firstShowIndex > 0)
			{
				progressIndex = firstShowIndex;
			}

			m_dungeonListPanel.transform.localPosition = new Vector3(m_dungeonListPanel.uiGrid.cellWidth * -1 * progressIndex, m_dungeonListPanel.transform.localPosition.y, m_dungeonListPanel.transform.localPosition.z);
			m_dungeonListPanel.uiPanel.clipRange = new Vector4(m_dungeonListPanel.uiGrid.cellWidth * progressIndex, m_dungeonListPanel.uiPanel.clipRange.y, m_dungeonListPanel.uiPanel.clipRange.z, m_dungeonListPanel.uiPanel.clipRange.w);

			if(showParty)
			{
				SetTimeoutFrame(1, () =>
				{
					m_dungeonListPanel.GetListItem(progressIndex).GetComponent<DungeonListItem>().ShowParty();
				});
			}
		});

		ShowList(true);
	}

	/// <summary>
	/// Plays the list's position tween forward or backward, with a 0.2 s alpha fade-in when shown
	/// and a 0.3 s fade-out when hidden.
	/// </summary>
	private void ShowList(bool show)
	{
		m_listPanelParent.GetComponent<TweenPosition>().Play(show);

		if(show)
		{
			TweenAlphaChildrenFrom(m_listPanelParent, 0.2f, 0, UITweener.Method.Linear, true);
		}
		else
		{
			TweenAlphaChildren(m_listPanelParent, 0.3f, 0, UITweener.Method.Linear, true);
		}
	}

	/// <summary>
	/// Uses the same fade-out as closing, but passes the chosen dungeon to the entrance UI instead
	/// of going back to its select box.
	/// </summary>
	public void ShowDungeon(Info.InfoDungeon2 id)
	{
		m_background.Play(false);

		ShowList(false);

		SetTimeout(m_background.duration, () =>
		{
			m_parent.GetComponent<DungeonEntranceUI>().ShowDungeon(id);

			popupManager.DestroyPopup(gameObject);
		});
	}
}
