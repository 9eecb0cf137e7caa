// Stand-in for NGUI's ActiveAnimation: plays an object's Animation forward or backward.
using AnimationOrTween;
using UnityEngine;

public class ActiveAnimation
{
	/// <summary>
	/// Plays every clip of the animation in the direction (Toggle turns each around), from its start for
	/// that direction when it was at its end.
	/// </summary>
	static public void Play(Animation anim, Direction playDirection)
	{
		if (anim == null) return;
		foreach (AnimationState state in anim)
		{
			float speed = Mathf.Abs(state.speed);
			if (playDirection == Direction.Toggle) state.speed = -state.speed;
			else state.speed = (playDirection == Direction.Reverse) ? -speed : speed;

			if (state.speed < 0f && state.time <= 0f) state.time = state.length;
			else if (state.speed > 0f && state.time >= state.length) state.time = 0f;
		}
		anim.Play();
	}
}
