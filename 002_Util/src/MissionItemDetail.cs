/// <summary>
/// List entry data for one mission of the mission list, with its number in the list (from 1).
/// </summary>
public class MissionItemDetail : ListPanelItemDetail {

	public Info.InfoMission2 infoMission;
	public int order;

	public MissionItemDetail(Info.InfoMission2 infoMission, int order) {
		this.infoMission = infoMission;
		this.order = order;
	}
}
