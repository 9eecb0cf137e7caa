/*
 * Fills one popup-shop panel from a shop record and closes its parent popup when the close button
 * is clicked. ShowPopupShop must come first: it stores the parent and the record, then runs the
 * setup steps. These steps read m_ips, and the package list also reads m_maxPackageCnt, so
 * GetMaxItemCnt runs before SetupPackageList. Package cards are cloned from a hidden template into
 * a grid, which is re-centered on the next two frames. When the panel is destroyed, a ticked
 * don't-show box saves a time in PlayerPrefs keyed by shop and user.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class PopupShopContent : BaseBehaviour
{
	[SerializeField]
	private GameObject m_closeBtn;

	[SerializeField]
	private UILabel m_titleLabel;

	[SerializeField]
	private UILabel m_descLabel;

	[SerializeField]
	private UILabel m_desc2Label;

	[SerializeField]
	private UILabel m_dateLabel;

	[SerializeField]
	private UILabel m_buyCntInfoLabel;

	[SerializeField]
	private UILabel m_buyCntLabel;

	[SerializeField]
	private UILabel m_info1Label;

	[SerializeField]
	private UILabel m_info2Label;

	[SerializeField]
	private UICheckbox m_dontShowCheckBox;

	[SerializeField]
	private UIGrid m_packageItemGrid;

	[SerializeField]
	private GameObject m_popupShopPackage;

	private PopupShopPopup m_parent;

	private Info.InfoPopupShop m_ips;

	private int m_maxPackageCnt;

	private void Awake()
	{
		// The template stays hidden; only the clones made in SetupPackageList are shown.
		this.m_popupShopPackage.SetActive(false);
		PopupObject.AddOnClick(this.m_closeBtn, new UIEventListener.VoidDelegate(this.OnClickClose));
	}

	private void OnClickClose(GameObject go)
	{
		// m_parent is null until ShowPopupShop runs, so a click before then does nothing.
		if (this.m_parent != null)
		{
			BaseBehaviour.popupManager.DestroyPopup(this.m_parent);
		}
	}

	public void ShowPopupShop(PopupShopPopup parent, Info.InfoPopupShop ips)
	{
		this.m_parent = parent;
		this.m_ips = ips;
		this.GetMaxItemCnt();
		this.SetupText();
		this.SetupDate();
		this.SetupBuyCnt();
		this.SetupInfoLabel();
		this.SetupDontShow();
		this.SetupPackageList();
	}

	private void GetMaxItemCnt()
	{
		// Types 1, 2, 3 and 4 allow 1, 4, 6 and 4 packages (type 4 is the second four-package
		// layout); any other type leaves the count at 0, and one package is still shown, since the
		// loop checks the limit after adding a card.
		if (this.m_ips.popuptype == 1)
		{
			this.m_maxPackageCnt = 1;
		}
		else if (this.m_ips.popuptype == 2 || this.m_ips.popuptype == 4)
		{
			this.m_maxPackageCnt = 4;
		}
		else if (this.m_ips.popuptype == 3)
		{
			this.m_maxPackageCnt = 6;
		}
	}

	private void SetupText()
	{
		BaseBehaviour.SetLabelText(this.m_titleLabel, this.m_ips.title, new object[0]);
		BaseBehaviour.SetLabelText(this.m_descLabel, this.m_ips.description1, new object[0]);
		BaseBehaviour.SetLabelText(this.m_desc2Label, this.m_ips.description2, new object[0]);
	}

	private void SetupDate()
	{
		BaseBehaviour.SetLabelText(this.m_dateLabel, this.m_ips.time_text, new object[0]);
	}

	private void SetupBuyCnt()
	{
		int num = 0;
		// With no purchase record for this shop, the bought count stays 0.
		if (BaseBehaviour.dataManager.myPSItemMap.ContainsKey(this.m_ips.ipssn))
		{
			num = BaseBehaviour.dataManager.myPSItemMap[this.m_ips.ipssn].buycnt;
		}
		// A buyable_cnt of 0 or less is treated as unlimited, and both labels are cleared.
		// Example: a limit of 3 with 1 bought shows 3 - 1 = 2 remaining.
		if (this.m_ips.buyable_cnt > 0)
		{
			BaseBehaviour.SetLabelText(this.m_buyCntInfoLabel, BaseBehaviour.FormatScript("POPUPSHOP_BUY_LIMIT", new object[]
			{
				this.m_ips.title,
				this.m_ips.buyable_cnt.ToString()
			}), new object[0]);
			BaseBehaviour.SetLabelText(this.m_buyCntLabel, BaseBehaviour.FormatScript("COMMON_UNIT_COUNT2", new object[]
			{
				this.m_ips.buyable_cnt - num
			}), new object[0]);
		}
		else
		{
			BaseBehaviour.SetLabelText(this.m_buyCntInfoLabel, string.Empty, new object[0]);
			BaseBehaviour.SetLabelText(this.m_buyCntLabel, string.Empty, new object[0]);
		}
	}

	private void SetupInfoLabel()
	{
		BaseBehaviour.SetLabelText(this.m_info1Label, BaseBehaviour.FormatScript("POPUPSHOP_INFO1", new object[]
		{
			this.m_ips.title
		}), new object[0]);
		BaseBehaviour.SetLabelText(this.m_info2Label, BaseBehaviour.FormatScript("POPUPSHOP_INFO2", new object[]
		{
			this.m_ips.title
		}), new object[0]);
	}

	private void SetupDontShow()
	{
		// is_showtype 0 hides the box unticked, 1 shows it unticked, and 2 hides it ticked;
		// OnDestroy saves only for type 1. Any other value leaves the box as it was.
		if (this.m_ips.is_showtype == 0)
		{
			this.m_dontShowCheckBox.gameObject.SetActive(false);
			this.m_dontShowCheckBox.isChecked = false;
		}
		else if (this.m_ips.is_showtype == 1)
		{
			this.m_dontShowCheckBox.gameObject.SetActive(true);
			this.m_dontShowCheckBox.isChecked = false;
		}
		else if (this.m_ips.is_showtype == 2)
		{
			this.m_dontShowCheckBox.gameObject.SetActive(false);
			this.m_dontShowCheckBox.isChecked = true;
		}
	}

	private void SetupPackageList()
	{
		List<Info.InfoPopupShopPackage> list = new List<Info.InfoPopupShopPackage>();
		// Gathers this shop's packages in ascending ipspsn order, so the first cards are the
		// lowest-numbered packages.
		list.AddRange(from info in BaseBehaviour.infoManager.infoPopupShopPackageMap.Values
		where info.ipssn == this.m_ips.ipssn
		orderby info.ipspsn
		select info);
		int num = 0;
		foreach (Info.InfoPopupShopPackage infoPopupShopPackage in list)
		{
			GameObject gameObject = BaseBehaviourBase.InstantiatePrefab(this.m_packageItemGrid.gameObject, this.m_popupShopPackage);
			gameObject.SetActive(true);
			gameObject.GetComponent<PopupShopPackage>().ShowPackage(infoPopupShopPackage);
			num++;
			if (num >= this.m_maxPackageCnt)
			{
				break;
			}
		}
		// Asks the grid to lay out its children. Centering then runs one frame and two frames
		// later, after the clones have been added.
		this.m_packageItemGrid.repositionNow = true;
		base.SetTimeoutFrame(1, delegate
		{
			BaseBehaviour.CenterPosition(this.m_packageItemGrid.gameObject, true, true);
		});
		base.SetTimeoutFrame(2, delegate
		{
			BaseBehaviour.CenterPosition(this.m_packageItemGrid.gameObject, true, true);
		});
	}

	private void OnDestroy()
	{
		if (this.m_ips.is_showtype == 1 && this.m_dontShowCheckBox.isChecked)
		{
			// Stores the value from GetResetTime plus 86400 seconds, which is one day. Example: a
			// reset time of 1000 stores 87400.
			int resetTime = Util.TimeUtil.GetResetTime();
			int num = resetTime + 86400;
			PlayerPrefs.SetInt("PopupShop_" + this.m_ips.ipssn.ToString() + "_" + BaseBehaviour.dataManager.GetUSN().ToString(), num);
		}
	}
}
