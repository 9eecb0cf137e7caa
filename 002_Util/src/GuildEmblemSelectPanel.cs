/*
 * Builds and drives the two scrolling pick lists of an emblem editor: one list of emblem parts and
 * one of colors, both filled for the single emblem type passed to InitUI. InitUI stores the parent
 * object, whose GuildEmblemPopup supplies the current choices and receives changes. It then
 * creates one prefab item per info entry in sort order and marks the entry that matches the
 * popup's current choice. OnClickComponent and OnClickColor move the highlight, forward the new
 * choice to the popup and record whether it is locked. The arrow buttons step the selection by one
 * sort number and spring the list so the pick stays in view.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Info;

public class GuildEmblemSelectPanel : BaseBehaviour
{
	/// <summary>
	/// True after the last component pick was found unavailable in OnClickComponent; it is false
	/// until such a pick is made.
	/// </summary>
	public bool lockedComponent { get { return m_lockedComponent; } }
	public bool lockedColor { get { return m_lockedColor; } }

	/// <summary>
	/// Number of component cells visible at once; SetComponentPanelPosition caps scrolling at the
	/// item count minus this.
	/// </summary>
	private const int m_componentViewCnt = 3;

	[SerializeField] private UIGrid m_componentGrid;
	[SerializeField] private GameObject m_componentLeftBtn;
	[SerializeField] private GameObject m_componentRightBtn;
	[SerializeField] private UIScrollBar m_componentScrollBar;
	[SerializeField] private UILabel m_componentUnlockLabel;

	/// <summary>
	/// Number of color cells visible at once; it bounds color scrolling the same way.
	/// </summary>
	private const int m_colorViewCnt = 7;

	[SerializeField] private UIGrid m_colorGrid;
	[SerializeField] private GameObject m_colorLeftBtn;
	[SerializeField] private GameObject m_colorRightBtn;
	[SerializeField] private UIScrollBar m_colorScrollBar;
	[SerializeField] private UILabel m_colorUnlockLabel;

	private GameObject m_parent;
	private Util.GuildUtil.EmblemType m_type;
	private GameObject m_selectedComponent;
	private GameObject m_selectedColor;
	
	/// <summary>
	/// Resting local position of each list's scroll panel, read in Awake; spring targets are
	/// offsets from it, so it must be taken before any scrolling moves the panel.
	/// </summary>
	private Vector3 m_componentPanelPosition = Vector3.one;
	private Vector3 m_colorPanelPosition = Vector3.one;

	private bool m_lockedComponent;
	private bool m_lockedColor;

	private bool m_inited = false;

	/// <summary>
	/// Sizes of the built lists; sort numbers are treated as 1 to count, so these bound the right
	/// arrows and the scroll range.
	/// </summary>
	private int m_componentItemCnt;
	private int m_colorItemCnt;

	private void Awake()
	{
		AddOnClick(m_componentRightBtn, OnClickComponentRight);
		AddOnClick(m_componentLeftBtn, OnClickComponentLeft);

		AddOnClick(m_colorRightBtn, OnClickColorRight);
		AddOnClick(m_colorLeftBtn, OnClickColorLeft);

		m_componentUnlockLabel.text = string.Empty;
		m_colorUnlockLabel.text = string.Empty;

		m_componentPanelPosition = m_componentGrid.transform.parent.localPosition;
		m_colorPanelPosition = m_colorGrid.transform.parent.localPosition;
	}

	/// <summary>
	/// Steps the component highlight one place right by clicking the item whose sort number is one
	/// higher, so the popup and lock state update through the normal click path. Does nothing with
	/// no selection or when already on the last item.
	/// </summary>
	private void OnClickComponentRight(GameObject go)
	{
		if (m_selectedComponent == null)
			return;

		int sortnum = m_selectedComponent.GetComponent<EmblemComponentItem>().GetSortNum();

		if (sortnum >= m_componentItemCnt)
			return;
		
		// Items are matched by sort number, not child order; if no item carries the next number,
		// the loop ends and nothing changes.
		EmblemComponentItem[] mapComponent = m_componentGrid.GetComponentsInChildren<EmblemComponentItem>();
		foreach (EmblemComponentItem item in mapComponent)
		{
			if (item.GetSortNum() == sortnum + 1)
			{
				item.OnClickItem(gameObject);
				// Runs after the click so it reads the newly selected item's sort number.
				SetComponentPanelPosition(true);
				return;
			}
		}
	}

	/// <summary>
	/// Mirror of the right step; it stops at sort number 1, the first item.
	/// </summary>
	private void OnClickComponentLeft(GameObject go)
	{
		if (m_selectedComponent == null)
			return;

		int sortnum = m_selectedComponent.GetComponent<EmblemComponentItem>().GetSortNum();
			
		if (sortnum <= 1)
			return;

		EmblemComponentItem[] mapComponent = m_componentGrid.GetComponentsInChildren<EmblemComponentItem>();
		foreach (EmblemComponentItem item in mapComponent)
		{
			if (item.GetSortNum() == sortnum - 1)
			{
				item.OnClickItem(gameObject);
				SetComponentPanelPosition(true);
				return;
			}
		}
	}

	/// <summary>
	/// Same stepping as the component arrows, applied to the color list and its own item count.
	/// </summary>
	private void OnClickColorRight(GameObject go)
	{
		if (m_selectedColor == null)
			return;

		int sortnum = m_selectedColor.GetComponent<EmblemColorItem>().GetSortNum();

		if (sortnum >= m_colorItemCnt)
			return;
		
		EmblemColorItem[] mapColor = m_colorGrid.GetComponentsInChildren<EmblemColorItem>();
		foreach (EmblemColorItem item in mapColor)
		{
			if (item.GetSortNum() == sortnum + 1)
			{
				item.OnClickItem(gameObject);
				SetColorPanelPosition(true);
				return;
			}
		}
	}

	/// <summary>
	/// Left step for colors; it stops at sort number 1.
	/// </summary>
	private void OnClickColorLeft(GameObject go)
	{
		if (m_selectedColor == null)
			return;

		int sortnum = m_selectedColor.GetComponent<EmblemColorItem>().GetSortNum();
			
		if (sortnum <= 1)
			return;

		EmblemColorItem[] mapComponent = m_colorGrid.GetComponentsInChildren<EmblemColorItem>();
		foreach (EmblemColorItem item in mapComponent)
		{
			if (item.GetSortNum() == sortnum - 1)
			{
				item.OnClickItem(gameObject);
				SetColorPanelPosition(true);
				return;
			}
		}
	}

	/// <summary>
	/// Must run before the panel is used, because both lists, the popup lookups and the lock logic
	/// depend on m_type and m_parent. Components are built before colors, and each list selects the
	/// popup's current entry.
	/// </summary>
	public void InitUI(Util.GuildUtil.EmblemType type, GameObject parent)
	{
		m_parent = parent;
		m_type = type;

		SetupItemList();
		SetupColorList();
	
		m_inited = true;
	}

	private void SetupItemList()
	{
		// Any other type builds no items, leaving the grid empty.
		if (m_type == Util.GuildUtil.EmblemType.Flag)
			SetupFlag();
		else if (m_type == Util.GuildUtil.EmblemType.Pattern)
			SetupPattern();
		else if (m_type == Util.GuildUtil.EmblemType.Symbol)
			SetupSymbol();
		
		// Asks the grid to lay out the newly added children.
		m_componentGrid.repositionNow = true;
	}

	private void SetupFlag()
	{
		List<InfoGuildEmblemFlag> infoList = new List<InfoGuildEmblemFlag>();
		// Map values are copied so they can be ordered by their sort field; List.Sort is unstable,
		// so equal sort values have no fixed order.
		foreach (InfoGuildEmblemFlag info in infoManager.infoGuildEmblemFlagMap.Values)
			infoList.Add(info);

		infoList.Sort(delegate(InfoGuildEmblemFlag x, InfoGuildEmblemFlag y)
		{
			return x.sort.CompareTo(y.sort);
		});

		int index = 0;
		GameObject selectedItem = null;
		foreach (InfoGuildEmblemFlag info in infoList)
		{
			// Each item is parented under the grid and receives this panel's object and the
			// popup's current flag color for its thumbnail.
			GameObject item = PrefabManager.LoadPrefab(m_componentGrid.gameObject, PrefabManager.Prefab.Guild_EmblemComponentItem);
			item.GetComponent<EmblemComponentItem>().SetEmblemComponent(info, gameObject, Util.GuildUtil.GetFlagColor(m_parent.GetComponent<GuildEmblemPopup>().igefc));
			// Pre-increment gives the names 001, 002 and so on. Zero padding keeps text order
			// equal to list order for up to 999 items, so 010 sorts after 009.
			item.name = (++index).ToString("D3");

			// Reference comparison against the popup's current flag; if nothing matches,
			// selectedItem stays null.
			if (info == m_parent.GetComponent<GuildEmblemPopup>().igef)
				selectedItem = item;
		}
		m_componentItemCnt = index;

		// On first build nothing is selected yet, so a null selectedItem returns early in
		// SelectComponent and no item is highlighted.
		SelectComponent(selectedItem);
	}

	private void SetupPattern()
	{
		List<InfoGuildEmblemBG> infoList = new List<InfoGuildEmblemBG>();
		foreach (InfoGuildEmblemBG info in infoManager.infoGuildEmblemBGMap.Values)
			infoList.Add(info);

		infoList.Sort(delegate(InfoGuildEmblemBG x, InfoGuildEmblemBG y)
		{
			return x.sort.CompareTo(y.sort);
		});

		int index = 0;
		GameObject selectedItem = null;
		foreach (InfoGuildEmblemBG info in infoList)
		{
			GameObject item = PrefabManager.LoadPrefab(m_componentGrid.gameObject, PrefabManager.Prefab.Guild_EmblemComponentItem);
			// Pattern thumbnails take the current pattern color in addition to the flag color.
			item.GetComponent<EmblemComponentItem>().SetEmblemComponent(info, gameObject, Util.GuildUtil.GetFlagColor(m_parent.GetComponent<GuildEmblemPopup>().igefc), Util.GuildUtil.GetPatternColor(m_parent.GetComponent<GuildEmblemPopup>().igebc));
			item.name = (++index).ToString("D3");

			if (info == m_parent.GetComponent<GuildEmblemPopup>().igeb)
				selectedItem = item;
		}
		m_componentItemCnt = index;

		SelectComponent(selectedItem);
	}

	private void SetupSymbol()
	{
		List<InfoGuildEmblemSym> infoList = new List<InfoGuildEmblemSym>();
		foreach (InfoGuildEmblemSym info in infoManager.infoGuildEmblemSymMap.Values)
			infoList.Add(info);

		infoList.Sort(delegate(InfoGuildEmblemSym x, InfoGuildEmblemSym y)
		{
			return x.sort.CompareTo(y.sort);
		});

		int index = 0;
		GameObject selectedItem = null;
		foreach (InfoGuildEmblemSym info in infoList)
		{
			GameObject item = PrefabManager.LoadPrefab(m_componentGrid.gameObject, PrefabManager.Prefab.Guild_EmblemComponentItem);
			// Symbol thumbnails take the current symbol color in addition to the flag color.
			item.GetComponent<EmblemComponentItem>().SetEmblemComponent(info, gameObject, Util.GuildUtil.GetFlagColor(m_parent.GetComponent<GuildEmblemPopup>().igefc), Util.GuildUtil.GetSymbolColor(m_parent.GetComponent<GuildEmblemPopup>().igesc));
			item.name = (++index).ToString("D3");

			if (info == m_parent.GetComponent<GuildEmblemPopup>().iges)
				selectedItem = item;
		}
		m_componentItemCnt = index;

		SelectComponent(selectedItem);
	}

	private void SetupColorList()
	{
		if (m_type == Util.GuildUtil.EmblemType.Flag)
			SetupFlagColor();
		else if (m_type == Util.GuildUtil.EmblemType.Pattern)
			SetupPatternColor();
		else if (m_type == Util.GuildUtil.EmblemType.Symbol)
			SetupSymbolColor();
		
		m_colorGrid.repositionNow = true;
	}

	private void SetupFlagColor()
	{
		List<InfoGuildEmblemFlagColor> infoList = new List<InfoGuildEmblemFlagColor>();
		foreach (InfoGuildEmblemFlagColor info in infoManager.infoGuildEmblemFlagColorMap.Values)
			infoList.Add(info);

		infoList.Sort(delegate(InfoGuildEmblemFlagColor x, InfoGuildEmblemFlagColor y)
		{
			return x.sort.CompareTo(y.sort);
		});

		int index = 0;
		GameObject selectedItem = null;
		foreach (InfoGuildEmblemFlagColor info in infoList)
		{
			GameObject item = PrefabManager.LoadPrefab(m_colorGrid.gameObject, PrefabManager.Prefab.Guild_EmblemColorItem);
			item.GetComponent<EmblemColorItem>().SetEmblemColor(info, gameObject);
			item.name = (++index).ToString("D3");

			// Reference match against the popup's current flag color marks the starting highlight.
			if (info == m_parent.GetComponent<GuildEmblemPopup>().igefc)
				selectedItem = item;
		}
		m_colorItemCnt = index;

		SelectColor(selectedItem);
	}

	private void SetupPatternColor()
	{
		List<InfoGuildEmblemBGColor> infoList = new List<InfoGuildEmblemBGColor>();
		foreach (InfoGuildEmblemBGColor info in infoManager.infoGuildEmblemBGColorMap.Values)
			infoList.Add(info);

		infoList.Sort(delegate(InfoGuildEmblemBGColor x, InfoGuildEmblemBGColor y)
		{
			return x.sort.CompareTo(y.sort);
		});

		int index = 0;
		GameObject selectedItem = null;
		foreach (InfoGuildEmblemBGColor info in infoList)
		{
			GameObject item = PrefabManager.LoadPrefab(m_colorGrid.gameObject, PrefabManager.Prefab.Guild_EmblemColorItem);
			item.GetComponent<EmblemColorItem>().SetEmblemColor(info, gameObject);
			item.name = (++index).ToString("D3");

			if (info == m_parent.GetComponent<GuildEmblemPopup>().igebc)
				selectedItem = item;
		}
		m_colorItemCnt = index;

		SelectColor(selectedItem);
	}

	private void SetupSymbolColor()
	{
		List<InfoGuildEmblemSymColor> infoList = new List<InfoGuildEmblemSymColor>();
		foreach (InfoGuildEmblemSymColor info in infoManager.infoGuildEmblemSymColorMap.Values)
			infoList.Add(info);

		infoList.Sort(delegate(InfoGuildEmblemSymColor x, InfoGuildEmblemSymColor y)
		{
			return x.sort.CompareTo(y.sort);
		});

		int index = 0;
		GameObject selectedItem = null;
		foreach (InfoGuildEmblemSymColor info in infoList)
		{
			GameObject item = PrefabManager.LoadPrefab(m_colorGrid.gameObject, PrefabManager.Prefab.Guild_EmblemColorItem);
			item.GetComponent<EmblemColorItem>().SetEmblemColor(info, gameObject);
			item.name = (++index).ToString("D3");

			if (info == m_parent.GetComponent<GuildEmblemPopup>().igesc)
				selectedItem = item;
		}
		m_colorItemCnt = index;

		SelectColor(selectedItem);
	}
	

	/// <summary>
	/// Handles a pick in the component list. Only the argument matching m_type is used. A null for
	/// that type still moves the highlight but leaves the popup and lock state unchanged. Clicking
	/// the already highlighted item is ignored.
	/// </summary>
	public void OnClickComponent(InfoGuildEmblemFlag igef, InfoGuildEmblemBG igeb, InfoGuildEmblemSym iges, GameObject go)
	{
		if (go == m_selectedComponent)
			return;

		SelectComponent(go);

		if (m_type == Util.GuildUtil.EmblemType.Flag && igef != null)
		{
			// The popup receives the new flag even when it is locked; the lock is only recorded in
			// lockedComponent and explained by the label.
			m_parent.GetComponent<GuildEmblemPopup>().ChangeFlag(igef);

			// Unavailable picks show their unlock condition text; available picks clear it.
			if (!Util.GuildUtil.IsAvailableIGEF(igef.igefsn))
			{
				m_lockedComponent = true;
				m_componentUnlockLabel.text = Util.GuildUtil.GetUnlockString(igef.unlocktype, igef.unlockval);
			}
			else
			{
				m_lockedComponent = false;
				m_componentUnlockLabel.text = string.Empty;
			}
		}
		else if (m_type == Util.GuildUtil.EmblemType.Pattern && igeb != null)
		{
			m_parent.GetComponent<GuildEmblemPopup>().ChangePattern(igeb);
			
			if (!Util.GuildUtil.IsAvailableIGEB(igeb.igebsn))
			{
				m_lockedComponent = true;
				m_componentUnlockLabel.text = Util.GuildUtil.GetUnlockString(igeb.unlocktype, igeb.unlockval);
			}
			else
			{
				m_lockedComponent = false;
				m_componentUnlockLabel.text = string.Empty;
			}
		}
		else if (m_type == Util.GuildUtil.EmblemType.Symbol && iges != null)
		{
			m_parent.GetComponent<GuildEmblemPopup>().ChangeSymbol(iges);
			
			if (!Util.GuildUtil.IsAvailableIGES(iges.igessn))
			{
				m_lockedComponent = true;
				m_componentUnlockLabel.text = Util.GuildUtil.GetUnlockString(iges.unlocktype, iges.unlockval);
			}
			else
			{
				m_lockedComponent = false;
				m_componentUnlockLabel.text = string.Empty;
			}
		}
	}
	
	/// <summary>
	/// Color counterpart of OnClickComponent: the same early return, type dispatch and lock
	/// handling, but it writes lockedColor and the color unlock label.
	/// </summary>
	public void OnClickColor(InfoGuildEmblemFlagColor igefc, InfoGuildEmblemBGColor igebc, InfoGuildEmblemSymColor igesc, GameObject go)
	{
		if (go == m_selectedColor)
			return;

		SelectColor(go);

		if (m_type == Util.GuildUtil.EmblemType.Flag && igefc != null)
		{
			m_parent.GetComponent<GuildEmblemPopup>().ChangeFlagColor(igefc);
			
			if (!Util.GuildUtil.IsAvailableIGEFC(igefc.igefcsn))
			{
				m_lockedColor = true;
				m_colorUnlockLabel.text = Util.GuildUtil.GetUnlockString(igefc.unlocktype, igefc.unlockval);
			}
			else
			{
				m_lockedColor = false;
				m_colorUnlockLabel.text = string.Empty;
			}
		}
		else if (m_type == Util.GuildUtil.EmblemType.Pattern && igebc != null)
		{
			m_parent.GetComponent<GuildEmblemPopup>().ChangePatternColor(igebc);
			
			if (!Util.GuildUtil.IsAvailableIGEBC(igebc.igebcsn))
			{
				m_lockedColor = true;
				m_colorUnlockLabel.text = Util.GuildUtil.GetUnlockString(igebc.unlocktype, igebc.unlockval);
			}
			else
			{
				m_lockedColor = false;
				m_colorUnlockLabel.text = string.Empty;
			}
		}
		else if (m_type == Util.GuildUtil.EmblemType.Symbol && igesc != null)
		{
			m_parent.GetComponent<GuildEmblemPopup>().ChangeSymbolColor(igesc);
			
			if (!Util.GuildUtil.IsAvailableIGESC(igesc.igescsn))
			{
				m_lockedColor = true;
				m_colorUnlockLabel.text = Util.GuildUtil.GetUnlockString(igesc.unlocktype, igesc.unlockval);
			}
			else
			{
				m_lockedColor = false;
				m_colorUnlockLabel.text = string.Empty;
			}
		}
	}

	/// <summary>
	/// Recolors every component thumbnail, inactive ones included, so the previews follow a newly
	/// chosen color.
	/// </summary>
	public void SetThumbnailFlagColor(Color color)
	{
		foreach (EmblemComponentItem item in m_componentGrid.GetComponentsInChildren<EmblemComponentItem>(true))
			item.SetFlagColor(color);
	}

	public void SetThumbnailPatternColor(Color color)
	{
		foreach (EmblemComponentItem item in m_componentGrid.GetComponentsInChildren<EmblemComponentItem>(true))
			item.SetPatternColor(color);
	}

	public void SetThumbnailSymbolColor(Color color)
	{
		foreach (EmblemComponentItem item in m_componentGrid.GetComponentsInChildren<EmblemComponentItem>(true))
			item.SetSymbolColor(color);
	}

	/// <summary>
	/// Scrolls the component list to the selected item. When animated, a SpringPanel on the grid's
	/// parent, added on first use, pulls the list to the rest position minus clamp(sortnum - 2, 0,
	/// count - 3) cells, so the pick sits second of three visible. With 10 items, sortnum 5 shifts
	/// 3 cells, sortnum 1 shifts 0 and sortnum 10 caps at 7. Otherwise the scroll bar gets the same
	/// ratio: (5 - 2) / 7 ≈ 0.43.
	/// </summary>
	public void SetComponentPanelPosition(bool showAni)
	{
		if (m_selectedComponent == null)
			return;

		int sortnum = m_selectedComponent.GetComponent<EmblemComponentItem>().GetSortNum();

		// A sort number of 0 or less gives no position, so the list is left where it is.
		if (sortnum <= 0)
			return;
		
		if (showAni)
		{
			SpringPanel springPanel = m_componentGrid.transform.parent.GetComponent<SpringPanel>();
			if (springPanel == null)
				springPanel = m_componentGrid.transform.parent.gameObject.AddComponent<SpringPanel>();
			
			springPanel.strength = 13f;
			springPanel.target = m_componentPanelPosition - new Vector3(m_componentGrid.cellWidth * Mathf.Clamp(sortnum - 2f, 0f, m_componentItemCnt - m_componentViewCnt), 0, 0);
			springPanel.enabled = true;
		}
		else
		{
			// Prevents division by zero when the item count equals the visible count.
			if (m_componentItemCnt - m_componentViewCnt != 0)
				m_componentScrollBar.scrollValue = Mathf.Clamp01((sortnum - 2f) / (m_componentItemCnt - m_componentViewCnt));
		}
	}

	/// <summary>
	/// Color version: the pick is placed fourth of seven visible, using clamp(sortnum - 4, 0, count
	/// - 7). With 12 colors, sortnum 6 shifts 2 cells, and the scroll value is 2 / 5 = 0.4.
	/// </summary>
	public void SetColorPanelPosition(bool showAni)
	{
		if (m_selectedColor == null)
			return;

		int sortnum = m_selectedColor.GetComponent<EmblemColorItem>().GetSortNum();

		if (sortnum <= 0)
			return;
		
		if (showAni)
		{
			SpringPanel springPanel = m_colorGrid.transform.parent.GetComponent<SpringPanel>();
			if (springPanel == null)
				springPanel = m_colorGrid.transform.parent.gameObject.AddComponent<SpringPanel>();
			
			springPanel.strength = 13f;
			springPanel.target = m_colorPanelPosition - new Vector3(m_colorGrid.cellWidth * Mathf.Clamp(sortnum - 4f, 0f, m_colorItemCnt - m_colorViewCnt), 0, 0);
			springPanel.enabled = true;
		}
		else
		{
			if (m_colorItemCnt - m_colorViewCnt != 0)
				m_colorScrollBar.scrollValue = Mathf.Clamp01((sortnum - 4f) / (m_colorItemCnt - m_colorViewCnt));
		}
	}

	/// <summary>
	/// Moves the highlight to go and shows each arrow only where a neighbour exists: left when
	/// sortnum &gt; 1, right when sortnum &lt; item count. go must not be null once something is
	/// already selected.
	/// </summary>
	private void SelectComponent(GameObject go)
	{
		if (m_selectedComponent == go)
			return;

		if (m_selectedComponent != null)
			m_selectedComponent.GetComponent<EmblemComponentItem>().SetSelected(false);
		m_selectedComponent = go;
		m_selectedComponent.GetComponent<EmblemComponentItem>().SetSelected(true);

		int sortnum = m_selectedComponent.GetComponent<EmblemComponentItem>().GetSortNum();

		m_componentLeftBtn.SetActive((sortnum > 1) ? true : false);
		m_componentRightBtn.SetActive((sortnum < m_componentItemCnt) ? true : false);
	}

	/// <summary>
	/// Same as SelectComponent, applied to the color list and its arrows.
	/// </summary>
	private void SelectColor(GameObject go)
	{
		if (m_selectedColor == go)
			return;

		if (m_selectedColor != null)
			m_selectedColor.GetComponent<EmblemColorItem>().SetSelected(false);
		m_selectedColor = go;
		m_selectedColor.GetComponent<EmblemColorItem>().SetSelected(true);

		int sortnum = m_selectedColor.GetComponent<EmblemColorItem>().GetSortNum();

		m_colorLeftBtn.SetActive((sortnum > 1) ? true : false);
		m_colorRightBtn.SetActive((sortnum < m_colorItemCnt) ? true : false);
	}
}
