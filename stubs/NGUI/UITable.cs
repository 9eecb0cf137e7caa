// Stand-in for NGUI's UITable: Reposition lays the children out in a table of `columns` columns
// (0: one row), each cell as big as the widget bounds of its child plus padding, rows going down; then
// onReposition is called. Inactive children are skipped when hideInactive is set. repositionNow
// repositions on the next update.
using System.Collections.Generic;
using UnityEngine;

public class UITable : MonoBehaviour
{
	public delegate void OnReposition();

	public int columns = 0;
	public Vector2 padding = Vector2.zero;
	public bool hideInactive = true;
	public bool repositionNow = false;
	public OnReposition onReposition;

	void Start()
	{
		Reposition();
	}

	void Update()
	{
		if (repositionNow)
		{
			repositionNow = false;
			Reposition();
		}
	}

	public void Reposition()
	{
		Transform myTrans = transform;
		List<Transform> children = new List<Transform>();
		for (int i = 0; i < myTrans.childCount; ++i)
		{
			Transform t = myTrans.GetChild(i);
			if (!hideInactive || t.gameObject.activeSelf) children.Add(t);
		}

		int cols = (columns > 0) ? columns : Mathf.Max(children.Count, 1);
		int rows = (children.Count + cols - 1) / cols;
		Bounds[] bounds = new Bounds[children.Count];
		float[] colWidth = new float[cols];
		float[] rowHeight = new float[rows];

		for (int i = 0; i < children.Count; ++i)
		{
			// Bounds in the table's space, taken relative to the child's position.
			bounds[i] = NGUIMath.CalculateRelativeWidgetBounds(myTrans, children[i]);
			bounds[i].center -= children[i].localPosition;
			colWidth[i % cols] = Mathf.Max(colWidth[i % cols], bounds[i].size.x);
			rowHeight[i / cols] = Mathf.Max(rowHeight[i / cols], bounds[i].size.y);
		}

		float y = 0f;
		for (int r = 0; r < rows; ++r)
		{
			float x = 0f;
			for (int c = 0; c < cols && r * cols + c < children.Count; ++c)
			{
				int i = r * cols + c;
				Vector3 pos = children[i].localPosition;
				pos.x = x + padding.x - bounds[i].min.x;
				pos.y = -y - padding.y - bounds[i].max.y;
				children[i].localPosition = pos;
				x += colWidth[c] + padding.x * 2f;
			}
			y += rowHeight[r] + padding.y * 2f;
		}

		if (onReposition != null) onReposition();
	}
}
