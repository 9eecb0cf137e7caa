/*
 * Fills one weekday column of a dungeon timetable. SetUI takes a weekday index from 0 to 6, with 0
 * as Sunday, as in DayOfWeek. It styles the label, shows the today badge against server time, and
 * builds one TimeTableDetail for each distinct title among that day's InfoDungeonTimeTable rows,
 * read in sort order. Later rows with the same title add time ranges to the first detail made for
 * it. The anchor and the created details become the AlignGroupCtrl targets.
 */
using UnityEngine;
using System;
using System.Linq;
using System.Collections.Generic;
using Info;
using Data;
using Util;

public class TimeTableItem : BaseBehaviour
{
    [SerializeField]
    private UILabel m_weekdayLabel;
    [SerializeField]
    private UITexture m_weekdayImg;
    [SerializeField]
    private GameObject m_todayBadge;
    [SerializeField]
    private AlignGroupCtrl m_contentGroup;
    [SerializeField]
    private GameObject m_anchor;
    [SerializeField]
    private GameObject m_timeTableDetail;

    int m_weekdayInt;

	void Awake () 
    {
        // The template stays inactive; each clone is activated on its own in SetDataFromInfo.
        m_timeTableDetail.SetActive(false);
	}
	
    public void SetUI(int weekdayInt)
    {
        m_weekdayInt = weekdayInt;
        // An out-of-range value is still stored in m_weekdayInt, but nothing is drawn.
        if (m_weekdayInt < 0 || m_weekdayInt > 6)
            return;

        SetWeekday();
        SetBadge();
        SetDataFromInfo();
    }

    void SetWeekday()
    {
        // The object name is the weekday number, except that Sunday is renamed to 7 below; e.g.
        // Monday is named "1" and Sunday "7".
        name = m_weekdayInt.ToString();
        switch(m_weekdayInt)
        {
            case 0:
                m_weekdayLabel.text = GetScript("COMMON_SUNDAY");
                m_weekdayLabel.color = new Color(1f, 0.50980395f, 0.13333334f, 1f);
                m_weekdayLabel.colorPower = 2f;

                name = "7";
                break;
            case 1:
                m_weekdayLabel.text = GetScript("COMMON_MONDAY");
                m_weekdayLabel.color = new Color(0.827451f, 0.80784315f, 0.70980394f, 1f);
                m_weekdayLabel.colorPower = 1.5f;
                break;
            case 2:
                m_weekdayLabel.text = GetScript("COMMON_TUESDAY");
                m_weekdayLabel.color = new Color(1f, 0.32156864f, 0.07450981f, 1f);
                m_weekdayLabel.colorPower = 1.5f;
                break;
            case 3:
                m_weekdayLabel.text = GetScript("COMMON_WEDNESDAY");
                m_weekdayLabel.color = new Color(0.29411766f, 0.7647059f, 1f, 1f);
                m_weekdayLabel.colorPower = 1.5f;
                break;
            case 4:
                m_weekdayLabel.text = GetScript("COMMON_THURSDAY");
                m_weekdayLabel.color = new Color(0.5294118f, 0.9098039f, 0f, 1f);
                m_weekdayLabel.colorPower = 1.5f;
                break;
            case 5:
                m_weekdayLabel.text = GetScript("COMMON_FRIDAY");
                m_weekdayLabel.color = new Color(1f, 0.83137256f, 0f, 1f);
                m_weekdayLabel.colorPower = 1.5f;
                break;
            case 6:
                m_weekdayLabel.text = GetScript("COMMON_SATURDAY");
                m_weekdayLabel.color = new Color(0.41960785f, 1f, 1f, 1f);
                m_weekdayLabel.colorPower = 2f;
                break;
        }
    }

    void SetBadge()
    {
        DateTime now = TimeUtil.GetServerNowDateTime();
        // Casting DayOfWeek gives Sunday 0 through Saturday 6, the same numbering that SetUI
        // accepts.
        int todayInt = (int)now.DayOfWeek;
        m_todayBadge.SetActive(todayInt == m_weekdayInt);
    }

    #region Setting Time-table detail
    void SetDataFromInfo()
    {
        List<string> titleList = new List<string>();
        List<TimeTableDetail> detailList = new List<TimeTableDetail>();

        foreach(InfoDungeonTimeTable info in infoManager.infoDungeonTimeTableMap.Values.Where(info => info.weekday == m_weekdayInt).OrderBy(info => info.sort))
        {
            // Only rows with sort 1 set the weekday image. It stays hidden until the SetImage
            // callback runs, and that callback shows it whether or not bSuccess is true.
            if (info.sort == 1)
            {
                m_weekdayImg.gameObject.SetActive(false);
                resourceManager.SetImage(m_weekdayImg, info.filename, (filename, bSuccess) =>
                {
                    m_weekdayImg.gameObject.SetActive(true);
                });
            }

            // titleList and detailList stay index-aligned, so IndexOf on a title finds its detail;
            // e.g. rows A, B, A give two details, and the second A adds its hours to the first.
            if (!titleList.Contains(info.title))
            {
                TimeTableDetail detail = InstantiatePrefab(m_contentGroup.gameObject, m_timeTableDetail).GetComponent<TimeTableDetail>();
                detail.gameObject.SetActive(true);
                detail.SetDetail(info.title, info.start_hour, info.end_hour);
                titleList.Add(info.title);
                detailList.Add(detail);
            }
            else
            {
                TimeTableDetail detail = detailList[titleList.IndexOf(info.title)];
                detail.AddTime(info.start_hour, info.end_hour);
            }
        }

        // Slot 0 holds m_anchor, so the array is one longer than detailList; with 2 details it has
        // 3 entries.
        GameObject[] targetObjs = new GameObject[detailList.Count + 1];
        targetObjs[0] = m_anchor;
        for(int i = 0; i < detailList.Count; i++)
        {
            targetObjs[i + 1] = detailList[i].gameObject;
        }

        m_contentGroup.targetObjs = targetObjs;
    }

    #endregion
}
