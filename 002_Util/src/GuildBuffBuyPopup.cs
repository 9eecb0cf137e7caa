/*
 * Popup for buying a guild buff with guild gold. ShowUI shows the guild's gold and lists the shop
 * entries for the guardian's current step, each as a GuildBuffItem whose parent is this popup.
 * After a purchase the item calls OnBuyBuff, which refreshes the buff on the parent's Guild_InfoUI
 * and closes the popup.
 */
using UnityEngine;
using Info;

public class GuildBuffBuyPopup : PopupObject {
	[SerializeField]
	GameObject m_closeBtn;
	[SerializeField]
	UILabel m_guildGoldLabel;
	[SerializeField]
	UIGrid m_guildBuffGrid;

	GameObject m_parent;

	void Awake() {
		AddOnClick(m_closeBtn, OnClickClose);
		ShowPopup();
	}

	#region OnClick Event
	void OnClickClose(GameObject go) {
		popupManager.DestroyPopup(gameObject);
	}
	#endregion

	public void ShowUI(GameObject parent) {
		m_parent = parent;
		m_guildGoldLabel.text = dataManager.myGuild.gold.ToString("N0");

		SetBuffList();
	}

	void SetBuffList() {
		int step = infoManager.infoGuildGuardianMap[dataManager.myGuild.guardian_icsn].step;
		foreach(InfoGuildShop igs in infoManager.infoGuildShopMap.Values) {
			// Only entries whose unlock step equals the current step are listed; entries of lower
			// steps are left out.
			if(igs.unlock_guardian_step == step) {
				GameObject guildShop = PrefabManager.LoadPrefab(m_guildBuffGrid.gameObject, PrefabManager.Prefab.Guild_GuildBuffItem);
				guildShop.GetComponent<GuildBuffItem>().ShowUI(igs, gameObject);
				// Names each entry by its shop id padded to three digits, e.g. 7 becomes 007.
				guildShop.name = igs.igssn.ToString("D3");
			}
		}
		
		m_guildBuffGrid.repositionNow = true;
	}

	public void OnBuyBuff() {
		m_parent.GetComponent<Guild_InfoUI>().UpdateGuildBuff();
		popupManager.DestroyPopup(gameObject);
	}
}
