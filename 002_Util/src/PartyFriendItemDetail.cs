/// <summary>
/// List entry data for one friend who can join the party, with the handler for a click on its
/// thumbnail.
/// </summary>
public class PartyFriendItemDetail : ListPanelItemDetail {

	public Data.FriendData fData;
	public UIEventListener.VoidDelegate onClickItem;

	public PartyFriendItemDetail(Data.FriendData fData, UIEventListener.VoidDelegate onClickItem) {
		this.fData = fData;
		this.onClickItem = onClickItem;
	}
}
