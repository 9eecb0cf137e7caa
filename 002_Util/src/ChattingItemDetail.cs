/// <summary>
/// List entry data for one line of chat text.
/// </summary>
public class ChattingItemDetail : ListPanelItemDetail {

	public string text;

	public ChattingItemDetail(string text) {
		this.text = text;
	}
}
