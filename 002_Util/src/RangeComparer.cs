/*
 * Orders ranges by their midpoint avg, placing null after every non-null range.
 */
#region using

using System.Collections.Generic;

#endregion

/// <summary>
/// 範囲比較クラス
/// </summary>
public class RangeComparer : IComparer<Range>
{
    public int Compare(Range x, Range y)
    {
        if (x == null && y == null) return 0;
        else if (x == null && y != null) return 1;
        else if (x != null && y == null) return -1;

        // Ranges (0,10) and (4,6) both have avg 5, so they compare equal.
        if (x.avg > y.avg) return 1;
        else if (x.avg < y.avg) return -1;
        else return 0;
    }
}
