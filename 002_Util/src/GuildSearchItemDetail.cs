/// <summary>
/// List entry data for one guild of the guild search list.
/// </summary>
public class GuildSearchItemDetail : ListPanelItemDetail {

	public Data.Guild gData;

	public GuildSearchItemDetail(Data.Guild gData) {
		this.gData = gData;
	}
}
