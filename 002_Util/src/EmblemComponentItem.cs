using UnityEngine;
using Info;

/// <summary>
/// One cell of the emblem part strip of GuildEmblemSelectPanel: a flag shape, a pattern or a symbol
/// drawn over the emblem background. The cell's sort number is its object name ("001", "002", ...),
/// given by the panel when it builds the strip. A click is handed to the panel.
/// </summary>
public class EmblemComponentItem : BaseBehaviour
{
	[SerializeField] UITexture m_flag;
	[SerializeField] UITexture m_pattern;
	[SerializeField] UITexture m_symbol;
	[SerializeField] GameObject m_selectedObj;

	private InfoGuildEmblemFlag m_igef;
	private InfoGuildEmblemBG m_igeb;
	private InfoGuildEmblemSym m_iges;
	private GameObject m_parent;

	private void Awake()
	{
		AddOnClick(gameObject, OnClickItem);
	}

	/// <summary>
	/// A flag shape cell: the shape's image in the flag color.
	/// </summary>
	public void SetEmblemComponent(InfoGuildEmblemFlag igef, GameObject parent, Color flagColor)
	{
		m_igef = igef;
		m_parent = parent;

		BaseBehaviour.SetActive(m_pattern, false);
		BaseBehaviour.SetActive(m_symbol, false);

		SetImage(m_flag, igef.filename + "_icon.png");
		SetFlagColor(flagColor);
	}

	/// <summary>
	/// A pattern cell: the pattern in its color over the background in the flag color.
	/// </summary>
	public void SetEmblemComponent(InfoGuildEmblemBG igeb, GameObject parent, Color flagColor, Color patternColor)
	{
		m_igeb = igeb;
		m_parent = parent;

		BaseBehaviour.SetActive(m_symbol, false);

		SetImage(m_flag, "emblem_flag_bg.png");
		SetFlagColor(flagColor);
		SetImage(m_pattern, igeb.filename + "_icon.png");
		SetPatternColor(patternColor);
	}

	/// <summary>
	/// A symbol cell: the symbol in its color over the background in the flag color.
	/// </summary>
	public void SetEmblemComponent(InfoGuildEmblemSym iges, GameObject parent, Color flagColor, Color symbolColor)
	{
		m_iges = iges;
		m_parent = parent;

		BaseBehaviour.SetActive(m_pattern, false);

		SetImage(m_flag, "emblem_flag_bg.png");
		SetFlagColor(flagColor);
		SetImage(m_symbol, iges.filename + "_icon.png");
		SetSymbolColor(symbolColor);
	}

	/// <summary>
	/// The texture stays hidden until its image has been handled, as in EmblemThumbnail.
	/// </summary>
	private void SetImage(UITexture tex, string filename)
	{
		BaseBehaviour.SetActive(tex, false);
		BaseBehaviour.resourceManager.SetImage(tex, filename, (name, bSuccess) =>
		{
			BaseBehaviour.SetActive(tex, true);
		});
	}

	public void SetFlagColor(Color color)
	{
		m_flag.color = color;
	}

	public void SetPatternColor(Color color)
	{
		m_pattern.color = color;
	}

	public void SetSymbolColor(Color color)
	{
		m_symbol.color = color;
	}

	public void SetSelected(bool selected)
	{
		BaseBehaviour.SetActive(m_selectedObj, selected);
	}

	/// <summary>
	/// The sort number (from 1) is the object name the panel gave; 0 when the name is not a number.
	/// </summary>
	public int GetSortNum()
	{
		int sortnum;
		return int.TryParse(gameObject.name, out sortnum) ? sortnum : 0;
	}

	public void OnClickItem(GameObject go)
	{
		m_parent.GetComponent<GuildEmblemSelectPanel>().OnClickComponent(m_igef, m_igeb, m_iges, gameObject);
	}
}
