// Stand-in for NGUI's NGUITools: helpers for adding children and widgets, finding components in parents,
// finding the camera of a layer, and reading the [rrggbb] / [-] color tags of label texts.
using System.Text;
using UnityEngine;

static public class NGUITools
{
	static public T FindInParents<T>(GameObject go) where T : Component
	{
		if (go == null) return null;
		for (Transform t = go.transform; t != null; t = t.parent)
		{
			// (Its components as they are: a blank one's answer to GetComponents<T> is not looked for here.)
			foreach (Component c in t.GetComponents<Component>())
				if (c is T) return (T)c;
		}
		// None carries one: missing art answers with a blank one of its own, as GetComponent does.
		return go.GetComponent<T>();
	}

	/// <summary>
	/// Adds an empty child with a reset local transform on the parent's layer.
	/// </summary>
	static public GameObject AddChild(GameObject parent)
	{
		GameObject go = new GameObject();
		Attach(parent, go);
		return go;
	}

	/// <summary>
	/// Adds a copy of the prefab as a child with a reset local transform on the parent's layer.
	/// </summary>
	static public GameObject AddChild(GameObject parent, GameObject prefab)
	{
		GameObject go = Object.Instantiate(prefab) as GameObject;
		Attach(parent, go);
		return go;
	}

	static void Attach(GameObject parent, GameObject go)
	{
		if (parent == null) return;
		Transform t = go.transform;
		t.parent = parent.transform;
		t.localPosition = Vector3.zero;
		t.localRotation = Quaternion.identity;
		t.localScale = Vector3.one;
		go.layer = parent.layer;
	}

	/// <summary>
	/// Adds a child holding a new widget of type T, drawn above the widgets already under go.
	/// </summary>
	static public T AddWidget<T>(GameObject go) where T : UIWidget
	{
		int depth = -1;
		foreach (UIWidget w in go.GetComponentsInChildren<UIWidget>(true)) depth = Mathf.Max(depth, w.depth);

		GameObject child = AddChild(go);
		child.name = typeof(T).Name;
		T widget = child.AddComponent<T>();
		widget.depth = depth + 1;
		return widget;
	}

	static public BoxCollider AddWidgetCollider(GameObject go)
	{
		return AddWidgetCollider(go, 1f, false);
	}

	/// <summary>
	/// Adds (or re-fits) a box collider covering the widgets of go, its size times sizeFactor; onlyEnabled
	/// leaves out disabled widgets.
	/// </summary>
	static public BoxCollider AddWidgetCollider(GameObject go, float sizeFactor, bool onlyEnabled)
	{
		if (go == null) return null;
		BoxCollider box = go.GetComponent<BoxCollider>();
		if (box == null) box = go.AddComponent<BoxCollider>();

		Bounds b = NGUIMath.CalculateRelativeWidgetBounds(go.transform, go.transform, onlyEnabled);
		box.center = b.center;
		box.size = new Vector3(b.size.x * sizeFactor, b.size.y * sizeFactor, 0f);
		return box;
	}

	/// <summary>
	/// The first camera that draws the layer.
	/// </summary>
	static public Camera FindCameraForLayer(int layer)
	{
		int mask = 1 << layer;
		foreach (Camera cam in Object.FindObjectsOfType(typeof(Camera)))
		{
			if ((cam.cullingMask & mask) != 0) return cam;
		}
		return null;
	}

	/// <summary>
	/// Path of the object from the top of its hierarchy, e.g. "UI Root/Panel/Label".
	/// </summary>
	static public string GetHierarchy(GameObject obj)
	{
		string path = obj.name;
		for (Transform t = obj.transform.parent; t != null; t = t.parent) path = t.name + "/" + path;
		return path;
	}

	static public Vector3 Round(Vector3 v)
	{
		return new Vector3(Mathf.Round(v.x), Mathf.Round(v.y), Mathf.Round(v.z));
	}

	/// <summary>
	/// Color with its red, green and blue multiplied by its alpha.
	/// </summary>
	static public Color ApplyPMA(Color c)
	{
		if (c.a != 1f)
		{
			c.r *= c.a;
			c.g *= c.a;
			c.b *= c.a;
		}
		return c;
	}

	/// <summary>
	/// The color as six upper-case hex digits, RRGGBB.
	/// </summary>
	static public string EncodeColor(Color c)
	{
		Color32 c32 = c;
		return c32.r.ToString("X2") + c32.g.ToString("X2") + c32.b.ToString("X2");
	}

	/// <summary>
	/// Reads six hex digits RRGGBB at offset; a character that is not a hex digit counts as 0.
	/// </summary>
	static public Color ParseColor(string text, int offset)
	{
		int r = (Hex(text[offset]) << 4) | Hex(text[offset + 1]);
		int g = (Hex(text[offset + 2]) << 4) | Hex(text[offset + 3]);
		int b = (Hex(text[offset + 4]) << 4) | Hex(text[offset + 5]);
		return new Color(r / 255f, g / 255f, b / 255f);
	}

	static int Hex(char c)
	{
		if (c >= '0' && c <= '9') return c - '0';
		if (c >= 'a' && c <= 'f') return c - 'a' + 10;
		if (c >= 'A' && c <= 'F') return c - 'A' + 10;
		return 0;
	}

	static bool IsHex(char c)
	{
		return (c >= '0' && c <= '9') || (c >= 'a' && c <= 'f') || (c >= 'A' && c <= 'F');
	}

	/// <summary>
	/// Length of the color tag at index: 3 for "[-]", 8 for "[rrggbb]", 0 when there is none. A color tag
	/// pushes its color on colors, "[-]" pops one (colors may be null).
	/// </summary>
	static public int ParseSymbol(string text, int index, BetterList<Color> colors, bool premultiply)
	{
		if (index + 2 < text.Length && text[index] == '[' && text[index + 1] == '-' && text[index + 2] == ']')
		{
			if (colors != null && colors.size > 0) --colors.size;
			return 3;
		}
		if (index + 7 < text.Length && text[index] == '[' && text[index + 7] == ']')
		{
			for (int i = index + 1; i < index + 7; ++i)
			{
				if (!IsHex(text[i])) return 0;
			}
			if (colors != null)
			{
				Color c = ParseColor(text, index + 1);
				if (premultiply) c = ApplyPMA(c);
				colors.Add(c);
			}
			return 8;
		}
		return 0;
	}

	/// <summary>
	/// The text without its color tags.
	/// </summary>
	static public string StripSymbols(string text)
	{
		if (text == null) return null;
		StringBuilder sb = new StringBuilder();
		for (int i = 0; i < text.Length; ++i)
		{
			int len = ParseSymbol(text, i, null, false);
			if (len > 0) i += len - 1;
			else sb.Append(text[i]);
		}
		return sb.ToString();
	}
}
