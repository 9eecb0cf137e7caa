/*
 * Drives the guild battle screen that sets the player's guardian against the opposing guild's
 * guardian, with HP bars, a three-line log of recent hits, models and emblems in a shared model
 * viewer, a countdown to the battle's end, member counts and the ticket balance. ShowUI does the
 * full setup from dataManager only when GuildUtil.justLoaded is set; otherwise it just restarts
 * the one-second countdown. SetMyGuardianDmg and SetOpGuardianDmg lower the stored HP and redraw.
 * A guardian at zero or the timer running out goes through EndGuildBattle, which shows the result
 * at once or defers it to OnTabAnimationEnd while the panel is hidden. The ticket buttons check
 * the player's ticket counts before allowing entry or a purchase, and the purchase answer updates
 * the cached user data.
 */
using System;
using UnityEngine;
using Info;
using Util;

public class Guild_GuardianBattleUI : BaseBehaviour
{
	[SerializeField] private UISlider m_myGuardianHpSlider;
	[SerializeField] private UILabel m_myGuardianHpLabel;
	[SerializeField] private UILabel m_myGuardianGetDmgLabel;
	[SerializeField] private UILabel m_myGuardianNameLabel;
	[SerializeField] private UILabel m_myGuardianLvLabel;

	[SerializeField] private UISlider m_opGuardianHpSlider;
	[SerializeField] private UILabel m_opGuardianHpLabel;
	[SerializeField] private UILabel m_opGuardianGetDmgLabel;
	[SerializeField] private UILabel m_opGuardianNameLabel;
	[SerializeField] private UILabel m_opGuardianLvLabel;

	[SerializeField] private UILabel m_remainTimeLabel;
	[SerializeField] private TweenScale m_vsTween;
	[SerializeField] private GameObject m_enterBattleBtn;
	[SerializeField] private UILabel m_currParticipateMember;
	[SerializeField] private UILabel m_accumParticipateMember;
	[SerializeField] private UILabel m_ticketLabel;
	[SerializeField] private GameObject m_chargeTicketBtn;

	private ModelViewer m_modelViewer;
	private GameObject m_myGuardianModel;
	private GameObject m_opGuardianModel;
	private GameObject m_myEmblemModel;
	private GameObject m_opEmblemModel;

	private bool m_inited = false;
	/// <summary>
	/// Handle from SetTimer for the countdown; ShowUI stops it before starting a new one, and
	/// SetRemainTime stops it at time-out.
	/// </summary>
	private int m_remainTimeTimer;

	private GuildUI m_guildUI;
	/// <summary>
	/// Set by EndGuildBattle when the battle ends while this panel is inactive; OnTabAnimationEnd
	/// shows m_savedEndMsg once and clears both.
	/// </summary>
	private bool m_endBattleAtOtherTab;
	private string m_savedEndMsg = string.Empty;

	/// <summary>
	/// Seconds until each guardian plays its skill animation, counted down in Update and re-rolled
	/// after each play; the 100-second start is replaced by a random value when the guardians are
	/// set up.
	/// </summary>
	private float m_myGuardianBuffInterval = 100.0f;
	private float m_opGuardianBuffInterval = 100.0f;

	private void Awake()
	{
		AddOnClick(m_enterBattleBtn, OnClickEnter);
		AddOnClick(m_chargeTicketBtn, OnClickTicket);
	}

	private void OnOpened()
	{
		// ShowUI puts this tween back at its start scale, so it plays from the beginning on each
		// opening.
		m_vsTween.Play(true);
	}

	private void OnTabAnimationEnd()
	{
		// Shows a battle end that happened while another tab was visible, with the same OK action
		// EndGuildBattle uses.
		if(m_endBattleAtOtherTab)
		{
			CommonOkPopup.Show(string.Empty, m_savedEndMsg, (GameObject go) =>
			{
				m_guildUI.UpdateGuildData();
			});
			m_endBattleAtOtherTab = false;
			m_savedEndMsg = string.Empty;
		}
	}

	public void ShowUI(GameObject parent)
	{
		// A countdown left running by an earlier call is stopped first, so only one timer runs.
		StopTimer(m_remainTimeTimer);
		// When justLoaded is false, the guardians, emblems and labels from the last full setup are
		// kept and only the countdown is restarted.
		if(GuildUtil.justLoaded == false)
		{
			m_remainTimeTimer = SetTimer(1.0f, true, SetRemainTime);
		}
		else
		{
			// The model viewer and guild UI come from the parent's GuildMainUI and must be set
			// before the setup calls and any EndGuildBattle callback use them.
			m_modelViewer = parent.GetComponent<GuildMainUI>().GetGuildUI().m_modelViewer;
			m_guildUI = parent.GetComponent<GuildMainUI>().GetGuildUI();

			SetupGuardian();
			SetupEmblem();

			m_remainTimeTimer = SetTimer(1.0f, true, SetRemainTime);

			SetParticipateMember();
			SetTicket();
			SetButton();

			m_vsTween.transform.localScale = m_vsTween.from;
			m_vsTween.Reset();
			m_inited = true;

			// Clearing the flag makes later ShowUI calls take the timer-only path until it is set
			// again.
			GuildUtil.justLoaded = false;
		}
	}		

	private void SetupGuardian()
	{
		m_modelViewer.ClearModel();

		SetupMyGuardian();
		SetupOpGuardian();
	}

	private void SetupMyGuardian()
	{
		// A character built from the guardian's id and level supplies the full HP used as the
		// bar's total; current HP comes from the battle state.
		Data.Character chr = CharacterUtil.CreateCharacter(dataManager.myGuild.guardian_icsn, dataManager.myGuild.guardian_level);
		chr.exp = dataManager.myGuild.guardian_exp;

		m_myGuardianNameLabel.text = dataManager.myGuild.guardian_title;
		m_myGuardianLvLabel.text = dataManager.myGuild.guardian_level.ToString();

		SetMyGuardianHp(dataManager.myGuildBattle.guardian_hp, chr.hp);

		m_myGuardianGetDmgLabel.text = string.Empty;

		SetupModel(dataManager.myGuild.guardian_icsn, dataManager.myGuild.guardian_level, true);

		// The first skill animation of the player's guardian comes after 5 to 14 seconds, sooner
		// than the 7 to 20 seconds used afterwards and for the opponent.
		m_myGuardianBuffInterval = UnityEngine.Random.Range(5.0f, 14.0f);
	}

	private void SetMyGuardianHp(int currHp, int totalHp)
	{
		// Negative HP is shown as 0, and the slider ratio is clamped to 0..1; for example 1,500 of
		// 6,000 gives 0.25.
		if(currHp < 0)
		{
			currHp = 0;
		}

		m_myGuardianHpLabel.text = currHp.ToString("N0") + " / " + totalHp.ToString("N0");
		m_myGuardianHpSlider.sliderValue = Mathf.Clamp01((float)currHp / (float)totalHp);

		// Any call at zero HP ends the battle, including the damage call that brings it there.
		if(currHp <= 0)
		{
			EndGuildBattle(FormatScript("GUILD_BATTLE_MY_GUARDIAN_HP_0", dataManager.myGuild.guardian_title));
		}
	}

	public void SetMyGuardianDmg(string attacker, int dmg)
	{
		// Keeps the hit log at three lines, newest first. Each pass moves endOfLine past the next
		// newline; on the third pass the text is cut before the second newline. For "A\nB\nC",
		// endOfLine becomes 2, then 4, and Substring(0, 3) leaves "A\nB" under the new line. With
		// one or two old lines IndexOf returns -1, endOfLine becomes 0 and the text is kept whole.
		string savedDmgRcd = m_myGuardianGetDmgLabel.text;
		int endOfLine = 0, cnt = 0;

		if(!string.IsNullOrEmpty(savedDmgRcd))
		{
			do
			{
				cnt++;
				if(cnt == 3)
				{
					savedDmgRcd = savedDmgRcd.Substring(0, endOfLine - 1);
					break;
				}

				endOfLine = savedDmgRcd.IndexOf("\n", endOfLine) + 1;
			}
			while(endOfLine != 0);
		}

		m_myGuardianGetDmgLabel.text = FormatScript("GUILD_BATTLE_GUARDIAN_DMG", attacker, dmg.ToString("N0"));

		if(!string.IsNullOrEmpty(savedDmgRcd))
		{
			m_myGuardianGetDmgLabel.text += "\n" + savedDmgRcd;
		}

		// HP is lowered in the shared battle data, so a later setup reads the reduced value; the
		// total here is the guild's guardian_hp, not the character hp used at setup.
		dataManager.myGuildBattle.guardian_hp -= dmg;
		SetMyGuardianHp(dataManager.myGuildBattle.guardian_hp, dataManager.myGuild.guardian_hp);
	}

	private void SetupOpGuardian()
	{
		Data.Character chr = CharacterUtil.CreateCharacter(dataManager.opGuild.guardian_icsn, dataManager.opGuild.guardian_level);
		chr.exp = dataManager.opGuild.guardian_exp;

		m_opGuardianNameLabel.text = dataManager.opGuild.guardian_title;
		m_opGuardianLvLabel.text = dataManager.opGuild.guardian_level.ToString();

		// The opponent's current HP is kept in myGuildBattle.enemy_guardian_hp, not in opGuild.
		SetOpGuardianHp(dataManager.myGuildBattle.enemy_guardian_hp, chr.hp);

		m_opGuardianGetDmgLabel.text = string.Empty;

		SetupModel(dataManager.opGuild.guardian_icsn, dataManager.opGuild.guardian_level, false);

		m_opGuardianBuffInterval = UnityEngine.Random.Range(7.0f, 20.0f);
	}

	private void SetOpGuardianHp(int currHp, int totalHp)
	{
		if(currHp < 0)
		{
			currHp = 0;
		}

		m_opGuardianHpLabel.text = currHp.ToString("N0") + " / " + totalHp.ToString("N0");
		m_opGuardianHpSlider.sliderValue = Mathf.Clamp01((float)currHp / (float)totalHp);

		if(currHp <= 0)
		{
			EndGuildBattle(FormatScript("GUILD_BATTLE_OP_GUARDIAN_HP_0", dataManager.opGuild.guardian_title));
		}
	}

	public void SetOpGuardianDmg(string attacker, int dmg)
	{
		// Same three-line log as SetMyGuardianDmg, for the opponent.
		string savedDmgRcd = m_opGuardianGetDmgLabel.text;
		int endOfLine = 0, cnt = 0;

		if(!string.IsNullOrEmpty(savedDmgRcd))
		{
			do
			{
				cnt++;
				if(cnt == 3)
				{
					savedDmgRcd = savedDmgRcd.Substring(0, endOfLine - 1);
					break;
				}

				endOfLine = savedDmgRcd.IndexOf("\n", endOfLine) + 1;
			}
			while(endOfLine != 0);
		}

		m_opGuardianGetDmgLabel.text = FormatScript("GUILD_BATTLE_GUARDIAN_DMG", attacker, dmg.ToString("N0"));

		if(!string.IsNullOrEmpty(savedDmgRcd))
		{
			m_opGuardianGetDmgLabel.text += "\n" + savedDmgRcd;
		}

		dataManager.myGuildBattle.enemy_guardian_hp -= dmg;
		SetOpGuardianHp(dataManager.myGuildBattle.enemy_guardian_hp, dataManager.opGuild.guardian_hp);
	}

	private void SetupModel(int icsn, int level, bool isMyGuardian)
	{
		// The callback stores the model for Update's animations and places it, the player's
		// guardian on +x turned -90 degrees and the opponent mirrored on -x turned 90 degrees.
		m_modelViewer.SetModel(infoManager.infoCharacterMap[icsn].modeling, (GameObject model) =>
		{
			if(isMyGuardian)
			{
				m_myGuardianModel = model;
			}
			else
			{
				m_opGuardianModel = model;
			}

			int posMultiplier = isMyGuardian ? 1 : -1;
			model.transform.localEulerAngles = new Vector3(0, isMyGuardian ? -90.0f : 90.0f, 0);
			// Higher level bands get a wider offset and a smaller scale; for example an opponent
			// at level 25 goes to x = -60 at scale 1.3, and level 41 and up uses x = ±55 at scale
			// 1.
			if(level < 11)
			{
				model.transform.localPosition = new Vector3(43.0f * posMultiplier, 0, 0);
				model.transform.localScale = Vector3.one * 2.0f;
			}
			else if(level < 21)
			{
				model.transform.localPosition = new Vector3(43.0f * posMultiplier, 0, 0);
				model.transform.localScale = Vector3.one * 1.9f;
			}
			else if(level < 31)
			{
				model.transform.localPosition = new Vector3(60.0f * posMultiplier, 0, 0);
				model.transform.localScale = Vector3.one * 1.3f;
			}
			else if(level < 41)
			{
				model.transform.localPosition = new Vector3(65.0f * posMultiplier, 0, 0);
				model.transform.localScale = Vector3.one * 1.3f;
			}
			else
			{
				model.transform.localPosition = new Vector3(55.0f * posMultiplier, 0, 0);
				model.transform.localScale = Vector3.one;
			}
		});
	}

	private void SetupEmblem()
	{
		m_modelViewer.ClearEmblem();

		SetupEmblem(dataManager.myGuild, true);
		SetupEmblem(dataManager.opGuild, false);
	}

	private void SetupEmblem(Data.Guild guild, bool isMyEmblem)
	{
		// The player's emblem sits at (65, 0, 80) turned -18 degrees about y; the opponent's is
		// mirrored to (-65, 0, 80) turned 18 degrees, both at scale 2.
		float posMultiplier = isMyEmblem ? 1.0f : -1.0f;
		m_modelViewer.SetEmblemModel(infoManager.infoGuildEmblemFlagMap[guild.igefsn].filename, 
			new Vector3(65.0f * posMultiplier, 0, 80.0f), 
			new Vector3(0, -18.0f * posMultiplier, 0), 
			Vector3.one * 2.0f,
			false, 
			(GameObject emblem) =>
		{
			if(isMyEmblem)
			{
				m_myEmblemModel = emblem;
			}
			else
			{
				m_opEmblemModel = emblem;
			}

			// Flag, pattern and symbol with their colors come from the guild's ids in the info
			// maps, and are applied only when the loaded object has a GuildEmblemModel.
			if(emblem.GetComponent<GuildEmblemModel>() != null)
			{
				emblem.GetComponent<GuildEmblemModel>().SetFlagColor(GuildUtil.GetFlagColor(infoManager.infoGuildEmblemFlagColorMap[guild.igefcsn]));
				emblem.GetComponent<GuildEmblemModel>().SetPattern(infoManager.infoGuildEmblemBGMap[guild.igebsn].filename, null, null);
				emblem.GetComponent<GuildEmblemModel>().SetPatternColor(GuildUtil.GetPatternColor(infoManager.infoGuildEmblemBGColorMap[guild.igebcsn]));
				emblem.GetComponent<GuildEmblemModel>().SetSymbol(infoManager.infoGuildEmblemSymMap[guild.igessn].filename, null);
				emblem.GetComponent<GuildEmblemModel>().SetSymbolColor(GuildUtil.GetSymbolColor(infoManager.infoGuildEmblemSymColorMap[guild.igescsn]));
			}
		});
	}

	private void SetRemainTime()
	{
		// Seconds left, shown as minutes:seconds; 125 gives "2:05".
		int remainTime = dataManager.myGuildBattle.end_time - TimeUtil.now;

		if(remainTime > 0)
		{
			m_remainTimeLabel.text = (remainTime / 60).ToString() + ":" + (remainTime % 60).ToString("D2");
		}
		else
		{
			m_remainTimeLabel.text = (remainTime / 60).ToString() + ":" + (remainTime % 60).ToString("D2");
			// The timer is stopped before the battle is ended, so the time-over message comes once
			// per countdown.
			StopTimer(m_remainTimeTimer);

			EndGuildBattle(GetScript("GUILD_BATTLE_TIME_OVER"));
		}
	}

	public void SetParticipateMember()
	{
		// Skipped when there is no battle data.
		if(dataManager.myGuildBattle != null)
		{
			m_currParticipateMember.text = FormatScript("COMMON_UNIT_PERSON", dataManager.myGuildBattle.member_cnt.ToString());
			m_accumParticipateMember.text = FormatScript("COMMON_UNIT_PERSON", dataManager.myGuildBattle.total_member_cnt.ToString());
		}
	}

	private void SetTicket()
	{
		// Shows usable tickets, regular plus extra, over the season's starting count; 3 regular
		// and 1 extra with a count of 5 gives "4 / 5".
		Data.GuildUser guildUser = dataManager.myGuildUserMap[dataManager.GetUSN()];
		m_ticketLabel.text = (guildUser.gticket + guildUser.gticket_extra).ToString() + " / " 
				+ GuildUtil.GetCurrSeason().init_gticket.ToString();
	}

	private void SetButton()
	{
		Data.GuildUser guildUser = dataManager.myGuildUserMap[dataManager.GetUSN()];
	}

	private void OnClickEnter(GameObject go)
	{
		Data.GuildUser guildUser = dataManager.myGuildUserMap[dataManager.GetUSN()];

		// Entry needs at least one ticket of either kind; otherwise an error popup shows and no
		// party popup opens.
		if(guildUser.gticket + guildUser.gticket_extra <= 0)
		{
			CommonOkPopup.Show(GetScript("GUILD_BATTLE_ERROR_NO_GTICKET"));
			return;
		}

		GameObject obj = popupManager.Show(PopupManager.Popup.Party_Party);
		obj.GetComponent<PartyPopup>().Setup(PartyPopup.BattleType.Guild);
	}

	private void OnClickTicket(GameObject go)
	{
		Data.GuildUser guildUser = dataManager.myGuildUserMap[dataManager.GetUSN()];

		// Buying is refused while any extra ticket is held or regular tickets are at or above the
		// season's starting count.
		if(guildUser.gticket_extra > 0 || guildUser.gticket >= GuildUtil.GetCurrSeason().init_gticket)
		{
			CommonOkPopup.Show(GetScript("GUILD_BATTLE_GTICKET_FULL"));
			return;
		}

		GameObject obj = popupManager.Show(PopupManager.Popup.Common_CommonBuy);

		CommonBuyPopup commonBuyPopup = obj.GetComponent<CommonBuyPopup>();
		commonBuyPopup.BuyGticket((int sn, Enum.MoneyType moneyType) =>
		{
			// Paying in cash with less than gticket_recover_cash offers a move to the cash shop
			// and sends nothing; every other case requests one ticket.
			if(moneyType == Enum.MoneyType.Cash && dataManager.myUser.cash < infoManager.infoGame.gticket_recover_cash)
			{
				CommonYesNoPopup.Show(string.Empty, GetScript("COMMON_CASH_NOT_ENOUGH"), GetScript("COMMON_MOVETO"), () =>
				{
					ShopMainPopup.Show(Enum.ShopCategory.ChargeCash);
				},
				null);
			}
			else
			{
				Msg.Guild.ReqBuyGTicket req = new Msg.Guild.ReqBuyGTicket(1);
				dataManager.Request(req, OnBuyGTicket);
			}
		});
	}

	private void OnBuyGTicket(string serverFile, Msg.Guild.ReqBuyGTicket requestData, string answerData, string error)
	{
		Msg.Guild.AnsBuyGTicket ans = Msg.Guild.AnsBuyGTicket.Parse(answerData);

		// A positive msgCode is success: ticket count and cash are taken from the answer, the
		// purchase count goes up by one, and the header and ticket label are redrawn.
		if(ans.msgCode > 0)
		{
			Data.GuildUser guildUser = dataManager.myGuildUserMap[dataManager.GetUSN()];
			guildUser.gticket = ans.c_gticket;

			dataManager.myUser.cash = ans.c_cash;
			++guildUser.gticket_buycnt;

			uiManager.headerUI.Refresh();
			SetTicket();
			SetButton();
		}
		else if(ans.msgCode == GuildUtil.MSGCODE_GUILD_NOTUSER)
		{
			GuildUtil.NoGuildError(ans.msgStr);
		}
		else
		{
			CommonOkPopup.Show(GetScript("COMMON_ERROR"), ans.msgStr, null);
		}
	}

	private void EndGuildBattle(string msg)
	{
		// While the panel is visible the result shows at once and OK reloads the guild data;
		// otherwise the message waits for OnTabAnimationEnd.
		if(gameObject.activeInHierarchy)
		{
			CommonOkPopup.Show(string.Empty, msg, (GameObject go) =>
			{
				m_guildUI.UpdateGuildData();
			});
		}
		else
		{
			m_endBattleAtOtherTab = true;
			m_savedEndMsg = msg;
		}
	}

	private void Update()
	{
		// Both countdowns run before the models exist, so a model that arrives after its interval
		// has run out plays its skill on the next frame; the skill is followed by a queued
		// idle_battle and a new 7 to 20 second interval.
		m_myGuardianBuffInterval -= Time.deltaTime;
		m_opGuardianBuffInterval -= Time.deltaTime;

		if(m_myGuardianBuffInterval <= 0 && m_myGuardianModel != null)
		{
			m_myGuardianModel.animation.Play("skill");
			m_myGuardianModel.animation.PlayQueued("idle_battle");
			m_myGuardianBuffInterval = UnityEngine.Random.Range(7.0f, 20.0f);
		}

		if(m_opGuardianBuffInterval <= 0 && m_opGuardianModel != null)
		{
			m_opGuardianModel.animation.Play("skill");
			m_opGuardianModel.animation.PlayQueued("idle_battle");
			m_opGuardianBuffInterval = UnityEngine.Random.Range(7.0f, 20.0f);
		}
	}
}
