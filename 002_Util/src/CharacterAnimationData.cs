/*
 * Stores, per character animation, its clip plus frame windows for moving out, returning and
 * dealing damage, and converts frames to seconds with the clip's frame rate. When no clip is set,
 * 30 is used as the frame rate and as the length.
 */
using UnityEngine;

/// <summary>
/// 캐릭터의 애니메이션 관련 데이터를 가지고 있는 컴포넌트
/// </summary>
public class CharacterAnimationData : MonoBehaviour
{
	[UnityEngine.SerializeField][UnityEngine.HideInInspector]
	private AnimationClip m_animationClip;

	[UnityEngine.SerializeField][UnityEngine.HideInInspector]
	private bool m_moving = true;
	
	/// <summary>
	/// Defaults give a move window from frame 3 to 12 and a return window from frame 24 to 32.
	/// </summary>
	[UnityEngine.SerializeField][UnityEngine.HideInInspector]
	private int m_movingStartFrame = 3;

	[UnityEngine.SerializeField][UnityEngine.HideInInspector]
	private int m_movingEndFrame = 12;
	
	[UnityEngine.SerializeField][UnityEngine.HideInInspector]
	private int m_returnStartFrame = 24;
	
	[UnityEngine.SerializeField][UnityEngine.HideInInspector]
	private int m_returnEndFrame = 32;
	
	/// <summary>
	/// One hit of the animation: the frame where it lands and its share of the damage, 1 and 1.0 by
	/// default.
	/// </summary>
	[System.Serializable]
	public class DamageFrameData
	{
		[UnityEngine.SerializeField]
		private int m_frame = 1;
		public int frame
		{
			get { return m_frame; }
		}

		[UnityEngine.SerializeField]
		private float m_damageRatio = 1.0f;
		public float damageRatio
		{
			get { return m_damageRatio; }
		}
	}
	[UnityEngine.SerializeField][UnityEngine.HideInInspector]
	private DamageFrameData[] m_damageData = new DamageFrameData[1];
	
	public AnimationClip animationClip
	{
		get { return m_animationClip; }
	}

	public float frameRate	
	{
		// Every time property divides by this value, so a missing clip still gives times at 30
		// frames per second.
		get { return m_animationClip != null ? m_animationClip.frameRate : 30f; }
	}

	public float length
	{
		get { return m_animationClip != null ? m_animationClip.length : 30f; }
	}
	
	public bool moving
	{
		get { return m_moving; }
	}

	#region Move

	public int movingStartFrame
	{
		get { return m_movingStartFrame; }
	}

	public float movingStartTime
	{
		// The int frame is divided by a float, so the result keeps its fraction; frame 3 at 30 fps
		// gives 0.1 seconds.
		get { return m_movingStartFrame / frameRate; }
	}

	public int movingEndFrame
	{
		get { return m_movingEndFrame; }
	}

	public float movingEndTime
	{
		get { return m_movingEndFrame / frameRate; }
	}

	public int movingFrameCount
	{
		get { return m_movingEndFrame - m_movingStartFrame; }
	}

	public float movingDuration
	{
		// With the defaults, 12 - 3 = 9 frames, and 9 / 30 = 0.3 seconds.
		get { return movingFrameCount / frameRate; }
	}

	#endregion

	#region Return

	public int returnStartFrame
	{
		get { return m_returnStartFrame; }
	}

	public float returnStartTime
	{
		get { return m_returnStartFrame / frameRate; }
	}

	public int returnEndFrame
	{
		get { return m_returnEndFrame; }
	}

	public float returnEndTime
	{
		get { return m_returnEndFrame / frameRate; }
	}

	public int returnFrameCount
	{
		get { return m_returnEndFrame - m_returnStartFrame; }
	}

	public float returnDuration
	{
		// With the defaults, 32 - 24 = 8 frames, and 8 / 30 ≈ 0.267 seconds.
		get { return returnFrameCount / frameRate; }
	}

	#endregion

	#region Damage

	public DamageFrameData[] damageData
	{
		get { return m_damageData; }
	}

	#endregion
}
