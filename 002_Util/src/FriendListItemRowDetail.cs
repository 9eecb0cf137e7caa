/// <summary>
/// List entry data for one row of two friends (the right one may be null), with the kind of list
/// the row is shown in.
/// </summary>
public class FriendListItemRowDetail : ListPanelItemDetail {

	public Data.FriendData fData1;
	public Data.FriendData fData2;
	public FriendListItem.FriendType type;

	public FriendListItemRowDetail(Data.FriendData fData1, Data.FriendData fData2, FriendListItem.FriendType type) {
		this.fData1 = fData1;
		this.fData2 = fData2;
		this.type = type;
	}
}
