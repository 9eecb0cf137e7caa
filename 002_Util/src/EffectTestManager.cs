/*
 * Returns the names of the objects in three inspector-filled arrays, one name array per source
 * array.
 */
using UnityEngine;

using Battle;

public class EffectTestManager : MonoBehaviour
{
	public BattleField battleField;
	public GameObject[] positions = new GameObject[0];
	public GameObject[] characterModelings = new GameObject[0];
	public GameObject[] effects = new GameObject[0];

	public string[] GetPositionNames()
	{
		string[] names = GetNames( positions );

		return names;
	}

	public string[] GetCharacterModelings()
	{
		string[] names = GetNames( characterModelings );

		return names;
	}

	public string[] GetEffectNames()
	{
		string[] names = GetNames( effects );

		return names;
	}

	/// <summary>
	/// The result keeps the input's length and order, and a null slot leaves a null name, so
	/// indices still match the source array.
	/// </summary>
	private string[] GetNames( GameObject[] array )
	{
		int count = array.Length;

		string[] names = new string[ count ];

		for ( int i = 0; i < count; ++i )
		{
			GameObject gameObject = array[i];
			if ( gameObject == null ) continue;

			names[ i ] = gameObject.name;
		}

		return names;
	}
}
