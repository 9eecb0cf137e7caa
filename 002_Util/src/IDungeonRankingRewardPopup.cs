/*
 * Shows the infinite-dungeon reward tiers in three tabs: phase reward, total ranking and friend
 * ranking. Awake wires the close and tab buttons, and Start shows the popup and opens the
 * total-ranking tab. Each tab handler shows its own panel and hides the other two. It builds that
 * panel's grid only on the first visit, guarded by a per-tab flag. SetGrid takes the ranking-info
 * entries of one reward category, asks GetMyReward for the entry that fits the player's value, and
 * spawns one reward item per entry, marking the matching one.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

public class IDungeonRankingRewardPopup : PopupObject {
    [SerializeField]
    private GameObject		m_closeButton;
	[SerializeField]
	private GameObject		m_phaseTabButton;
	[SerializeField]
	private GameObject		m_allTabButton;
	[SerializeField]
	private GameObject		m_friendTabButton;
    [SerializeField]
    private GameObject      m_phaseTab;
    [SerializeField]
    private UIGrid          m_phaseTabGrid;
    [SerializeField]
    private GameObject      m_allTab;
    [SerializeField]
    private UIGrid          m_allTabGrid;
    [SerializeField]
    private GameObject      m_friendTab;
    [SerializeField]
    private UIGrid          m_friendTabGrid;
	[SerializeField]
	private UILabel			m_friendTabNotice;

	/// <summary>
	/// One flag per tab so each grid is filled only once; later clicks on the same tab only toggle
	/// visibility, so rows are not spawned a second time.
	/// </summary>
	private bool     		m_initPhaseTab = false;
	private bool     		m_initAllTab = false;
	private bool			m_initFTab = false;
    private void     Awake() {
        AddOnClick( m_closeButton, OnClick_closeButton );
		AddOnClick( m_phaseTabButton, OnClick_phaseTabButton);
        AddOnClick( m_allTabButton, OnClick_allTabButton);
        AddOnClick( m_friendTabButton, OnClick_friendTabButton);
    }

    private void             Start() {
		ShowPopup();
		// The total-ranking tab is the one shown first; the handler ignores its GameObject
		// argument.
		OnClick_allTabButton(m_allTabButton.gameObject);
    }

    private void   OnClick_closeButton( GameObject go ) {
        popupManager.DestroyPopup( this.gameObject );
    }

	private void   OnClick_phaseTabButton(GameObject go) {
		SetActive(m_phaseTab, true);
		SetActive(m_allTab, false);
		SetActive(m_friendTab, false);
		if (!m_initPhaseTab) { SetPhaseTab(); m_initPhaseTab = true; }
	}	

	private void   OnClick_allTabButton(GameObject go) {
		SetActive(m_phaseTab, false);
		SetActive(m_allTab, true);
		SetActive(m_friendTab, false);
		if (!m_initAllTab) { SetAllTab(); m_initAllTab = true; }
	}
	
	private void   OnClick_friendTabButton(GameObject go) {
		SetActive(m_phaseTab, false);
		SetActive(m_allTab, false);
		SetActive(m_friendTab, true);
		if (!m_initFTab) { SetFriendTab(); m_initFTab = true; }
	}

    private void SetPhaseTab() {
        // The phase value is the player's phase minus one when their dungeon is the current
        // infinite dungeon, otherwise 0 (phase 5 gives 4). The rate is passed as 0, which can
        // never match a ratio-based entry, because those need rank_ratio_min above 0.
        SetGrid(m_phaseTabGrid, Enum.RewardCategory.Join, (dataManager.myIDungeon.iidsn == Util.DungeonUtil.GetInfiniteDungeon().iidsn ? dataManager.myIDungeon.iidsn2_phase - 1 : 0), 0);
    }

    private void SetAllTab() {
        SetGrid(m_allTabGrid, Enum.RewardCategory.TotalRanking, Util.DungeonUtil.GetMyIDungeonAllRanking(), Util.DungeonUtil.GetMyIDungeonAllRankingRate());
    }

    private void SetFriendTab() {
		// The notice text is FB_NOTICE formatted with the game's arena_freward_mincnt value.
		BaseBehaviour.SetLabelText(m_friendTabNotice, BaseBehaviour.FormatScript("FB_NOTICE", new object[]{infoManager.infoGame.arena_freward_mincnt}));
        SetGrid(m_friendTabGrid, Enum.RewardCategory.FriendRanking, Util.DungeonUtil.GetMyIDungeonFRanking(), 0);
    }

    private void SetGrid(UIGrid grid, Enum.RewardCategory category, int myValue, float myValueRate) {
        // The query is deferred, so it is enumerated twice: once inside GetMyReward and once by
        // the loop below. The reference comparison iidr == myReward works because both passes
        // yield the same objects from the map's Values.
        var iidrList = from info in infoManager.infoInfiniteDungeonRankingMap.Values
                       where info.category == category
                       select info;
        Info.InfoInfiniteDungeonRanking myReward = GetMyReward(iidrList, myValue, myValueRate);
        foreach (var iidr in iidrList) {
            RankRewardItem rankRewardItem = PrefabManager.LoadPrefab(grid.gameObject, PrefabManager.Prefab.Common_RankRewardItem).GetComponent<RankRewardItem>();
            rankRewardItem.ShowIDungeonRanking(iidr, iidr == myReward);
        }
        // Makes the grid lay out the newly added reward items.
        grid.repositionNow = true;
    }

	/// <summary>
	/// Returns the first entry in the sequence whose range holds the player's value, or null if
	/// none does. Entries with both rank_min and rank_max above 0 are matched by absolute rank.
	/// Otherwise, entries with both ratio bounds above 0 are matched by percentage. Entries with
	/// neither are skipped.
	/// </summary>
	private Info.InfoInfiniteDungeonRanking GetMyReward(IEnumerable<Info.InfoInfiniteDungeonRanking> iidrList, int myValue, float myValueRate) {
		Info.InfoInfiniteDungeonRanking iidrReward = null;
		
		foreach (var iidr in iidrList) {
			if (iidr.rank_min > 0 && iidr.rank_max > 0) {
				if (iidr.rank_min <= myValue && myValue <= iidr.rank_max) {
					iidrReward = iidr;
					break;
				}
			} else if (iidr.rank_ratio_min > 0 && iidr.rank_ratio_max > 0) {
				// The rate is a fraction converted to a whole percent by truncation. For example,
				// 0.037 becomes (int)3.7 = 3, which falls inside a 1..5 ratio entry.
				int myValueRatio = (int)(myValueRate * 100.0f);
				if (iidr.rank_ratio_min <= myValueRatio && myValueRatio <= iidr.rank_ratio_max) {
					iidrReward = iidr;
					break;
				}
			}
		}
		
		return iidrReward;
	}
}
