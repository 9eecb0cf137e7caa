/// <summary>
/// Marks a value class that is kept in a JSON class map under its primary key (GetPK1).
/// </summary>
public interface IJsonClassMapValue
{
}
