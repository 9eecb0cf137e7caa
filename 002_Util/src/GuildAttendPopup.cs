/*
 * Shows which guild members have logged in since the reset time, a bar of attendees over total
 * members, and three reward tiers. ShowUI builds everything in order: SetAttendList filters and
 * sorts the attendees, then the slider, stamp, member rows and reward marks are set up. With
 * showAni, the bar and fraction start one member short, the local player's row is transparent and
 * every row is unclickable. OnOpened then starts a lerp that Update advances until the bar reaches
 * its target. At that point Update reveals the held-back reward mark, enables the rows and fades
 * in the local player's row.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Data;
using Info;
using Util;
using Msg.Guild;

public class GuildAttendPopup : PopupObject {
	[SerializeField]
	private GameObject	m_closeBtn;
	[SerializeField]
	private UILabel[]	m_attendCntLabel	= new UILabel[3];
	[SerializeField]
	private GameObject[]	m_rewardMark	= new GameObject[3];
	[SerializeField]
	private GameObject[]	m_thumbnailPosition	= new GameObject[3];
	[SerializeField]
	private UISlider	m_attendBar;
	[SerializeField]
	private UILabel		m_attendPercentLabel;
	[SerializeField]
	private UILabel		m_attendFractionLabel;
	[SerializeField]
	private TweenScale	m_stampTween;
	[SerializeField]
	private UIGrid		m_attendGrid;
	[SerializeField]
	private UIScrollBar	m_scrollBar;

	private List<GuildUser>			m_guList			= new List<GuildUser>();
	private List<GuildAttendListItem>	m_attendMemberList	= new List<GuildAttendListItem>();

	private bool	m_showAni;
	/// <summary>
	/// Index of the reward tier whose mark stays hidden until the bar animation ends; -1 means no
	/// mark is pending.
	/// </summary>
	private int		m_rewardIndex	= -1;
	private bool	m_isPlaying;
	private float	m_targetValue;
	private float	m_fromValue;
	private float	m_lerpTimer;

	private void Awake() {
		AddOnClick(m_closeBtn, OnClickClose);

		ShowPopup();
	}

	private void OnOpened() {
		if (m_showAni) {
			m_isPlaying	= true;
			m_fromValue	= m_attendBar.sliderValue;
			// The bar animates from the one-short value set by SetupSlider to the full ratio.
			// Example: with 5 of 20 members, it goes from 0.2 to 0.25.
			m_targetValue	= (float)m_guList.Count / (float)dataManager.myGuildUserMap.Count;
			m_lerpTimer	= 0.0f;
			m_stampTween.Play(true);
		}
	}

	private void Update() {
		if (m_isPlaying) {
			// The bar lands exactly on the target once m_lerpTimer clamps to 1, which takes about
			// half a second at twice real time; the else branch then runs once.
			if (m_attendBar.sliderValue != m_targetValue) {
				m_lerpTimer	= Mathf.Clamp01(m_lerpTimer + Time.deltaTime * 2.0f);
				m_attendBar.sliderValue	= Mathf.Lerp(m_fromValue, m_targetValue, m_lerpTimer);
				m_attendPercentLabel.text	= Mathf.RoundToInt(m_attendBar.sliderValue * 100.0f).ToString() + "%";
				if (m_scrollBar.foreground.gameObject.activeSelf) {
					// The scroll bar moves only when its foreground is active, and it scrolls from
					// 0 to 1 in step with the bar.
					m_scrollBar.scrollValue	= Mathf.Lerp(0.0f, 1.0f, m_lerpTimer);
				}
			} else {
				m_isPlaying	= false;
				m_targetValue	= (float)m_guList.Count / (float)dataManager.myGuildUserMap.Count;
				// Replaces the one-short fraction written by SetupSlider with the real count.
				m_attendFractionLabel.text	= "(" + m_guList.Count.ToString() + "/" + dataManager.myGuildUserMap.Count.ToString() + ")";
				if (m_rewardIndex > -1) {
					m_rewardMark[m_rewardIndex].SetActive(true);
				}
				foreach (GuildAttendListItem ali in m_attendMemberList) {
					ali.SetClickable(true);
					if (ali.usn == dataManager.GetUSN()) {
						ali.FadeIn(0.5f);
					}
				}
			}
		}
	}

	private void OnClickClose(GameObject go) {
		popupManager.DestroyPopup(gameObject);
	}

	public void ShowUI(bool showAni) {
		// Returns before anything is built when there are no members, which also keeps the ratio
		// divisions away from a zero total.
		if (dataManager.myGuildUserMap == null || dataManager.myGuildUserMap.Count == 0) {
			return;
		}

		m_showAni	= showAni;

		SetAttendList();
		// With no attendees, the slider, stamp, rows and rewards are never set up.
		if (m_guList.Count == 0) {
			return;
		}

		SetupSlider();
		SetupStamp();
		SetupList();
		SetupReward();
	}

	private void SetAttendList() {
		m_guList.Clear();

		foreach (GuildUser gu in dataManager.myGuildUserMap.Values) {
			// A member counts as attending when their last guild login is at or after TimeUtil's
			// reset time; the sort that follows puts the oldest login first.
			if (gu.last_glogin_time >= Util.TimeUtil.GetResetTime()) {
				m_guList.Add(gu);
			}
		}
		m_guList.Sort((x, y) => { return x.last_glogin_time.CompareTo(y.last_glogin_time); });
	}

	private void SetupSlider() {
		int	cnt	= m_guList.Count;
		int	max	= dataManager.myGuildUserMap.Count;
		if (m_showAni) {
			// Under showAni, the bar starts one member short, so the animation shows the last
			// attendee arriving.
			cnt -= 1;
		}
		m_attendBar.sliderValue	= (float)cnt / (float)max; 
		m_attendPercentLabel.text	= Mathf.RoundToInt(m_attendBar.sliderValue * 100.0f).ToString() + "%";
		m_attendFractionLabel.text	= "(" + cnt.ToString() + "/" + max.ToString() + ")";
	}

	private void SetupStamp() {
		if (m_showAni == false) {
			m_stampTween.transform.localScale	= m_stampTween.to;
		} else {
			m_stampTween.transform.localScale	= m_stampTween.from;
		}
	}

	private void SetupList() {
		m_attendMemberList.Clear();
		int	cnt	= 0;
		foreach (GuildUser gu in m_guList) {
			GameObject	go	= PrefabManager.LoadPrefab(m_attendGrid.gameObject, PrefabManager.Prefab.Guild_GuildAttendListItem);
			GuildAttendListItem	gali	= go.GetComponent<GuildAttendListItem>();
			gali.ShowUI(gu);
			if (m_showAni == true) {
				if (gu.usn == dataManager.GetUSN()) {
					gali.SetAlpha(0.0f);
				}
				gali.SetClickable(false);
			}
			// Zero-padded names such as 001 and 002 keep name order the same as m_guList order.
			gali.gameObject.name	= (++cnt).ToString("D3");
			m_attendMemberList.Add(gali);
		}

		m_attendGrid.repositionNow	= true;
	}

	private void SetupReward() {
		List<InfoGuildLogin>	gl2	= new List<InfoGuildLogin>();
		foreach (InfoGuildLogin igl in infoManager.infoGuildLoginMap.Values) {
			gl2.Add(igl);
		}
		// Sorting by highest required count first means the first tier met by the attendee count
		// is the largest tier reached. Example: with tiers 20, 10 and 5 and 12 attendees, only
		// index 1 is marked.
		gl2.Sort((x, y) => { return y.cnt.CompareTo(x.cnt); });

		bool	isMarked	= false;
		for (int i = 0 ; i < m_rewardMark.Length ; ++i) {
			m_attendCntLabel[i].text	= FormatScript("GUILD_ATTEND_CNT", gl2[i].cnt);
			// A tier with a card gets a card thumbnail. Otherwise it gets an item thumbnail
			// showing the item, or else cash, or else gold, in that priority.
			if (gl2[i].icsn > 0) {
				CardThumbnailUI	ctUI	= PrefabManager.LoadPrefab(m_thumbnailPosition[i], PrefabManager.Prefab.Card_CardThumbnailUI).GetComponent<CardThumbnailUI>();
				ctUI.InitUI(gameObject, ctUI.LongClickThumbnail, false, true, false, true, true);
				ctUI.transform.localScale	= Vector3.one * 0.7f;
				ctUI.SetData(CardUtil.CreateCardByInfoSN(gl2[i].icsn, gl2[i].icsn_lv, gl2[i].icsn_rank, gl2[i].icsn_skill_lv), 1);
			} else {
				ItemThumbnail	itUI	= PrefabManager.LoadPrefab(m_thumbnailPosition[i], PrefabManager.Prefab.Common_ItemThumbnail).GetComponent<ItemThumbnail>();
				itUI.InitUI(gameObject, itUI.LongClickThumbnail, true, true);
				itUI.transform.localScale	= Vector3.one * 0.7f;
				if (gl2[i].iisn > 0) {
					itUI.SetData(infoManager.infoItemMap[gl2[i].iisn], gl2[i].iisn_cnt);
				} else if (gl2[i].reward_cash > 0) {
					itUI.SetDataByType(ItemShopUtil.ItemMoneyType.SoulStone, gl2[i].reward_cash);
				} else if (gl2[i].reward_gold > 0) {
					itUI.SetDataByType(ItemShopUtil.ItemMoneyType.Gold, gl2[i].reward_gold);
				}
			}
			if (isMarked == false && gl2[i].cnt <= m_guList.Count) {
				if (m_showAni == false) {
					m_rewardMark[i].SetActive(true);
				} else {
					m_rewardMark[i].SetActive(false);
					m_rewardIndex	= i;
				}
				isMarked	= true;
			} else {
				m_rewardMark[i].SetActive(false);
			}
		}
	}
}
