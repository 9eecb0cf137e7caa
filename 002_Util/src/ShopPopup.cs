/*
 * Holds inspector-assigned buttons, panels and badges for a tabbed shop view plus a static flag;
 * the class declares no methods that use them.
 */
using UnityEngine;

public class ShopPopup : BaseBehaviour
{
	public UIImageButton m_btnClose;

	public UITabButton m_btnCommon;
	public UITabButton m_btnBattle;
	public UITabButton m_btnGoldCharge;
	public UITabButton m_btnSoulStoneCharge;

	public GameObject m_ObjCommonPanel;
	public GameObject m_ObjChargePanel;

	public GameObject m_ObjCommonBadge;
	public GameObject m_ObjBattleBadge;

	private GameObject m_InCommonPanel;
	private GameObject m_InChargePanel;

	static bool m_bChange = false;
}
