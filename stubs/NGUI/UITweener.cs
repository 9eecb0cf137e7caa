// Stand-in for NGUI's UITweener: base of the tweens. In the frame loop it runs its factor from 0 to 1
// over duration after delay, shaped by method (and animationCurve when set), as style says (once, loop,
// ping-pong), forward or backward; when a Once tween ends it calls onFinished and sends callWhenFinished
// to eventReceiver. Subclasses apply the factor in OnUpdate.
using AnimationOrTween;
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
	public enum Method
	{
		Linear,
		EaseIn,
		EaseOut,
		EaseInOut,
	}

	public enum Style
	{
		Once,
		Loop,
		PingPong,
	}

	public delegate void OnFinished(UITweener tween);

	public Method method = Method.Linear;
	public Style style = Style.Once;
	public AnimationCurve animationCurve;
	public bool ignoreTimeScale = true;
	public float delay = 0f;
	public float duration = 1f;
	public GameObject eventReceiver;
	public string callWhenFinished;
	public OnFinished onFinished;

	bool mStarted = false;
	float mStartTime = 0f;
	float mLastRealTime = 0f;
	float mFactor = 0f;
	bool mForward = true;

	/// <summary>
	/// Current position of the tween, 0 at `from` and 1 at `to`.
	/// </summary>
	public float tweenFactor
	{
		get { return mFactor; }
		set { mFactor = Mathf.Clamp01(value); }
	}

	/// <summary>
	/// Direction the tween is playing in; setting Toggle turns it around.
	/// </summary>
	public Direction direction
	{
		get { return mForward ? Direction.Forward : Direction.Reverse; }
		set
		{
			if (value == Direction.Toggle) mForward = !mForward;
			else mForward = (value == Direction.Forward);
		}
	}

	void OnEnable()
	{
		mLastRealTime = Time.realtimeSinceStartup;
	}

	void Update()
	{
		float realTime = Time.realtimeSinceStartup;
		float delta = ignoreTimeScale ? realTime - mLastRealTime : Time.deltaTime;
		float time = ignoreTimeScale ? realTime : Time.time;
		mLastRealTime = realTime;

		if (!mStarted)
		{
			mStarted = true;
			mStartTime = time + delay;
			delta = 0f;
		}
		if (time < mStartTime) return;

		float step = (duration > 0f) ? delta / duration : 1f;
		mFactor += mForward ? step : -step;

		if (style == Style.Loop)
		{
			if (mFactor > 1f) mFactor -= Mathf.Floor(mFactor);
			else if (mFactor < 0f) mFactor += Mathf.Ceil(-mFactor);
		}
		else if (style == Style.PingPong)
		{
			if (mFactor > 1f)
			{
				mFactor = 1f - (mFactor - Mathf.Floor(mFactor));
				mForward = false;
			}
			else if (mFactor < 0f)
			{
				mFactor = -mFactor;
				mFactor -= Mathf.Floor(mFactor);
				mForward = true;
			}
		}

		if (style == Style.Once && (mForward ? mFactor >= 1f : mFactor <= 0f))
		{
			mFactor = Mathf.Clamp01(mFactor);
			Sample(mFactor, true);
			enabled = false;

			if (onFinished != null) onFinished(this);
			if (eventReceiver != null && !string.IsNullOrEmpty(callWhenFinished))
			{
				eventReceiver.SendMessage(callWhenFinished, this, SendMessageOptions.DontRequireReceiver);
			}
		}
		else Sample(mFactor, false);
	}

	/// <summary>
	/// Applies the tween at the given factor, shaped by method and animationCurve.
	/// </summary>
	public void Sample(float factor, bool isFinished)
	{
		float val = Mathf.Clamp01(factor);

		if (method == Method.EaseIn) val = 1f - Mathf.Cos(val * Mathf.PI * 0.5f);
		else if (method == Method.EaseOut) val = Mathf.Sin(val * Mathf.PI * 0.5f);
		else if (method == Method.EaseInOut) val = 0.5f - 0.5f * Mathf.Cos(val * Mathf.PI);

		if (animationCurve != null) val = animationCurve.Evaluate(val);
		OnUpdate(val, isFinished);
	}

	public void Play()
	{
		Play(true);
	}

	/// <summary>
	/// Plays forward or backward from where the tween is; the delay counts again.
	/// </summary>
	public void Play(bool forward)
	{
		mForward = forward;
		mStarted = false;
		enabled = true;
	}

	/// <summary>
	/// Puts the tween back at its start for the direction it plays in.
	/// </summary>
	public void Reset()
	{
		mStarted = false;
		mFactor = mForward ? 0f : 1f;
		Sample(mFactor, false);
	}

	abstract protected void OnUpdate(float factor, bool isFinished);

	/// <summary>
	/// Adds (or re-uses) the tween of type T on the object, set to play once from its start over duration.
	/// </summary>
	static public T Begin<T>(GameObject go, float duration) where T : UITweener
	{
		T comp = go.GetComponent<T>();
		if (comp == null) comp = go.AddComponent<T>();
		comp.mStarted = false;
		comp.mForward = true;
		comp.mFactor = 0f;
		comp.duration = duration;
		comp.style = Style.Once;
		comp.enabled = true;
		return comp;
	}
}
