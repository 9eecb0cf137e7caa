/*
 * Guild battle version of the continue popup that pays with guild tickets while any remain and
 * uses cash otherwise. OnEnable shows either the ticket panel or the cash panel. The Yes override
 * continues at once, without the base class's confirmation dialog.
 */
using UnityEngine;
 
//==============================================================================
//
//	ギルドバトルコンティニューポップアップ
//
//==============================================================================
public class GuildBattleContinuePopup :BattleContinuePopup 
{
	[SerializeField] private UnityEngine.GameObject m_useTicket = null;
	[SerializeField] private UILabel				m_useTicketLabel = null;
	[SerializeField] private UILabel				m_ticketCountLabel = null;
	[SerializeField] private UnityEngine.GameObject m_useCash = null;
	[SerializeField] private UILabel				m_useCashLabel = null;
	[SerializeField] private UILabel				m_ticketChargeCountLabel = null;

	/// <summary>
	/// Normal and extra tickets are added together, so either kind is enough for the ticket path.
	/// </summary>
	private int ticketCount { get { return BaseBehaviour.dataManager.myGuildUser.gticket + BaseBehaviour.dataManager.myGuildUser.gticket_extra;}}

	override protected void OnEnable() {
		if (ticketCount > 0) {
			int cost = 1;
			int max = 10;
			SetLabelText(m_useTicketLabel, GetScript("GUILD_BATTLE_CONTINUE_TICKET"), cost);
			SetLabelText(m_ticketCountLabel, GetScript("GUILD_TICKET_COUNT"), ticketCount, max);
			SetActive(m_useTicket, true);
			SetActive(m_useCash, false);
		} else {
			int count = dataManager.myGuildUser.gticket_buycnt;
			// Without tickets, GuildUtil prices the continue from the current buy count, and that
			// count is shown as well.
			int cost  = Util.GuildUtil.GetTicketPrice(count);
			SetLabelText(m_useCashLabel, GetScript("GUILD_BATTLE_CONTINUE_CASH"), cost);
			SetLabelText(m_ticketChargeCountLabel, FormatScript("COMMON_UNIT_COUNT2", count.ToString("N0")));
			SetActive(m_useTicket, false);
			SetActive(m_useCash, true);
		}
	}

	override protected void OnClick_yesButton(GameObject go) {
		if (ticketCount > 0) {
			popupManager.DestroyPopup(gameObject);
			if (OnYesContinue!= null) OnYesContinue();
		} else {
			int count = dataManager.myGuildUser.gticket_buycnt;
		    int cost = Util.GuildUtil.GetTicketPrice(count);
			// Cash equal to the price is enough; a shortfall opens the inherited charge prompt.
			if (dataManager.myUser.cash >= cost) {
				popupManager.DestroyPopup(gameObject);
				if (OnYesContinue!= null) OnYesContinue();
			} else {
				ShowCashCharge();
			}
		}
	}

}
