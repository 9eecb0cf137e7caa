/*
 * Shows how many cards the player owns against their card limit and hosts the sell view as a child
 * object. Awake wires the buttons, hides the sell view and fills the count. It then preloads one
 * thumbnail per distinct card type, and the popup is shown only when that preload calls back.
 * ShowSellCardList hands the sell view this popup's object, and the sell view uses it to call
 * SetCardCnt after a sale.
 */
using UnityEngine;
using System.Collections.Generic;

/*************************************************************************************
 * 카드리스트조회  팝업.
 */
public class CardListPopup : PopupObject
{
	[SerializeField]
	private GameObject	m_closeBtn;
	[SerializeField]
	private UIImageButton	m_extensionBtn;

	[SerializeField]
	private UILabel	m_titleLabel;
	[SerializeField]
	private UILabel	m_cardCountLabel;
	[SerializeField]
	private GameObject	m_sellObject;

	public delegate void OnSelectCardList(List<Data.Card> listCard);

	void Awake()
	{
		AddOnClick(m_closeBtn, OnClickClose);
		AddOnClick(m_extensionBtn, OnClickExtention);
		HideChildUI();
		SetCardCnt();

		Util.CardUtil.InitNewCardList();
		PreloadThumbnail();
	}

	void PreloadThumbnail()
	{
		// Collects each icsn once; cards with icsn 5, 5 and 7 give the list [5, 7].
		List<int> icsnList = new List<int>();
		foreach(var card in dataManager.myCardMap.Values)
        {
			if (icsnList.Contains(card.icsn))
				continue;
			icsnList.Add(card.icsn);
        }
		resourceManager.PreloadCardThumbnails(icsnList, ShowPopup);
	}

	void OnOpened() 
	{
		tutorialManager.TutorialEndPause(TutorialManager.State.Step0_1);

		// Forwards the open notice only while the sell view is showing; DontRequireReceiver keeps
		// the message from failing when nothing handles it.
		if (m_sellObject.activeSelf == true)
		{
			m_sellObject.SendMessage("OnOpened", SendMessageOptions.DontRequireReceiver);
		}
	}

	void OnClickClose(GameObject go)
	{
		popupManager.DestroyPopup(gameObject);
	}

	void OnClickExtention(GameObject go)
	{
		Util.CardUtil.ExtendMaxCard(go, (GameObject go1) => {
			SetCardCnt();
		});
	}

	public void SetCardCnt()
	{
		// Gives text such as "48 / 50" for 48 owned cards and a limit of 50.
		m_cardCountLabel.text = dataManager.myCardMap.Count.ToString() + " / " + dataManager.myUser.card_maxcnt.ToString();

		if(Util.CardUtil.IsExceedCard() == false)
        {
			m_cardCountLabel.color = new Color(1, 1, 1, 1);
			if(m_cardCountLabel.GetComponent<TweenColor>() != null )
            {
				Destroy (m_cardCountLabel.GetComponent<TweenColor>());
			}
        }
		else
        {			
			m_cardCountLabel.color = new Color(1, 0, 0, 1);
			// Checking for an existing TweenColor keeps repeated calls while over the limit from
			// stacking tweens; PingPong fades the red label toward transparent over 0.7 seconds
			// and back.
			if(m_cardCountLabel.GetComponent<TweenColor>() == null )
            {
				var tween = TweenColor.Begin(m_cardCountLabel.gameObject, 0.7f, new Color(1, 0, 0, 0));
				tween.style = UITweener.Style.PingPong;
			}
		}		
	}

	public void ShowSellCardList()
	{
		audioManager.PlaySE(AudioManager.SE_SOUND.ui_popup);
		HideChildUI();
		m_sellObject.SetActive(true);
		m_sellObject.GetComponent<CardSellUI>().InitUI(gameObject);

		m_titleLabel.text = GetScript("CARDLIST_SELL");
	}

	void HideChildUI()
	{
		m_sellObject.SetActive(false);
	}

	void TutorialClose()
	{
		tutorialManager.ClearScreen();
		OnClickClose(m_closeBtn);
	}
}
