/// <summary>
/// List entry data for one row of the achievement point ranking.
/// </summary>
public class AchieveRankListItemDetail : ListPanelItemDetail {

	public Data.AchievementPoint aPoint;

	public AchieveRankListItemDetail(Data.AchievementPoint aPoint) {
		this.aPoint = aPoint;
	}
}
