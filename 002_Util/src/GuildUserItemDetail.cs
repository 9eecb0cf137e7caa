/// <summary>
/// List entry data for one guild member.
/// </summary>
public class GuildUserItemDetail : ListPanelItemDetail {

	public Data.GuildUser guildUser;

	public GuildUserItemDetail(Data.GuildUser guildUser) {
		this.guildUser = guildUser;
	}
}
