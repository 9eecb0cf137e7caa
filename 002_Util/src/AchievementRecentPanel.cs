/*
 * Shows how many achievements the player has completed as a slider and a text line, and lists up
 * to five of the most recently completed ones as copies of a template item in a grid. InitUI
 * builds all of this only once.
 */
using UnityEngine;
using System.Collections.Generic;
using Util;
using Data;

public class AchievementRecentPanel : BaseBehaviour
{

	[SerializeField] UISlider m_progressSlider;
	[SerializeField] UILabel m_progressLabel;

	[SerializeField] UIGrid m_recentCompleteGrid;
	[SerializeField] GameObject m_noAchieveLabel;
	[SerializeField] GameObject m_achievementListItem;

	/// <summary>
	/// This flag stops repeated InitUI calls from adding the same items to the grid again.
	/// </summary>
	private bool m_init = false;

	private void Awake()
	{
		m_achievementListItem.SetActive(false);
	}

	public void InitUI()
	{
		if (m_init)
			return;

		SetProgress();
		SetList();

		m_init = true;
	}

	private void SetProgress()
	{
		int totalCnt = AchievementUtil.GetTotalAchievementCnt();
		int completeCnt = dataManager.myAchieveCompleteMap.Count;

		// Completed over total gives the slider fraction and a rounded percentage. For example, 12
		// of 40 gives 0.3 and "12 / 40  (30%)".
		m_progressSlider.sliderValue = (float)completeCnt / (float)totalCnt;
		m_progressLabel.text = completeCnt.ToString() + " / " + totalCnt.ToString() + "  (" + Mathf.RoundToInt(((float)completeCnt / (float)totalCnt) * 100f).ToString() + "%)";
	}

	private void SetList()
	{
		List<int> recentList = AchievementUtil.GetRecentCompleteAchievement(5);

		int i = 1;

		foreach (int infoSN in recentList)
		{
			// Each item is created under the grid from the hidden template. Its name is the
			// position padded to two digits, such as "01" and "02", so sorting by name keeps the
			// list order.
			GameObject go = BaseBehaviourBase.InstantiatePrefab(m_recentCompleteGrid.gameObject, m_achievementListItem);
			AchievementListItem achvItem = go.GetComponent<AchievementListItem>();
			achvItem.ShowUI(new AchievementItemDetail(AchievementUtil.GetInfoAchievementByInfoSN(infoSN)));

			go.SetActive(true);
			go.name = i.ToString("D2");
			i++;
		}

		// The grid is laid out once, after all items have been added.
		m_recentCompleteGrid.Reposition();

		if (recentList.Count == 0)
		{
			m_noAchieveLabel.SetActive(true);
		}
		else
		{
			m_noAchieveLabel.SetActive(false);
		}
	}

	

}
