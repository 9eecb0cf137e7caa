/// <summary>
/// List entry data for one card collection.
/// </summary>
public class CardCollectionItemDetail : ListPanelItemDetail {

	public Info.InfoCardCollection infoCardCollection;

	public CardCollectionItemDetail(Info.InfoCardCollection infoCardCollection) {
		this.infoCardCollection = infoCardCollection;
	}
}
