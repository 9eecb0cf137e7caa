/*
 * Popup that lists each member's result from one guild battle against a named opposing guild.
 * ShowUI copies the rank map's values into a list, sorts them by rank, and creates one
 * GuildBattleMemberRankItem per entry, passing on the win flag.
 */
using UnityEngine;
using System.Collections.Generic;
using Data;

public class GuildBattleMemberRankPopup : PopupObject {
	[SerializeField]
	GameObject m_closeBtn;
	[SerializeField]
	UILabel m_opGuildName;
	[SerializeField]
	UIGrid m_memberRankGrid;

	void Awake() {
		AddOnClick(m_closeBtn, OnClickClose);
		ShowPopup();
	}

	#region OnClick Event
	void OnClickClose(GameObject go) {
		popupManager.DestroyPopup(gameObject);
	}
	#endregion

	public void ShowUI(GuildBattleRankMap gbrMap, string opGuildName, bool isWin) {
		m_opGuildName.text = "VS " + opGuildName;
		
		List<GuildBattleRank> l_rank = new List<GuildBattleRank>();
		foreach(GuildBattleRank gbr in gbrMap.Values) {
			l_rank.Add(gbr);
		}
		
		// Sorts by rank, first place first.
		l_rank.Sort(delegate(GuildBattleRank x, GuildBattleRank y) {
			return x.rank.CompareTo(y.rank);
		});
		
		int i = 0;
		foreach(GuildBattleRank r in l_rank) {
			GameObject rankItem = PrefabManager.LoadPrefab(m_memberRankGrid.gameObject, PrefabManager.Prefab.Guild_GuildBattleMemberRankItem);
			rankItem.GetComponent<GuildBattleMemberRankItem>().ShowUI(r, isWin);
			// Rows are named 01, 02 and so on in sorted order; past 99 the name grows to three
			// digits.
			rankItem.name = (++i).ToString("D2");
		}
		
		m_memberRankGrid.repositionNow = true;
	}
}
