/// <summary>
/// List entry data for one opponent party of the friend battle list.
/// </summary>
public class FriendBattleListItemDetail : ListPanelItemDetail {

	public Data.Arena.ArenaParty arenaParty;

	public FriendBattleListItemDetail(Data.Arena.ArenaParty arenaParty) {
		this.arenaParty = arenaParty;
	}
}
