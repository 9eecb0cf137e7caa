/*
 * Draws one dungeon card in a horizontally scrolling list and handles its enter clicks. ShowUI
 * reads the dungeon info from the item detail and decides whether the dungeon can be played. It
 * then sets up the buttons, banner, labels, disabled cover, badge and drop-card thumbnails in that
 * order; SetupBadge depends on SetupDisable having already shown or hidden the badge object. Every
 * frame, Update scales the card by its distance from the list's center, which needs the parent
 * popup passed through SetParent. Normal dungeons go back to that popup on enter, while the other
 * dungeon types open a party popup for their event room.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DungeonListItem : ListPanelItem
{
	private Info.InfoDungeon2 m_id;
	private GameObject m_parent;

	[SerializeField] private UILabel m_stageNameLabel;
	[SerializeField] private UILabel m_remainTimeLabel;
	[SerializeField] private UILabel m_underProgressLabel;
	[SerializeField] private UILabel m_fightPowerLabel;
	[SerializeField] private UITexture m_bannerTexture;
	[SerializeField] private GameObject m_badgeObj;
	[SerializeField] private GameObject m_newBadge;
	[SerializeField] private GameObject m_dropCardObj;
	[SerializeField] private GameObject[] m_cardPosition = new GameObject[4];
	[SerializeField] private GameObject m_enterBtn;
	[SerializeField] private GameObject m_enterEventBtn;
	[SerializeField] private UILabel m_staminaLabel;
	[SerializeField] private GameObject m_disableCoverObg;

	private bool m_canPlay = true;

	private void Awake()
	{
		AddOnClick(m_enterBtn, OnClickEnter);
		AddOnClick(m_enterEventBtn, OnClickEnter);
		AddOnClick(gameObject, OnClickGameObject);

		m_enterBtn.SetActive(false);
		m_enterEventBtn.SetActive(false);
		m_newBadge.SetActive(false);
	}

	private void Update()
	{
		if(m_parent != null)
		{
			// Offset is the panel's x plus this item's x, and scale = 1.1 -
			// clamp01((offset/450)^2) * 0.2. At offset 0 the scale is 1.1, at 225 it is 1.1 -
			// 0.25*0.2 = 1.05, and from 450 outward it stays at 0.9.
			float scale = 1.1f - Mathf.Clamp01(Mathf.Pow((m_parent.GetComponent<DungeonListPopup>().dungeonListPanel.transform.localPosition.x + this.transform.localPosition.x) / 450f, 2)) * 0.2f;
			// The root collider is on only when the scale drops below 1, which happens when
			// |offset| is above about 318. Cards near the center therefore don't take the root
			// click that springs a card to the center.
			GetComponent<BoxCollider>().enabled = scale < 1;
			this.transform.localScale = Vector3.one * scale;
		}
	}

	/// <summary>
	/// Ticks once a second for as long as the object is active, but does work only for dungeons
	/// that are not Normal. When SetRemainTime reports the time has run out, ResetDungeon is
	/// called.
	/// </summary>
	private IEnumerator CheckRemainTime()
	{
		while(gameObject.activeSelf)
		{
			if(m_id != null && m_id.dungeontype != (int)Util.DungeonUtil.DungeonType.Normal)
			{
				if(!SetRemainTime())
				{
					ResetDungeon();
				}
			}

			yield return new WaitForSeconds(1);
		}
	}

	public override void SetParent(GameObject parent)
	{
		m_parent = parent;
	}

	public override void SetSelect(List<ListPanelItemDetail> selectedList)
	{
	}

	public override void ShowUI(ListPanelItemDetail listPanelItemDetail)
	{
		m_id = (listPanelItemDetail as DungeonItemDetail).id;

		if(m_id == null)
		{
			return;
		}

		m_stageNameLabel.text = m_id.title;

		// ShowUI stores this result, and SetupDisable and OnClickEnter read it later.
		m_canPlay = Util.DungeonUtil.CanPlay(m_id);

		SetupBtns();
		SetupBanner();
		SetupLabel();
		SetupDisable();
		SetupBadge();
		SetupDropCard();
	}

	private void SetupBtns()
	{
		if(m_id.dungeontype == (int)Util.DungeonUtil.DungeonType.Normal)
		{
			m_enterBtn.SetActive(true);
			m_enterEventBtn.SetActive(false);
		}
		else
		{
			m_enterBtn.SetActive(false);
			m_enterEventBtn.SetActive(true);

			// Only event-style entries show a stamina cost, and it appears on the event enter
			// button.
			m_staminaLabel.text = FormatScript("DUNGEON_ENTER", Util.DungeonUtil.GetEventDungeonStamina(m_id).ToString());
		}
	}

	private void SetupBanner()
	{
		// The banner stays hidden until the asynchronous image load reports success, so a failed
		// load leaves the banner empty.
		SetActive(m_bannerTexture, false);

		resourceManager.SetImage(m_bannerTexture, m_id.filename, (string filename, bool bSuccess) =>
		{
			SetActive(m_bannerTexture, bSuccess);
		});
	}

	private void SetupLabel()
	{
		m_fightPowerLabel.text = Util.Formatter.Currency(m_id.rcm_fighting_power);
		
		if(m_id.dungeontype == (int)Util.DungeonUtil.DungeonType.Normal)
		{
			m_remainTimeLabel.gameObject.SetActive(false);
			m_underProgressLabel.gameObject.SetActive(true);

			// For Normal dungeons the label shows the room currently in progress, and it is blank
			// when there is none.
			Info.InfoDungeonRoom2 idr = Util.DungeonUtil.GetDungeonRoomProgress(m_id);
			if(idr != null)
			{
				m_underProgressLabel.text = FormatScript("DUNGEON_UNDER_PROGRESS", idr.title);
			}
			else
			{
				m_underProgressLabel.text = string.Empty;
			}
		}
		else
		{
			m_remainTimeLabel.gameObject.SetActive(true);
			m_underProgressLabel.gameObject.SetActive(false);

			// Remaining time is shown only for the other dungeon types, and it is refreshed by the
			// coroutine.
			StartCoroutine(CheckRemainTime());
		}
	}

	/// <summary>
	/// Returns false only when the remaining time is negative. A span of 100 days or more blanks
	/// the label but still returns true, so the dungeon stays listed with no countdown.
	/// </summary>
	private bool SetRemainTime()
	{
		TimeSpan ts = new TimeSpan(0, 0, 0);
		ts = Util.DungeonUtil.GetRemainTime(m_id);

		if(ts.TotalSeconds < 0)
		{
			return false;
		}

		if(ts.Days >= 100)
		{
			m_remainTimeLabel.text = string.Empty;
			return true;
		}

		string timeToClose = Util.DungeonUtil.GetRemainTimeString(ts);

		m_remainTimeLabel.text = FormatScript("DUNGEON_REMAIN_TIME", timeToClose);

		return true;
	}

	private void SetupDisable()
	{
		m_disableCoverObg.SetActive(!m_canPlay);
		m_badgeObj.SetActive(m_canPlay);

		// Unplayable dungeons get every child label dimmed to this fixed alpha, and the cover and
		// enter button are disabled along with them.
		float alpha = m_canPlay ? 1.0f : 0.19607843f;

		UILabel[] labels = GetComponentsInChildren<UILabel>();
		m_enterBtn.GetComponent<UIImageButton>().isEnabled = m_canPlay;

		foreach(UILabel label in labels)
		{
			label.alpha = alpha;
		}
	}

	private void SetupBadge()
	{
		// SetupDisable hides the badge object when the dungeon can't be played. In that case the
		// new badge is left as Awake set it.
		if(!m_badgeObj.activeSelf)
		{
			return;
		}

		bool isNew = !Util.DungeonUtil.IsPlayedDungeon(m_id);
		m_newBadge.SetActive(isNew);
	}

	private void SetupDropCard()
	{
		// Fills at most m_cardPosition.Length slots (four by default) in the dictionary's key
		// order, and any extra keys are not shown. Each slot is cleared first so that calling
		// ShowUI again does not stack thumbnails.
		Dictionary<int, int> dropCardDic = Util.DungeonUtil.GetLastRoomDropCardList(m_id);
		List<int> dropCardKeyList = new List<int>(dropCardDic.Keys);

		for(int i = 0; i < m_cardPosition.Length; ++i)
		{
			DestroyAllChildren(m_cardPosition[i]);

			if(i < dropCardKeyList.Count)
			{
				Data.Card card = Util.CardUtil.CreateCardByInfoSN(dropCardKeyList[i], dropCardDic[dropCardKeyList[i]], 0, 1);

				CardThumbnailUI cardThumbnailUI = PrefabManager.LoadPrefab(m_cardPosition[i], PrefabManager.Prefab.Card_CardThumbnailUI).GetComponent<CardThumbnailUI>();
				cardThumbnailUI.InitUI(gameObject, cardThumbnailUI.LongClickThumbnail, false, true, false, true, false);
				cardThumbnailUI.SetData(card, Enum.CSP_MODE.CSP_NONE);
			}
		}

		// Centering runs one frame later, after the thumbnails above have been added under
		// m_dropCardObj.
		SetTimeoutFrame(1, () =>
		{
			CenterPosition(m_dropCardObj, true, false);
		});
	}

	public void ShowParty()
	{
		// Runs the same path as an enter click, but with openFast set so the party popup opens
		// with no open effect.
		OnClickEnter(m_enterBtn, true);
	}

	private void OnClickEnter(GameObject go)
	{
		OnClickEnter(go, false);
	}

	/// <summary>
	/// Does nothing when no dungeon is set or the dungeon can't be played. A closed dungeon goes to
	/// TimeOver. For a Normal dungeon, if a different normal dungeon is already being played a
	/// message is shown; otherwise the parent popup takes over.
	/// </summary>
	private void OnClickEnter(GameObject go, bool openFast)
	{
		if(m_id == null)
		{
			return;
		}

		if(m_canPlay)
		{
			if(Util.DungeonUtil.IsDungeonOpen(m_id))
			{
				if(m_id.dungeontype == (int)Util.DungeonUtil.DungeonType.Normal)
				{
					Info.InfoDungeon2 currDungeon = Util.DungeonUtil.GetCurrPlayingNDungeon();
					if(currDungeon != null && currDungeon != m_id)
					{
						CommonOkPopup.Show(FormatScript("DUNGEON_PLAYING_DUNGEON_EXIST", currDungeon.title));
					}
					else
					{
						m_parent.GetComponent<DungeonListPopup>().ShowDungeon(m_id);
					}
				}
				else
				{
					GameObject partyPopup;

					if(openFast)
					{
						partyPopup = popupManager.Show(PopupManager.Popup.Party_Party, PopupManager.OpenEffect.None, PopupManager.CloseEffect.NoChange);
					}
					else
					{
						partyPopup = popupManager.Show(PopupManager.Popup.Party_Party);
					}

					partyPopup.GetComponent<PartyPopup>().Setup(Util.DungeonUtil.GetEventDungeonRoom(m_id));
				}
			}
			else
			{
				Util.DungeonUtil.TimeOver();
			}
		}
	}

	private void OnClickGameObject(GameObject go)
	{
		// Springs the list so that this card's cell is centered.
		m_parent.GetComponent<DungeonListPopup>().SetSpringPosition(m_id);
	}

	private void ResetDungeon()
	{
	}
}
