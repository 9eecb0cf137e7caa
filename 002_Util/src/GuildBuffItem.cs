/*
 * One buyable guild buff in the buff popup. ShowUI looks up the item behind the shop entry and
 * fills its icon, name, description and gold price. Buying checks the guild's gold, builds a note
 * comparing the current buff with this one, and opens the common buy popup. Its confirm sends the
 * buy request, and a successful answer updates the cached guild gold and buff, then tells the
 * parent GuildBuffBuyPopup.
 */
using UnityEngine;
using Info;
using Enum;
using Msg.Guild;

public class GuildBuffItem : BaseBehaviour {
	[SerializeField]
	UITexture m_thumbnail;
	[SerializeField]
	UILabel m_buffNameLabel;
	[SerializeField]
	UILabel m_buffDescLabel;
	[SerializeField]
	UILabel m_buffPriceLabel;
	[SerializeField]
	GameObject m_buyBtn;
	
	GameObject m_parent;
	InfoGuildShop m_igs;
	InfoItem m_ii;
	
	void Awake() {
		AddOnClick(m_buyBtn, OnClickBuy);
	}
	
	#region OnClick Event
	void OnClickBuy(GameObject go) {
		// Checked against the cached guild gold before any request is sent.
		if(dataManager.myGuild.gold < m_igs.price_guildgold) {
			CommonOkPopup.Show(GetScript("GUILD_ADMIN_ERROR_NO_GOLD"));
			return;
		}

		string msg = string.Empty;
		int currBuffIssn = dataManager.myGuild.buff_issn;
		// A buff that is neither the guardian's default nor this item's effect is shown with its
		// name and remaining time. If the default buff equals this item's effect, the same-buff
		// message is the one used.
		if(currBuffIssn != infoManager.infoGuildGuardianMap[dataManager.myGuild.guardian_icsn].default_buff_issn && currBuffIssn != m_ii.itemeffect_val) {
			string currBuffName = Util.SkillUtil.GetSkillName(infoManager.infoSkillMap[currBuffIssn]);
			string remainingText = Util.TimeUtil.GetRemainingTimeText(dataManager.myGuild.buff_end_time);
			msg = FormatScript("GUILD_INFO_HAVE_DIFFERENT_BUFF", currBuffName, remainingText);
		}
		else if(currBuffIssn == m_ii.itemeffect_val) {
			msg = GetScript("GUILD_INFO_HAVE_SAME_BUFF");
		}
		else if(currBuffIssn == infoManager.infoGuildGuardianMap[dataManager.myGuild.guardian_icsn].default_buff_issn) {
			msg = GetScript("GUILD_INFO_HAVE_DEFAULT_BUFF");
		}
		
		GameObject popup = popupManager.Show(PopupManager.Popup.Common_CommonBuy);
		// The request is sent only when the buy popup calls this delegate, and it carries just the
		// shop entry id.
		popup.GetComponent<CommonBuyPopup>().BuyGuildBuff(m_igs.price_guildgold, msg, delegate(int sn, MoneyType moneyType) {
			ReqBuyGuildBuffItem request = new ReqBuyGuildBuffItem(m_igs.igssn);
			dataManager.Request(request, OnBuyGuildBuffItemAns);
		});
	}

	void OnBuyGuildBuffItemAns(string serverFile, ReqBuyGuildBuffItem requestData, string answerData, string error) {
		AnsBuyGuildBuffItem ans = AnsBuyGuildBuffItem.Parse(answerData);
		// A positive msgCode is success, and the answer's gold, buff id and end time replace the
		// cached guild values before the parent refreshes and closes.
		if(ans.msgCode > 0) {
			dataManager.myGuild.gold = ans.c_gold;
			dataManager.myGuild.buff_issn = ans.buff_issn;
			dataManager.myGuild.buff_end_time = ans.buff_end_time;
			CommonOkPopup.Show(GetScript("COMMON_CONFIRM"), string.Format(GetScript("GUILD_INFO_BUFF_BUY_OK"), m_igs.title), null);
			m_parent.GetComponent<GuildBuffBuyPopup>().OnBuyBuff();
		}
		else if(ans.msgCode == Util.GuildUtil.MSGCODE_GUILD_NOTUSER) {
			Util.GuildUtil.NoGuildError(ans.msgStr);
		}
		else {
			CommonOkPopup.Show(GetScript("COMMON_ERROR"), ans.msgStr, null);
		}
	}
	#endregion
	
	public void ShowUI(InfoGuildShop igs, GameObject parent) {
		m_igs = igs;
		m_parent = parent;
		m_ii = infoManager.infoItemMap[m_igs.iisn];
		
		// When the item lookup gives null, the row keeps its prefab icon and labels.
		if(m_ii == null) {
			return;
		}
		// The icon stays hidden until the thumbnail load reports success, and a failed load leaves
		// it hidden.
		BaseBehaviour.SetActive(m_thumbnail, false);
		Util.ItemShopUtil.SetItemThumb(m_thumbnail, m_ii, delegate(string filename, bool bSuccess) {
			BaseBehaviour.SetActive(m_thumbnail, bSuccess);
		});
		m_buffNameLabel.text = m_ii.title;
		m_buffDescLabel.text = m_ii.description2;
		m_buffPriceLabel.text = m_igs.price_guildgold.ToString("N0");
	}
}
