using UnityEngine;
using Util;

/// <summary>
/// Gacha screen (UIManager.State.GachaMain): one card from the cash gacha, or as many cards as the
/// player's friend points buy from the FP gacha (at least one). A result popup hands itself over
/// with SetPrevPopup and asks for another cash draw with OnGachaOneMore (or FP draw with OnGachaFP);
/// the old result closes only once the new one is ready, so the screen never shows an empty gap.
/// </summary>
public class GachaMainUI : BaseBehaviour
{
	[SerializeField] GameObject m_cashGachaBtn;
	[SerializeField] GameObject m_fpGachaBtn;

	GameObject m_prevPopup;

	void Awake()
	{
		AddOnClick(m_cashGachaBtn, OnClickCashGacha);
		AddOnClick(m_fpGachaBtn, delegate { OnGachaFP(); });
		SetTimeoutFrame(1, uiManager.ShowUI);
	}

	void Start()
	{
		// The screen change waits for this, as for the other screens.
		SetTimeoutFrame(1, uiManager.ShowUI);
	}

	void OnClickCashGacha(GameObject go)
	{
		GameObject popup = popupManager.Show(PopupManager.Popup.Gacha_GachaConfirm);
		popup.GetComponent<GachaConfirmPopup>().ShowUI(Enum.MoneyType.Cash, false, delegate {
			dataManager.Request<Msg.ReqGoGacha>(new Msg.ReqGoGacha(GachaUtil.IGSN_CASH, 1, 0, "N"), OnGoGacha);
		}, null);
	}

	/// <summary>
	/// Draws as many cards from the FP gacha as the player's friend points buy, at least one.
	/// </summary>
	public void OnGachaFP()
	{
		int cnt = Mathf.Max(1, dataManager.myUser.fp / GachaUtil.GetFPGachaPrice());
		dataManager.Request<Msg.ReqGoGacha>(new Msg.ReqGoGacha(GachaUtil.IGSN_FP, cnt, 0, "N"), OnGoGacha);
	}

	public void SetPrevPopup(GameObject popup)
	{
		m_prevPopup = popup;
	}

	/// <summary>
	/// Draws one more card from the cash gacha at its one-more price, after the player confirms.
	/// </summary>
	public void OnGachaOneMore()
	{
		GameObject go = popupManager.Show(PopupManager.Popup.Gacha_GachaConfirm);
		go.GetComponent<GachaConfirmPopup>().ShowUI(Enum.MoneyType.Cash, true, delegate {
			Msg.ReqGoGacha request = new Msg.ReqGoGacha(GachaUtil.IGSN_CASH, 1, 0, "Y");
			dataManager.Request<Msg.ReqGoGacha>(request, OnGoGacha);
		}, null);
	}

	void OnGoGacha(string serverFile, Msg.ReqGoGacha requestData, string answerData, string error)
	{
		Msg.AnsGoGacha answer = Msg.AnsGoGacha.Parse(answerData);
		if (answer.msgCode > 0)
		{
			// d_cnt is what the draw cost and c_cnt the cash (friend points for the FP gacha) left
			// afterwards.
			if (answer.d_cnt > 0 && requestData.igsn == GachaUtil.IGSN_FP)
			{
				dataManager.myUser.fp = answer.c_cnt;
			}
			else if (answer.d_cnt > 0)
			{
				UserUtil.updateCash(answer.c_cnt);
			}

			System.Collections.Generic.List<Data.Card> cards = new System.Collections.Generic.List<Data.Card>();
			Data.Card newCard = null;
			if (answer.cDataMap != null)
			{
				foreach (Data.Card card in answer.cDataMap.Values)
				{
					if (card.is_new == "Y")
					{
						CardUtil.AddCardCollection(card.icsn);
					}
					dataManager.myCardMap[card.ucsn] = card;
					cards.Add(card);
					if (newCard == null)
					{
						newCard = card;
					}
				}
			}

			GameObject resultPopup = popupManager.Show(PopupManager.Popup.Card_CardResult, delegate (PopupManager.Popup po, GameObject popupObject) {
				if (m_prevPopup != null)
				{
					popupManager.DestroyPopup(m_prevPopup);
					m_prevPopup = null;
				}

				popupObject.GetComponent<CardResultPopup>().ShowResult();
				MailUtil.OnAddMailData(answer.mDataMap);
				AchievementUtil.OnProcessAchieve(answer.aDataMap);
				uiManager.headerUI.Refresh();
			});
			CardResultPopup result = resultPopup.GetComponent<CardResultPopup>();
			if (requestData.igsn != GachaUtil.IGSN_FP)
				result.SetCashGachaResult(newCard, gameObject, false);
			else if (cards.Count > 1)
				result.SetFPGachaResult(cards);
			else
				result.SetFPGachaResult(newCard, gameObject);
		}
		else if (UserUtil.isMsgCodeCashNotEnough(answer.msgCode))
		{
			ItemShopUtil.OpenMoneyCharageConfirmPopup(Enum.MoneyType.Cash);
		}
		else
		{
			CommonOkPopup.Show(GetScript("COMMON_ERROR"), answer.msgStr);
		}
	}
}
