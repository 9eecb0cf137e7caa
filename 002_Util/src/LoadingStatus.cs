/// <summary>
/// A loading state with a single member, Loading, whose value is 0.
/// </summary>
public enum LoadingStatus
{
	Loading,
}
