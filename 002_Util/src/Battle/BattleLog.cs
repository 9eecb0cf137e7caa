/*
 * Declares an empty serializable BattleLog class in the Battle namespace.
 */
using System;
using UnityEngine;
using Battle;

namespace Battle
{
	[Serializable]
	public class BattleLog
	{
	}
}
