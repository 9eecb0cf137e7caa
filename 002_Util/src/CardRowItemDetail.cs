using System.Collections.Generic;

/// <summary>
/// List entry data for one row of card thumbnails: the cards of the row, in order.
/// </summary>
public class CardRowItemDetail : ListPanelItemDetail {

	public List<Data.Card> cardList;

	public CardRowItemDetail(List<Data.Card> cardList) {
		this.cardList = cardList;
	}
}
