using UnityEngine;

public static class ItemConstValue
{
	public enum TabState
	{
		/// <summary>
		/// NONE is 0, so an unset TabState means no tab.
		/// </summary>
		NONE = 0,
		COMMON,					// 消耗アイテム
		BATTLE,					// 戦闘アイテム
		GOLD_CHARGE,			// ゴールド交換アイテム
		SOULSTONE_CHARGE,		// ソウルストーン交換

	}
}
