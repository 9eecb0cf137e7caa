/*
 * Static numeric helpers for rounding vector components, mapping a level onto a value range,
 * picking random interpolated values and formatting ranges for display.
 */
using UnityEngine;

namespace Util {
	public abstract class MathUtil : UtilBase {
		protected MathUtil() {
		}
		
		/// <summary>
		/// Returns a rounded copy whose components are still floats; the caller's vector is
		/// untouched because Vector3 is a struct passed by value.
		/// </summary>
		public static Vector3 RoundToInt(Vector3 vector) {
			vector.x = Mathf.Round(vector.x);
			vector.y = Mathf.Round(vector.y);
			vector.z = Mathf.Round(vector.z);
			
			return vector;
		}
		
		public static Vector2 RoundToInt(Vector2 vector) {
			vector.x = Mathf.Round(vector.x);
			vector.y = Mathf.Round(vector.y);
			
			return vector;
		}
		
		public static int LerpByCardLevel(int min, int max, int level) {
			return LerpByLevel(min, max, level, 1, 90);
		}
		
		public static int LerpByLevel(int min, int max, int level, int minLevel, int maxLevel) {
			level = Mathf.Clamp(level, minLevel, maxLevel);
			
			// Example: min 10, max 100, level 45, levels 1 to 90 gives progress 44/89 ≈ 0.494 and
			// 10 + 90 × 0.494 ≈ 54.5, which the cast cuts to 54. If minLevel is not below
			// maxLevel, the result is max.
			float progress = minLevel < maxLevel ? (float)(level - minLevel) / (maxLevel - minLevel) : 1f;
			return (int) Mathf.Lerp(min, max, progress);
		}
		
		public static float LerpRandom(float from, float to) {
			return Mathf.Lerp(from, to, UnityEngine.Random.value);
		}
		
		public static int LerpRandom(int from, int to) {
			return Mathf.CeilToInt(Mathf.Lerp(from, to, UnityEngine.Random.value));
		}
		
		public static string ToRangeString(float min, float max) {
			return string.Format(min == max ? "{0}" : "{0}~{1}", min, max);
		}
		
		public static string ToRateRangeString(float min, float max) {
			// Rates are scaled by 100, so 0.25 and 0.5 give "25~50%", and equal values print once,
			// as 0.5 gives "50%".
			return string.Format(min == max ? "{0}%" : "{0}~{1}%", min * 100, max * 100);
		}
	}
}
