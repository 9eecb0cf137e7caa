/// <summary>
/// List entry data for one dungeon of the dungeon list.
/// </summary>
public class DungeonItemDetail : ListPanelItemDetail {

	public Info.InfoDungeon2 id;

	public DungeonItemDetail(Info.InfoDungeon2 id) {
		this.id = id;
	}
}
