/*
 * Fills one timetable entry with a title and an hour-range label. AddTime clones that label into
 * the grid for each further start–end hour range and re-lays out the grid.
 */
using UnityEngine;

public class TimeTableDetail : BaseBehaviour {
    [SerializeField]
    private UILabel m_titleLabel;
    [SerializeField]
    private UIGrid m_timeGrid;
    [SerializeField]
    private UILabel m_timeLabel;

    public void SetDetail(string title, int startHour, int endHour) {
        m_titleLabel.text = title;
        m_timeLabel.text = FormatScript("DUNGEON_TIMETABLE_TIME", startHour.ToString(), endHour.ToString());
    }

    public void AddTime(int startHour, int endHour) {
        // m_timeLabel acts as the template: SetDetail writes its text, and each AddTime clones it
        // under the grid and then overwrites the clone's text.
        UILabel label = InstantiatePrefab(m_timeGrid.gameObject, m_timeLabel.gameObject).GetComponent<UILabel>();
        label.text = FormatScript("DUNGEON_TIMETABLE_TIME", startHour.ToString(), endHour.ToString());
        m_timeGrid.repositionNow = true;
    }
}
