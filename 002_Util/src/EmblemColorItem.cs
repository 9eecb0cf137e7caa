using UnityEngine;
using Info;

/// <summary>
/// One cell of the color strip of GuildEmblemSelectPanel: a swatch of a flag, pattern or symbol
/// color. The cell's sort number is its object name ("001", "002", ...), given by the panel when it
/// builds the strip. A click is handed to the panel.
/// </summary>
public class EmblemColorItem : BaseBehaviour
{
	[SerializeField] UISprite m_color;
	[SerializeField] GameObject m_selectedObj;

	private InfoGuildEmblemFlagColor m_igefc;
	private InfoGuildEmblemBGColor m_igebc;
	private InfoGuildEmblemSymColor m_igesc;
	private GameObject m_parent;

	private void Awake()
	{
		AddOnClick(gameObject, OnClickItem);
	}

	public void SetEmblemColor(InfoGuildEmblemFlagColor igefc, GameObject parent)
	{
		m_igefc = igefc;
		m_parent = parent;
		m_color.color = Util.GuildUtil.GetFlagColor(igefc);
	}

	public void SetEmblemColor(InfoGuildEmblemBGColor igebc, GameObject parent)
	{
		m_igebc = igebc;
		m_parent = parent;
		m_color.color = Util.GuildUtil.GetPatternColor(igebc);
	}

	public void SetEmblemColor(InfoGuildEmblemSymColor igesc, GameObject parent)
	{
		m_igesc = igesc;
		m_parent = parent;
		m_color.color = Util.GuildUtil.GetSymbolColor(igesc);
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
		m_parent.GetComponent<GuildEmblemSelectPanel>().OnClickColor(m_igefc, m_igebc, m_igesc, gameObject);
	}
}
