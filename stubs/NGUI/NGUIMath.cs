// Stand-in for NGUI's NGUIMath: bounds of the widgets under an object, in the space of another transform.
using UnityEngine;

static public class NGUIMath
{
	static public Bounds CalculateRelativeWidgetBounds(Transform trans)
	{
		return CalculateRelativeWidgetBounds(trans, trans, false);
	}

	static public Bounds CalculateRelativeWidgetBounds(Transform root, Transform child)
	{
		return CalculateRelativeWidgetBounds(root, child, false);
	}

	/// <summary>
	/// Bounds, in root's local space, of the rectangles of the active widgets at or under child (with
	/// onlyEnabled, of the enabled ones). Zero bounds at root's origin when there are none.
	/// </summary>
	static public Bounds CalculateRelativeWidgetBounds(Transform root, Transform child, bool onlyEnabled)
	{
		bool found = false;
		Vector3 min = Vector3.zero;
		Vector3 max = Vector3.zero;

		foreach (UIWidget w in child.GetComponentsInChildren<UIWidget>())
		{
			if (onlyEnabled && !w.enabled) continue;
			foreach (Vector3 corner in Corners(w, Vector2.zero, Vector2.zero))
			{
				Vector3 v = root.InverseTransformPoint(w.cachedTransform.TransformPoint(corner));
				if (!found)
				{
					min = max = v;
					found = true;
				}
				else
				{
					min = Vector3.Min(min, v);
					max = Vector3.Max(max, v);
				}
			}
		}
		Bounds b = new Bounds(min, Vector3.zero);
		b.SetMinMax(min, max);
		return b;
	}

	/// <summary>
	/// Bounds, in root's local space, of the sprite's rectangle less its border (the inner rect of its
	/// atlas sprite).
	/// </summary>
	static public Bounds CalculateRelativeInnerBounds(Transform root, UISprite sprite)
	{
		Vector2 insetMin = Vector2.zero;
		Vector2 insetMax = Vector2.zero;
		UIAtlas.Sprite sp = sprite.GetAtlasSprite();
		if (sp != null && sp.outer.width > 0f && sp.outer.height > 0f)
		{
			insetMin = new Vector2((sp.inner.xMin - sp.outer.xMin) / sp.outer.width, (sp.inner.yMin - sp.outer.yMin) / sp.outer.height);
			insetMax = new Vector2((sp.outer.xMax - sp.inner.xMax) / sp.outer.width, (sp.outer.yMax - sp.inner.yMax) / sp.outer.height);
		}

		Vector3[] corners = Corners(sprite, insetMin, insetMax);
		Vector3 first = root.InverseTransformPoint(sprite.cachedTransform.TransformPoint(corners[0]));
		Bounds b = new Bounds(first, Vector3.zero);
		for (int i = 1; i < corners.Length; ++i) b.Encapsulate(root.InverseTransformPoint(sprite.cachedTransform.TransformPoint(corners[i])));
		return b;
	}

	/// <summary>
	/// The widget's rectangle in its local space, from its pivot and relativeSize, shrunk by the insets
	/// (fractions of the size: x left/right, y bottom/top).
	/// </summary>
	static Vector3[] Corners(UIWidget w, Vector2 insetMin, Vector2 insetMax)
	{
		Vector2 size = w.relativeSize;
		Vector2 offset = w.pivotOffset;
		float x0 = (offset.x + insetMin.x) * size.x;
		float x1 = (offset.x + 1f - insetMax.x) * size.x;
		float y0 = (offset.y - 1f + insetMin.y) * size.y;
		float y1 = (offset.y - insetMax.y) * size.y;
		return new Vector3[] { new Vector3(x0, y0, 0f), new Vector3(x0, y1, 0f), new Vector3(x1, y0, 0f), new Vector3(x1, y1, 0f) };
	}
}
