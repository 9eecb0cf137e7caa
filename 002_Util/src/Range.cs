#region using

using UnityEngine;

using System;
using SecureTypeForUnity;

using Util;

#endregion

/// <summary>
/// 値域クラス
/// Unity Assetsで用意されたものだと整数向けの内容でしか提供されていなかったため、
/// とりあえずmin maxに対し最低限userが使うであろう機能を実装。
/// </summary>
[Serializable]
public class Range
{
    #region field

    /// <summary>
    /// 最小値
    /// </summary>
    public SecureFloat min = 0f;

    /// <summary>
    /// 最大値
    /// </summary>
    public SecureFloat max = 0f;

    #endregion

    #region public

    #region construct

    /// <summary>
    /// 空値取得
    /// Parameterless construction.
    /// </summary>
    public Range() {}

    /// <summary>
    /// min, maxに任意の値を
    /// </summary>
    /// <param name="value"></param>
    public Range(float value)
    {
        // A single value gives a zero-width range, so random and Lerp always return that value.
        this.min = value;
        this.max = value;
    }

    /// <summary>
    /// min,max設定
    /// </summary>
    /// <param name="min"></param>
    /// <param name="max"></param>
    public Range(float min, float max)
    {
        this.min = min;
        this.max = max;
    }

    /// <summary>
    /// 自身と同じ状態の値域を取得
    /// </summary>
    /// <param name="value"></param>
    public Range(Range value)
    {
        // The source must not be null; the fields are read directly.
        this.min = value.min;
        this.max = value.max;
    }

    /// <summary>
    /// min,maxに同じ値を設定
    /// </summary>
    /// <param name="value"></param>
    /// <returns></returns>
    public Range Set(float value)
    {
        // Returns this so calls can be chained.
        this.min = value;
        this.max = value;
        return this;
    }

    /// <summary>
    /// 初期化
    /// </summary>
    public void Clear()
    {
        this.min = 0;
        this.max = 0;
    }

    #endregion

    #region property

    /// <summary>
    /// 和
    /// </summary>
    public float sum
    {
        get
        {
            // Example: min 2, max 6 gives 8.
            return this.min + this.max;
        }
    }

    /// <summary>
    /// 平均
    /// </summary>
    public float avg
    {
        get
        {
            // Example: min 2, max 6 gives 4.
            return (this.min + this.max) * 0.5f;
        }
    }

    /// <summary>
    /// 乱数
    /// </summary>
    public float random
    {
        get
        {
            // Nothing reorders min and max, so if min is greater than max the result lies between
            // them with max as the lower bound.
            return Mathf.Lerp(this.min, this.max, UnityEngine.Random.value);
        }
    }

    /// <summary>
    /// 乱数取得をINT型で取得
    /// </summary>
    public int randomInt
    {
        get
        {
            // The cast truncates toward zero, so (0,10) gives 0 to 9 most of the time and 10 only
            // when Random.value is exactly 1; -2.7 becomes -2.
            return (int) random;
        }
    }

    #endregion

    #region function

    #region limit?

    /// <summary>
    /// [0.0～１.0]の間で補完したものを取得
    /// </summary>
    /// <returns></returns>
    public float Lerp(float t)
    {
        // Mathf.Lerp clamps t to 0..1, so values outside that range stop at min or max.
        return Mathf.Lerp(min, max, t);
    }

    /// <summary>
    /// 自身の値をminを下限、maxを上限として、
    /// その範囲に収まるように補正
    /// </summary>
    public Range Clamp(float min, float max)
    {
        // Each end is clamped separately; this mutates the instance and returns it for chaining.
        this.min = Mathf.Clamp(this.min, min, max);
        this.max = Mathf.Clamp(this.max, min, max);
        return this;
    }

    /// <summary>
    /// 自身の値を[0.0～１.0]の範囲に補正
    /// </summary>
    public Range Clamp01()
    {
        this.min = Mathf.Clamp01(this.min);
        this.max = Mathf.Clamp01(this.max);
        return this;
    }

    /// <summary>
    /// 自身の値を小数点以下切り落とし
    /// </summary>
    public Range Floor()
    {
        this.min = Mathf.Floor(this.min);
        this.max = Mathf.Floor(this.max);
        return this;
    }

    /// <summary>
    /// 自身の値を小数点以下四捨五入
    /// </summary>
    public Range Round()
    {
        this.min = Mathf.Round(this.min);
        this.max = Mathf.Round(this.max);
        return this;
    }

    /// <summary>
    /// 自身の値の小数点以下切り上げ
    /// </summary>
    public Range Ceil()
    {
        this.min = Mathf.Ceil(this.min);
        this.max = Mathf.Ceil(this.max);
        return this;
    }

    /// <summary>
    /// 小数点切落し
    /// </summary>
    public Range floor
    {
        get
        {
            // Unlike Floor(), this returns a new Range and leaves this instance unchanged; the
            // same applies to round and ceil.
            return new Range(Mathf.Floor(min), Mathf.Floor(max));
        }
    }

    /// <summary>
    /// 四捨五入
    /// </summary>
    public Range round
    {
        get
        {
            // Mathf.Round rounds halves to the even number, so 2.5 gives 2 and 3.5 gives 4.
            return new Range(Mathf.Round(min), Mathf.Round(max));
        }
    }

    /// <summary>
    /// 切り上げ
    /// </summary>
    public Range ceil
    {
        get
        {
            return new Range(Mathf.Ceil(min), Mathf.Ceil(max));
        }
    }

    #endregion

    #region boolean

    /// <summary>
    /// ともに０である場合にtrue
    /// </summary>
    public bool isZero
    {
        get
        {
            // float.Epsilon is the smallest positive float, so this is true only for exact zero
            // (either sign), not for values that are merely near zero.
            float e = float.Epsilon;
            return (-e < this.min && this.min < e) &&
                   (-e < this.max && this.max < e);
        }
    }

    #endregion

    #region override

    /// <summary>
    /// 値が等しいかをチェック
    /// </summary>
    public override bool Equals(object obj)
    {
        if (!(obj is Range)) return false;

        Range v = (Range) obj;
        // Uses the overloaded ==, which compares min and max exactly.
        return this == v;
    }

    /// <summary>
    /// minとmaxを並べた形で文字列化
    /// </summary>
    public override string ToString()
    {
        return MathUtil.ToRangeString(min, max);
    }

    /// <summary>
    /// "(min ~ max)%"
    /// </summary>
    public string ToRateString()
    {
        return MathUtil.ToRateRangeString(min, max);
    }

    /// <summary>
    /// minとmaxから求めたハッシュコード
    /// </summary>
    public override int GetHashCode()
    {
        // The shift keeps (a,b) and (b,a) from always producing the same hash.
        return this.min.GetHashCode() ^ (this.max.GetHashCode() << 2);
    }

    #endregion

    #region clone

    /// <summary>
    /// 自身のクローン作成
    /// </summary>
    /// <returns></returns>
    public Range Clone()
    {
        return new Range(this);
    }

    #endregion

    #region compare

    /// <summary>
    /// min + maxの比較を返す
    /// </summary>
    /// <returns>0で同値、1 > y、-1 < y</returns>
    public static int Compare(Range x, Range y)
    {
        // Nulls sort last, as in RangeComparer, but non-null ranges order by sum rather than avg;
        // the results agree because avg is half the sum.
        if (ReferenceEquals(x, y)) return 0;
        else if (x == null && y == null) return 0;
        else if (x == null && y != null) return 1;
        else if (x != null && y == null) return -1;

        if (x.sum > y.sum) return 1;
        else if (x.sum < y.sum) return -1;
        else return 0;
    }

    #endregion

    #region operator

    #region int operator int

    /// <summary>
    ///  value = a.value + b.value
    /// </summary>
    /// <returns>min = a.min + b.min
    /// max = a.max + b.max</returns>
    public static Range operator +(Range a, Range b)
    {
        // Neither operand may be null; the operators do not check. The same holds for every
        // arithmetic operator below.
        return new Range(
            a.min + b.min,
            a.max + b.max
            );
    }

    /// <summary>
    ///  value = a.value - b.value
    /// </summary>
    /// <returns>min = a.min - b.min
    /// max = a.max - b.max</returns>
    public static Range operator -(Range a, Range b)
    {
        return new Range(
            a.min - b.min,
            a.max - b.max
            );
    }

    /// <summary>
    /// 符号逆転
    /// </summary>
    /// <returns>min = - a.min
    /// max = - a.max</returns>
    public static Range operator -(Range a)
    {
        return new Range(
            -a.min,
            -a.max
            );
    }

    /// <summary>
    ///  value = a.value * b
    /// </summary>
    /// <returns>min = a.min * b.min
    /// max = a.max * b.max</returns>
    public static Range operator *(Range a, Range b)
    {
        return new Range(
            a.min * b.min,
            a.max * b.max
            );
    }

    /// <summary>
    ///  value = a.value / b
    /// </summary>
    /// <returns>min = a.min / b.min
    /// max = a.max / b.max</returns>
    public static Range operator /(Range a, Range b)
    {
        // Any zero in b gives an infinite or NaN end, not an exception, because this is float
        // division.
        return new Range(
            a.min / b.min,
            a.max / b.max
            );
    }
    #endregion

    #region int operator float

    /// <summary>
    ///  value = a.value + f
    /// </summary>
    /// <returns>min = a.min + f
    /// max = a.max + f</returns>
    public static Range operator +(Range a, float d)
    {
        return new Range(
            a.min + d,
            a.max + d
            );
    }

    /// <summary>
    ///  value = f + a.value
    /// </summary>
    /// <returns>min = f + a.min
    /// max = f + a.max</returns>
    public static Range operator +(float d, Range a)
    {
        return new Range(
            a.min + d,
            a.max + d
            );
    }

    /// <summary>
    ///  value = a.value - d
    /// </summary>
    /// <returns>min = a.min - f
    /// max = a.max - f</returns>
    public static Range operator -(Range a, float d)
    {
        return new Range(
            a.min - d,
            a.max - d
            );
    }

    /// <summary>
    ///  value = d - a.value
    /// </summary>
    /// <returns>min = d - a.min
    /// max = d - a.max</returns>
    public static Range operator -(float d, Range a)
    {
        // The ends swap order: 10 - (2,6) gives (8,4), with min now greater than max.
        return new Range(
            d - a.min,
            d - a.max
            );
    }

    /// <summary>
    ///  value = a.value * f
    /// </summary>
    /// <returns>min = a.min * f
    /// max = a.max * f</returns>
    public static Range operator *(Range a, float f)
    {
        // A negative factor also leaves min greater than max.
        return new Range(
            a.min * f,
            a.max * f
            );
    }

    /// <summary>
    ///  value = f * a.value
    /// </summary>
    /// <returns>min = f * a.min
    /// max = f * a.max</returns>
    public static Range operator *(float f, Range a)
    {
        return new Range(
            a.min * f,
            a.max * f
            );
    }

    /// <summary>
    ///  value = a.value / f
    /// </summary>
    /// <returns>min = a.min / f
    /// max = a.max / f</returns>
    public static Range operator /(Range a, float f)
    {
        return new Range(
            a.min / f,
            a.max / f
            );
    }

    #endregion

    #region bool operator

    /// <summary>
    /// a == b ?
    /// </summary>
    public static bool operator ==(Range a, Range b)
    {
        // If both are null, or both are same instance, return true.
        if (ReferenceEquals(a, b)) return true;

        // If one is null, but not both, return false.
        if (((object) a == null) || ((object) b == null)) return false;

        // Exact float equality, so results of separate arithmetic can differ by rounding and
        // compare unequal.
        return (a.min == b.min) && (a.max == b.max);
    }

    /// <summary>
    /// a != b ?
    /// </summary>
    public static bool operator !=(Range a, Range b)
    {
        if (ReferenceEquals(a, b)) return false;
        if (((object) a == null) || ((object) b == null)) return true;
        // Mirrors == so that a != b is always the negation of a == b.
        return (a.min != b.min) || (a.max != b.max);
    }

    #endregion

    #endregion

    #endregion
    #endregion
}
