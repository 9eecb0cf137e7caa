/*
 * Runs a guild administration panel that edits the notice and introduction, renames the guardian,
 * disbands the guild, invites users, changes the emblem and lists pending join entries. ShowUI
 * must come first, because it stores the parent that carries GuildMainUI and fetches the join list
 * on every call, while the one-time setup runs only on the first call. Each server action builds a
 * request, sends it through dataManager.Request and branches on the answer's msgCode. A positive
 * code updates dataManager.myGuild, MSGCODE_GUILD_NOTUSER goes to GuildUtil.NoGuildError, and
 * anything else shows msgStr in an error popup. ShowApplyList rebuilds the two join counters,
 * DeleteAndUpdateList adjusts them, and OnClickInvite reads the invite counter.
 */
using Data;
using Msg.Guild;
using System;
using UnityEngine;
using Util;

public class Guild_AdminUI : BaseBehaviour
{
	[SerializeField]
	private UIInput m_noticeInput;

	[SerializeField]
	private UIInput m_introduceInput;

	[SerializeField]
	private UILabel m_guardianNameLabel;

	[SerializeField]
	private UnityEngine.GameObject m_changeNameBtn;

	[SerializeField]
	private UILabel m_nameChangeCostLabel;

	[SerializeField]
	private UnityEngine.GameObject m_disbandBtn;

	[SerializeField]
	private UnityEngine.GameObject m_inviteBtn;

	[SerializeField]
	private UnityEngine.GameObject m_emblemBtn;

	[SerializeField]
	private UIGrid m_applyListGrid;

	[SerializeField]
	private UnityEngine.GameObject m_refreshBtn;

	[SerializeField]
	private UnityEngine.GameObject m_noApplyObj;

	[SerializeField]
	private UnityEngine.GameObject m_loadingObj;

	/// <summary>
	/// Set at the end of the first ShowUI, so the input defaults, guardian name and cost label are
	/// filled only once. Later calls refresh only the apply list.
	/// </summary>
	private bool m_inited;

	/// <summary>
	/// Count of listed join entries whose is_invite is not "Y". It is rebuilt in ShowApplyList and
	/// decremented in DeleteAndUpdateList, with no floor at zero.
	/// </summary>
	private int m_applyCnt;

	/// <summary>
	/// Count of listed entries whose is_invite is "Y". OnClickInvite compares it with
	/// guild_invite_maxcnt.
	/// </summary>
	private int m_inviteCnt;

	/// <summary>
	/// Fetched from the parent's GuildMainUI on the first ShowUI and null before that. The
	/// guardian-name answer checks it for null before use.
	/// </summary>
	private Guild_GuardianNormalUI m_guardianNormalUI;

	/// <summary>
	/// Stored on every ShowUI. ShowApplyList and DeleteAndUpdateList read GuildMainUI from it to
	/// refresh the badge, so both need ShowUI to have run.
	/// </summary>
	private UnityEngine.GameObject m_parent;

	private void Awake()
	{
		AddOnClick(this.m_disbandBtn, new UIEventListener.VoidDelegate(this.OnClickDisband));
		AddOnClick(this.m_inviteBtn, new UIEventListener.VoidDelegate(this.OnClickInvite));
		AddOnClick(this.m_emblemBtn, new UIEventListener.VoidDelegate(this.OnClickEmblem));
		AddOnClick(this.m_changeNameBtn, new UIEventListener.VoidDelegate(this.OnClickChangeGuardianName));
		AddOnClick(this.m_refreshBtn, new UIEventListener.VoidDelegate(this.OnClickRefresh));
		// The loading indicator starts hidden. It is shown only while a join-list request is
		// pending.
		this.m_loadingObj.SetActive(false);
	}

	public void ShowUI(UnityEngine.GameObject parent)
	{
		this.m_parent = parent;
		// Runs before the m_inited check, so the join list reloads every time the panel is shown.
		this.SetupApplyList();
		if (this.m_inited)
		{
			return;
		}
		// Needs the parent to carry a GuildMainUI component.
		this.m_guardianNormalUI = parent.GetComponent<GuildMainUI>().GetGuardianNormalUI();
		this.SetupInputLabel();
		this.SetupGuardianName();
		// "N0" adds group separators and drops decimals, so 15000 becomes "15,000" under a culture
		// that uses commas.
		this.m_nameChangeCostLabel.text = infoManager.infoGame.guardian_title_change_guildgold.ToString("N0");
		this.m_inited = true;
	}

	private void SetupInputLabel()
	{
		// An empty or null stored notice falls back to a localized placeholder script. The same
		// rule applies to the introduction.
		this.m_noticeInput.defaultText = ((!string.IsNullOrEmpty(dataManager.myGuild.notice)) ? dataManager.myGuild.notice : GetScript("GUILD_ADMIN_INPUT_NOTICE"));
		this.m_introduceInput.defaultText = ((!string.IsNullOrEmpty(dataManager.myGuild.introduce)) ? dataManager.myGuild.introduce : GetScript("GUILD_ADMIN_INPUT_INTRODUCE"));
		// Set true only when the guild has real text, so the placeholder case leaves the flag
		// false.
		this.m_noticeInput.useLabelTextAtStart = !string.IsNullOrEmpty(dataManager.myGuild.notice);
		this.m_introduceInput.useLabelTextAtStart = !string.IsNullOrEmpty(dataManager.myGuild.introduce);
		this.m_noticeInput.label.text = this.m_noticeInput.defaultText;
		this.m_introduceInput.label.text = this.m_introduceInput.defaultText;
	}

	private void SetupGuardianName()
	{
		this.m_guardianNameLabel.text = dataManager.myGuild.guardian_title;
	}

	private void SetupApplyList()
	{
		this.m_loadingObj.SetActive(true);
		// Passes false here, whereas the refresh button passes true. Either way ShowApplyList is
		// the callback and hides the loading indicator.
		GuildUtil.GetGuildApplyList(false, new Action(this.ShowApplyList));
	}

	private void OnClickRefresh(UnityEngine.GameObject go)
	{
		this.m_loadingObj.SetActive(true);
		GuildUtil.GetGuildApplyList(true, new Action(this.ShowApplyList));
	}

	/// <summary>
	/// Rebuilds the grid from dataManager.myGuildJoinUserMap by clearing the children, resetting
	/// both counters and creating one item per entry. Applications are named "1.NNN" and
	/// invitations "2.NNN" with three-digit padding, so the second invite becomes "2.002". In name
	/// order every application comes before every invitation.
	/// </summary>
	public void ShowApplyList()
	{
		BaseBehaviour.RemoveChildAll(this.m_applyListGrid.gameObject);
		this.m_inviteCnt = 0;
		this.m_applyCnt = 0;
		foreach (GuildJoinUser current in dataManager.myGuildJoinUserMap.CastValues())
		{
			GuildJoinUserItem component = PrefabManager.LoadPrefab(this.m_applyListGrid.gameObject, PrefabManager.Prefab.Guild_GuildJoinUserItem).GetComponent<GuildJoinUserItem>();
			component.GetComponent<GuildJoinUserItem>().ShowUI(current, base.gameObject);
			// Only the exact string "Y" counts as an invitation. Any other value counts as an
			// application.
			if (current.is_invite == "Y")
			{
				UnityEngine.GameObject itemObj = component.gameObject;
				this.m_inviteCnt++;
				itemObj.name = "2." + this.m_inviteCnt.ToString("D3");
			}
			else
			{
				UnityEngine.GameObject itemObj = component.gameObject;
				this.m_applyCnt++;
				itemObj.name = "1." + this.m_applyCnt.ToString("D3");
			}
		}
		// Makes the grid lay out its children again on its next update.
		this.m_applyListGrid.repositionNow = true;
		// The "no entries" object is visible exactly when the map holds no values.
		this.m_noApplyObj.SetActive(dataManager.myGuildJoinUserMap.ToValueArray().Length <= 0);
		this.m_loadingObj.SetActive(false);
		this.m_parent.GetComponent<GuildMainUI>().SetBadge();
	}

	public void ShowLoading(bool isShow)
	{
		this.m_loadingObj.SetActive(isShow);
	}

	/// <summary>
	/// Destroys one list item and updates the layout, placeholder and badge without refetching. The
	/// placeholder reads myGuildJoinUserMap, so it reflects whatever that map holds when this is
	/// called. isInvite picks which counter drops by one.
	/// </summary>
	public void DeleteAndUpdateList(UnityEngine.GameObject go, bool isInvite)
	{
		UnityEngine.Object.Destroy(go);
		this.m_applyListGrid.repositionNow = true;
		this.m_noApplyObj.SetActive(dataManager.myGuildJoinUserMap.ToValueArray().Length <= 0);
		if (isInvite)
		{
			this.m_inviteCnt--;
		}
		else
		{
			this.m_applyCnt--;
		}
		this.m_parent.GetComponent<GuildMainUI>().SetBadge();
	}

	private void OnSubmitNotice(string sMsg)
	{
		// Trims the text and strips NGUI markup symbols before comparing it. Unchanged text sends
		// no request, and the notice has no length limit, unlike the introduction.
		sMsg = NGUITools.StripSymbols(sMsg.Trim());
		if (dataManager.myGuild.notice == sMsg)
		{
			return;
		}
		ReqChangeNoticeGuild reqData = new ReqChangeNoticeGuild(sMsg);
		dataManager.Request<ReqChangeNoticeGuild>(reqData, new NetworkManager<DataManager>.OnAnswer<ReqChangeNoticeGuild>(this.OnChangeNoticeAns));
	}

	private void OnChangeNoticeAns(string serverFile, ReqChangeNoticeGuild requestData, string answerData, string error)
	{
		AnsChangeNoticeGuild ansChangeNoticeGuild = AnsChangeNoticeGuild.Parse(answerData);
		if (ansChangeNoticeGuild.msgCode > 0)
		{
			// The new notice comes from the request, since the answer is not read for it.
			dataManager.myGuild.notice = requestData.notice;
			this.m_noticeInput.defaultText = string.IsNullOrEmpty(dataManager.myGuild.notice) ? GetScript("GUILD_ADMIN_INPUT_NOTICE") : dataManager.myGuild.notice;
			this.m_noticeInput.useLabelTextAtStart = !string.IsNullOrEmpty(dataManager.myGuild.notice);
			CommonOkPopup.Show(GetScript("COMMON_CONFIRM"), GetScript("GUILD_ADMIN_CHANGE_NOTICE"), null);
			// Finds GuildMainUI through transform.parent here, not through m_parent.
			base.gameObject.transform.parent.GetComponent<GuildMainUI>().ShowNotice();
		}
		else if (ansChangeNoticeGuild.msgCode == GuildUtil.MSGCODE_GUILD_NOTUSER)
		{
			GuildUtil.NoGuildError(ansChangeNoticeGuild.msgStr);
		}
		else
		{
			CommonOkPopup.Show(GetScript("COMMON_ERROR"), ansChangeNoticeGuild.msgStr, null);
		}
		// Runs on every outcome, so after a failure the label reverts to the last stored notice or
		// to the placeholder.
		this.m_noticeInput.label.text = this.m_noticeInput.defaultText;
	}

	private void OnSubmitIntroduce(string sMsg)
	{
		sMsg = NGUITools.StripSymbols(sMsg.Trim());
		if (dataManager.myGuild.introduce == sMsg)
		{
			return;
		}
		// The length after trimming and stripping must be from 2 to 16, so "Hi" passes and "H" is
		// rejected before any request.
		if (sMsg.Length < 2 || sMsg.Length > 16)
		{
			CommonOkPopup.Show(GetScript("GUILD_ADMIN_ERROR_INTRODUCE_LENGTH"));
			return;
		}
		ReqChangeIntroduceGuild reqData = new ReqChangeIntroduceGuild(sMsg);
		dataManager.Request<ReqChangeIntroduceGuild>(reqData, new NetworkManager<DataManager>.OnAnswer<ReqChangeIntroduceGuild>(this.OnChangeIntroduceAns));
	}

	private void OnChangeIntroduceAns(string serverFile, ReqChangeIntroduceGuild requestData, string answerData, string error)
	{
		AnsChangeIntroduceGuild ansChangeIntroduceGuild = AnsChangeIntroduceGuild.Parse(answerData);
		if (ansChangeIntroduceGuild.msgCode > 0)
		{
			// As with the notice, the stored text comes from the request.
			dataManager.myGuild.introduce = requestData.introduce;
			this.m_introduceInput.defaultText = (string.IsNullOrEmpty(dataManager.myGuild.introduce) ? GetScript("GUILD_ADMIN_INPUT_INTRODUCE") : dataManager.myGuild.introduce);
			this.m_introduceInput.useLabelTextAtStart = !string.IsNullOrEmpty(dataManager.myGuild.introduce);
			CommonOkPopup.Show(GetScript("COMMON_CONFIRM"), GetScript("GUILD_ADMIN_CHANGE_INTRODUCE"), null);
		}
		else if (ansChangeIntroduceGuild.msgCode == GuildUtil.MSGCODE_GUILD_NOTUSER)
		{
			GuildUtil.NoGuildError(ansChangeIntroduceGuild.msgStr);
		}
		else
		{
			CommonOkPopup.Show(GetScript("COMMON_ERROR"), ansChangeIntroduceGuild.msgStr, null);
		}
		// Runs on every outcome, like the notice handler, so a rejected edit shows the stored text
		// again.
		this.m_introduceInput.label.text = this.m_introduceInput.defaultText;
	}

	private void OnClickChangeGuardianName(UnityEngine.GameObject go)
	{
		// Renaming is refused during a guild battle. It is also refused when the cached guild gold
		// is below the rename cost, which is checked only on the client.
		if (GuildUtil.IsUnderBattle())
		{
			CommonOkPopup.Show(GetScript("GUILD_ADMIN_ERROR_CHANGE_GUARDIAN_NAME"));
			return;
		}
		if (dataManager.myGuild.gold < infoManager.infoGame.guardian_title_change_guildgold)
		{
			CommonOkPopup.Show(GetScript("GUILD_ADMIN_ERROR_NO_GOLD"));
			return;
		}
		CommonInputPopup commonInputPopup = CommonInputPopup.Show(string.Empty, GetScript("GUILD_ADMIN_INPUT_GUARDIAN_NAME"), GetScript("GUILD_ADMIN_INPUT_GUARDIAN_BTN"), delegate(UnityEngine.GameObject go1)
		{
			string input = go1.GetComponent<CommonInputPopup>().input;
			// Checks run in order: same name as now, then length, then the symbol check. The first
			// failure shows its popup and sends nothing.
			if (dataManager.myGuild.guardian_title == input)
			{
				CommonOkPopup.Show(GetScript("GUILD_ADMIN_ERROR_GUARDIAN_NAME_NO_CHANGE"));
				return;
			}
			// The name must be 2 to 8 characters long, matching the input's SetMaxChar(8).
			if (input.Length < 2 || input.Length > 8)
			{
				CommonOkPopup.Show(GetScript("GUILD_ADMIN_ERROR_GUARDIAN_NAME_LENGTH"));
				return;
			}
			// When Formatter.StringInSymbol returns false, the request is blocked with the symbol
			// warning.
			if (!Formatter.StringInSymbol(input))
			{
				CommonOkPopup.Show(GetScript("COMMON_CONFIRM"), GetScript("COMMON_CHECK_TEXT_IN_SYMBOL"), null);
				return;
			}
			ReqChangeGuardianName reqData = new ReqChangeGuardianName(input);
			dataManager.Request<ReqChangeGuardianName>(reqData, new NetworkManager<DataManager>.OnAnswer<ReqChangeGuardianName>(this.OnChangeGuardianNameAns));
		}, null);
		commonInputPopup.SetMaxChar(8);
	}

	private void OnChangeGuardianNameAns(string serverFile, ReqChangeGuardianName requestData, string answerData, string error)
	{
		AnsChangeGuardianName ansChangeGuardianName = AnsChangeGuardianName.Parse(answerData);
		if (ansChangeGuardianName.msgCode > 0)
		{
			// Guild gold is taken from the answer's c_guildgold and the title from the request.
			// Both labels are then refreshed.
			dataManager.myGuild.gold = ansChangeGuardianName.c_guildgold;
			dataManager.myGuild.guardian_title = requestData.title;
			this.SetupGuardianName();
			if (this.m_guardianNormalUI != null)
			{
				this.m_guardianNormalUI.SetGuardianName();
			}
			// Only an is_news_notify of "Y" posts system message 44 with the user's usn, nick and
			// the new title.
			if (ansChangeGuardianName.is_news_notify == "Y")
			{
				uiManager.headerUI.ChatObj.GetComponent<ChattingMainUI>().SubmitSystemMessage(44, true, 2, new object[]
				{
					dataManager.myUser.usn.ToString(),
					dataManager.myUser.nick,
					dataManager.myGuild.guardian_title
				});
			}
			CommonOkPopup.Show(GetScript("COMMON_CONFIRM"), GetScript("GUILD_ADMIN_CHANGE_GUARDIAN_NAME"), null);
		}
		else if (ansChangeGuardianName.msgCode == GuildUtil.MSGCODE_GUILD_NOTUSER)
		{
			GuildUtil.NoGuildError(ansChangeGuardianName.msgStr);
		}
		else
		{
			CommonOkPopup.Show(GetScript("COMMON_ERROR"), ansChangeGuardianName.msgStr, null);
		}
	}

	private void OnClickDisband(UnityEngine.GameObject go)
	{
		// Disbanding is offered only when myGuildUserMap holds at most one member. Otherwise a
		// popup explains the refusal.
		if (dataManager.myGuildUserMap.Count > 1)
		{
			CommonOkPopup.Show(GetScript("COMMON_CONFIRM"), GetScript("GUILD_ADMIN_ERROR_DELETE_GUILD"), null);
			return;
		}
		CommonYesNoPopup.Show(GetScript("COMMON_CONFIRM"), GetScript("GUILD_ADMIN_CONFIRM_DELETE_GUILD"), GetScript("COMMON_CONFIRM"), delegate
		{
			// The request is sent only after the yes/no popup confirms it.
			ReqDisbandGuild reqData = new ReqDisbandGuild(dataManager.GetUSN());
			dataManager.Request<ReqDisbandGuild>(reqData, new NetworkManager<DataManager>.OnAnswer<ReqDisbandGuild>(this.OnDisbandGuildAns));
		}, null);
	}

	private void OnDisbandGuildAns(string serverFile, ReqDisbandGuild requestData, string answerData, string error)
	{
		AnsDisbandGuild ansDisbandGuild = AnsDisbandGuild.Parse(answerData);
		if (ansDisbandGuild.msgCode > 0)
		{
			// Success goes through the same NoGuildError path as the "not in a guild" code, but
			// with the success text.
			GuildUtil.NoGuildError(GetScript("GUILD_ADMIN_DELETE_GUILD_SUCCESS"));
		}
		else if (ansDisbandGuild.msgCode == GuildUtil.MSGCODE_GUILD_NOTUSER)
		{
			GuildUtil.NoGuildError(ansDisbandGuild.msgStr);
		}
		else
		{
			CommonOkPopup.Show(GetScript("COMMON_ERROR"), ansDisbandGuild.msgStr, null);
		}
	}

	private void OnClickInvite(UnityEngine.GameObject go)
	{
		// The limit counts only the invitations in the currently built list, so a stale list can
		// let an extra invite through to the server.
		if (this.m_inviteCnt >= infoManager.infoGame.guild_invite_maxcnt)
		{
			CommonOkPopup.Show(GetScript("COMMON_CONFIRM"), GetScript("GUILD_ADMIN_ERROR_INVITE_MAX"), null);
			return;
		}
		UnityEngine.GameObject gameObject = popupManager.Show(PopupManager.Popup.Guild_GuildInvite);
		gameObject.GetComponent<GuildInvitePopup>().ShowUI(base.gameObject);
	}

	/// <summary>
	/// Public entry point that sends an invite for a nickname. The answer handler re-renders the
	/// list.
	/// </summary>
	public void OnInviteUser(string userNick)
	{
		ReqInviteUserGuild reqData = new ReqInviteUserGuild(userNick);
		dataManager.Request<ReqInviteUserGuild>(reqData, new NetworkManager<DataManager>.OnAnswer<ReqInviteUserGuild>(this.OnInviteAns));
	}

	private void OnInviteAns(string serverFile, ReqInviteUserGuild requestData, string answerData, string error)
	{
		AnsInviteUserGuild ansInviteUserGuild = AnsInviteUserGuild.Parse(answerData);
		if (ansInviteUserGuild.msgCode > 0)
		{
			// Stores the returned entry under its usn and then its is_invite value. ShowApplyList
			// then rebuilds the grid and recomputes m_inviteCnt.
			dataManager.myGuildJoinUserMap[ansInviteUserGuild.gjuData.usn].Add(ansInviteUserGuild.gjuData.is_invite, ansInviteUserGuild.gjuData);
			this.ShowApplyList();
			CommonOkPopup.Show(GetScript("COMMON_CONFIRM"), FormatScript("GUILD_ADMIN_INVITE_SUCCESS", new object[]
			{
				requestData.nick
			}), null);
		}
		else if (ansInviteUserGuild.msgCode == GuildUtil.MSGCODE_GUILD_NOTUSER)
		{
			GuildUtil.NoGuildError(ansInviteUserGuild.msgStr);
		}
		else
		{
			CommonOkPopup.Show(GetScript("COMMON_ERROR"), ansInviteUserGuild.msgStr, null);
		}
	}

	private void OnClickEmblem(UnityEngine.GameObject go)
	{
		UnityEngine.GameObject gameObject = popupManager.Show(PopupManager.Popup.Guild_GuildEmblem);
		gameObject.GetComponent<GuildEmblemPopup>().ModifyEmblem(base.gameObject);
	}

	/// <summary>
	/// Sends the six emblem serials. On success it copies the new guild gold and all six serials
	/// into myGuild, redraws the guardian emblem if that view is active, and optionally posts
	/// system message 43. The emblem popup closes only after the user dismisses the success popup,
	/// and a failure leaves it open.
	/// </summary>
	public void OnModifyEmblem(UnityEngine.GameObject emblemPopup, int flagSN, int flagColorSN, int patternSN, int patternColorSN, int symbolSN, int symbolColorSN)
	{
		ReqSetGuildEmblem reqData = new ReqSetGuildEmblem(flagSN, flagColorSN, patternSN, patternColorSN, symbolSN, symbolColorSN);
		dataManager.Request<ReqSetGuildEmblem>(reqData, new NetworkManager<DataManager>.OnAnswer<ReqSetGuildEmblem>(delegate(string serverFile, ReqSetGuildEmblem requestData, string answerData, string error)
		{
			AnsSetGuildEmblem ansSetGuildEmblem = AnsSetGuildEmblem.Parse(answerData);
			if (ansSetGuildEmblem.msgCode > 0)
			{
				dataManager.myGuild.gold = ansSetGuildEmblem.c_guildgold;
				dataManager.myGuild.igefsn = requestData.igefsn;
				dataManager.myGuild.igefcsn = requestData.igefcsn;
				dataManager.myGuild.igebsn = requestData.igebsn;
				dataManager.myGuild.igebcsn = requestData.igebcsn;
				dataManager.myGuild.igessn = requestData.igessn;
				dataManager.myGuild.igescsn = requestData.igescsn;
				// The emblem is redrawn only while the guardian view's GameObject is active.
				if (this.m_guardianNormalUI.gameObject.activeSelf)
				{
					this.m_guardianNormalUI.SetupEmblem();
				}
				if (ansSetGuildEmblem.is_news_notify == "Y")
				{
					uiManager.headerUI.ChatObj.GetComponent<ChattingMainUI>().SubmitSystemMessage(43, true, 2, new object[]
					{
						dataManager.myUser.usn.ToString(),
						dataManager.myUser.nick,
						dataManager.myGuild.igefsn.ToString(),
						dataManager.myGuild.igefcsn.ToString(),
						dataManager.myGuild.igebsn.ToString(),
						dataManager.myGuild.igebcsn.ToString(),
						dataManager.myGuild.igessn.ToString(),
						dataManager.myGuild.igescsn.ToString()
					});
				}
				CommonOkPopup.Show(string.Empty, GetScript("GUILD_EMBLEM_CHANGE_SUCCESS"), delegate(UnityEngine.GameObject go)
				{
					popupManager.DestroyPopup(emblemPopup);
				});
			}
			else if (ansSetGuildEmblem.msgCode == GuildUtil.MSGCODE_GUILD_NOTUSER)
			{
				GuildUtil.NoGuildError(ansSetGuildEmblem.msgStr);
			}
			else
			{
				CommonOkPopup.Show(GetScript("COMMON_ERROR"), ansSetGuildEmblem.msgStr, null);
			}
		}));
	}
}
