/// <summary>
/// Enumerates Earth, Fire, Air and Water, plus None, All, Counter and Random.
/// </summary>
public enum AttrType
{
	None,
	Earth,
	Fire,
	Air,
	Water,
	All,
	Counter,
	Random,
}
