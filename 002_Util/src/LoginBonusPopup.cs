/*
 * Popup showing a login bonus calendar. ShowLoginBonus looks up the bonus by serial and stores the
 * login count. It then sets the header labels and builds one LoginBonusItem for each detail whose
 * ilbgsn matches, ordered by calendar_day.
 */
using UnityEngine;
using Info;
using System.Linq;

public class LoginBonusPopup : PopupObject 
{
	#region Unity Methods
	private void Awake() 
	{
		// The template is kept inactive, and the clones made in SetReward are activated.
		m_loginBonusItem.SetActive(false);

		BaseBehaviour.AddOnClick(m_closeBtn, OnClickClose);

		ShowPopup();
	}
	#endregion

	#region UI
	[SerializeField] UILabel m_titleLabel;
	[SerializeField] UILabel m_dateLabel;
	[SerializeField] UILabel m_helpLabel;
	
	[SerializeField] GameObject m_closeBtn;
	[SerializeField] UIGrid m_rewardGrid;
	[SerializeField] GameObject m_loginBonusItem;

	InfoLoginBonus m_ilb = null;
	int m_loginCnt = 0;

	public void ShowLoginBonus(int ilbsn, int loginCnt)
	{
		m_ilb = infoManager.infoLoginBonusMap[ilbsn];
		if(m_ilb == null)
		{
			return;
		}
		m_loginCnt = loginCnt;

		SetLabels();

		SetReward();
	}

	private void SetLabels()
	{
		m_titleLabel.text = m_ilb.title;
		m_dateLabel.text = m_ilb.time_title;
		// The player's login count is inserted into the help script.
		m_helpLabel.text = FormatScript("LOGINBONUS_HELP", m_loginCnt);
	}

	private void SetReward()
	{
		foreach(var infoLoginBonusDetail in infoManager.infoLoginBonusDetailMap.Values
								.Where(info => info.ilbgsn == m_ilb.ilbgsn)
								.OrderBy(info => info.calendar_day))
		{
			GameObject newGO = BaseBehaviour.InstantiatePrefab(m_rewardGrid.gameObject, m_loginBonusItem);
			newGO.SetActive(true);
			newGO.GetComponent<LoginBonusItem>().SetReward(infoLoginBonusDetail, m_loginCnt);
		}

		// Asks the grid to lay out the newly added cells.
		m_rewardGrid.repositionNow = true;
	}
	#endregion
}
