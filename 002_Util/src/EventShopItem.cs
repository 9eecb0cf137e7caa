/*
 * One row of an event shop list. It shows either a card or an item reward, its price and any
 * remaining purchase limit, and it opens the buy-confirm or card-info popup when clicked.
 * SetupEventShopItem must run before any click, because both click handlers and every setup step
 * read m_iesi. A card is set up when icsn is positive, otherwise an item when iisn is positive,
 * and then the labels and buy count are filled in. The purchase limit compares the player's buycnt
 * in dataManager.myEventShopItemMap with buyable_cnt. The card frame textures loaded during setup
 * are released by name in OnDestroy.
 */
using UnityEngine;
using Info;
using Data;

public class EventShopItem : BaseBehaviour 
{
	#region Unity Methods
	private void Awake() 
	{
		// A click anywhere on the row starts a purchase, while the separate info button opens card
		// details.
		BaseBehaviour.AddOnClick(this.gameObject, OnClickItem);
		BaseBehaviour.AddOnClick(m_infoBtn, OnClickInfo);
	}
	private void OnClickItem(GameObject go) 
	{	
		// A buyable_cnt of zero or less means no limit, so the check is skipped entirely.
		if(m_iesi.buyable_cnt > 0) 
		{
			int buycnt = 0;
			// Items with no entry in the map have not been bought yet and count as 0.
			if(BaseBehaviour.dataManager.myEventShopItemMap.ContainsKey(m_iesi.iesisn))
			{
				buycnt = BaseBehaviour.dataManager.myEventShopItemMap[m_iesi.iesisn].buycnt;
			}

			// For example, with buyable_cnt 3 and buycnt 3 the limit notice is shown and no
			// confirm popup opens.
			if(buycnt >= m_iesi.buyable_cnt) 
			{
				CommonOkPopup.Show(BaseBehaviour.GetScript("SHOP_SALE_LIMIT_NOTICE_COMPLETED"));
				return;
			}
		}

		// The popup enum member is chosen from the owning shop's prefabname, and Enum.Parse throws
		// if no member has the built name.
		PopupManager.Popup popup = 
			(PopupManager.Popup)System.Enum.Parse(typeof(PopupManager.Popup),
			                                      "Event_" + BaseBehaviour.infoManager.infoEventShopMap[m_iesi.iessn].prefabname + "EventBuyConfirm");

		GameObject popupObj = BaseBehaviour.popupManager.Show(popup);
		// Both the item info and this row's object are passed to the confirm popup.
		popupObj.GetComponent<EventShopConfirmPopup>().ConfirmBuy(m_iesi, this.gameObject);
	}

	private void OnClickInfo(GameObject go)
	{
		GameObject popupObj = BaseBehaviour.popupManager.Show(PopupManager.Popup.Card_CardInfo);
		// Only card rows use this button, because SetupItem hides it.
		popupObj.GetComponent<CardInfoPopup>().ShowCardInfo(m_iesi.icsn);
	}
	#endregion

	#region UI
	[SerializeField] UISprite[] m_starBg = new UISprite[6];
	[SerializeField] GameObject[] m_star = new GameObject[6];
	[SerializeField] GameObject m_infoBtn;
	[SerializeField] UILabel m_titleLabel;
	[SerializeField] UILabel m_needCntLabel;
	[SerializeField] GameObject m_itemObj;
	[SerializeField] UITexture m_itemTexture;
	[SerializeField] UILabel m_cntLabel;
	[SerializeField] UILabel m_descLabel;
	[SerializeField] GameObject m_cardObj;
	[SerializeField] UILabel m_cardCntLabel;
	[SerializeField] UISprite m_attrCircle;
	[SerializeField] UISprite m_attrLeft;
	[SerializeField] UISprite m_attrRight;
	[SerializeField] UISprite m_attrMat;
	[SerializeField] UITexture m_cardImg;
	[SerializeField] UITexture m_frame;
	[SerializeField] UISprite m_nameTag;
	[SerializeField] UILabel m_nameLabel;
	[SerializeField] GameObject m_statObj;
	[SerializeField] UILabel m_hpLabel;
	[SerializeField] UILabel m_atkLabel;
	[SerializeField] UILabel m_lvLabel;
	[SerializeField] UILabel m_rankLabel;
	[SerializeField] UISprite m_skillSprite;
	[SerializeField] UILabel m_skillName;
	[SerializeField] GameObject m_cardDescObj;
	[SerializeField] UILabel m_cardDescLabel;
	[SerializeField] GameObject m_buyCntObj;
	[SerializeField] UILabel m_canBuyLabel;
	[SerializeField] GameObject m_buyCompleteObj;

	/// <summary>
	/// Stays null until SetupEventShopItem receives non-null info.
	/// </summary>
	Info.InfoEventShopItem m_iesi = null;
	/// <summary>
	/// Remembered so that OnDestroy can unload the same pooled frame textures.
	/// </summary>
	string m_cardFrameTexName = string.Empty;

	public void SetupEventShopItem(Info.InfoEventShopItem iesi)
	{
		// A null info hides the whole row.
		if(iesi == null)
		{
			this.gameObject.SetActive(false);
			return;
		}
		m_iesi = iesi;

		// A card takes precedence over an item. If both serials are zero, neither panel is
		// changed.
		if(m_iesi.icsn > 0)
		{
			SetupCard();
		}
		else if(m_iesi.iisn > 0)
		{
			SetupItem();
		}

		SetupLabels();

		SetupBuyableCnt();
	}

	private void SetupCard()
	{
		SetActive(m_cardObj, true);
		SetActive(m_itemObj, false);

		// The count is only shown above one. For example, 1500 becomes "x1,500" with the N0 format
		// under a culture that uses commas.
		if(m_iesi.icsn_cnt > 1)
		{
			SetLabelText(m_cardCntLabel, "x" + m_iesi.icsn_cnt.ToString("N0"));
		}
		else
		{
			SetLabelText(m_cardCntLabel, string.Empty);
		}

		// Either early return below leaves the stars, colours, frame and labels as they were
		// before the call.
		Info.InfoCard infoCard = BaseBehaviour.infoManager.infoCardMap[m_iesi.icsn];
		if(infoCard == null)
		{
			return;
		}

		// A Card instance is built so that its atk, hp, level, rank and skill reflect the
		// configured level and rank.
		Data.Card card = Util.CardUtil.CreateCardByInfoSN(m_iesi.icsn, m_iesi.icsn_lv, m_iesi.icsn_rank, 1);
		if(card == null)
		{
			return;
		}

		// For example, rarity 3 activates the first three stars. Rarities above the array length
		// light every star.
		for(int i = 0; i < m_star.Length; ++i)
		{
			m_star[i].SetActive(i < infoCard.rarity);
		}

		// White with power 1 stays in effect for any attribute type not matched below.
		Color eachAttrColor = Color.white;
		Color materialColor = Color.white;

		float eachColorPower = 1f;
		float materialColorPower = 1f;

		// Each branch sets the attribute icon plus a tint and power for the side bars and the
		// material overlay.
		if(infoCard.attrtype == AttrType.Earth)
		{
			m_attrCircle.spriteName = "ico_card_earth";
			eachAttrColor = new Color(1f, 0.819607843137255f, 0.0313725490196078f, 1f);
			eachColorPower = 1.4f;
			materialColor = new Color(1f, 0.819607843137255f, 0.0313725490196078f, 1f);
			materialColorPower = 1.2f;
		}
		else if(infoCard.attrtype == AttrType.Fire)
		{
			m_attrCircle.spriteName = "ico_card_fire";
			eachAttrColor = new Color(1f, 0.172549019607843f, 0.172549019607843f, 1f);
			eachColorPower = 1.3f;
			materialColor = new Color(0.874509803921569f, 0.0509803921568627f, 0.0509803921568627f, 1f);
			materialColorPower = 1f;
		}
		else if(infoCard.attrtype == AttrType.Air)
		{
			m_attrCircle.spriteName = "ico_card_air";
			eachAttrColor = new Color(0.0431372549019608f, 0.768627450980392f, 0.192156862745098f, 1f);
			eachColorPower = 1.3f;
			materialColor = new Color(0.0431372549019608f, 0.768627450980392f, 0.192156862745098f, 1f);
			materialColorPower = 1f;
		}
		else if(infoCard.attrtype == AttrType.Water)
		{
			m_attrCircle.spriteName = "ico_card_water";
			eachAttrColor = new Color(0.145098039215686f, 0.682352941176471f, 1f, 1f);
			eachColorPower = 1.3f;
			materialColor = new Color(0.145098039215686f, 0.682352941176471f, 1f, 1f);
			materialColorPower = 1f;
		}
		
		m_attrLeft.color = eachAttrColor;
		m_attrLeft.colorPower = eachColorPower;
		m_attrRight.color = eachAttrColor;
		m_attrRight.colorPower = eachColorPower;
		m_attrMat.color = materialColor;
		m_attrMat.colorPower = materialColorPower;

		string rareTag = "normal";
		string frameSpriteName = "card_frame_";
		
		// Rarity 5 and above uses the "rare" frame, name tag and star backgrounds, while 4 and
		// below use "normal".
		if(infoCard.rarity > 4)
		{
			rareTag = "rare";
		}
		
		// For example, a non-normal card with rarity 5 gets "card_frame2_rare" and its "_alpha"
		// companion texture.
		if(infoCard.cardtype != Enum.CardType.Normal)
		{
			frameSpriteName = "card_frame2_";
		}

		m_cardFrameTexName = frameSpriteName + rareTag;
		m_frame.mainTexture = BaseBehaviour.resourceManager.LoadImageFromResource("card", m_cardFrameTexName);
		m_frame.alphaTexture = BaseBehaviour.resourceManager.LoadImageFromResource("card", m_cardFrameTexName + "_alpha");
		BaseBehaviour.SetActive(m_frame, true);

		m_nameTag.spriteName = "card_nametag_" + rareTag;

		foreach(UISprite starbg in m_starBg)
		{
			starbg.spriteName = "card_star_" + rareTag + "_off";
		}
		
		// The card art is shown only when the load succeeds.
		BaseBehaviour.resourceManager.SetImage(m_cardImg, infoCard.filename, (filename, bSuccess) => 
		                                       {
			m_cardImg.gameObject.SetActive(bSuccess);
		});
		
		m_nameLabel.text = infoCard.title;
		
		// Normal cards show stats and a skill. Other card types show a description and the
		// material overlay instead.
		if(infoCard.cardtype == Enum.CardType.Normal)
		{
			BaseBehaviour.SetActive(m_statObj, true);
			BaseBehaviour.SetActive(m_cardDescObj, false);
			BaseBehaviour.SetActive(m_attrMat, false);
			
			m_atkLabel.text = card.atk.ToString();
			m_hpLabel.text = card.hp.ToString();
			m_lvLabel.text = card.level.ToString();
			m_rankLabel.text = "+" + card.rank.ToString();
			
			// An issn of 0 means there is no skill, so the skill sprite and name are left
			// untouched.
			if(card.issn > 0)
			{
				Info.InfoSkill infoSkill = BaseBehaviour.infoManager.infoSkillMap[card.issn];
				if(infoSkill == null)
				{
					return;
				}

				BaseBehaviour.SetActive(m_skillSprite, true);
				// A category not listed here keeps whatever sprite name was set before.
				if(Util.CardUtil.GetSkillType(card) == Enum.CardSkillCategory.Offense)
				{
					m_skillSprite.spriteName = "card_thumb_skill_atk";
				}
				else if(Util.CardUtil.GetSkillType(card) == Enum.CardSkillCategory.Defence)
				{
					m_skillSprite.spriteName = "card_thumb_skill_def";
				}
				else if(Util.CardUtil.GetSkillType(card) == Enum.CardSkillCategory.Heal)
				{
					m_skillSprite.spriteName = "card_thumb_skill_heal";
				}
				else if(Util.CardUtil.GetSkillType(card) == Enum.CardSkillCategory.Support)
				{
					m_skillSprite.spriteName = "card_thumb_skill_sup";
				}

				m_skillName.text = Util.CardUtil.GetSkillName(card);
			}
		}
		else
		{
			BaseBehaviour.SetActive(m_statObj, false);
			BaseBehaviour.SetActive(m_cardDescObj, true);
			BaseBehaviour.SetActive(m_attrMat, true);

			m_cardDescLabel.text = infoCard.use_description2;
		}
	}

	private void SetupItem()
	{
		SetActive(m_cardObj, false);
		SetActive(m_itemObj, true);

		// The item thumbnail stays visible only if its load succeeds.
		Util.ItemShopUtil.SetItemThumb(m_itemTexture, m_iesi.iisn, m_iesi.iisn_cnt, (filename, bSuccess) => 
		                               {
			BaseBehaviour.SetActive(m_itemTexture, bSuccess);
		});
		
		BaseBehaviour.SetLabelText(m_cntLabel, "x" + m_iesi.iisn_cnt.ToString("N0"));
		BaseBehaviour.SetLabelText(m_descLabel, BaseBehaviour.infoManager.infoItemMap[m_iesi.iisn].description1);
		// The info button is hidden because it only opens card information.
		BaseBehaviour.SetActive(m_infoBtn, false);
	}

	private void SetupLabels()
	{
		BaseBehaviour.SetLabelText(m_titleLabel, m_iesi.title);
		BaseBehaviour.SetLabelText(m_needCntLabel, m_iesi.need_cnt.ToString("N0"));
	}

	/// <summary>
	/// Reads the current buycnt on every call, so calling it again reflects any updated counts.
	/// </summary>
	public void SetupBuyableCnt()
	{
		if(m_iesi.buyable_cnt > 0)
		{
			BaseBehaviour.SetActive(m_buyCntObj, true);

			int buycnt = 0;
			if(BaseBehaviour.dataManager.myEventShopItemMap.ContainsKey(m_iesi.iesisn))
			{
				buycnt = BaseBehaviour.dataManager.myEventShopItemMap[m_iesi.iesisn].buycnt;
			}
			
			if(buycnt >= m_iesi.buyable_cnt) 
			{
				BaseBehaviour.SetLabelText(m_canBuyLabel, string.Empty);

				BaseBehaviour.SetActive(m_buyCompleteObj, true);
			}
			else
			{
				// For example, buyable_cnt 5 with buycnt 2 passes "3" to the EVENTSHOP_BUYABLE_CNT
				// script.
				BaseBehaviour.SetLabelText(m_canBuyLabel, BaseBehaviour.FormatScript("EVENTSHOP_BUYABLE_CNT", (m_iesi.buyable_cnt - buycnt).ToString()));

				BaseBehaviour.SetActive(m_buyCompleteObj, false);
			}

		}
		else
		{
			BaseBehaviour.SetActive(m_buyCntObj, false);
		}
	}

	private void OnDestroy()
	{
		// Releases the frame texture and its alpha companion that were loaded in SetupCard.
		BaseBehaviour.resourceManager.UnloadImageFromPool(m_cardFrameTexName);
		BaseBehaviour.resourceManager.UnloadImageFromPool(m_cardFrameTexName + "_alpha");
	}
	#endregion
}
