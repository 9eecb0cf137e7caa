/*
 * Maps int keys to UserMission values using SafeDictionary's null-tolerant lookups unchanged.
 */
using Data;

public class MyMissionMap : SafeDictionary<int, UserMission>
{
	public MyMissionMap()
	{
		
	}
}
