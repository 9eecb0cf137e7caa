/*
 * Builds and plays the reward part of the battle result screen from the data held by the parent
 * BattleResultPopup. ShowUI picks a tip, spawns one BattleRewardItem per card and per currency or
 * item into two grids, and then schedules their reveal times. In mission battles each card also
 * gets a drop-card icon that flies to its grid slot. Update polls every reward item until all
 * report finished, and then shows the next button. OnClickNext either plays the break-in card
 * reveal first or hands control back to the parent's dungeon or mission flow. Clicking the
 * background skips all pending animations.
 */
using UnityEngine;
using System;
using System.Linq;
using System.Collections.Generic;
using Info;
using Data;
using Util;

public class BattleResultRewards : BaseBehaviour
{
	[SerializeField] private UIGrid m_rewardItemGrid;
	[SerializeField] private GameObject m_itemStoryBadge;
	[SerializeField] private UIGrid m_rewardCardGrid;
	[SerializeField] private GameObject m_cardStoryBadge;
	[SerializeField] private GameObject m_dropCards;
    [SerializeField] private UISprite[] m_dropCard = new UISprite[5];
    [SerializeField] private GameObject[] m_dropCardObj = new GameObject[5];
    [SerializeField] private GameObject m_nextBtn;
	[SerializeField] private GameObject m_mailLabel;
	[SerializeField] private UILabel m_tipLabel;
	[SerializeField] private GameObject m_breakInReward;
	[SerializeField] private GameObject m_breakInInfo;
	[SerializeField] private GameObject m_cardUIPosition;

	/// <summary>
	/// Set by ShowUI. Update and the click handlers read it, so they must not do work before ShowUI
	/// runs.
	/// </summary>
	private BattleResultPopup m_parent;
	/// <summary>
	/// Card taken off the end of the parent's card list when the battle was a break-in, and
	/// revealed separately after the first next click.
	/// </summary>
	private Card m_breakInRewardCard = null;
	private CardUI m_resultCardUI = null;

	private bool m_isStoryMode;
	private bool m_isBreakIn;
	/// <summary>
	/// Stays false until both grids are filled, so the finish checks return false instead of
	/// passing over empty grids.
	/// </summary>
	private bool m_rewardSetup = false;
	/// <summary>
	/// Latch that makes the end-of-reward step in Update run only once.
	/// </summary>
	private bool m_isFinished = false; 

	private void Awake()
	{
		AddOnClick (gameObject, OnClickBackground);
       
        AddOnClick(m_nextBtn, OnClickNext);

		m_breakInReward.SetActive (false);
		m_nextBtn.SetActive (false);
		m_mailLabel.SetActive (false);

		if(tutorialManager.currState==TutorialManager.State.Step1)
		{
			tutorialManager.DisableCover();
		}
	}

	/// <summary>
	/// Update can run before ShowUI. CheckRewardFinish returns false until setup is done, so the
	/// next button cannot appear early.
	/// </summary>
	void Update()
	{
        bool finished = CheckRewardFinish();
		
		if(finished && !m_isFinished)
		{
			uiManager.achievementUI.showEndOfItemReward = true;

			m_nextBtn.SetActive(true);
			// The mail notice only appears if the parent flagged mail delivery for this result.
			m_mailLabel.SetActive(finished && m_parent.m_getMail == true);

			tutorialManager.TutorialEndPause(TutorialManager.State.Step0_1, TutorialManager.State.Step0_2);

			m_isFinished = true;
		}
	}

	public void ShowUI(bool isBreakIn, BattleResultPopup parent)
	{
		m_parent = parent;
		m_isStoryMode = m_parent.m_is != null;
		m_isBreakIn = isBreakIn;

		m_breakInReward.SetActive (false);


        // Outside missions the drop-card icons are hidden by scaling them to zero, not by
        // deactivating them.
        if (m_parent.mode != PartyPopup.BattleType.Mission)
        {
            m_dropCards.transform.localScale = Vector3.zero;
        }


        SetupTip();
		SetupReward();
		ShowReward();
	}

	/// <summary>
	/// Picks one tip uniformly from those flagged for wins. With no such tip the label is blanked.
	/// </summary>
	private void SetupTip()
	{
		List<InfoTip> tips = new List<InfoTip>();
		foreach(var tipInfo in infoManager.infoTipMap.Values)
		{
			if(tipInfo.win)
			{
				tips.Add(tipInfo);
			}
		}

		if(tips.Count==0)
		{
			m_tipLabel.text = string.Empty;
		}
		else
		{
			m_tipLabel.text = tips[UnityEngine.Random.Range(0, tips.Count)].tipText;
		}
	}

	private void SetupReward()
	{
        // Fills up to m_dropCard.Length icon slots in order. Slots beyond the number of dropped
        // cards are hidden.
        if (m_parent.mode == PartyPopup.BattleType.Mission)
        {
            for (int i = 0; i < m_dropCard.Length; i++)
            {
                if (i >= m_parent.m_cardList.Count)
                {
                    m_dropCard[i].gameObject.SetActive(false);
                }
                else
                {
                    m_dropCard[i].gameObject.SetActive(true);
                    // Integer halving groups rarities in pairs: rarity 1 gives 1, 3 and 4 both
                    // give 2, 5 gives 3.
                    int rarity = (infoManager.infoCardMap[m_parent.m_cardList[i].icsn].rarity + 1) / 2;
                    m_dropCard[i].spriteName = string.Format("ico_battle_{0:D2}_{1}", rarity, infoManager.infoCardMap[m_parent.m_cardList[i].icsn].attrtype.ToString().ToLower());
                    // Only rarity groups 1 to 3 get a scale. Any other group keeps the sprite's
                    // current scale.
                    if (rarity == 1)
                    {
                        m_dropCard[i].transform.localScale = new Vector3(25, 25, 1);
                    }
                    else if (rarity == 2)
                    {
                        m_dropCard[i].transform.localScale = new Vector3(34, 34, 1);
                    }
                    else if (rarity == 3)
                    {
                        m_dropCard[i].transform.localScale = new Vector3(50, 52, 1);
                    }
                }
            }
        }
        SetupRewardCard();
		SetupRewardItem();

		m_rewardSetup = true;
	}

	private void SetupRewardCard()
	{
		// The break-in card is removed from the parent's own list before the grid is built. Every
		// later use of m_cardList, including the drop-slot index in StartBreakInRewardAni, sees
		// only the regular cards.
		if(m_isBreakIn)
		{
			m_breakInRewardCard = m_parent.m_cardList[m_parent.m_cardList.Count-1];
			
			m_parent.m_cardList.RemoveAt(m_parent.m_cardList.Count-1); 
		}
		
		m_cardStoryBadge.SetActive(m_isStoryMode);
		int i = 0;
		foreach(Card cardData in m_parent.m_cardList)
		{
			// Each card becomes a grid child named with a two-digit running index, so child order
			// matches list order.
			GameObject go = PrefabManager.LoadPrefab(m_rewardCardGrid.gameObject, PrefabManager.Prefab.Battle_BattleRewardItem);
			go.GetComponent<BattleRewardItem>().SetupCard(cardData, this.gameObject);
			go.name = i++.ToString("D2") + ".card : " + cardData.icsn;
        }
		m_rewardCardGrid.repositionNow = true;
	}

	private void SetupRewardItem()
	{
		m_itemStoryBadge.SetActive(m_isStoryMode);
		int i = 0;
		// Gold, cash and spirit come first, each only when positive, followed by every listed
		// item. All share one running index for naming.
		if(m_parent.m_gold>0)
		{
			GameObject go = PrefabManager.LoadPrefab(m_rewardItemGrid.gameObject, PrefabManager.Prefab.Battle_BattleRewardItem);
			go.GetComponent<BattleRewardItem>().SetupItem(93, m_parent.m_gold, this.gameObject);
			go.name = i++.ToString("D2") + ".Gold";
		}

		if(m_parent.m_cash>0)
		{
			GameObject go = PrefabManager.LoadPrefab(m_rewardItemGrid.gameObject, PrefabManager.Prefab.Battle_BattleRewardItem);
			go.GetComponent<BattleRewardItem>().SetupItem(92, m_parent.m_cash, this.gameObject);
			go.name = i++.ToString("D2") + ".cash";
		}

		if(m_parent.m_spirit>0)
		{
			GameObject go = PrefabManager.LoadPrefab(m_rewardItemGrid.gameObject, PrefabManager.Prefab.Battle_BattleRewardItem);
			go.GetComponent<BattleRewardItem>().SetupItem(7, m_parent.m_spirit, this.gameObject);
			go.name = i++.ToString("D2") + ".spirit";
		}

		foreach(var itemData in m_parent.m_itemList)
		{
			GameObject go = PrefabManager.LoadPrefab(m_rewardItemGrid.gameObject, PrefabManager.Prefab.Battle_BattleRewardItem);
			go.GetComponent<BattleRewardItem>().SetupItem(itemData.infoSN, itemData.cnt, this.gameObject);
			go.name = i++.ToString("D2") + ".item : " + itemData.infoSN;
		}

		m_rewardItemGrid.repositionNow = true;
	}

	/// <summary>
	/// Builds one cumulative timeline. Cards reveal first, then items, each item 0.3 s after the
	/// previous. In missions: cardDelay starts at 0.2 + 1 = 1.2 and effectDelay is 0.5. Card 1's
	/// flight starts at 1.2 and it shows at 1.7, then cardDelay becomes 1.7 + (0.3 - 0.5) = 1.5.
	/// Card 2's flight starts at 1.5 and it shows at 2.0. Outside missions the effect times are
	/// zero, so cards show at 0.2, 0.5, 0.8 and so on.
	/// </summary>
	private void ShowReward()
	{
		float itemCameraMoveTime = 0.2f;



        float cardCameraMoveTime = 1f;
        float cardShowTimeOnScreen = 0.3f;
        float cardFlightTime = 0.3f;

        float cardEffectCreateTime = 0.1f;
        float cardFlightStartTime = 0.1f;
        float cardFlightEndTime = 0.3f;
        float cardEffectBetweenDelay = 0f;

        if(m_parent.mode != PartyPopup.BattleType.Mission)
        {
            cardCameraMoveTime = 0f;
            cardEffectCreateTime = 0f;
            cardFlightStartTime = 0f;
            cardFlightEndTime = 0f;
            cardEffectBetweenDelay = 0f;
        }


		float cardDelay = itemCameraMoveTime + cardCameraMoveTime;
		
		float effectDelay = cardEffectCreateTime + cardFlightStartTime + cardFlightEndTime + cardEffectBetweenDelay;

		int index = 0;
		for(int i=0; i<m_rewardCardGrid.transform.childCount; i++)
		{
			float eachCardShowTime = cardShowTimeOnScreen;
			
			BattleRewardItem cardBonusItem = m_rewardCardGrid.transform.GetChild(i).GetComponent<BattleRewardItem>();
			// Children without a card serial are skipped without advancing index, so index stays
			// aligned with m_parent.m_cardList and with the drop-icon slots.
			if(cardBonusItem.cardSN==0)
				continue;
			
			ShowCardEffect(m_parent.m_cardList[index], index, m_rewardCardGrid.transform.GetChild(i).gameObject, cardDelay, cardEffectCreateTime, cardFlightStartTime);

			index++;

			cardDelay += effectDelay;
			eachCardShowTime = cardFlightTime - effectDelay;
			
			m_rewardCardGrid.transform.GetChild(i).GetComponent<BattleRewardItem>().ShowUI(cardDelay);
			cardDelay += eachCardShowTime;
		}

		// After at least one card, one more effect interval is added before items begin, e.g. 0.5
		// s in missions.
		if(index>0)
			cardDelay += effectDelay;
		
		for(int i=0; i<m_rewardItemGrid.transform.childCount; i++)
		{
			float eachItemShowTime = cardShowTimeOnScreen;
			
			BattleRewardItem cardBonusItem = m_rewardItemGrid.transform.GetChild(i).GetComponent<BattleRewardItem>();

			m_rewardItemGrid.transform.GetChild(i).GetComponent<BattleRewardItem>().ShowUI(cardDelay);

			cardDelay += eachItemShowTime;
        }
    }

	/// <summary>
	/// Runs after startDelay. It spawns the drop effect on the matching drop-icon slot and tweens
	/// that slot from its spot to the card's grid position. ElementAtOrDefault yields null for
	/// indexes past the slot array, and the call then stops.
	/// </summary>
	private void ShowCardEffect(Card cardData, int index, GameObject item, float startDelay, float showTimeOnStart, float flightTime)
	{
        SetTimeout(startDelay, () =>
        {
            if (!m_dropCards.activeSelf)
                return;

            int rarity = (infoManager.infoCardMap[cardData.icsn].rarity + 1) / 2;
            GameObject go = m_dropCardObj.ElementAtOrDefault(index);
            if (!go)
                return;

            GameObject card = PrefabManager.LoadUIEffect(go, CardUtil.GetDropEffect(infoManager.infoCardMap[cardData.icsn].attrtype, rarity));

				Transform target = item.transform;
				if (!target)
					return;
			// Converts the grid child's position into the drop container's space by adding the
			// grid's offset and subtracting the container's x and y.
			var moveTo = target.localPosition + m_rewardCardGrid.transform.localPosition - new Vector3(m_dropCards.transform.localPosition.x, m_dropCards.transform.localPosition.y, 0);
			// The pickup sound is skipped once every reward has finished, e.g. after a background
			// tap forced them to finish.
			if (!CheckRewardFinish())
			{
				audioManager.PlaySE(AudioManager.SE_SOUND.sfx_wingetcard);
			}

			// X and Y are tweened separately toward the same target, each with the easing that
			// SelectRandom returns, and both wait showTimeOnStart before moving.
			UITweener flight = TweenPositionX.Begin(go, flightTime, moveTo);
			flight.ignoreTimeScale = false;
			flight.method = SelectRandom<UITweener.Method>();
			flight.delay = showTimeOnStart;
			flight = TweenPositionY.Begin(go, flightTime, moveTo);
			flight.ignoreTimeScale = false;
			flight.method = SelectRandom<UITweener.Method>();
			flight.delay = showTimeOnStart;
			// The slot object itself is destroyed 0.5 s after the tweens start.
			Destroy(go, 0.5f);
		});
	}

	/// <summary>
	/// Reached from the first next click in a break-in battle. After the flight total of 0.1 + 0.1
	/// + 0.5 = 0.7 s, it fills the card view, removes the card's entry from otherUserCardMap and
	/// clears m_isBreakIn. It then re-enables the next button, so the following click takes the
	/// normal branch.
	/// </summary>
	private void ShowBreakInReward()
	{
		m_breakInReward.SetActive (true);
		m_breakInInfo.SetActive (false);

		// The CardUI prefab is created once and reused.
		if (m_resultCardUI == null) 
		{
			GameObject cardUI = PrefabManager.LoadPrefab (m_cardUIPosition, PrefabManager.Prefab.Card_CardUI);
			m_resultCardUI = cardUI.GetComponent<CardUI>();
			m_resultCardUI.InitCardUI(0.6f, "BattleResultCardUI");
		}

		float preShowTime = 0.1f;
		float showTimeOnStart = 0.1f;
		float flightTime = 0.5f;

		StartBreakInRewardAni (m_breakInRewardCard, m_cardUIPosition, preShowTime, showTimeOnStart, flightTime);
		
		SetTimeout(preShowTime + showTimeOnStart + flightTime, () =>
		{
			m_resultCardUI.SetCardUI(dataManager.otherUserCardMap[m_breakInRewardCard.ucsn], true);
			dataManager.otherUserCardMap.Remove(m_breakInRewardCard.ucsn);
			m_isBreakIn = false;
			m_breakInInfo.SetActive(true);
			m_nextBtn.GetComponent<BoxCollider>().enabled = true;
		});
	}

	private void StartBreakInRewardAni(Card cardData, GameObject target, float startDelay, float showTimeOnStart, float flightTime)
	{
        // The regular cards have already left the list, so Count is the first drop slot after
        // them. With 2 regular cards the break-in card uses slot 2.
        int index = m_parent.m_cardList.Count;
        SetTimeout(startDelay, () =>
        {
            if (!m_dropCards.activeSelf)
                return;

            int rarity = (infoManager.infoCardMap[cardData.icsn].rarity + 1) / 2;
            GameObject go = m_dropCardObj.ElementAtOrDefault(index);
            if (!go)
                return;

            GameObject card = PrefabManager.LoadUIEffect(go, CardUtil.GetDropEffect(infoManager.infoCardMap[cardData.icsn].attrtype, rarity));
            GameObject hitEff = PrefabManager.LoadUIEffect(go, CardUtil.GetDropHitEffect(infoManager.infoCardMap[cardData.icsn].attrtype));

            Transform localTarget = target.transform;
            if (!localTarget)
                return;
            // Only the container's x offset is subtracted here, unlike ShowCardEffect, which
            // subtracts x and y and also adds the grid offset.
            var moveTo = localTarget.localPosition - new Vector3(m_dropCards.transform.localPosition.x,0,0);
            audioManager.PlaySE(AudioManager.SE_SOUND.sfx_wingetcard);
            UITweener flight = TweenPositionX.Begin(go, flightTime, moveTo);
            flight.ignoreTimeScale = false;
            flight.method = SelectRandom<UITweener.Method>();
            flight.delay = showTimeOnStart;
            flight = TweenPositionY.Begin(go, flightTime, moveTo);
            flight.ignoreTimeScale = false;
            flight.method = SelectRandom<UITweener.Method>();
            flight.delay = showTimeOnStart;
            Destroy(go, 0.5f);
        });
	}

	/// <summary>
	/// Ignored until setup is done. If any card or item is still animating, every unfinished one is
	/// forced to finish.
	/// </summary>
	private void OnClickBackground(GameObject go)
	{
		if(!m_rewardSetup)
			return;

		bool finished = true;

		for(int i=0; i<m_rewardCardGrid.transform.childCount; i++)
		{
			if(!m_rewardCardGrid.transform.GetChild(i).GetComponent<BattleRewardItem>().finished)
			{
				finished = false;
				break;
			}
		}
		
		for(int i=0; i<m_rewardItemGrid.transform.childCount; i++)
		{
			if(!m_rewardItemGrid.transform.GetChild(i).GetComponent<BattleRewardItem>().finished)
			{
				finished = false;
				break;
			}
		}

		if(!finished) {
			ForceFinishReward();
		}
	}

	private void ForceFinishReward()
	{
		for(int i=0; i<m_rewardCardGrid.transform.childCount; i++)
		{
			if(!m_rewardCardGrid.transform.GetChild(i).GetComponent<BattleRewardItem>().finished)
			{
				m_rewardCardGrid.transform.GetChild(i).GetComponent<BattleRewardItem>().ForceFinish();
			}
		}
		
		for(int i=0; i<m_rewardItemGrid.transform.childCount; i++)
		{
			if(!m_rewardItemGrid.transform.GetChild(i).GetComponent<BattleRewardItem>().finished)
			{
				m_rewardItemGrid.transform.GetChild(i).GetComponent<BattleRewardItem>().ForceFinish();
			}
		}

        // Hides the drop-icon slots used by the current card list. The break-in card was already
        // removed from that list.
        for(int i=0; i< m_parent.m_cardList.Count; i++)
        {
            if (m_dropCardObj[i] != null)
            {
                m_dropCardObj[i].SetActive(false);
            }
        }

    }

	/// <summary>
	/// Unlike OnClickBackground, this does not stop at the first unfinished child, but the result
	/// is the same: true only when every child in both grids reports finished.
	/// </summary>
	private bool CheckRewardFinish()
	{
		if(!m_rewardSetup)
			return false;

		bool finished = true;
		
		for(int i=0; i<m_rewardCardGrid.transform.childCount; i++)
		{
			if(!m_rewardCardGrid.transform.GetChild(i).GetComponent<BattleRewardItem>().finished)
			{
				finished = false;
			}
		}
		
		for(int i=0; i<m_rewardItemGrid.transform.childCount; i++)
		{
			if(!m_rewardItemGrid.transform.GetChild(i).GetComponent<BattleRewardItem>().finished)
			{
				finished = false;
			}
		}
		return finished;
	}

	/// <summary>
	/// Disables the clicked object's collider and the next button's collider to block repeat
	/// clicks. Only the break-in branch turns the next button back on, after its reveal.
	/// </summary>
	private void OnClickNext(GameObject go)
	{
		go.GetComponent<BoxCollider>().enabled = false;
		m_nextBtn.GetComponent<BoxCollider>().enabled = false;

		if(m_isBreakIn)
		{
			ShowBreakInReward();
		}
		else if(m_parent.mode == PartyPopup.BattleType.Dungeon)
		{
			// Dungeons whose type is Normal go back to the dungeon list. Every other dungeon type,
			// and every non-dungeon mode, goes to a character result screen.
			if(infoManager.infoDungeon2Map[m_parent.m_idr.idsn].dungeontype == (int)DungeonUtil.DungeonType.Normal)
			{
				m_parent.GoDungeonList();
            }
			else
			{
				m_parent.DungeonCharacterResult();
        	}
			
		}
		else
		{
			m_parent.ShowMissionCharacterResult();
        }
	}

    /// <summary>
    /// Clears the tutorial overlay and resumes it, then acts exactly like a click on the next
    /// button.
    /// </summary>
    private void TutorialNext()
    {
        tutorialManager.ClearScreen();
        tutorialManager.TutorialStartPause();
        OnClickNext(m_nextBtn);
    }
	
}
