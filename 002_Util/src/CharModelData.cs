/*
 * Holds per-model frame timings for the attack, skill, ultimate and buff animations, and reports
 * whether the legacy Animation component has a clip of each name. AnimationFrameData keeps
 * inspector-set frame numbers and converts them to seconds by dividing by its frame rate.
 * HitFrameData marks each hit frame with a ratio. Both nested types override Equals to compare
 * their frame settings.
 */
using UnityEngine;
using System.Linq;
using System;

[Serializable]
[RequireComponent(typeof(Animation))]
public class CharModelData : MonoBehaviour
{
	[SerializeField] private AnimationFrameData m_attackFrameData = new AnimationFrameData();
	[SerializeField] private AnimationFrameData m_skillFrameData = new AnimationFrameData();
	[SerializeField] private AnimationFrameData m_ultimateFrameData = new AnimationFrameData();
	[SerializeField] private AnimationFrameData m_buffFrameData = new AnimationFrameData();

	public bool preserveRimColor;
	public float MeshHeight = 0f;

	public AnimationFrameData attackFrameData { get { return m_attackFrameData; } }
	public AnimationFrameData skillFrameData { get { return m_skillFrameData; } }
	public AnimationFrameData ultimateFrameData { get { return m_ultimateFrameData; } }
	public AnimationFrameData buffFrameData { get { return m_buffFrameData; } }

	public bool HasAnimationClip(string name)
	{
		// GetClip yields null for an unknown name, and the Object-to-bool conversion turns that
		// into false.
		AnimationClip animationClip = animation.GetClip(name);
		return animationClip;
	}

	/// <summary>
	/// These fixed clip names must match the clip names on the Animation component.
	/// </summary>
	public bool hasAttack { get { return HasAnimationClip("attack"); } }
	public bool hasSkill { get { return HasAnimationClip("skill"); } }
	public bool hasUltimate { get { return HasAnimationClip("ultimate"); } }
	public bool hasBuff { get { return HasAnimationClip("buff"); } }


	[Serializable]
	public class AnimationFrameData
	{
		[SerializeField] private int m_movingStartFrame = 0;
		[SerializeField] private int m_movingEndFrame = 0;
		[SerializeField] private int m_returnStartFrame = 0;
		[SerializeField] private int m_returnEndFrame = 0;
		[SerializeField] private float m_radius = 0;
		/// <summary>
		/// Frames per second used for every time conversion below; defaults to 30.
		/// </summary>
		[SerializeField] private float m_frameRate = 30;
		[SerializeField] private bool m_moving = true;
		/// <summary>
		/// In code the default is one slot holding null, so firstHitFrame and lastHitFrame read 0
		/// until an entry is assigned.
		/// </summary>
		[SerializeField] private HitFrameData[] m_hitFrameData = new HitFrameData[1];

		public float frameRate { get { return m_frameRate; } }
		public bool moving { get { return m_moving; } }
		public int movingStartFrame { get { return m_movingStartFrame; } }
		public int movingEndFrame { get { return m_movingEndFrame; } }
		public int returnStartFrame { get { return m_returnStartFrame; } }
		public int returnEndFrame { get { return m_returnEndFrame; } }
		public HitFrameData[] hitFrameData { get { return m_hitFrameData; } }
		public float radius { get { return m_radius; } }

		/// <summary>
		/// Frame numbers become seconds by division; e.g. frames 15 to 45 at 30 fps start at 0.5 s
		/// and last 1.0 s.
		/// </summary>
		public float movingStartTime { get { return m_movingStartFrame / m_frameRate; } }
		public float movingEndTime { get { return m_movingEndFrame / m_frameRate; } }
		public float movingDuration { get { return (m_movingEndFrame - m_movingStartFrame) / m_frameRate; } }
		public float returnStartTime { get { return m_returnStartFrame / m_frameRate; } }
		public float returnEndTime { get { return m_returnEndFrame / m_frameRate; } }
		public float returnDuration { get { return (m_returnEndFrame - m_returnStartFrame) / m_frameRate; } }

		/// <summary>
		/// Returns 0 for a null or empty list or a null first entry, which callers cannot tell
		/// apart from a hit at frame 0.
		/// </summary>
		public int firstHitFrame
		{
			get
			{
				if (m_hitFrameData == null) return 0;

				int count = m_hitFrameData.Length;
				if (count <= 0) return 0;

				HitFrameData hitFrame = m_hitFrameData[0];
				if (hitFrame == null) return 0;

				return hitFrame.frame;
			}
		}
		public float firstHitTime { get { return firstHitFrame / m_frameRate; } }

		public int lastHitFrame
		{
			get
			{
				if (m_hitFrameData == null) return 0;
				// LastOrDefault gives null for an empty array, which also maps to 0.
				HitFrameData hitFrame = m_hitFrameData.LastOrDefault();
				if (hitFrame == null) return 0;

				return hitFrame.frame;
			}
		}
		public float lastHitTime { get { return lastHitFrame / m_frameRate; } }

		/// <summary>
		/// Indexes directly, unlike the properties above, so an index outside the array or a null
		/// entry throws.
		/// </summary>
		public float GetHitTime(int index)
		{
			return m_hitFrameData[index].frame / m_frameRate;
		}


		/// <summary>
		/// Matches frame rate and the four frame numbers. Hit lists match by the same reference or
		/// element-wise through HitFrameData.Equals. Two instances differing only in radius or
		/// moving compare equal.
		/// </summary>
		public override bool Equals(object o)
		{
			AnimationFrameData frameData = o as AnimationFrameData;
			if (frameData == null) return false;

			return m_frameRate == frameData.m_frameRate &&
				m_movingStartFrame == frameData.m_movingStartFrame &&
				m_movingEndFrame == frameData.m_movingEndFrame &&
				m_returnStartFrame == frameData.m_returnStartFrame &&
				m_returnEndFrame == frameData.m_returnEndFrame &&
				(m_hitFrameData == frameData.m_hitFrameData ||
				(m_hitFrameData != null && frameData.m_hitFrameData != null &&
				m_hitFrameData.SequenceEqual(frameData.m_hitFrameData)));
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}
	}

	[Serializable]
	public class HitFrameData
	{
		[SerializeField] private int m_frame = 0;
		/// <summary>
		/// Defaults to 1.
		/// </summary>
		[SerializeField] private float m_ratio = 1f;

		public int frame { get { return m_frame; } }
		public float ratio { get { return m_ratio; } }

		/// <summary>
		/// Exact match on frame and ratio, with no tolerance on the float ratio.
		/// </summary>
		public override bool Equals(object o)
		{
			HitFrameData hitFrameData = o as HitFrameData;
			if (hitFrameData == null) return false;
			return m_frame == hitFrameData.m_frame && m_ratio == hitFrameData.m_ratio;
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}
	}
}
