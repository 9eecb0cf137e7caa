/*
 * Runs the PvP main screen, which has an arena tab and a friend-battle tab. The selected tab is
 * kept in a static field, so it outlives any single screen instance. The tab property, Setup and
 * the tab buttons change it and call Refresh, which marks the buttons, shows the matching page and
 * sets the daily buff banner. The arena tab loads the party and record into its page and asks for
 * friend battle data to fill the badge. Update waits until arena data or friend data has been set,
 * then shows the UI once, one frame later.
 */
using UnityEngine;
using System;
using System.Linq;

public class PvPMainUI : BaseBehaviour
{
	[SerializeField]
	UITabButton m_arenaTabButton;
	[SerializeField]
	UITabButton m_friendTabButton;
	[SerializeField]
	GameObject m_friendBagde;
	[SerializeField]
	UILabel m_friendBagdeLabel;

	[SerializeField]
	PvPMainUIArenaTab m_arenaTab;
	[SerializeField]
	PvPMainUIFriendTab m_friendTab;

	[SerializeField]
	TabAnimation m_tabControl;

	[SerializeField]
	GameObject m_helpBtn;
	[SerializeField]
	GameObject m_dailyBuffBanner;

	[SerializeField]
	GameObject m_eluneMedalShopBtn;
	[SerializeField]
	UILabel m_eluneMedalCntLabel;




	public enum Tab
	{
		ArenaBattle,
		FriendBattle,
	}

	/// <summary>
	/// The setter returns early when the value is unchanged, so assigning the current tab never
	/// refreshes. Otherwise it refreshes only if some instance has registered itself in Awake.
	/// </summary>
	public static Tab tab
	{
		get
		{
			return s_tab;
		}
		set
		{
			if (s_tab == value)
			{
				return;
			}
			s_tab = value;
			if (s_instance)
			{
				s_instance.Refresh();
			}
		}
	}

	static Tab s_tab = Tab.ArenaBattle;

	/// <summary>
	/// Assigned on every Awake call so that the static tab setter can refresh the screen currently
	/// alive.
	/// </summary>
	static PvPMainUI s_instance;
	/// <summary>
	/// Guards the one-time setup, because Awake can be entered again from OnEnable or Refresh.
	/// </summary>
	bool m_inited;
	bool m_isSetArenaParty;
	bool m_isSetArenaRecord;
	bool m_isSetFriendBattleData;
	/// <summary>
	/// Makes sure uiManager.ShowUI is scheduled at most once per instance.
	/// </summary>
	bool m_showUI;
	int m_oldEluneMedalCnt;


	void Awake()
	{
		s_instance = this;

		// s_instance is assigned before this check, so re-entering Awake still registers this
		// instance.
		if (m_inited)
		{
			return;
		}

		SetActive(m_friendBagde, false);

		AddOnClick(m_arenaTabButton, OnClick_arenaTabButton);
		AddOnClick(m_friendTabButton, OnClick_friendTabButton);
		AddOnClick(m_helpBtn, OnClickHelp);
		AddOnClick(m_eluneMedalShopBtn, OnClickEluneShop);
		// The first value is written without animation and becomes the baseline for later animated
		// updates.
		SetEluneMedalCnt(false);
		m_tabControl.InitTabObject(new GameObject[] { m_arenaTab.gameObject, m_friendTab.gameObject });

		m_inited = true;
	}

	/// <summary>
	/// Reads the current medal count. With animation, the label counts up from the stored value
	/// over 0.4 seconds, for example from 120 to 150. Without it, the label shows the number with
	/// group separators, so 1234 becomes "1,234". In both cases the new count is stored as the next
	/// baseline.
	/// </summary>
	public void SetEluneMedalCnt(bool isAnimate)
	{
		var medalCnt = Util.ItemShopUtil.GetEluneMedalCount();
		if (isAnimate)
		{
			NumberIncreaseCtrl.GO(m_eluneMedalCntLabel, m_oldEluneMedalCnt, medalCnt, 0.4f);
		}
		else
		{
			m_eluneMedalCntLabel.text = medalCnt.ToString("N0");
		}
		m_oldEluneMedalCnt = medalCnt;
	}

	void OnClickHelp(GameObject go)
	{
		var instance = popupManager.Show(PopupManager.Popup.Help_Help);
		// The help content follows the static tab, not the button that opened the popup.
		if (tab == Tab.ArenaBattle)
		{
			instance.GetComponent<HelpPopup>().ShowHelp(HelpPopup.HelpContent.Pvp, m_helpBtn, new int[] { 0 });
		}
		else
		{
			instance.GetComponent<HelpPopup>().ShowHelp(HelpPopup.HelpContent.FriendBattle, m_helpBtn, new int[] { 0 });
		}
	}

	void OnClickEluneShop(GameObject go)
	{
		ShopMainPopup shop = ShopMainPopup.Show(Enum.ShopCategory.Exchange);
		// When the shop closes, the label is re-read without animation so it matches whatever
		// count the shop left.
		shop.onClose = go1 =>
		{
			SetEluneMedalCnt(false);
		};
	}



	/// <summary>
	/// Runs setup if it has not happened yet, then refreshes every time the screen becomes active.
	/// </summary>
	void OnEnable()
	{
		if (!m_inited)
		{
			Awake();
		}
		Refresh();
	}

	void OnOpened()
	{
	}

	void OnScriptEnd()
	{
		// While the menu identified by (10, 3) is still locked, help opens automatically and the
		// menu is saved as opened, so this happens only once.
		if (Util.MenuUtil.IsMenuLocked(10, 3))
		{
			OnClickHelp(m_helpBtn);
			Util.MenuUtil.SaveOpenMenu(10, 3);
		}
	}

	void Update()
	{
		// Arena needs both the party and the record before the UI shows, while friend battle needs
		// only its data.
		if ((m_isSetArenaParty && m_isSetArenaRecord) || m_isSetFriendBattleData)
		{
			if (!m_showUI)
			{
				m_showUI = true;
				SetTimeoutFrame(1, uiManager.ShowUI);
			}
		}
	}



	/// <summary>
	/// Unlike the tab property, this always refreshes, even when the tab is unchanged, and it
	/// refreshes this instance rather than s_instance.
	/// </summary>
	public void Setup(Tab tab)
	{
		s_tab = tab;
		Refresh();
	}

	public void Refresh()
	{
		if (!m_inited)
		{
			Awake();
		}

		m_arenaTabButton.isSelected = s_tab == Tab.ArenaBattle;
		m_friendTabButton.isSelected = s_tab == Tab.FriendBattle;

		// An existing banner under the holder is reused, so repeated refreshes do not instantiate
		// the prefab again.
		var dailyBuffBanner = m_dailyBuffBanner.GetComponentInChildren<DailyBuffBanner>();
		if (dailyBuffBanner == null)
		{
			dailyBuffBanner = PrefabManager.LoadPrefab(m_dailyBuffBanner, PrefabManager.Prefab.DailyBuff_DailyBuffBanner).GetComponent<DailyBuffBanner>();
		}

		if (s_tab == Tab.ArenaBattle)
		{
			GetArenaBattleData();

			m_tabControl.ShowTab(m_arenaTab.gameObject);

			// Friend battle data is requested only from the arena path, and only until a badge
			// count has been recorded.
			RefeshFriendBattleBadge(false);

			dailyBuffBanner.SetDailyBuff(DailyBuffBanner.BuffType.PvP_Arena);
		}
		else if (s_tab == Tab.FriendBattle)
		{
			m_tabControl.ShowTab(m_friendTab.gameObject);
			dailyBuffBanner.SetDailyBuff(DailyBuffBanner.BuffType.PvP_Friend);
		}
	}

	void OnClick_arenaTabButton(GameObject go)
	{
		if (s_tab == Tab.ArenaBattle)
		{
			return;
		}
		s_tab = Tab.ArenaBattle;
		Refresh();
	}

	void OnClick_friendTabButton(GameObject go)
	{
		if (s_tab == Tab.FriendBattle)
		{
			return;
		}
		s_tab = Tab.FriendBattle;
		Refresh();
	}

	/// <summary>
	/// A party with a positive usn is treated as already set. Otherwise a default party is built
	/// from the first four owned characters ordered by uhsn, and the data manager is flagged as not
	/// set. ElementAtOrDefault gives the default for slots past the character count, so two
	/// characters fill slots 1 and 2 and slots 3 and 4 get defaults. Setting both flags lets Update
	/// show the UI.
	/// </summary>
	void GetArenaBattleData()
	{
		if (dataManager.myArenaParty.usn > 0)
		{
			dataManager.isSetArenaParty = true;
		}
		else
		{
			var myCharacters = from character in dataManager.myCharacterMap.Values orderby character.uhsn select character;
			dataManager.myArenaParty.uhsn1 = Data.Character.Get_uhsn(myCharacters.ElementAtOrDefault(0));
			dataManager.myArenaParty.uhsn2 = Data.Character.Get_uhsn(myCharacters.ElementAtOrDefault(1));
			dataManager.myArenaParty.uhsn3 = Data.Character.Get_uhsn(myCharacters.ElementAtOrDefault(2));
			dataManager.myArenaParty.uhsn4 = Data.Character.Get_uhsn(myCharacters.ElementAtOrDefault(3));

			dataManager.isSetArenaParty = false;
		}

		m_arenaTab.SetArenaParty(dataManager.myArenaParty);
		m_isSetArenaParty = true;

		m_arenaTab.SetArenaRecord(dataManager.myArenaRecord);
		m_isSetArenaRecord = true;
	}

	void RefeshFriendBattleBadge(bool force)
	{
		if (m_isSetFriendBattleData)
		{
			return;
		}

		dataManager.GetFriendBattleData(UpdateFriendBattleBadge);
	}

	/// <summary>
	/// Counts the entries whose key passes CanBattle. For example, three entries with two eligible
	/// show a badge of "2", and zero eligible hides the badge. A null map returns without setting
	/// the flag, so a later arena refresh requests the data again. The friend tab also calls this
	/// after each answer.
	/// </summary>
	public void UpdateFriendBattleBadge(Data.Arena.ArenaPartyMap fpDataMap)
	{
		if (fpDataMap == null)
		{
			return;
		}

		var friendBattleCount = 0;
		var now = Util.TimeUtil.now;
		foreach (var fp in fpDataMap)
		{
			if (!Util.FriendUtil.CanBattle(fp.Key))
			{
				continue;
			}
			friendBattleCount++;
		}

		if (friendBattleCount > 0)
		{
			SetLabelText(m_friendBagdeLabel, friendBattleCount.ToString());
			SetActive(m_friendBagde, true);
		}
		else
		{
			SetActive(m_friendBagde, false);
		}

		m_isSetFriendBattleData = true;
		Debug.Log("UpdateFriendBattleBadge : " + friendBattleCount);
	}
}
