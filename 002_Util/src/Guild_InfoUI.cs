/*
 * Runs the player's own guild screen: the season date range, a guild summary with the active buff
 * and its countdown, and a member list that can be sorted three ways. ShowUI does one-time setup,
 * fills the guild and member labels, then calls ShowList, which rebuilds m_guildUserList from
 * dataManager.myGuildUserMap and passes it to the scroll panel. Row clicks set m_selectedUsn,
 * which SetupAdminBtns reads to enable the master and submaster actions. Each action asks for
 * confirmation, sends a request, and its answer handler edits the shared dataManager state before
 * redrawing lists and labels.
 */
using UnityEngine;
using System.Collections.Generic;

public class Guild_InfoUI : BaseBehaviour 
{
	[SerializeField] UITabButton m_spiritRankTab = null;
	[SerializeField] UITabButton m_goldRankTab = null;
	[SerializeField] UITabButton m_memberTab = null;
	[SerializeField] GameObject m_seasonObj = null;
	[SerializeField] UILabel m_seasonLabel = null;
	[SerializeField] GameObject m_preSeasonObj = null;
	[SerializeField] ScrollPanelControl m_memberListPanel = null;
	[SerializeField] GameObject m_guildInfoObj = null;
	[SerializeField] UILabel m_guildNameLabel = null;
	[SerializeField] GameObject m_leaveBtn = null;
	[SerializeField] UILabel m_guardianGradeLabel = null;
	[SerializeField] UILabel m_memberCntLabel = null;
	[SerializeField] UILabel m_guildGoldLabel = null;
	[SerializeField] GameObject m_donateGoldBtn = null;
	[SerializeField] GameObject m_buyBuffBtn = null;
	[SerializeField] GameObject m_guildBuffObj = null;
	[SerializeField] UITexture m_buffThumbnail = null;
	[SerializeField] UILabel m_buffNameLabel = null;
	[SerializeField] UILabel m_buffDescLabel = null;
	[SerializeField] UILabel m_remainTimeLabel = null;
	[SerializeField] GameObject m_noGuildBuffObj = null;
	[SerializeField] GameObject m_memberInfoObj = null;
	[SerializeField] UILabel m_masterNameLabel = null;
	[SerializeField] UILabel m_subMasterName1Label = null;
	[SerializeField] UILabel m_subMasterName2Label = null;
	[SerializeField] UILabel m_memberCnt2Label = null;
	[SerializeField] GameObject m_delegateMasterBtn = null;
	[SerializeField] GameObject m_subMasterBtn = null;
	[SerializeField] GameObject m_kickMemberBtn = null;
	[SerializeField] GameObject m_degradeBtn = null;

	/// <summary>
	/// Guards the setup block in ShowUI, so tab visibility, the season text and the guardian UI
	/// lookup happen only on the first call.
	/// </summary>
	bool m_inited = false;
	GI_MODE m_mode = GI_MODE.None;
	/// <summary>
	/// Zero means no row is selected; every ShowList resets it to zero.
	/// </summary>
	int m_selectedUsn = 0;
	GameObject m_selectedObj = null;
	/// <summary>
	/// Sorted copy of the member map; its index order is the rank that GetRank reports, so it must
	/// match what the panel shows.
	/// </summary>
	List<Data.GuildUser>	m_guildUserList = new List<Data.GuildUser>();

	/// <summary>
	/// Taken from the parent GuildMainUI during the first ShowUI, so UpdateGuardianPage depends on
	/// ShowUI having run.
	/// </summary>
	Guild_GuardianNormalUI m_guardianNormalUI = null;

	public GI_MODE mode
	{
		get { return m_mode; }
	}

	public enum GI_MODE
	{
		None		=	0,
		SpiritRank	=	1,
		GoldRank	=	2,
		Member		=	3
	}

	void Awake()
	{
		AddOnClick( m_spiritRankTab , OnClickSpiritRank );
		AddOnClick( m_goldRankTab , OnClickGoldRank );
		AddOnClick( m_memberTab , OnClickMemberTab );
		AddOnClick( m_leaveBtn , OnClickLeave );
		AddOnClick( m_donateGoldBtn , OnClickDonateGold );
		AddOnClick( m_buyBuffBtn , OnClickBuyBuff );
		AddOnClick( m_delegateMasterBtn , OnDelegateMaster );
		AddOnClick( m_subMasterBtn , OnClickSubMaster );
		AddOnClick( m_kickMemberBtn , OnClickKickMember );
		AddOnClick( m_degradeBtn , OnClickDegrade );
	}

	/// <summary>
	/// The parent must carry a GuildMainUI component. Later calls skip the setup block but still
	/// refresh guild and member data and redraw in the last used mode.
	/// </summary>
	public void ShowUI( GameObject parent )
	{
		if( m_inited == false )
		{
			// Members with the normal role never see the Member tab.
			m_memberTab.gameObject.SetActive( dataManager.myGuildUser.role != Util.GuildUtil.ROLE_NORMAL );
			m_mode = GI_MODE.SpiritRank;
			m_memberListPanel.SetParent( gameObject );
			m_guardianNormalUI = parent.GetComponent<GuildMainUI>().GetGuardianNormalUI();
			
			Info.InfoGuildBattle currSeason = Util.GuildUtil.GetCurrSeason();
			System.DateTime dtStart = Util.TimeUtil.GetServerNowDateTime();
			System.DateTime dtEnd = dtStart;
			
			// With no current season, the pre-season object is shown instead, spanning from the
			// end of the previous season to the start of the next.
			if( currSeason == null )
			{
				m_seasonObj.SetActive( false );
				m_preSeasonObj.SetActive( true );
				dtStart = Util.GuildUtil.BeforeSeasonEndTime();
				dtEnd = Util.GuildUtil.NextSeasonStartTime();
			} 
			else
			{
				m_seasonObj.SetActive( true );
				m_preSeasonObj.SetActive( false );
				dtStart = Util.TimeUtil.GetServerDateTime( currSeason.start_time );
				dtEnd = Util.TimeUtil.GetServerDateTime( currSeason.end_time );
			}
			// Only month and day are formatted, through localized scripts, so a season from March
			// 3 to April 2 renders as the month and day forms of 3, 3, then 4, 2.
			m_seasonLabel.text = FormatScript( "COMMON_MONTH" , dtStart.Month.ToString() ) +
										" " + FormatScript( "COMMON_DAY" , dtStart.Day.ToString() ) +
										" ~ " + FormatScript( "COMMON_MONTH" , dtEnd.Month.ToString() ) +
										" " + FormatScript( "COMMON_DAY" , dtEnd.Day.ToString() );
			m_inited = true;
		}
		SetGuildData();
		SetMemberData();
		ShowList( m_mode );
	}

	void SetGuildData()
	{
		m_guildNameLabel.text = dataManager.myGuild.title;
		m_guardianGradeLabel.text = FormatScript( "GUILD_INFO_GUARDIAN_GRADE_POST" , infoManager.infoGuildGuardianMap[dataManager.myGuild.guardian_icsn].step.ToString() );
		// The current member count is shown against infoGame.minMemberCNT, for example "12 / 20".
		m_memberCntLabel.text = dataManager.myGuild.member_cnt.ToString() + " / " + infoManager.infoGame.minMemberCNT.ToString();
		m_guildGoldLabel.text = dataManager.myGuild.gold.ToString( "N0" );
		// SetupBuff is handed to SetTimer, so the buff panel and countdown are redrawn by the
		// timer and not only here.
		SetTimer( 1 , true , SetupBuff );
	}

	/// <summary>
	/// Shows the buff panel only while GuildBuffAvailable is true; otherwise it shows the no-buff
	/// object. Public so that UpdateGuildBuff and outside callers can redraw it.
	/// </summary>
	public void SetupBuff()
	{
		if( Util.GuildUtil.GuildBuffAvailable() == true )
		{
			m_guildBuffObj.SetActive( true );
			m_noGuildBuffObj.SetActive( false );
			System.TimeSpan remainTime = Util.TimeUtil.GetRemainingTime( dataManager.myGuild.buff_end_time );
			// Captured before the expiry branch; that branch returns after its recursive call, so
			// this id is used only on paths where it is still current.
			int nowBuffIsn = dataManager.myGuild.buff_issn;
			// This fixed end time acts as a marker for a buff shown without a countdown, so the
			// remaining-time label is left blank.
			if( dataManager.myGuild.buff_end_time == 1577804400 )
			{
				m_remainTimeLabel.text = string.Empty;
			}
			else if( remainTime.TotalSeconds <= 0 )
			{
				// An expired buff is replaced by the guardian's default buff, stamped with the
				// marker time. The recursive call then takes the marker branch, so recursion stops
				// after one level.
				dataManager.myGuild.buff_end_time = 1577804400;
				dataManager.myGuild.buff_issn = infoManager.infoGuildGuardianMap[ dataManager.myGuild.guardian_icsn].default_buff_issn;
				SetupBuff();
				return;
			}
			else
			{
				// Minutes and seconds are padded to two digits and hours are not, so 2 h 5 m 9 s
				// becomes "2:05:09".
				m_remainTimeLabel.text = FormatScript( "COMMON_REMAIN_POST" , remainTime.Hours + ":" + remainTime.Minutes.ToString( "D2" ) + ":" + remainTime.Seconds.ToString( "D2" ) );
			}
			Info.InfoSkill infoSkill = infoManager.infoSkillMap[nowBuffIsn];
			m_buffNameLabel.text = Util.SkillUtil.GetSkillName( infoSkill );
			m_buffDescLabel.text = Util.SkillUtil.GetSkillDescription( infoSkill );
			// The thumbnail is made visible only if the image load reports success.
			resourceManager.SetImage( m_buffThumbnail , infoSkill.thumbnail , ( string filename , bool bSuccess ) => { SetActive( m_buffThumbnail , bSuccess ); } );
		}
		else
		{
			m_guildBuffObj.SetActive( false );
			m_noGuildBuffObj.SetActive( true );
		}
	}

	void SetMemberData()
	{
		m_masterNameLabel.text = dataManager.myGuild.master_nick;
		// Two submaster slots are read; a value of 0 or less is an empty slot and is shown as "-".
		int[] subMasterUsn = Util.GuildUtil.GetSubmasterUSN();
		m_subMasterName1Label.text = subMasterUsn[0] > 0 ? dataManager.myGuildUserMap[subMasterUsn[0]].nick : "-";
		m_subMasterName2Label.text = subMasterUsn[1] > 0 ? dataManager.myGuildUserMap[subMasterUsn[1]].nick : "-";
		m_memberCnt2Label.text = dataManager.myGuild.member_cnt.ToString() + " / " + infoManager.infoGame.minMemberCNT.ToString();
		SetupAdminBtns();
	}

	/// <summary>
	/// Sets the admin buttons from roles. A master can delegate to any selected member, appoint
	/// anyone not already a submaster, expel submasters and normal members, and demote submasters.
	/// A submaster can expel only normal members. Selecting yourself counts as having no target.
	/// </summary>
	void SetupAdminBtns()
	{
		bool bIAmMaster = ( dataManager.myGuildUser.role == Util.GuildUtil.ROLE_MASTER );
		bool bIAmSubmaster = ( dataManager.myGuildUser.role == Util.GuildUtil.ROLE_SUBMASTER );
		bool bTargetIsSelected = m_selectedUsn != dataManager.GetUSN() && dataManager.myGuildUserMap[m_selectedUsn] != null;
		bool bTargetIsMaster = bTargetIsSelected && dataManager.myGuildUserMap[m_selectedUsn].role == Util.GuildUtil.ROLE_MASTER;
		bool bTargetIsSubmaster = bTargetIsSelected && dataManager.myGuildUserMap[m_selectedUsn].role == Util.GuildUtil.ROLE_SUBMASTER;
		bool bTargetIsMember = bTargetIsSelected && ( bTargetIsMaster == false && bTargetIsSubmaster == false );

		m_delegateMasterBtn.GetComponent<UIImageButton>().isEnabled = bIAmMaster && bTargetIsSelected;
		m_subMasterBtn.GetComponent<UIImageButton>().isEnabled = bIAmMaster && bTargetIsSelected && ( bTargetIsSubmaster == false );
		// Because && binds tighter than ||, this reads as (master and target is a submaster or a
		// normal member) or (submaster and target is a normal member).
		m_kickMemberBtn.GetComponent<UIImageButton>().isEnabled = bIAmMaster && ( bTargetIsSubmaster || bTargetIsMember ) || bIAmSubmaster && bTargetIsMember;
		m_degradeBtn.GetComponent<UIImageButton>().isEnabled = bIAmMaster && bTargetIsSubmaster;

	}

	/// <summary>
	/// The tab handlers ignore clicks on the tab already shown, so the list and the selection are
	/// not reset needlessly.
	/// </summary>
	void OnClickSpiritRank( GameObject go )
	{
		if( m_mode == GI_MODE.SpiritRank ) return;
		ShowList( GI_MODE.SpiritRank );
	}

	void OnClickGoldRank( GameObject go )
	{
		if( m_mode == GI_MODE.GoldRank ) return;
		ShowList( GI_MODE.GoldRank );
	}

	void OnClickMemberTab( GameObject go )
	{
		if( m_mode == GI_MODE.Member ) return;
		ShowList( GI_MODE.Member );
		// ShowList has just cleared the selection, so this refresh leaves the target-dependent
		// buttons disabled.
		SetupAdminBtns();
	}

	/// <summary>
	/// Rebuilds the whole list for the given mode: it marks the tab, clears the selection, copies
	/// and sorts the members, then swaps the guild-info and member-info panels.
	/// </summary>
	public void ShowList( GI_MODE mode )
	{
		m_mode = mode;
		if( m_mode == GI_MODE.GoldRank ) m_goldRankTab.isSelected = true;
		else if( m_mode == GI_MODE.SpiritRank ) m_spiritRankTab.isSelected = true;
		else if( m_mode == GI_MODE.Member ) m_memberTab.isSelected = true;
		// The selection is reset on every rebuild, so anything that reads m_selectedUsn afterwards
		// sees no target.
		m_selectedObj = null;
		m_selectedUsn = 0;
		m_guildUserList.Clear();
		foreach( Data.GuildUser guildUser in dataManager.myGuildUserMap.Values )
		{
			m_guildUserList.Add( guildUser );
		}
		if( m_mode == GI_MODE.SpiritRank )
		{
			// Higher spirit donation comes first; ties go to the higher role value, then to the
			// earlier last_spirit_time. Two members with 500 each and equal roles, at times 100
			// and 90, sort as the 90 one first.
			m_guildUserList.Sort( delegate( Data.GuildUser x, Data.GuildUser y )
			{
				int compared = y.donate_spirit.CompareTo( x.donate_spirit );
				if( compared == 0 ) compared = y.role.CompareTo( x.role );
				if( compared == 0 ) compared = x.last_spirit_time.CompareTo( y.last_spirit_time );
				return compared;
			} );
		}
		else if( m_mode == GI_MODE.GoldRank )
		{
			// Same ordering as the spirit sort, using gold donation and last_gold_time.
			m_guildUserList.Sort( delegate( Data.GuildUser x, Data.GuildUser y )
			{
				int compared = y.donate_gold.CompareTo( x.donate_gold );
				if( compared == 0 ) compared = y.role.CompareTo( x.role );
				if( compared == 0 ) compared = x.last_gold_time.CompareTo( y.last_gold_time );
				return compared;
			} );
		}
		else if( m_mode == GI_MODE.Member )
		{
			m_guildUserList.Sort( delegate( Data.GuildUser x, Data.GuildUser y )
			{
				// Sorts by role value only, descending; List.Sort is unstable, so members with
				// equal roles have no fixed order.
				return y.role.CompareTo( x.role );
			} );
		}
		List<ListPanelItemDetail> itemDetails = new List<ListPanelItemDetail>();
		foreach( Data.GuildUser guildUser in m_guildUserList )
		{
			itemDetails.Add( new GuildUserItemDetail( guildUser ) );
		}
		// Each sorted member is shown as a Guild_GuildMemberItem row, with no item preselected.
		m_memberListPanel.ShowPanel( PrefabManager.Prefab.Guild_GuildMemberItem , itemDetails , 4 , new List<ListPanelItemDetail>() );
		m_guildInfoObj.SetActive( m_mode != GI_MODE.Member );
		m_memberInfoObj.SetActive( m_mode == GI_MODE.Member );
	}

	/// <summary>
	/// Rank is the member's position in the current sorted list plus one. It is 0 when the member
	/// is missing or has donated 0 or less in the current mode, and always 0 in Member mode because
	/// donateValue stays 0. Third place with 1200 gold gives 3; with 0 gold it gives 0.
	/// </summary>
	public int GetRank( Data.GuildUser guildUser )
	{
		int rank = m_guildUserList.IndexOf( guildUser ) + 1;
		int donateValue = 0;
		if( m_mode == GI_MODE.SpiritRank )
		{
			donateValue = guildUser.donate_spirit;
		}
		else if( m_mode == GI_MODE.GoldRank )
		{
			donateValue = guildUser.donate_gold;
		}
		if( rank <= 0 || donateValue <= 0 ) rank = 0;
		return rank;
	}

	/// <summary>
	/// Clicking the selected row deselects it; clicking another row selects that one and
	/// unhighlights the previous row object.
	/// </summary>
	public void OnClickItem( GameObject go )
	{
		if( go.GetComponent<GuildMemberItem>().guildUser.usn == m_selectedUsn )
		{
			m_selectedUsn = 0;
			go.GetComponent<GuildMemberItem>().SetSelected( false );
			m_selectedObj = null;
		}
		else
		{
			m_selectedUsn = go.GetComponent<GuildMemberItem>().guildUser.usn;
			go.GetComponent<GuildMemberItem>().SetSelected( true );
			if( m_selectedObj != null && m_selectedObj != go )
			{
				m_selectedObj.GetComponent<GuildMemberItem>().SetSelected( false );
			}
			m_selectedObj = go;
		}

		SetupAdminBtns();

		List<ListPanelItemDetail> itemDetails = new List<ListPanelItemDetail>();
		// Tells the panel which detail is selected; an empty list clears the panel's selection.
		if( m_selectedUsn > 0 ) itemDetails.Add( new GuildUserItemDetail( dataManager.myGuildUserMap[m_selectedUsn] ) );
		m_memberListPanel.SetSelectedItem( itemDetails );
	}

	void OnClickLeave( GameObject go )
	{
		// The master gets a message instead of a leave request.
		if( dataManager.myGuildUser.role == Util.GuildUtil.ROLE_MASTER )
		{
			CommonOkPopup.Show( GetScript( "GUILD_INFO_MASTER_CANT_LEAVE" ) );
			return;
		}
		CommonYesNoPopup.Show( string.Empty , GetScript( "GUILD_INFO_CONFIRM_LEAVE" ) , delegate() {
			Msg.Guild.ReqLeaveGuild reqLeaveGuild = new Msg.Guild.ReqLeaveGuild( dataManager.GetUSN() );
			dataManager.Request( reqLeaveGuild , OnLeaveAns );
		} );
	}

	/// <summary>
	/// A msgCode above 0 means success: local guild data is cleared, the leave time is recorded,
	/// the chat guild tab is rechecked, and the main UI is opened.
	/// </summary>
	void OnLeaveAns( string serverFile , Msg.Guild.ReqLeaveGuild requestData , string answerData , string error )
	{
		Msg.Guild.AnsLeaveGuild ansLeaveGuild = Msg.Guild.AnsLeaveGuild.Parse( answerData );
		if( ansLeaveGuild.msgCode > 0 )
		{
			dataManager.myUser.gsn = 0;
			dataManager.myGuild.Clear();
			dataManager.myGuildUserMap.Clear();
			dataManager.myGuildJoinUserMap.Clear();
			dataManager.myUser.guild_out_time = Util.TimeUtil.now;
			uiManager.headerUI.ChatObj.GetComponent<ChattingMainUI>().CheckGuildTab();
			uiManager.OpenUI( UIManager.State.Main , UIManager.Effect.AnimateEach );
			// The system chat message is posted only when the server flags is_news_notify as "Y".
			if( ansLeaveGuild.is_news_notify == "Y" )
			{
				uiManager.headerUI.ChatObj.GetComponent<ChattingMainUI>().SubmitSystemMessage( 24 , true , 2 , dataManager.myUser.usn.ToString() , dataManager.myUser.nick );
			}
		}
		else if( ansLeaveGuild.msgCode == Util.GuildUtil.MSGCODE_GUILD_NOTUSER )
		{
			Util.GuildUtil.NoGuildError( ansLeaveGuild.msgStr );
		}
		else
		{
			CommonOkPopup.Show( GetScript( "COMMON_ERROR" ) , ansLeaveGuild.msgStr );
		}
	}

	void OnClickDonateGold( GameObject go )
	{
		GameObject popupObj = popupManager.Show( PopupManager.Popup.Guild_GuildGiveGoods );
		popupObj.GetComponent<GuildGiveGoodsPopup>().DonateGold( gameObject );
	}

	/// <summary>
	/// Lets other UI redraw the gold label alone without a full ShowUI.
	/// </summary>
	public void UpdateGuildGold()
	{
		m_guildGoldLabel.text = dataManager.myGuild.gold.ToString( "N0" );
	}

	public void UpdateGuardianPage()
	{
		m_guardianNormalUI.SetTicket();
	}

	void OnClickBuyBuff( GameObject go )
	{
		if( dataManager.myGuildUser.role == Util.GuildUtil.ROLE_NORMAL )
		{
			CommonOkPopup.Show( GetScript( "GUILD_INFO_CANT_BUY_GUILD_BUFF" ) );
		}
		else if( Util.GuildUtil.GuildBuffAvailable() == false )
		{
			CommonOkPopup.Show( GetScript( "GUILD_INFO_GUILD_BUFF_NOT_AVAILABLE" ) );
		}
		else
		{
			GameObject popupObj = popupManager.Show( PopupManager.Popup.Guild_GuildBuffBuy );
			popupObj.GetComponent<GuildBuffBuyPopup>().ShowUI( gameObject );
		}
	}

	public void UpdateGuildBuff()
	{
		UpdateGuildGold();
		SetupBuff();
	}
	void OnDelegateMaster( GameObject go )
	{
		CommonYesNoPopup.Show( string.Empty , FormatScript( "GUILD_INFO_CONFIRM_MASTER" , new string[]{
			dataManager.myGuildUserMap[m_selectedUsn].nick
		} ) , delegate() {
			Msg.Guild.ReqSetGradeGuild reqSetGradeGuild = new Msg.Guild.ReqSetGradeGuild( m_selectedUsn , Util.GuildUtil.ROLE_MASTER );
			dataManager.Request( reqSetGradeGuild , OnSetGrade );
		} );
	}
	void OnClickSubMaster( GameObject go )
	{
		int[] subMasterUsns = Util.GuildUtil.GetSubmasterUSN();
		// When both submaster slots are filled, an error is shown and no request is sent.
		if( subMasterUsns[0] > 0 && subMasterUsns[1] > 0 )
		{
			CommonOkPopup.Show( GetScript( "GUILD_INFO_ERROR_SUBMASTER" ) );
		}
		else
		{
			CommonYesNoPopup.Show( string.Empty , FormatScript( "GUILD_INFO_CONFIRM_SUBMASTER" , new string[]{
				dataManager.myGuildUserMap[m_selectedUsn].nick
			} ) , delegate() {
				Msg.Guild.ReqSetGradeGuild reqSetGradeGuild = new Msg.Guild.ReqSetGradeGuild( m_selectedUsn , Util.GuildUtil.ROLE_SUBMASTER );
				dataManager.Request( reqSetGradeGuild , OnSetGrade );
			} );
		}
	}

	void OnClickDegrade( GameObject go )
	{
		CommonYesNoPopup.Show( string.Empty , FormatScript( "GUILD_INFO_CONFIRM_DEGRADE_SUBMASTER" , new string[]{
			dataManager.myGuildUserMap[m_selectedUsn].nick
		} ) , delegate() {
			Msg.Guild.ReqSetGradeGuild reqSetGradeGuild = new Msg.Guild.ReqSetGradeGuild( m_selectedUsn , Util.GuildUtil.ROLE_NORMAL );
			dataManager.Request( reqSetGradeGuild , OnSetGrade );
		} );
	}

	/// <summary>
	/// On success the target's role is updated in the shared member map, then one branch per new
	/// role updates the UI. NOTUSER means this user is no longer in the guild; NOTUSER2 drops the
	/// target locally and redraws.
	/// </summary>
	void OnSetGrade( string serverFile , Msg.Guild.ReqSetGradeGuild requestData , string answerData , string error )
	{
		Msg.Guild.AnsSetGradeGuild ansSetGradeGuild = Msg.Guild.AnsSetGradeGuild.Parse( answerData );
		if( ansSetGradeGuild.msgCode > 0 )
		{
			int index = m_guildUserList.IndexOf( dataManager.myGuildUserMap[requestData.usn] );
			dataManager.myGuildUserMap[requestData.usn].role = requestData.role;
			if( requestData.role == Util.GuildUtil.ROLE_MASTER )
			{
				// After handing over the master role, the local user becomes normal, so the view
				// jumps to the spirit tab, the Member tab is hidden, and the parent's admin tab
				// and badge are refreshed.
				dataManager.myGuildUser.role = Util.GuildUtil.ROLE_NORMAL;
				CommonOkPopup.Show( string.Empty , FormatScript( "GUILD_INFO_SET_MASTER" , new string[]{
					dataManager.myGuildUserMap[requestData.usn].nick
				} ) , delegate( GameObject go ) {
					m_memberTab.gameObject.SetActive( dataManager.myGuildUser.role != Util.GuildUtil.ROLE_NORMAL );
					ShowList( GI_MODE.SpiritRank );
				} );
				OnClickSpiritRank( m_spiritRankTab.gameObject );
				m_memberTab.gameObject.SetActive( dataManager.myGuildUser.role != Util.GuildUtil.ROLE_NORMAL );
				GuildMainUI guildMainUI = NGUITools.FindInParents<GuildMainUI>( gameObject );
				if( guildMainUI != null )
				{
					guildMainUI.SetAdminTab();
					guildMainUI.SetBadge();
				}

				if( ansSetGradeGuild.is_news_notify == "Y" )
				{
					uiManager.headerUI.ChatObj.GetComponent<ChattingMainUI>().SubmitSystemMessage( 26 , true , 2 , dataManager.myUser.usn.ToString() , dataManager.myUser.nick , requestData.usn.ToString() , dataManager.myGuildUserMap[requestData.usn].nick );
				}
			}
			else if( requestData.role == Util.GuildUtil.ROLE_SUBMASTER )
			{
				CommonOkPopup.Show( string.Empty , FormatScript( "GUILD_INFO_SET_SUBMASTER" , new string[]{
					dataManager.myGuildUserMap[requestData.usn].nick
				} ) , delegate( GameObject go ) {
					// When the popup closes, the member list is redrawn only if the highlighted
					// row is still the user whose role changed.
					if( m_selectedObj != null && m_selectedObj.GetComponent<GuildMemberItem>().guildUser != null && m_selectedObj.GetComponent<GuildMemberItem>().guildUser.usn == requestData.usn )
					{
						ShowList( GI_MODE.Member );
					}
				} );
				SetMemberData();
				if( ansSetGradeGuild.is_news_notify == "Y" )
				{
					uiManager.headerUI.ChatObj.GetComponent<ChattingMainUI>().SubmitSystemMessage( 25 , true , 2 , dataManager.myUser.usn.ToString() , dataManager.myUser.nick , requestData.usn.ToString() , dataManager.myGuildUserMap[requestData.usn].nick );
				}
			}
			else if( requestData.role == Util.GuildUtil.ROLE_NORMAL )
			{
				CommonOkPopup.Show( string.Empty , FormatScript( "GUILD_INFO_DEGRADE_SUBMASTER" , new string[]{
					dataManager.myGuildUserMap[requestData.usn].nick
				} ) , delegate( GameObject go ) {
					if( m_selectedObj != null && m_selectedObj.GetComponent<GuildMemberItem>().guildUser != null && m_selectedObj.GetComponent<GuildMemberItem>().guildUser.usn == requestData.usn )
					{
						ShowList( GI_MODE.Member );
					}
				} );
				if( ansSetGradeGuild.is_news_notify == "Y" )
				{
					uiManager.headerUI.ChatObj.GetComponent<ChattingMainUI>().SubmitSystemMessage( 46 , true , 2 , dataManager.myUser.usn.ToString() , dataManager.myUser.nick , requestData.usn.ToString() , dataManager.myGuildUserMap[requestData.usn].nick );
				}
				SetMemberData();
			}
		}
		else if( ansSetGradeGuild.msgCode == Util.GuildUtil.MSGCODE_GUILD_NOTUSER )
		{
			Util.GuildUtil.NoGuildError( ansSetGradeGuild.msgStr );
		}
		else if( ansSetGradeGuild.msgCode == Util.GuildUtil.MSGCODE_GUILD_NOTUSER2 )
		{
			CommonOkPopup.Show( GetScript( "COMMON_ERROR" ) , ansSetGradeGuild.msgStr );
			// The target is removed from the local map and the list is rebuilt in the current
			// mode.
			dataManager.myGuildUserMap.Remove( requestData.usn );
			ShowList( m_mode );
		}
		else
		{
			CommonOkPopup.Show( GetScript( "COMMON_ERROR" ) , ansSetGradeGuild.msgStr );
		}
	}

	void OnClickKickMember( GameObject go )
	{
		CommonYesNoPopup.Show( string.Empty , FormatScript( "GUILD_INFO_CONFIRM_EXPEL" , new string[]{
			dataManager.myGuildUserMap[m_selectedUsn].nick
		} ) , delegate() {
			Msg.Guild.ReqExpelUserGuild reqExpelUserGuild = new Msg.Guild.ReqExpelUserGuild( m_selectedUsn );
			dataManager.Request( reqExpelUserGuild , OnExpelAns );
		} );
	}

	/// <summary>
	/// On success the member is removed and member_cnt is decremented first, because SetMemberData
	/// and SetGuildData read that count for their labels.
	/// </summary>
	void OnExpelAns( string serverFile , Msg.Guild.ReqExpelUserGuild requestData , string answerData , string error )
	{
		Msg.Guild.AnsExpelUserGuild ansExpelUserGuild = Msg.Guild.AnsExpelUserGuild.Parse( answerData );
		if( ansExpelUserGuild.msgCode > 0 )
		{
			dataManager.myGuildUserMap.Remove( requestData.usn );
			--dataManager.myGuild.member_cnt;
			ShowList( GI_MODE.Member );
			SetMemberData();
			SetGuildData();

			if( ansExpelUserGuild.is_news_notify == "Y" )
			{
				uiManager.headerUI.ChatObj.GetComponent<ChattingMainUI>().SubmitSystemMessage( 28 , true , 2 , dataManager.myUser.usn.ToString() , dataManager.myUser.nick , requestData.usn.ToString() );
			}
		}
		else if( ansExpelUserGuild.msgCode == Util.GuildUtil.MSGCODE_GUILD_NOTUSER )
		{
			Util.GuildUtil.NoGuildError( ansExpelUserGuild.msgStr );
		}
		else
		{
			CommonOkPopup.Show( GetScript( "COMMON_ERROR" ) , ansExpelUserGuild.msgStr );
		}
	}
}
