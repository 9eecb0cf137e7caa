/*
 * Card thumbnail for the collection screens that shows a card in colour or greyed out, with an
 * optional new badge and an owned/needed count. SetData decides m_showCardColor before handing off
 * to the two-argument SetData. The overrides below read that flag to pick the shader, frame, skill
 * colour and material label. A click or long click clears the card's new mark and opens the card
 * info popup for its icsn.
 */
using UnityEngine;

public class CardCollectionThumbnailUI : CardThumbnailUI {

	[SerializeField] private UILabel m_lvLabel;

	[SerializeField] private GameObject m_countObj;
	[SerializeField] private UILabel    m_countLabel;

	private bool m_showNew = false;
	private bool m_showCount = false;
	private int m_needCnt = 0;
	/// <summary>
	/// Decided in SetData. When false, the image uses the grayscale shader, the frame uses the
	/// shared "_all" sprites and the skill sprite is grey.
	/// </summary>
	private bool m_showCardColor = true;

	void Awake() {
		AddOnClick (gameObject, OnClickItem);
		// A long click goes to the same handler as a plain click.
		AddOnLongClick (gameObject, OnClickItem);
	}
	
	void OnClickItem (GameObject go) {
		// new
		{
			// SetNewCard(false) deletes the card's new mark, but only when m_showNew is on and the
			// card is marked new.
			SetNewCard(false);
		}

		// info popup
		{
			GameObject infoPopup = popupManager.Show(PopupManager.Popup.Card_CardInfo);
			infoPopup.GetComponent<CardInfoPopup> ().ShowCardInfo (m_cardData.icsn);
		}
	}

	/// <summary>
	/// Stores the flags first and then calls HideUI.
	/// </summary>
	public void InitUI (GameObject parent, bool showNew, bool showCount) {
		m_parent = parent;

		m_showNew = showNew;
		m_showCount = showCount;

		HideUI ();
	}

	/// <summary>
	/// In colour mode, a card whose collection entry has a fullup_time set gets the prism shader,
	/// and any other card gets the plain unlit shader. Grey mode uses the grayscale shader. The
	/// texture is toggled off and on only when the shader differs from the one it had on entry.
	/// </summary>
	protected override void OnGetImage(string filename, bool bSuccess) {
		Shader shader = m_cardTexture.shader;

		if (m_showCardColor) {
			Data.CardCollection cc = dataManager.myCardCollectionMap[m_infoCardData.icsn];
			if (cc != null && cc.fullup_time != Util.TimeUtil.NULL_TIMESTAMP) {
				Util.CardUtil.SetPrismShader (m_cardTexture, false);
			}
			else {
				m_cardTexture.shader = Shader.Find ("Unlit/Transparent Colored (RGB|A)");
			}
		}
		else {
			m_cardTexture.shader = Shader.Find("Unlit/Grayscale (RGB|A)");
		}

		if (m_cardTexture.shader != shader) {
			SetActive (m_cardTexture, false);
			SetActive (m_cardTexture, true);
		}
	}

	public void SetData (Data.Card card) {
		SetData (card, Enum.CSP_MODE.CSP_NONE, 0);
	}

	public void SetData(Data.Card card, Enum.CSP_MODE mode, int needCnt) {
		m_needCnt = needCnt;

		// Example: with m_showCount on, owning 2 cards when needCnt is 3 greys the thumbnail. With
		// m_showCount off, the card is grey only if its icsn is missing from myCardCollectionMap.
		if ((m_showCount && Util.CardUtil.GetCardCntByInfoSN(card.icsn) < m_needCnt) ||
		    (!m_showCount && !dataManager.myCardCollectionMap.ContainsKey(card.icsn))) {
			m_showCardColor = false;
		}
		else {
			m_showCardColor = true;
		}

		SetData (card, mode);
	}

	protected override void SetUI() {
		m_cardImg.SetActive (true);
		m_cardUI.SetActive (true);
		
		SetImage();
		SetFrame();
		SetRarity ();
		SetLevel ();
		SetSkill();
		SetCardType();

		// Passing true only starts the new animation. The mark is cleared only through the click
		// handler.
		SetNewCard (true);

		SetCount ();
	}

	protected override void SetFrame() {
		if (m_cardData && m_infoCardData && m_frameSprite && !m_showCardColor) {
			if (m_infoCardData.cardtype == Enum.CardType.Normal) {
				m_frameSprite.spriteName = "card_thumb_frame_all";
			}
			else {
				m_frameSprite.spriteName = "card_thumb_mat_all";
			}
			SetActive (m_frameSprite, true);
		}
		else {
			base.SetFrame();
		}
	}

	protected override void SetSkill () {
		if (m_skillSprite) {
			m_skillSprite.color = (m_showCardColor ? Color.white : Color.gray);
		}

		base.SetSkill ();
	}

	protected override void SetCardType () {
		// Greyed cards that are not Normal show the material-type label. Normal cards and coloured
		// cards fall back to the base behaviour.
		if (m_infoCardData.cardtype != Enum.CardType.Normal && !m_showCardColor) {
			m_matObj.SetActive (true);
			
			if (m_infoCardData.cardtype == Enum.CardType.Growth) {// growth card
				m_matTypeSprite.spriteName = "img_txt_growth";
			}
			else if (m_infoCardData.cardtype == Enum.CardType.Strengthen) {// strengthen card
				m_matTypeSprite.spriteName = "img_txt_strength";
			}
			else if (m_infoCardData.cardtype == Enum.CardType.Material) {// material card
				m_matTypeSprite.spriteName = "img_txt_mat";
			}
		}
		else {
			base.SetCardType ();
		}
	}

	/// <summary>
	/// The level is shown only for Normal cards.
	/// </summary>
	protected override void SetLevel () {
		if (m_infoCardData.cardtype == Enum.CardType.Normal) {
			m_levelObj.SetActive (true);
			m_lvLabel.text = m_cardData.level.ToString ();
		}
		else {
			m_levelObj.SetActive(false);
		}
	}
	
	#region NewCard
	public override void SetNewCard(bool isNew) {
		if (!m_showNew) return;

		if (Util.CardUtil.IsNewCardCollection (m_infoCardData.icsn)) {
			if (isNew) {
				m_newAni.gameObject.SetActive(true);
				m_newAni.StartTween();
			}
			else {
				Util.CardUtil.DeleteNewCardCollection (m_infoCardData.icsn);

				m_newAni.Stop();
				m_newAni.gameObject.SetActive(false);
			}
		}
		else {
			m_newAni.gameObject.SetActive(false);
		}
	}
	#endregion

	#region Count
	public void SetCount () {
		if (m_showCount) {
			int cardCnt = Util.CardUtil.GetCardCntByInfoSN (m_cardData.icsn);
			m_countObj.SetActive (true);
			m_countLabel.text = cardCnt.ToString() + " / " + m_needCnt.ToString();

			// When fewer cards are owned than needed, the label's TweenColor runs. Otherwise the
			// tween stops and the colour is set to white.
			if (cardCnt < m_needCnt) {
				m_countLabel.GetComponent<TweenColor> ().enabled = true;
			}
			else {
				m_countLabel.GetComponent<TweenColor> ().enabled = false;
				m_countLabel.color = Color.white;
			}
		}
		else {
			m_countObj.SetActive (false);
		}
	}
	#endregion
}
