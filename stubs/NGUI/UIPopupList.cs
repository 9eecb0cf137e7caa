// Stand-in for NGUI's UIPopupList: a list of items of which one is selected; changing the selection calls
// onSelectionChange. The drop-down itself is not drawn.
using System.Collections.Generic;
using UnityEngine;

public class UIPopupList : MonoBehaviour
{
	public delegate void OnSelectionChange(string item);

	public OnSelectionChange onSelectionChange;

	[HideInInspector, SerializeField] string mSelectedItem;

	public string selection
	{
		get { return mSelectedItem; }
		set
		{
			if (mSelectedItem != value)
			{
				mSelectedItem = value;
				if (onSelectionChange != null) onSelectionChange(value);
			}
		}
	}
}
