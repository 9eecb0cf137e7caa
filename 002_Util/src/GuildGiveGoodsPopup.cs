/*
 * Drives a guild donation popup with three modes: giving gold, giving spirit items, or paying cash
 * to shorten the guardian's evolution time. Awake wires the buttons and hides all three panels.
 * The caller must then call DonateGold, GiveSpirit or BoostEvol, which shows one panel, stores the
 * parent UI in m_parent and records the amount the user owns in m_currValue. A button click checks
 * the input, asks for confirmation where needed and sends a request through dataManager. The
 * response handler copies server values into the cached user and guild data and refreshes the
 * parent; the gold and spirit handlers also open a confirmation popup.
 */
using UnityEngine;

public class GuildGiveGoodsPopup : PopupObject
{
	[SerializeField] UILabel m_titleLabel = null;
	[SerializeField] UILabel m_subTitleLabel = null;

	[SerializeField] GameObject m_goldObj = null;
	[SerializeField] UIInput m_goldInput = null;
	[SerializeField] GameObject m_goldBtn = null;
	[SerializeField] UILabel m_goldLabel = null;

	[SerializeField] GameObject m_spiritObj = null;
	[SerializeField] UIInput m_spiritInput = null;
	[SerializeField] GameObject m_spiritBtn = null;
	[SerializeField] UILabel m_spiritLabel = null;
	[SerializeField] GameObject m_spiritAllBtn = null;

	[SerializeField] GameObject m_soulStoneObj = null;
	[SerializeField] GameObject m_soulStoneBtn = null;
	[SerializeField] UILabel m_soulStoneLabel = null;
	[SerializeField] UILabel m_ssBtnLabel = null;

	[SerializeField] GameObject m_closeBtn = null;

	/// <summary>
	/// Set by each mode method and read in the response callbacks, which call GetComponent on it
	/// for Guild_InfoUI in gold mode and Guild_GuardianNormalUI in the other two modes.
	/// </summary>
	GameObject m_parent = null;

	/// <summary>
	/// Amount owned when the mode opened (gold, spirit count or cash); gold and spirit input is
	/// checked against this stored value, not the live one.
	/// </summary>
	int m_currValue = 0;
	/// <summary>
	/// Cash price of shortening evolution, fetched in BoostEvol.
	/// </summary>
	int m_cashAmount = 0;
	void Awake()
	{

		AddOnClick( m_goldBtn, OnClickGold );
		AddOnClick( m_spiritBtn, OnClickSpirit );
		AddOnClick( m_spiritAllBtn, OnClickSpiritAll );

		AddOnClick( m_soulStoneBtn, OnClickSoulStone );

		// Nothing is visible until a mode method turns on one panel.
		m_goldObj.SetActive( false );
		m_spiritObj.SetActive( false );
		m_soulStoneObj.SetActive( false );

		AddOnClick( m_closeBtn, OnClickClose );

		ShowPopup();
	}

	void OnClickClose( GameObject go )
	{
		popupManager.DestroyPopup( this.gameObject );
	}

	public void DonateGold( GameObject parent )
	{
		m_parent = parent;

		m_goldObj.SetActive( true );
		m_spiritObj.SetActive( false );
		m_soulStoneObj.SetActive( false );

		m_titleLabel.text = GetScript( "GUILD_GIVE_GOLD_TITLE" );
		m_subTitleLabel.text = GetScript( "GUILD_GIVE_GOLD_SUBTITLE" );

		m_currValue = dataManager.myUser.gold;

		m_goldLabel.text = m_currValue.ToString ( "N0" );
	}

	void OnClickGold( GameObject go )
	{
		int gold = 0;
		// Empty, non-numeric, zero or negative text fails here: "abc" or "0" shows the no-input
		// message and resets the field to its default text.
		if ( int.TryParse ( m_goldInput.text, out gold ) && gold > 0 )
		{
			// With 1,000 gold recorded at open, an input of 1000 goes on to confirmation, while
			// 1001 shows the not-enough message.
			if ( gold <= m_currValue )
			{
				CommonYesNoPopup.Show( string.Empty, FormatScript( "GUILD_GIVE_GOLD_CONFIRM", gold.ToString("N0") ), () =>
				{
					ReqDonateGold( gold );
				});
			}
			else
			{
				CommonOkPopup.Show( GetScript("COMMON_ERROR"), GetScript( "GUILD_GIVE_GOLD_NOTENOUGH" ) );
			}
		}
		else
		{
			CommonOkPopup.Show( GetScript( "GUILD_GIVE_GOLD_NO_INPUT" ) );
			m_goldInput.text = m_goldInput.defaultText;
		}
	}

	void ReqDonateGold( int gold )
	{
		Msg.Guild.ReqGiveMoneyGuild req = new Msg.Guild.ReqGiveMoneyGuild();
		req.d_gold = gold;
		// OnGiveGold gets this request object back, so it can read d_gold.
		dataManager.Request<Msg.Guild.ReqGiveMoneyGuild>( req, OnGiveGold );
	}

	void OnGiveGold( string serverFile, Msg.Guild.ReqGiveMoneyGuild requestData, string answerData, string error )
	{
		Msg.Guild.AnsGiveMoneyGuild msgAns = Msg.Guild.AnsGiveMoneyGuild.Parse(answerData);
		// A positive msgCode means success; zero or negative is an error whose text is in msgStr.
		if ( msgAns.msgCode > 0 )
		{
			Util.MailUtil.OnAddMailData( msgAns.mDataMap );
			Util.AchievementUtil.OnProcessAchieve( msgAns.aDataMap );

			// Personal gold is taken from the server's c_gold, not worked out by subtraction.
			dataManager.myUser.gold = msgAns.c_gold;

			// The first callback closes this popup without an effect; the second refreshes the
			// parent's gold ranking, guild gold, guardian page and the header.
			GameObject confirmPopup = popupManager.Show ( PopupManager.Popup.Guild_GuildGiveGoodsConfirm,
			                      ( PopupManager.Popup popup, GameObject go ) =>
			                      {
				popupManager.DestroyPopup( this.gameObject, PopupManager.CloseEffect.None );
			}, ( GameObject go ) =>
			{
				m_parent.GetComponent<Guild_InfoUI>().ShowList ( Guild_InfoUI.GI_MODE.GoldRank );                                                             
				m_parent.GetComponent<Guild_InfoUI>().UpdateGuildGold();       
				m_parent.GetComponent<Guild_InfoUI>().UpdateGuardianPage();       
				uiManager.headerUI.Refresh();
			} );

			dataManager.myGuild.gold = msgAns.c_guildgold;

			// The donation total is added up locally from the requested amount and must be updated
			// before ShowGoldRank, which displays it.
			dataManager.myGuildUser.donate_gold += requestData.d_gold;
			dataManager.myGuildUser.last_gold_time = Util.TimeUtil.now;

			confirmPopup.GetComponent<GuildGiveGoodsConfirmPopup>().ShowGoldRank( msgAns.rank, dataManager.myGuildUser.donate_gold );

			// The news message is sent only when the server flags it, and it uses the guild gold
			// already updated above.
			if ( msgAns.is_news_notify == "Y" )
				uiManager.headerUI.ChatObj.GetComponent<ChattingMainUI>().SubmitSystemMessage ( 27, true, 2, new object [] { dataManager.myUser.usn.ToString(), dataManager.myUser.nick, dataManager.myGuild.gold.ToString(), requestData.d_gold.ToString() } );

			// Sent on every successful gold donation.
			uiManager.headerUI.ChatObj.GetComponent<ChattingMainUI>().SubmitSystemMessage ( 38, true, 2, new object [] { dataManager.myUser.usn.ToString(), dataManager.myUser.nick } );
		}
		else
		{
			// A not-a-member error goes to GuildUtil.NoGuildError and other errors show msgStr;
			// the popup closes in both cases.
			if(msgAns.msgCode == Util.GuildUtil.MSGCODE_GUILD_NOTUSER)
			{		
				Util.GuildUtil.NoGuildError(msgAns.msgStr);
				
			}
			else
				CommonOkPopup.Show( GetScript( "COMMON_ERROR" ), msgAns.msgStr );

			popupManager.DestroyPopup( this.gameObject, PopupManager.CloseEffect.None );
		}
	}

	// 상납
	public void GiveSpirit( GameObject parent )
	{
		m_parent = parent;

		m_goldObj.SetActive( false );
		m_spiritObj.SetActive( true );
		m_soulStoneObj.SetActive( false );

		m_titleLabel.text = GetScript( "GUILD_GIVE_SPIRIT_TITLE" );
		m_subTitleLabel.text = GetScript( "GUILD_GIVE_SPIRIT_SUBTITLE" );

		// Spirit is counted from the item inventory, not read from a user field.
		m_currValue = Util.ItemShopUtil.GetItemCount( Enum.ItemSubType.Spirit );

		m_spiritLabel.text = m_currValue.ToString ( "N0" );
	}

	void OnClickSpirit( GameObject go )
	{
		int spirit = 0;
		// Same check as gold: a positive integer no larger than the recorded amount.
		if ( int.TryParse ( m_spiritInput.text, out spirit ) && spirit > 0 )
		{
			if ( spirit <= m_currValue )
			{
				CommonYesNoPopup.Show( string.Empty, FormatScript( "GUILD_GIVE_SPIRIT_CONFIRM", spirit.ToString("N0") ), () =>
				 {
					ReqGiveSpirit( spirit );
				} );
			}
			else
			{
				CommonOkPopup.Show( GetScript("COMMON_ERROR"), GetScript( "GUILD_GIVE_SPIRIT_NOTENOUGH" ) );
			}
		}
		else
		{
			CommonOkPopup.Show( GetScript( "GUILD_GIVE_SPIRIT_NO_INPUT" ) );
			m_spiritInput.text = m_spiritInput.defaultText;
		}
	}

	void OnClickSpiritAll( GameObject go )
	{
		// With zero spirit no confirmation is offered.
		if ( m_currValue > 0 )
		{
			CommonYesNoPopup.Show( string.Empty, FormatScript( "GUILD_GIVE_SPIRIT_CONFIRM", m_currValue.ToString ( "N0" ) ), () =>
			                      {
				// Sends the whole amount counted when GiveSpirit ran.
				ReqGiveSpirit( m_currValue );
			} );
		}
		else
		{
			CommonOkPopup.Show( GetScript ( "COMMON_ERROR" ), GetScript ( "GUILD_GIVE_SPIRIT_NO_SPIRIT" ) );
		}
	}

	void ReqGiveSpirit( int spirit )
	{
		Msg.Guild.ReqGiveSpiritGuild req = new Msg.Guild.ReqGiveSpiritGuild();
		req.d_spirit = spirit;
		dataManager.Request<Msg.Guild.ReqGiveSpiritGuild>( req, OnGiveSpirit );
	}

	void OnGiveSpirit( string serverFile, Msg.Guild.ReqGiveSpiritGuild requestData, string answerData, string error )
	{
		Msg.Guild.AnsGiveSpiritGuild msgAns = Msg.Guild.AnsGiveSpiritGuild.Parse(answerData);
		if ( msgAns.msgCode > 0 )
		{
			// Inventory is reduced locally by the requested amount, whereas gold takes the
			// server's total.
			Util.ItemShopUtil.DecreaseItemCount( Enum.ItemSubType.Spirit, requestData.d_spirit  );
			Util.MailUtil.OnAddMailData( msgAns.mDataMap );

			// Guild gold changes only while guardian_evol_time is in the future and the response
			// reports a positive d_guildgold.
			if ( msgAns.guardian_evol_time > Util.TimeUtil.now )
			{
				if ( msgAns.d_guildgold > 0 )
				{
					dataManager.myGuild.gold = msgAns.c_guildgold;
				}
			}

			Util.AchievementUtil.OnProcessAchieve( msgAns.aDataMap );

			GameObject confirmPopup = popupManager.Show ( PopupManager.Popup.Guild_GuildGiveGoodsConfirm,
			                       ( PopupManager.Popup popup, GameObject go ) =>
			                       {
				popupManager.DestroyPopup( this.gameObject, PopupManager.CloseEffect.None );
			}, ( GameObject go ) =>
			{
				// ShowGiveSpiritEff receives the whole response.
				m_parent.GetComponent<Guild_GuardianNormalUI>().ShowGiveSpiritEff( msgAns );
				m_parent.GetComponent<Guild_GuardianNormalUI>().SetupBattleInfo();
			} );

			// Updated before ShowSpiritRank, which shows the new total along with the guardian's
			// exp, level and evolution time.
			dataManager.myGuildUser.donate_spirit += requestData.d_spirit;
			dataManager.myGuildUser.last_spirit_time = Util.TimeUtil.now;

			confirmPopup.GetComponent<GuildGiveGoodsConfirmPopup>().ShowSpiritRank( msgAns.rank, dataManager.myGuildUser.donate_spirit, msgAns.c_exp, msgAns.c_level, msgAns.guardian_evol_time );

			// Here the unconditional message is sent before the optional news message, the reverse
			// of the order in the gold handler.
			uiManager.headerUI.ChatObj.GetComponent<ChattingMainUI>().SubmitSystemMessage ( 38, true, 2, new object [] { dataManager.myUser.usn.ToString(), dataManager.myUser.nick } );

			if ( msgAns.is_news_notify == "Y" )
				uiManager.headerUI.ChatObj.GetComponent<ChattingMainUI>().SubmitSystemMessage ( 45, true, 2, new object [] { dataManager.myUser.usn.ToString(), dataManager.myUser.nick, requestData.d_spirit.ToString() } );
		}
		else
		{
			if(msgAns.msgCode == Util.GuildUtil.MSGCODE_GUILD_NOTUSER)
			{		
				Util.GuildUtil.NoGuildError(msgAns.msgStr);
				
			}
			else
				CommonOkPopup.Show( GetScript( "COMMON_ERROR" ), msgAns.msgStr );

			popupManager.DestroyPopup( this.gameObject, PopupManager.CloseEffect.None );
		}
	}

	public void BoostEvol( GameObject parent )
	{
		m_parent = parent;

		m_goldObj.SetActive( false );
		m_spiritObj.SetActive( false );
		m_soulStoneObj.SetActive( true );

		m_titleLabel.text = GetScript( "GUILD_GIVE_SOULSTONE_TITLE" );

		// The price comes from GuildUtil and is shown in both the subtitle and the button label.
		m_cashAmount = Util.GuildUtil.GetEvolReduceCash();

		m_subTitleLabel.text = FormatScript( "GUILD_GIVE_SOULSTONE_SUBTITLE", m_cashAmount.ToString ("N0"));

		m_currValue = dataManager.myUser.cash;
		m_soulStoneLabel.text = m_currValue.ToString ( "N0" );

		m_ssBtnLabel.text = FormatScript ( "GUILD_GUARDIAN_EVOL_NEED_SOULSTONE", m_cashAmount.ToString ("N0")  );
	}

	void OnClickSoulStone( GameObject go )
	{
		// Checks live cash, not the recorded m_currValue; when the user is short, the yes/no popup
		// offers the cash-charge shop tab.
		if ( dataManager.myUser.cash < m_cashAmount )
		{
			CommonYesNoPopup.Show ( string.Empty, GetScript ( "COMMON_CASH_NOT_ENOUGH" ), GetScript ( "COMMON_MOVETO" ),
				() =>
				{
					ShopMainPopup.Show( Enum.ShopCategory.ChargeCash );
				} );
		}
		else
		{
			// Sent without a confirmation step and with no fields set; the response supplies the
			// cash and the new time.
			Msg.Guild.ReqReduceEvolutionTime req = new Msg.Guild.ReqReduceEvolutionTime();
			dataManager.Request<Msg.Guild.ReqReduceEvolutionTime>( req, OnReduceEvolutionTime );
		}
	}

	void OnReduceEvolutionTime( string serverFile, Msg.Guild.ReqReduceEvolutionTime requestData, string answerData, string error )
	{
		Msg.Guild.AnsReduceEvolutionTime msgAns = Msg.Guild.AnsReduceEvolutionTime.Parse(answerData);
		if ( msgAns.msgCode > 0 )
		{
			// Cash is updated only when the server reports a positive deduction.
			if ( msgAns.d_cash > 0)
			{
				Util.UserUtil.updateCash( msgAns.c_cash );
			}

			uiManager.headerUI.Refresh();

			// The parent receives the new evolution time from the response.
			m_parent.GetComponent<Guild_GuardianNormalUI>().ReduceEvolTime( msgAns.guardian_evol_time );
			
			if ( msgAns.is_news_notify == "Y" )
				uiManager.headerUI.ChatObj.GetComponent<ChattingMainUI>().SubmitSystemMessage ( 47, true, 2, new object [] { dataManager.myUser.usn.ToString(), dataManager.myUser.nick, msgAns.guardian_evol_time.ToString() } );

			// Success closes with the default effect; failures close with none.
			popupManager.DestroyPopup( this.gameObject );
		}
		else
		{			
			if(msgAns.msgCode == Util.GuildUtil.MSGCODE_GUILD_NOTUSER)
			{		
				Util.GuildUtil.NoGuildError(msgAns.msgStr);
				
			}
			else
				CommonOkPopup.Show( GetScript( "COMMON_ERROR" ), msgAns.msgStr );

			popupManager.DestroyPopup( this.gameObject, PopupManager.CloseEffect.None );
		}
	}
}
