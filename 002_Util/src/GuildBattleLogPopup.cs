/*
 * Lists the guild's battle history. Awake wires the close button and asks GuildUtil to load the
 * log; the callback builds one row per entry, newest gbsn first, and only then shows the popup.
 * Rows are named 01, 02 and so on in that order, and a no-item label appears when the history map
 * is empty.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Data;
using Info;
using Util;
using Msg;
using Msg.Guild;

public class GuildBattleLogPopup : PopupObject {
	[SerializeField]
	private GameObject	m_closeBtn;
	[SerializeField]
	private UIGrid		m_battleLogGrid;
	[SerializeField]
	private GameObject	m_noItemLabel;

	private void Awake() {
		AddOnClick(m_closeBtn, OnClickClose);

		SetupBattleLog();
	}

	private void OnClickClose(GameObject go) {
		popupManager.DestroyPopup(gameObject);
	}

	private void SetupBattleLog() {
		GuildUtil.GetGuildBattleLog(delegate() {
			List<GuildBattleHistory>	gbhList	= new List<GuildBattleHistory>();
			foreach (GuildBattleHistory gbh in dataManager.myGuildBattleHistoryMap.Values) {
				gbhList.Add(gbh);
			}
			gbhList.Sort((x, y) => { return y.gbsn.CompareTo(x.gbsn); });

			int	cnt	= 0;
			foreach (GuildBattleHistory gbh in gbhList) {
				GameObject	go	= PrefabManager.LoadPrefab(m_battleLogGrid.gameObject, PrefabManager.Prefab.Guild_GuildBattleLogItem);
				go.name	= (++cnt).ToString("D2");
				go.GetComponent<GuildBattleLogItem>().ShowUI(gbh);
			}
			m_battleLogGrid.repositionNow	= true;
			m_noItemLabel.SetActive(dataManager.myGuildBattleHistoryMap.Count == 0);

			ShowPopup();
		});
	}
}
