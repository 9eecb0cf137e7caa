/// <summary>
/// List entry data for one friend, with the kind of list (friends, search, requests, ...) it is shown in.
/// </summary>
public class FriendListItemDetail : ListPanelItemDetail {

	public Data.FriendData fData;
	public FriendListItem.FriendType type;

	public FriendListItemDetail(Data.FriendData fData, FriendListItem.FriendType type) {
		this.fData = fData;
		this.type = type;
	}
}
