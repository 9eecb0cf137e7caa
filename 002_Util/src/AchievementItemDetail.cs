/// <summary>
/// List entry data for one achievement row.
/// </summary>
public class AchievementItemDetail : ListPanelItemDetail {

	public Info.InfoAchievement infoAchievement;

	public AchievementItemDetail(Info.InfoAchievement infoAchievement) {
		this.infoAchievement = infoAchievement;
	}
}
