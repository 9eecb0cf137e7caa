/// <summary>
/// Implemented by collections that can return their values as an array.
/// </summary>
public interface IJsonClassMap<T>
{
	//#### Public Method ####

	T[] ToValueArray();
}
