/// <summary>
/// List entry data for one card recipe.
/// </summary>
public class CardRecipeItemDetail : ListPanelItemDetail {

	public Info.InfoCardRecipe infoCardRecipe;

	public CardRecipeItemDetail(Info.InfoCardRecipe infoCardRecipe) {
		this.infoCardRecipe = infoCardRecipe;
	}
}
