/*
 * Displays a guild emblem assembled from five info serial numbers: flag colour, background
 * pattern, pattern colour, symbol and symbol colour. Awake hides both the empty and filled states
 * and starts loading the shared flag background, which becomes visible once its load callback
 * runs. SetEmblem looks up all five records and falls back to the empty state if any is null.
 * Otherwise it tints the flag and starts loading the pattern and symbol icons, each revealed by
 * its own callback.
 */
using UnityEngine;
using Info;

public class EmblemThumbnail : BaseBehaviour 
{
	#region Unity Methods
	private void Awake()
	{
		m_noEmblemObj.SetActive(false);
		m_emblemObj.SetActive(false);

		BaseBehaviour.SetActive(m_flag, false);

		BaseBehaviour.resourceManager.SetImage(m_flag, "emblem_flag_bg.png", (filename, bSuccess) => 
		                                       {
			m_flag.gameObject.SetActive(true);
		});
	}
	#endregion

	#region UI
	[SerializeField] UITexture m_flag;
	[SerializeField] GameObject m_noEmblemObj;
	[SerializeField] GameObject m_emblemObj;
	[SerializeField] UITexture m_pattern;
	[SerializeField] UITexture m_symbol;

	public void SetEmblem(int igefcsn, int igebsn, int igebcsn, int igessn, int igescsn)
	{
		InfoGuildEmblemFlagColor igefc = BaseBehaviour.infoManager.infoGuildEmblemFlagColorMap[igefcsn];
		InfoGuildEmblemBG igeb = BaseBehaviour.infoManager.infoGuildEmblemBGMap[igebsn];
		InfoGuildEmblemBGColor igebc = BaseBehaviour.infoManager.infoGuildEmblemBGColorMap[igebcsn];
		InfoGuildEmblemSym igess = BaseBehaviour.infoManager.infoGuildEmblemSymMap[igessn];
		InfoGuildEmblemSymColor igesc = BaseBehaviour.infoManager.infoGuildEmblemSymColorMap[igescsn];

		if(igefc == null || igeb == null || igebc == null || igess == null || igesc == null)
		{
			SetEmptyEmblem();
			return;
		}

		m_noEmblemObj.SetActive(false);
		m_emblemObj.SetActive(true);

		// Both layers are hidden first so that the new icon only appears once its own load
		// callback has run.
		m_pattern.gameObject.SetActive(false);
		m_symbol.gameObject.SetActive(false);

		m_flag.color = Util.GuildUtil.GetFlagColor(igefc);

		// The callback activates the pattern whether or not bSuccess is true.
		BaseBehaviour.resourceManager.SetImage(m_pattern, igeb.filename + "_icon.png", (filename, bSuccess) => 
		                                       {
			m_pattern.gameObject.SetActive(true);
		});
		// The tint is applied right away, without waiting for the image load to finish.
		m_pattern.color = Util.GuildUtil.GetPatternColor(igebc);

		BaseBehaviour.resourceManager.SetImage(m_symbol, igess.filename + "_icon.png", (filename, bSuccess) => 
		                                       {
			m_symbol.gameObject.SetActive(true);
		});
		m_symbol.color = Util.GuildUtil.GetSymbolColor(igesc);
	}

	public void SetEmptyEmblem()
	{
		m_noEmblemObj.SetActive(true);
		m_emblemObj.SetActive(false);
	}
	#endregion
}
