/*
 * Shows one card collection in a list: its title, up to five required card thumbnails, a reward
 * thumbnail and a receive or complete button. ShowUI stores the collection info in m_icc and then
 * fills the title, cards and reward. SetReward ends by calling SetButton. Clicking receive sends a
 * request with the collection's iccsn. If the answer succeeds, the reward mail data is added, the
 * collection is entered in the local reward map, the buttons are refreshed and the parent popup's
 * badge is updated. SetParent must run before any successful answer, because that path looks up
 * CardCollectionPopup on m_parent.
 */
using UnityEngine;
using System.Collections.Generic;

public class CardCollectionItem : ListPanelItem {

	/// <summary>
	/// One slot for each possible required card field, icsn1 through icsn5. SetCardList fills these
	/// slots in order and hides any that are left over.
	/// </summary>
	[SerializeField] private GameObject[] m_cardThumbnailPosition = new GameObject[5];
	[SerializeField] private UILabel m_titleLabel;
	[SerializeField] private GameObject m_rewardPosition;
	[SerializeField] private GameObject m_receiveBtn;

	[SerializeField] private GameObject m_completeBtn;
	[SerializeField] private GlowAnimation m_bg1;
	[SerializeField] private GlowAnimation m_bg2;
	[SerializeField] private GameObject m_bg3;

	/// <summary>
	/// Set by SetParent. OnReceiveReward reads it to reach the popup's SetCollectionBadge.
	/// </summary>
	private GameObject m_parent;
	/// <summary>
	/// Set by ShowUI and read by every other method here, including the receive request, so ShowUI
	/// must run before any click.
	/// </summary>
	private Info.InfoCardCollection m_icc;

	void Awake () {
		AddOnClick (m_receiveBtn, OnClickReceive);
	}

	#region Receive
	void OnClickReceive(GameObject go) {
		Msg.Card.ReqCardCollection request = new Msg.Card.ReqCardCollection(m_icc.iccsn);
		dataManager.Request<Msg.Card.ReqCardCollection>(request, OnReceiveReward);
	}
	
	void OnReceiveReward(string serverFile, Msg.Card.ReqCardCollection requestData, string answerData, string error) {
		Msg.Card.AnsCardCollection answer = Msg.Card.AnsCardCollection.Parse (answerData);
		// Only a positive msgCode counts as success. Zero or a negative value shows the server's
		// msgStr in an error popup instead.
		if (answer.msgCode > 0) {
			Util.MailUtil.OnAddMailData(answer.mDataMap);
			
			// The collection is keyed by iccsn in the local reward map, and it is added before
			// SetButton and the badge refresh below.
			dataManager.myCardCollectionRewardMap.Add(m_icc.iccsn, new Data.CardCollectionReward(m_icc.iccsn));
			SetButton();
			m_parent.GetComponent<CardCollectionPopup>().SetCollectionBadge();
			CommonOkPopup.Show(GetScript("CARDCOLLECTION_GOT_REWARD"));
		}
		else {
			CommonOkPopup.Show(GetScript("COMMON_ERROR"), answer.msgStr);
		}
	}
	#endregion

	#region BaseClass
	public override void SetParent (GameObject parent) {
		m_parent = parent;
	}

	public override void SetSelect (List<ListPanelItemDetail> selectedList) {
		// Do Nothing
	}

	public override void ShowUI (ListPanelItemDetail listPanelItemDetail) {

		// The cast uses "as", so a detail of any other type yields null and the field read throws.
		m_icc = (listPanelItemDetail as CardCollectionItemDetail).infoCardCollection;

		SetTitle ();
		SetCardList ();
		SetReward ();
	}
	#endregion

	#region UI
	void SetTitle () {
		
		m_titleLabel.text = m_icc.title;
	}
	
	/// <summary>
	/// Zero entries are skipped instead of leaving gaps. Example: icsn1=10, icsn2=0, icsn3=12 and
	/// the rest 0 gives card 10 in slot 0 and card 12 in slot 1, and the while loop hides slots 2
	/// to 4.
	/// </summary>
	void SetCardList () {
		int index = 0;
		if (m_icc.icsn1 > 0) {
			SetCard(index++, m_icc.icsn1);
		}
		if (m_icc.icsn2 > 0) {
			SetCard(index++, m_icc.icsn2);
		}
		if (m_icc.icsn3 > 0) {
			SetCard(index++, m_icc.icsn3);
		}
		if (m_icc.icsn4 > 0) {
			SetCard(index++, m_icc.icsn4);
		}
		if (m_icc.icsn5 > 0) {
			SetCard(index++, m_icc.icsn5);
		}
		while (index < m_cardThumbnailPosition.Length) {
			SetCard(index++, 0);
		}
	}
	
	/// <summary>
	/// An existing thumbnail under the slot is reused. The prefab is loaded and initialised only on
	/// first use, with the new badge and the count both off.
	/// </summary>
	void SetCard(int index, int icsn) {
		if (icsn > 0) {
			m_cardThumbnailPosition[index].SetActive (true);
			
			CardCollectionThumbnailUI card = m_cardThumbnailPosition[index].GetComponentInChildren<CardCollectionThumbnailUI> ();
			if (card == null) {
				card = PrefabManager.LoadPrefab (m_cardThumbnailPosition[index], PrefabManager.Prefab.Card_CardCollectionThumbnailUI).GetComponent<CardCollectionThumbnailUI> ();
				
				card.InitUI(gameObject, false, false);
			}
			card.SetData(Util.CardUtil.CreateCardByInfoSN(icsn));
		}
		else {
			m_cardThumbnailPosition[index].SetActive(false);
		}
	}
	
	/// <summary>
	/// The reward position holds at most one card thumbnail and one item thumbnail. Each is created
	/// the first time it is needed and only toggled after that. A reward card takes priority.
	/// Otherwise the item thumbnail shows the first positive value among item, gold and cash, in
	/// that order. Whichever thumbnail does not match the reward kind is hidden.
	/// </summary>
	void SetReward () {
		CardThumbnailUI card = m_rewardPosition.GetComponentInChildren<CardThumbnailUI> ();
		ItemThumbnail item = m_rewardPosition.GetComponentInChildren<ItemThumbnail> ();
		
		if (m_icc.reward_icsn > 0) {
			if (card == null) {
				card = PrefabManager.LoadPrefab (m_rewardPosition, PrefabManager.Prefab.Card_CardThumbnailUI).GetComponent<CardThumbnailUI> ();
				
				card.InitUI(gameObject, card.LongClickThumbnail, false, true, false, true, true);
				// The 0.85 scale is applied only at creation, so a reused thumbnail keeps the
				// scale it already has.
				card.transform.localScale = Vector3.one * 0.85f;
			}
			else {
				card.gameObject.SetActive(true);
			}
			card.SetData(Util.CardUtil.CreateCardByInfoSN(m_icc.reward_icsn, m_icc.reward_icsn_lv, m_icc.reward_icsn_rank, m_icc.reward_icsn_skill_lv), 1);
			
			if (item != null) {
				item.gameObject.SetActive(false);
			}
		}
		else {
			if (item == null) {
				item = PrefabManager.LoadPrefab (m_rewardPosition, PrefabManager.Prefab.Common_ItemThumbnail).GetComponent<ItemThumbnail> ();
				
				item.InitUI (gameObject, item.LongClickThumbnail, true, true);
				item.transform.localScale = Vector3.one * 0.85f;
			}
			else {
				item.gameObject.SetActive(true);
			}
			if (m_icc.reward_iisn > 0) {
				// The item info is read by indexing infoItemMap with reward_iisn, and
				// reward_iisn_cnt is passed as the amount.
				item.SetData (infoManager.infoItemMap [m_icc.reward_iisn], m_icc.reward_iisn_cnt);
			}
			else if (m_icc.reward_gold > 0) {
				item.SetDataByType (Util.ItemShopUtil.ItemMoneyType.Gold, m_icc.reward_gold);
			}
			else if (m_icc.reward_cash > 0) {
				item.SetDataByType (Util.ItemShopUtil.ItemMoneyType.SoulStone, m_icc.reward_cash);
			}
			
			if (card != null) {
				card.gameObject.SetActive(false);
			}
		}
		
		SetButton ();
	}

	/// <summary>
	/// A rewarded collection shows only the complete button. Otherwise the receive button shows,
	/// and it is enabled with both glows and m_bg3 on only when the collection is complete.
	/// </summary>
	void SetButton () {
		m_receiveBtn.SetActive (!Util.CardUtil.GotRewardCardCollection(m_icc));
		m_completeBtn.SetActive (Util.CardUtil.GotRewardCardCollection(m_icc));
		
		if (m_receiveBtn.activeSelf) {
			if (Util.CardUtil.IsCompleteCardCollection(m_icc)) {
				m_receiveBtn.GetComponent<UIImageButton> ().isEnabled = true;
				m_bg1.enabled = true;
				m_bg2.enabled = true;
				
				m_bg3.SetActive (true);
			}
			else {
				m_receiveBtn.GetComponent<UIImageButton> ().isEnabled = false;
				
				m_bg1.enabled = false;
				// Whenever the glow is switched off, the two sprites are set to fixed colorPower
				// values of 1.25 and 1.0.
				m_bg1.GetComponent<UISprite> ().colorPower = 1.25f;
				m_bg2.enabled = false;
				m_bg2.GetComponent<UISprite> ().colorPower = 1.0f;
				
				m_bg3.SetActive (false);
			}
		}
		else {
			m_bg1.enabled = false;
			m_bg1.GetComponent<UISprite> ().colorPower = 1.25f;
			m_bg2.enabled = false;
			m_bg2.GetComponent<UISprite> ().colorPower = 1.0f;
			
			m_bg3.SetActive (false);
		}
	}
	#endregion
}
