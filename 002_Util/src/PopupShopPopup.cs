/*
 * Hosts the popup shop. ShowPopupShop casts the record's popuptype to Type, loads the matching
 * layout prefab under m_shopPanel and picks the open and close effects. It then hands the record
 * to the layout's PopupShopContent and queues the popup to open. The static instance points at
 * this object from Awake until OnDestroy.
 */
using System;
using UnityEngine;

public class PopupShopPopup : PopupObject
{
	public enum Type
	{
		/// <summary>
		/// Values 1 to 4 match the popuptype numbers that PopupShopContent uses for its package
		/// limits.
		/// </summary>
		Type1 = 1,
		Type4,
		Type6,
		Type4_1
	}

	[SerializeField]
	private GameObject m_shopPanel;

	private PopupShopContent m_psc;

	public static PopupShopPopup instance { get; private set; }

	private void Awake()
	{
		PopupShopPopup.instance = this;
	}

	private void OnDestroy()
	{
		PopupShopPopup.instance = null;
	}

	public void ShowPopupShop(Info.InfoPopupShop ips)
	{
		PopupShopPopup.Type type = (PopupShopPopup.Type)ips.popuptype;
		// Type1 and Type6 open and close with no effect, while Type4 and Type4_1 use the big pop
		// effects. A popuptype outside 1 to 4 loads nothing and leaves m_psc as it was.
		switch (type)
		{
		case PopupShopPopup.Type.Type1:
			this.m_psc = PrefabManager.LoadPrefab(this.m_shopPanel, PrefabManager.Prefab.PopupShop_PopupShopType1).GetComponent<PopupShopContent>();
			this.openEffect = PopupManager.OpenEffect.None;
			this.closeEffect = PopupManager.CloseEffect.None;
			break;
		case PopupShopPopup.Type.Type4:
			this.m_psc = PrefabManager.LoadPrefab(this.m_shopPanel, PrefabManager.Prefab.PopupShop_PopupShopType4).GetComponent<PopupShopContent>();
			this.openEffect = PopupManager.OpenEffect.BigPopIn;
			this.closeEffect = PopupManager.CloseEffect.BigPopOut;
			break;
		case PopupShopPopup.Type.Type6:
			this.m_psc = PrefabManager.LoadPrefab(this.m_shopPanel, PrefabManager.Prefab.PopupShop_PopupShopType6).GetComponent<PopupShopContent>();
			this.openEffect = PopupManager.OpenEffect.None;
			this.closeEffect = PopupManager.CloseEffect.None;
			break;
		case PopupShopPopup.Type.Type4_1:
			this.m_psc = PrefabManager.LoadPrefab(this.m_shopPanel, PrefabManager.Prefab.PopupShop_PopupShopType4_1).GetComponent<PopupShopContent>();
			this.openEffect = PopupManager.OpenEffect.BigPopIn;
			this.closeEffect = PopupManager.CloseEffect.BigPopOut;
			break;
		}
		this.m_psc.ShowPopupShop(this, ips);
		base.ShowPopup();
	}
}
