/*
 * Lets the user build a guild emblem from six catalogue parts (flag, flag colour, pattern, pattern
 * colour, symbol and symbol colour) and previews it on a 3D model in a model viewer. A caller
 * opens it in one of two modes. SelectEmblem is for guild creation and hands the choice back to a
 * GuildCreateUI parent. ModifyEmblem is for an existing guild and checks locks, changes and gold
 * before handing the choice to a Guild_AdminUI parent. ShowUI fills the six selection fields from
 * the info maps, SetEmblem rebuilds the model, and the public Change methods replace one part at a
 * time. Parts are applied to the model only after its asynchronous load finishes.
 */
using System;
using Info;
using UnityEngine;
using Util;

public class GuildEmblemPopup : PopupObject
{
	[SerializeField]
	private GameObject m_closeBtn;

	[SerializeField]
	private GameObject m_emblemBtn;

	[SerializeField]
	private GameObject m_randomBtn;

	[SerializeField]
	private UITabButton m_flagTab;

	[SerializeField]
	private UITabButton m_patternTab;

	[SerializeField]
	private UITabButton m_symbolTab;

	[SerializeField]
	private GuildEmblemSelectPanel m_flagSelectObj;

	[SerializeField]
	private GuildEmblemSelectPanel m_patternSelectObj;

	[SerializeField]
	private GuildEmblemSelectPanel m_symbolSelectObj;

	[SerializeField]
	private GameObject m_selectBtn;

	[SerializeField]
	private GameObject m_modifyObj;

	[SerializeField]
	private GameObject m_modifyBtn;

	[SerializeField]
	private UILabel m_guildGoldLabel;

	[SerializeField]
	private GameObject m_modelView;

	/// <summary>
	/// Set by SelectEmblem or ModifyEmblem. The confirm buttons look up GuildCreateUI or
	/// Guild_AdminUI on it, and if neither component is present they do nothing after their checks.
	/// </summary>
	private GameObject m_parent;

	private ModelViewer m_modelViewer;

	/// <summary>
	/// Assigned only in the model-load callback, so it is null until the first model is ready;
	/// every Set method tests it before touching the model.
	/// </summary>
	private GuildEmblemModel m_emblem;

	/// <summary>
	/// The six fields below hold the current selection. The confirm handlers read their serial
	/// numbers, and they are exposed read-only through the properties.
	/// </summary>
	private InfoGuildEmblemFlag m_igef;

	private InfoGuildEmblemFlagColor m_igefc;

	private InfoGuildEmblemBG m_igeb;

	private InfoGuildEmblemBGColor m_igebc;

	private InfoGuildEmblemSym m_iges;

	private InfoGuildEmblemSymColor m_igesc;

	public InfoGuildEmblemFlag igef => m_igef;

	public InfoGuildEmblemFlagColor igefc => m_igefc;

	public InfoGuildEmblemBG igeb => m_igeb;

	public InfoGuildEmblemBGColor igebc => m_igebc;

	public InfoGuildEmblemSym iges => m_iges;

	public InfoGuildEmblemSymColor igesc => m_igesc;

	/// <summary>
	/// Only the flag panel starts visible. No emblem is shown until SelectEmblem or ModifyEmblem
	/// supplies the parts.
	/// </summary>
	private void Awake()
	{
		AddOnClick(m_closeBtn, OnClickClose);
		AddOnClick(m_emblemBtn, OnClickEmblem);
		AddOnClick(m_randomBtn, OnClickRandom);
		AddOnClick(m_selectBtn, OnClickSelect);
		AddOnClick(m_modifyBtn, OnClickModify);
		AddOnClick(m_flagTab, OnClickTab);
		AddOnClick(m_patternTab, OnClickTab);
		AddOnClick(m_symbolTab, OnClickTab);
		InitModelViewer();
		m_flagSelectObj.gameObject.SetActive(value: true);
		m_patternSelectObj.gameObject.SetActive(value: false);
		m_symbolSelectObj.gameObject.SetActive(value: false);
		ShowPopup();
	}

	private void OnClickClose(GameObject go)
	{
		popupManager.DestroyPopup(base.gameObject);
	}

	private void OnClickEmblem(GameObject go)
	{
		// The bool casts use Unity's object check, so a destroyed model or animation counts as
		// missing.
		if ((bool)m_emblem && (bool)m_emblem.animation)
		{
			Animation animation = m_emblem.animation;
			// A click while idle02 is already playing is ignored so the clip does not restart;
			// otherwise idle02 plays once and idle01 is queued after it.
			if (animation.isPlaying && animation.IsPlaying("idle02"))
			{
				return;
			}
			animation.Play("idle02");
			animation.PlayQueued("idle01");
		}
	}

	private void InitModelViewer()
	{
		// The viewer is created with no parent and then attached, and OnDestroy destroys it
		// explicitly together with the popup.
		m_modelViewer = PrefabManager.LoadPrefab(null, PrefabManager.Prefab.ModelViewer_ModelViewer).GetComponent<ModelViewer>();
		m_modelViewer.gameObject.name = "EmblemModelViewer";
		m_modelViewer.SetParent(base.gameObject);
		m_modelViewer.SetupEmblemView(m_modelView);
	}

	private void OnDestroy()
	{
		if (m_modelViewer != null)
		{
			UnityEngine.Object.Destroy(m_modelViewer.gameObject);
		}
	}

	public void SelectEmblem(int flagSN, int flagColorSN, int bgSN, int bgColorSN, int symbolSN, int symbolColorSN, GameObject parent)
	{
		m_parent = parent;
		// The six numbers are summed, so only an all-zero (or negative) set counts as no prior
		// choice and gets a random emblem. For example, (0,0,0,0,0,0) sums to 0 and is randomised,
		// while (3,1,0,0,0,0) sums to 4 and is shown exactly as passed.
		if (flagSN + flagColorSN + bgSN + bgColorSN + symbolSN + symbolColorSN <= 0)
		{
			ShowUI(GuildUtil.GetRandomIGEFSN(), GuildUtil.GetRandomIGEFCSN(), GuildUtil.GetRandomIGEBSN(), GuildUtil.GetRandomIGEBCSN(), GuildUtil.GetRandomIGESSN(), GuildUtil.GetRandomIGESCSN());
		}
		else
		{
			ShowUI(flagSN, flagColorSN, bgSN, bgColorSN, symbolSN, symbolColorSN);
		}
		m_selectBtn.SetActive(value: true);
		m_modifyObj.SetActive(value: false);
	}

	public void ModifyEmblem(GameObject parent)
	{
		m_parent = parent;
		// Starts from the guild's saved emblem, which OnClickModify later compares against to
		// detect a real change.
		ShowUI(dataManager.myGuild.igefsn, dataManager.myGuild.igefcsn, dataManager.myGuild.igebsn, dataManager.myGuild.igebcsn, dataManager.myGuild.igessn, dataManager.myGuild.igescsn);
		m_selectBtn.SetActive(value: false);
		m_modifyObj.SetActive(value: true);
		// "N0" formats with group separators and no decimals, for example 1234567 becomes
		// "1,234,567" under a comma-grouping culture.
		m_guildGoldLabel.text = infoManager.infoGame.guild_emblem_change_gold.ToString("N0");
	}

	private void ShowUI(int flagSN, int flagColorSN, int bgSN, int bgColorSN, int symbolSN, int symbolColorSN)
	{
		m_igef = infoManager.infoGuildEmblemFlagMap[flagSN];
		m_igefc = infoManager.infoGuildEmblemFlagColorMap[flagColorSN];
		m_igeb = infoManager.infoGuildEmblemBGMap[bgSN];
		m_igebc = infoManager.infoGuildEmblemBGColorMap[bgColorSN];
		m_iges = infoManager.infoGuildEmblemSymMap[symbolSN];
		m_igesc = infoManager.infoGuildEmblemSymColorMap[symbolColorSN];
		// The model is requested before the panels are initialised, but its parts are applied only
		// later, in the load callback.
		SetEmblem();
		InitSelectObj();
	}

	private void SetEmblem()
	{
		m_modelViewer.ClearEmblem();
		// The flag decides which model file is loaded, so each call discards the old model. The
		// callback then reapplies the other five parts from the fields, because a freshly loaded
		// model carries none of them.
		m_modelViewer.SetEmblemModel(m_igef.filename, Vector3.zero, Vector3.zero, Vector3.one * 1.2f, playAni: true, delegate(GameObject model)
		{
			m_emblem = model.GetComponent<GuildEmblemModel>();
			SetFlagColor();
			SetPattern();
			SetPatternColor();
			SetSymbol();
			SetSymbolColor();
		});
	}

	private void SetFlagColor()
	{
		if (!(m_emblem == null))
		{
			m_emblem.SetFlagColor(GuildUtil.GetFlagColor(m_igefc));
		}
	}

	private void SetPattern()
	{
		if (!(m_emblem == null))
		{
			m_emblem.SetPattern(m_igeb.filename, null, null);
		}
	}

	private void SetPatternColor()
	{
		if (!(m_emblem == null))
		{
			m_emblem.SetPatternColor(GuildUtil.GetPatternColor(m_igebc));
		}
	}

	private void SetSymbol()
	{
		if (!(m_emblem == null))
		{
			m_emblem.SetSymbol(m_iges.filename, null);
		}
	}

	private void SetSymbolColor()
	{
		if (!(m_emblem == null))
		{
			m_emblem.SetSymbolColor(GuildUtil.GetSymbolColor(m_igesc));
		}
	}

	private void InitSelectObj()
	{
		m_flagSelectObj.InitUI(GuildUtil.EmblemType.Flag, base.gameObject);
		m_patternSelectObj.InitUI(GuildUtil.EmblemType.Pattern, base.gameObject);
		m_symbolSelectObj.InitUI(GuildUtil.EmblemType.Symbol, base.gameObject);
		// Panel positions are set one frame after InitUI runs, and only for the flag panel, which
		// is the panel Awake leaves active.
		SetTimeoutFrame(1, delegate
		{
			m_flagSelectObj.SetComponentPanelPosition(showAni: false);
			m_flagSelectObj.SetColorPanelPosition(showAni: false);
		});
	}

	private void OnClickTab(GameObject go)
	{
		// Exactly the panel matching the clicked tab stays active. Its positions are refreshed a
		// frame later, as in InitSelectObj.
		m_flagSelectObj.gameObject.SetActive(go == m_flagTab.gameObject);
		m_patternSelectObj.gameObject.SetActive(go == m_patternTab.gameObject);
		m_symbolSelectObj.gameObject.SetActive(go == m_symbolTab.gameObject);
		SetTimeoutFrame(1, delegate
		{
			if (go == m_flagTab.gameObject)
			{
				m_flagSelectObj.SetComponentPanelPosition(showAni: false);
				m_flagSelectObj.SetColorPanelPosition(showAni: false);
			}
			if (go == m_patternTab.gameObject)
			{
				m_patternSelectObj.SetComponentPanelPosition(showAni: false);
				m_patternSelectObj.SetColorPanelPosition(showAni: false);
			}
			if (go == m_symbolTab.gameObject)
			{
				m_symbolSelectObj.SetComponentPanelPosition(showAni: false);
				m_symbolSelectObj.SetColorPanelPosition(showAni: false);
			}
		});
	}

	private void OnClickSelect(GameObject go)
	{
		// A locked component or colour in any of the three panels blocks confirmation.
		if (m_flagSelectObj.lockedComponent || m_flagSelectObj.lockedColor || m_patternSelectObj.lockedComponent || m_patternSelectObj.lockedColor || m_symbolSelectObj.lockedComponent || m_symbolSelectObj.lockedColor)
		{
			CommonOkPopup.Show(GetScript("GUILD_EMBLEM_ERROR_LOCKED_ITEM"));
		}
		else if (m_parent.GetComponent<GuildCreateUI>() != null)
		{
			// Passes the six serial numbers back to the creation UI and closes the popup.
			m_parent.GetComponent<GuildCreateUI>().SelectEmblem(m_igef.igefsn, m_igefc.igefcsn, m_igeb.igebsn, m_igebc.igebcsn, m_iges.igessn, m_igesc.igescsn);
			popupManager.DestroyPopup(base.gameObject);
		}
	}

	private void OnClickModify(GameObject go)
	{
		// The checks run in order: locked item, then no change from the saved emblem, then too
		// little guild gold. Only the first failing check is reported.
		if (m_flagSelectObj.lockedComponent || m_flagSelectObj.lockedColor || m_patternSelectObj.lockedComponent || m_patternSelectObj.lockedColor || m_symbolSelectObj.lockedComponent || m_symbolSelectObj.lockedColor)
		{
			CommonOkPopup.Show(GetScript("GUILD_EMBLEM_ERROR_LOCKED_ITEM"));
		}
		else if (dataManager.myGuild.igefsn == m_igef.igefsn && dataManager.myGuild.igefcsn == m_igefc.igefcsn && dataManager.myGuild.igebsn == m_igeb.igebsn && dataManager.myGuild.igebcsn == m_igebc.igebcsn && dataManager.myGuild.igessn == m_iges.igessn && dataManager.myGuild.igescsn == m_igesc.igescsn)
		{
			CommonOkPopup.Show(GetScript("GUILD_ADMIN_ERROR_EMBLEM_NO_CHANGE"));
		}
		else if (dataManager.myGuild.gold < infoManager.infoGame.guild_emblem_change_gold)
		{
			CommonOkPopup.Show(GetScript("GUILD_ADMIN_ERROR_NO_GOLD"));
		}
		else if (m_parent.GetComponent<Guild_AdminUI>() != null)
		{
			// Unlike OnClickSelect, this does not close the popup; it passes its own GameObject to
			// the admin UI along with the new serial numbers.
			m_parent.GetComponent<Guild_AdminUI>().OnModifyEmblem(base.gameObject, m_igef.igefsn, m_igefc.igefcsn, m_igeb.igebsn, m_igebc.igebcsn, m_iges.igessn, m_igesc.igescsn);
		}
	}

	public void ChangeFlag(InfoGuildEmblemFlag igef)
	{
		// Changing the flag swaps the whole model, so it goes through SetEmblem rather than a
		// partial update.
		m_igef = igef;
		SetEmblem();
	}

	public void ChangeFlagColor(InfoGuildEmblemFlagColor igefc)
	{
		// The colour is applied to the model in place and pushed to the thumbnails of all three
		// panels, so every preview shows the same flag colour.
		m_igefc = igefc;
		SetFlagColor();
		m_flagSelectObj.SetThumbnailFlagColor(GuildUtil.GetFlagColor(m_igefc));
		m_patternSelectObj.SetThumbnailFlagColor(GuildUtil.GetFlagColor(m_igefc));
		m_symbolSelectObj.SetThumbnailFlagColor(GuildUtil.GetFlagColor(m_igefc));
	}

	public void ChangePattern(InfoGuildEmblemBG igeb)
	{
		// If the model is still loading, SetPattern skips it, but the stored field is picked up
		// when the load callback applies all the parts.
		m_igeb = igeb;
		SetPattern();
	}

	public void ChangePatternColor(InfoGuildEmblemBGColor igebc)
	{
		m_igebc = igebc;
		SetPatternColor();
		// As with the flag colour, all three panels' thumbnails receive the new pattern colour.
		m_flagSelectObj.SetThumbnailPatternColor(GuildUtil.GetPatternColor(m_igebc));
		m_patternSelectObj.SetThumbnailPatternColor(GuildUtil.GetPatternColor(m_igebc));
		m_symbolSelectObj.SetThumbnailPatternColor(GuildUtil.GetPatternColor(m_igebc));
	}

	public void ChangeSymbol(InfoGuildEmblemSym iges)
	{
		m_iges = iges;
		// Replaces only the symbol on the existing model, with no reload.
		SetSymbol();
	}

	public void ChangeSymbolColor(InfoGuildEmblemSymColor igesc)
	{
		m_igesc = igesc;
		SetSymbolColor();
		// All three panels' thumbnails receive the symbol colour, so the previews stay consistent.
		m_flagSelectObj.SetThumbnailSymbolColor(GuildUtil.GetSymbolColor(m_igesc));
		m_patternSelectObj.SetThumbnailSymbolColor(GuildUtil.GetSymbolColor(m_igesc));
		m_symbolSelectObj.SetThumbnailSymbolColor(GuildUtil.GetSymbolColor(m_igesc));
	}

	private void OnClickRandom(GameObject go)
	{
		// Each of the six parts is drawn independently, and then the model is rebuilt through
		// SetEmblem.
		m_igef = infoManager.infoGuildEmblemFlagMap[GuildUtil.GetRandomIGEFSN()];
		m_igefc = infoManager.infoGuildEmblemFlagColorMap[GuildUtil.GetRandomIGEFCSN()];
		m_igeb = infoManager.infoGuildEmblemBGMap[GuildUtil.GetRandomIGEBSN()];
		m_igebc = infoManager.infoGuildEmblemBGColorMap[GuildUtil.GetRandomIGEBCSN()];
		m_iges = infoManager.infoGuildEmblemSymMap[GuildUtil.GetRandomIGESSN()];
		m_igesc = infoManager.infoGuildEmblemSymColorMap[GuildUtil.GetRandomIGESCSN()];
		SetEmblem();
	}
}
