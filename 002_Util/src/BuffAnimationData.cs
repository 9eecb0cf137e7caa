/// <summary>
/// Buff animation data type with no members beyond CharacterAnimationData.
/// </summary>
public class BuffAnimationData : CharacterAnimationData
{
}
