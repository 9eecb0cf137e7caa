/// <summary>
/// Data of one entry of a ScrollPanelControl list. Each kind of row has its own subclass holding
/// what its ListPanelItem shows.
/// </summary>
public class ListPanelItemDetail
{
}
