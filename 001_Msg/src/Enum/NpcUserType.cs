/*
 * Two NPC user kinds: Tutorial 0 and ArenaDummy 1.
 */
namespace Enum
{
	public enum NpcUserType
	{
		Tutorial = 0,
		ArenaDummy = 1,
	}
}
