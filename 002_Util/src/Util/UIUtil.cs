using UnityEngine;

namespace Util
{
	/// <summary>
	/// NGUI 패치의 편리한 메소드 제공
	/// </summary>
	public abstract class UIUtil : UtilBase
	{
		protected UIUtil() {}

		/// <summary>
		/// Makes the position perfect.
		/// </summary>
		public static void MakePositionPerfect( Transform t )
		{
			t.localPosition = NGUITools.Round( t.localPosition );
			t.localEulerAngles = NGUITools.Round( t.localEulerAngles );
			t.localScale = NGUITools.Round( t.localScale );
			for ( int i = 0, imax = t.childCount; i < imax; i++ )
			{
				UIUtil.MakePositionPerfect( t.GetChild(i) );
			}
		}

		/// <summary>
		/// 루트 트랜스폼의 상대 위치
		/// </summary>
		public static Vector3 GetRelativePosition( Transform root, Transform child )
		{
			return root.InverseTransformPoint( child.position );
		}
		
		/// <summary>
		/// 두 트랜스폼이 갖는 Z 순서의 상대값
		/// </summary>
		/// <returns>
		/// 소숫점 자리까지
		/// </returns>
		public static float GetRelativePositionZ( Transform root, Transform child )
		{
			Vector3 local = GetRelativePosition( root, child );
			float z = local.z;
			// Rounds to two decimals, e.g. 0.4567 becomes 0.46.
			z = Mathf.Round( z * 100f ) * 0.01f;
			return z;
		}

		/// <summary>
		/// 카메라에 해당 게임오브젝트의 레이어가 영향주고 있는지 여부를 반환
		/// </summary>
		public static bool CheckLayer( Camera camera, GameObject go )
		{
			// Layer numbers run 0 to 31, so the shifted bit always fits in the mask.
			int mask = 1 << go.layer;
			return ((camera.cullingMask & mask) != 0 );
		}
	}
}
