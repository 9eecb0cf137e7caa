/*
 * Shows an item or currency as a thumbnail with a tinted background and a count label. InitUI
 * stores the click handler and display flags, then hides the view. SetData, for an item record, or
 * SetDataByType, for a currency type, resolves both the record and the money type, activates the
 * view and calls SetUI. SetUI fills the thumbnail, background and count in that order. A tap
 * forwards to the stored handler, a long press shows the item tooltip unless disabled, and
 * SetEnable dims or restores the view.
 */
using UnityEngine;

public class ItemThumbnail : BaseBehaviour
{
	#region Serialized fields

	[SerializeField]
	private UITexture m_thumbnail;
	[SerializeField]
	private UISprite m_bg;
	[SerializeField]
	private UISprite m_frame;
	
	[SerializeField]
	private GameObject m_cntObj;
	[SerializeField]
	private UILabel m_cntLabel;
	
	#endregion

	#region Private fields

	private UIEventListener.VoidDelegate m_onClick = null;
	
	private Info.InfoItem m_ii = null;
	private Util.ItemShopUtil.ItemMoneyType m_type = Util.ItemShopUtil.ItemMoneyType.Undefined;
	private int m_cnt = 0;
	
	private GameObject m_parent = null;
	
	private bool m_showCnt = true;
	private bool m_isItemInfoAvailable = true;

	public Info.InfoItem ii
	{
		get
		{
			return m_ii;
		}
	}

	#endregion

	void Awake()
	{
		// Listeners are attached once in Awake. A tap before InitUI sets a handler does nothing.
		AddOnLongClick(this.gameObject, LongClickThumbnail);
		AddOnClick(this.gameObject, OnClickItem);
	}

	public void LongClickThumbnail(GameObject go)
	{
		// Callers can turn the tooltip off through InitUI's isItemInfoAvailable flag.
		if(!m_isItemInfoAvailable)
		{

			return;
		}

		uiManager.toolTipUI.ShowItemToolTip(m_ii);
	}

	void OnClickItem(GameObject go) {
		if (m_onClick != null) {
			m_onClick(go);
		}
	}


	public void InitUI(GameObject parent, UIEventListener.VoidDelegate OnClick, bool showCnt = true, bool isItemInfoAvailable = true)
	{
		m_parent = parent;
		m_onClick = OnClick;
		m_showCnt = showCnt;
		m_isItemInfoAvailable = isItemInfoAvailable;

		HideUI();
	}

	public void SetData(Info.InfoItem ii, int cnt)
	{
		// A null item hides the view and leaves the previous record and count in place.
		if (null == ii)
		{
			HideUI();
			return;
		}
		
		m_ii = ii;
		m_cnt = cnt;
		
		// Item IDs that match a currency constant are shown as that currency. Every other item
		// uses the plain Item type.
		if (m_ii.iisn == Util.ItemShopUtil.IISN_GOLD) 
		{
			m_type = Util.ItemShopUtil.ItemMoneyType.Gold;
		} 
		else if (m_ii.iisn == Util.ItemShopUtil.IISN_SOULSTONE)
		{
			m_type = Util.ItemShopUtil.ItemMoneyType.SoulStone;
		}
		else if (m_ii.iisn == Util.ItemShopUtil.IISN_FP)
		{
			m_type = Util.ItemShopUtil.ItemMoneyType.FP;
		}
		else if (m_ii.iisn == Util.ItemShopUtil.IISN_ELUNEMARK)
		{
			m_type = Util.ItemShopUtil.ItemMoneyType.EluneMark;
		}
		else
		{
			m_type = Util.ItemShopUtil.ItemMoneyType.Item;
		}
		
		gameObject.SetActive(true);
		
		SetUI();

	}


	public void SetDataByType(Util.ItemShopUtil.ItemMoneyType type, int cnt)
	{		
		m_type = type;
		m_cnt = cnt;
		
		// Undefined clears the record and hides the view. Each currency type maps to a fixed item
		// record for its background and count formatting.
		if (Util.ItemShopUtil.ItemMoneyType.Undefined == type)
		{
			m_ii = null;
			HideUI();
			return;
		}

		if (Util.ItemShopUtil.ItemMoneyType.Gold == m_type)
		{
			m_ii = infoManager.infoItemMap[93];
		}
		else if (Util.ItemShopUtil.ItemMoneyType.SoulStone == m_type)
		{
			m_ii = infoManager.infoItemMap[92];
		}
		else if (Util.ItemShopUtil.ItemMoneyType.FP == m_type)
		{
			m_ii = infoManager.infoItemMap[94];
		}
		else if (Util.ItemShopUtil.ItemMoneyType.EluneMark == m_type)
		{
			m_ii = infoManager.infoItemMap[96];
		}

		gameObject.SetActive(true);
		
		SetUI();
	}

	public void HideUI()
	{
		gameObject.SetActive(false);
	}

	private void SetUI()
	{
		SetThumbnail();
		SetBg();
		SetCnt();
	}

	private void SetThumbnail()
	{
		// The texture stays hidden until the thumbnail loader reports success, so a failed load
		// shows no image.
		SetActive(m_thumbnail, false);

		if (Util.ItemShopUtil.ItemMoneyType.Item == m_type)
		{
			Util.ItemShopUtil.SetItemThumb(m_thumbnail, m_ii, (filename, bSuccess) => SetActive(m_thumbnail, bSuccess));
		}
		else
		{
			Util.ItemShopUtil.SetItemThumb(m_thumbnail, m_type, m_cnt, (filename, bSuccess) => SetActive(m_thumbnail, bSuccess));
		}
	}

	private void SetBg()
	{
		// The background components are stored as 0 to 255 and scaled to 0 to 1; for example,
		// bg_red 255 becomes 1.0.
		m_bg.color = new Color(m_ii.bg_red / 255.0f, m_ii.bg_green / 255.0f, m_ii.bg_blue / 255.0f, 1.0f);
		m_bg.colorPower = m_ii.bg_cp;
	}

	private void SetCnt()
	{
		m_cntObj.SetActive(m_showCnt);

		if (m_showCnt)
		{
			// Period items show their count as hours through the COMMON_HOUR format. Other counts
			// get an "x" prefix, except gold, which shows the bare formatted amount.
			if (Enum.ItemUseType.Period == m_ii.usetype)
			{
				FormatLabel(m_cntLabel, "COMMON_HOUR", m_cnt);
			}
			else
			{
				string prefix = Util.ItemShopUtil.ItemMoneyType.Gold == m_type ? string.Empty : "x";
				SetLabelText_new(m_cntLabel, prefix + Util.Formatter.Currency(m_cnt), null);
			}
		}
	}

	public void ShowCntObj(bool isShow)
	{
		m_cntObj.SetActive(isShow);
	}

	public void SetEnable(bool isEnable)
	{
		// Disabled views are tinted gray and their background is dropped to 70% alpha. Enabling
		// restores white and full alpha.
		Color tweeningColor = isEnable ? Color.white : Color.gray;
		
		float alpha = isEnable ? 1.0f : 0.7f;
		
		m_frame.color = tweeningColor;
		m_thumbnail.color = tweeningColor;
		m_cntLabel.color = tweeningColor;
		m_bg.alpha = alpha;
	}
	
}
