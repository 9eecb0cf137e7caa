/*
 * One day cell of a login bonus calendar. SetReward stores the detail record and the player's
 * login count, then fills the date, background emphasis, reward and completion stamp in turn. A
 * null detail leaves the cell unchanged. The reward is a card thumbnail when icsn is positive,
 * otherwise an item or currency icon with its count.
 */
using UnityEngine;
using Info;

public class LoginBonusItem : BaseBehaviour
{
	#region UI
	[SerializeField] UILabel m_dateLabel;
	[SerializeField] UISprite m_bgSprite;
	[SerializeField] TweenScale m_completeStamp;
	
	[SerializeField] GameObject m_cardThumbnailPosition;
	[SerializeField] UITexture m_itemTexture;
	[SerializeField] UILabel m_cntLabel;

	InfoLoginBonusDetail m_ilbd;
	int m_currentCnt = 0;

	public void SetReward(InfoLoginBonusDetail ilbd, int loginCnt)
	{
		m_ilbd = ilbd;
		if(m_ilbd == null)
		{
			return;
		}
		m_currentCnt = loginCnt;

		SetupDate();

		SetupBg();

		SetupReward();

		SetupStamp();
	}

	private void SetupDate()
	{
		m_dateLabel.text = FormatScript("LOGINBONUS_DATE", m_ilbd.calendar_day.ToString());
	}

	private void SetupBg()
	{
		// Background type "S" doubles the colour power and keeps the current colour. Any other
		// type resets to white at power 1.
		if(m_ilbd.bgtype == "S")
		{
			m_bgSprite.colorPower = 2f;
		}
		else
		{
			m_bgSprite.color = Color.white;
			m_bgSprite.colorPower = 1f;
		}
	}

	private void SetupReward()
	{
		m_itemTexture.gameObject.SetActive(false);

		if(m_ilbd.icsn > 0)
		{
			// A card thumbnail prefab is spawned under the position anchor and scaled to 60%.
			CardThumbnailUI card = PrefabManager.LoadPrefab(m_cardThumbnailPosition, PrefabManager.Prefab.Card_CardThumbnailUI).GetComponent<CardThumbnailUI>();
			card.transform.localScale = Vector3.one * 0.6f;
			card.InitUI(this.gameObject);
			card.SetData(Util.CardUtil.CreateCardByInfoSN(m_ilbd.icsn, m_ilbd.icsn_lv, m_ilbd.icsn_rank));
			
			m_cntLabel.text = "x" + Util.Formatter.Currency(m_ilbd.icsn_cnt);
		}
		else if(m_ilbd.iisn > 0)
		{
			// Four specific iisn values map to currency types that take the count for their
			// thumbnail. Any other iisn is drawn as a regular item.
			Util.ItemShopUtil.ItemMoneyType moneyType = Util.ItemShopUtil.ItemMoneyType.Item;

			if(m_ilbd.iisn == Util.ItemShopUtil.IISN_GOLD)
			{
				moneyType = Util.ItemShopUtil.ItemMoneyType.Gold;
			}
			else if(m_ilbd.iisn == Util.ItemShopUtil.IISN_SOULSTONE)
			{
				moneyType = Util.ItemShopUtil.ItemMoneyType.SoulStone;
			}
			else if(m_ilbd.iisn == Util.ItemShopUtil.IISN_FP)
			{
				moneyType = Util.ItemShopUtil.ItemMoneyType.FP;
			}
			else if(m_ilbd.iisn == Util.ItemShopUtil.IISN_ELUNEMARK)
			{
				moneyType = Util.ItemShopUtil.ItemMoneyType.EluneMark;
			}

			if(moneyType == Util.ItemShopUtil.ItemMoneyType.Item)
			{
				Util.ItemShopUtil.SetItemThumb(m_itemTexture, BaseBehaviour.infoManager.infoItemMap[m_ilbd.iisn], (filename, bSuccess) => 
				                               {
					// The icon is activated even when the load fails.
					m_itemTexture.gameObject.SetActive(true);
				});
			}
			else
			{
				Util.ItemShopUtil.SetItemThumb(m_itemTexture, moneyType, m_ilbd.iisn_cnt, (filename, bSuccess) => 
				                               {
					m_itemTexture.gameObject.SetActive(true);
				});
			}

			m_cntLabel.text = "x" + Util.Formatter.Currency(m_ilbd.iisn_cnt);
		}
	}

	private void SetupStamp()
	{
		// For example, with a login count of 3, days 1 to 3 show the stamp but only day 3 plays
		// its tween.
		BaseBehaviour.SetActive(m_completeStamp, m_ilbd.calendar_day <= m_currentCnt);

		if(m_currentCnt == m_ilbd.calendar_day)
		{
			m_completeStamp.Play(true);
		}
	}
	#endregion
}
