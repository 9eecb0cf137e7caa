/*
 * Shows one guild in the search list and handles join requests for it. The list calls SetParent
 * before ShowUI. The parent's GuildSearchUI gives the applied-guild lookup, the pending-request
 * count and the callbacks that track changes. Apply checks the request limit, then opens
 * GuildRequestJoinPopup, which calls RequestJoinGuild back with the message. A successful answer
 * swaps the apply and cancel buttons and tells GuildSearchUI. Cancel asks for confirmation first,
 * then follows the same pattern.
 */
using UnityEngine;

public class GuildSearchItem : ListPanelItem
{
	[SerializeField] private GameObject m_emblemThumbPosition;
	[SerializeField] private UILabel m_guildNameLabel;
	[SerializeField] private UILabel m_introLabel;
	[SerializeField] private UILabel m_memberCntLabel;
	[SerializeField] private UILabel m_masterNickLabel;
	[SerializeField] private GameObject m_guildInfoBtn;
	[SerializeField] private GameObject m_applyBtn;
	[SerializeField] private GameObject m_cancelBtn;

	private Data.Guild m_gdata;
	private GameObject m_parent;
	public GameObject parentUI { get { return m_parent; } }



	private void Awake()
	{
		AddOnClick(m_guildInfoBtn, OnClickGuildInfo);
		AddOnClick(m_applyBtn, OnClickApply);
		AddOnClick(m_cancelBtn, OnClickCancel);
	}

	private void OnClickGuildInfo(GameObject go)
	{
		popupManager.ShowGuildHomePopup(m_gdata.gsn, gameObject);
	}


	private void OnClickApply(GameObject go)
	{
		// 최대 가입신청 가능 개수 
		if (m_parent.GetComponent<GuildSearchUI>().joinGuildMap.Count >= infoManager.infoGame.guild_reqjoin_maxcnt) {
			CommonOkPopup.Show(GetScript("GUILD_SEARCH_ERROR_JOIN"));
			return;
		}

		var popup = popupManager.Show(PopupManager.Popup.Guild_GuildRequestJoin);
		// The popup receives this row's object so it can call RequestJoinGuild back.
		popup.GetComponent<GuildRequestJoinPopup>().ShowUI(gameObject);
	}


	public override void SetParent(GameObject parent)
	{
		m_parent = parent;
	}


	public override void SetSelect(System.Collections.Generic.List<ListPanelItemDetail> selectedList)
	{
	}


	public override void ShowUI(ListPanelItemDetail listPanelItemDetail)
	{
		// The detail must be a GuildSearchItemDetail; any other type makes the as-cast null and
		// the field access throws.
		m_gdata = (listPanelItemDetail as GuildSearchItemDetail).gData;

		// 길드 프로필 
		var emblem = m_emblemThumbPosition.GetComponentInChildren<EmblemThumbnail>();
		// An existing thumbnail is reused when the row is refilled; only the first fill loads one,
		// scaled to 1.5.
		if (emblem == null) {
			emblem = PrefabManager.LoadPrefab(m_emblemThumbPosition, PrefabManager.Prefab.Guild_EmblemThumbnail).GetComponent<EmblemThumbnail>();
			emblem.transform.localScale = Vector3.one * 1.5f;
		}
		emblem.SetEmblem(m_gdata.igefcsn, m_gdata.igebsn, m_gdata.igebcsn, m_gdata.igessn, m_gdata.igescsn);

		m_guildNameLabel.text = m_gdata.title;
		m_introLabel.text = m_gdata.introduce;
		m_memberCntLabel.text = m_gdata.member_cnt.ToString();
		m_masterNickLabel.text = m_gdata.master_nick;

		// Button state comes from the parent's record of applied guilds, so a refilled row matches
		// its new guild, not the previous one.
		bool isApplied = m_parent.GetComponent<GuildSearchUI>().IsAppliedGuild(m_gdata.gsn);
		m_applyBtn.SetActive(!isApplied);
		m_cancelBtn.SetActive(isApplied);
	}


	public void RequestJoinGuild(string sMsg)
	{
		var param = new Msg.Guild.ReqJoinGuild(m_gdata.gsn, sMsg);
		dataManager.Request<Msg.Guild.ReqJoinGuild>(param, OnJoinAns);
	}


	
	private void OnJoinAns(string serverFile, Msg.Guild.ReqJoinGuild requestData, string answerData, string error)
	{
		var ret = Msg.Guild.AnsJoinGuild.Parse(answerData);
		// A positive msgCode counts as success. Anything else shows the server's msgStr and leaves
		// the buttons as they are.
		if (ret.msgCode > 0) {
			UpdateOnJoin();
		}
		else {
			CommonOkPopup.Show(GetScript("COMMON_ERROR"), ret.msgStr);
		}
	}

	public void UpdateOnJoin()
	{
		m_applyBtn.SetActive(false);
		m_cancelBtn.SetActive(true);
		// Passes the guild data to GuildSearchUI so its applied records include this guild.
		m_parent.GetComponent<GuildSearchUI>().OnRequestGuildApply(m_gdata);
	}


	private void OnClickCancel(GameObject go)
	{
		// The cancel request is sent only if the confirmation is accepted.
		CommonYesNoPopup.Show(GetScript("COMMON_CONFIRM"), GetScript("GUILD_SEARCH_CANCEL_JOIN"), GetScript("COMMON_CONFIRM"), () => {
			var param = new Msg.Guild.ReqCancelJoinGuild(m_gdata.gsn);
			dataManager.Request<Msg.Guild.ReqCancelJoinGuild>(param, OnCancelJoinAns);
		});
	}	


	private void OnCancelJoinAns(string serverFile, Msg.Guild.ReqCancelJoinGuild requestData, string answerData, string error)
	{
		var ret = Msg.Guild.AnsCancelJoinGuild.Parse(answerData);
		if (ret.msgCode > 0) {
			UpdateOnCancel();
		}
		else {
			CommonOkPopup.Show(GetScript("COMMON_ERROR"), ret.msgStr);
		}
	}


	public void UpdateOnCancel()
	{
		m_applyBtn.SetActive(true);
		m_cancelBtn.SetActive(false);
		m_parent.GetComponent<GuildSearchUI>().OnRequestGuildCancel(m_gdata.gsn);
	}
}
