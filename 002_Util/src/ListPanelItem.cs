using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One reusable row slot of a ScrollPanelControl. The control hands each slot the owner of the
/// list, the entry it now shows and the list of selected entries.
/// </summary>
public abstract class ListPanelItem : BaseBehaviour
{
	/// <summary>
	/// The object that owns the list, set once when the slot is created.
	/// </summary>
	public abstract void SetParent(GameObject parent);

	/// <summary>
	/// Fills the row from its entry. Called again whenever the slot is reused for another entry.
	/// </summary>
	public abstract void ShowUI(ListPanelItemDetail listPanelItemDetail);

	/// <summary>
	/// Marks the row as selected when its entry is in the list.
	/// </summary>
	public abstract void SetSelect(List<ListPanelItemDetail> selectedList);

	/// <summary>
	/// The control has already named the object; a row that wants its own name adds to the
	/// prefix here.
	/// </summary>
	public virtual void SetName(string preName)
	{
	}
}
