// Stand-in for NGUI's tweens (NGUI 3.x): UITweener and TweenAlpha, TweenPosition, TweenScale, TweenRotation,
// TweenColor, and ActiveAnimation. A tween runs in Update over game time (Time.deltaTime): after delay it
// goes from "from" to "to" in duration seconds, shaped by animationCurve; a Once tween then stops and runs
// onFinished. Written from the project's callers.
using System.Collections.Generic;
using AnimationOrTween;
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
	public enum Style { Once, PingPong }

	public AnimationCurve animationCurve = new AnimationCurve();
	public Style style;
	public float delay;
	public float duration = 1f;
	public List<EventDelegate> onFinished = new List<EventDelegate>();

	float mFactor;
	int mDirection = 1;
	bool mStarted;
	float mStartTime;

	public void Play(bool forward)
	{
		if (!enabled) mStarted = false;
		mDirection = forward ? 1 : -1;
		enabled = true;
	}
	public void PlayForward() { Play(true); }
	public void PlayReverse() { Play(false); }

	/// <summary>Back to the start of the way it plays now (from when forward, to when reversed), delay again.</summary>
	public void ResetToBeginning()
	{
		mStarted = false;
		mFactor = mDirection > 0 ? 0f : 1f;
		Sample();
	}

	void Update()
	{
		if (!mStarted) { mStarted = true; mStartTime = Time.time + delay; }
		if (Time.time < mStartTime) return;
		mFactor += (duration > 0f ? Time.deltaTime / duration : 1f) * mDirection;
		bool finished = false;
		if (style == Style.PingPong)
		{
			if (mFactor > 1f) { mFactor = 2f - mFactor; mDirection = -1; }
			else if (mFactor < 0f) { mFactor = -mFactor; mDirection = 1; }
		}
		else if (mFactor >= 1f || mFactor <= 0f) finished = true;
		mFactor = Mathf.Clamp01(mFactor);
		Sample();
		if (!finished) return;
		enabled = false;
		EventDelegate.Execute(onFinished);
	}

	void Sample() { OnUpdate(animationCurve != null ? animationCurve.Evaluate(mFactor) : mFactor); }

	/// <summary>Applies the tween at this point of the curve (0 = from, 1 = to).</summary>
	protected abstract void OnUpdate(float t);

	/// <summary>The tween of this kind on the object, made ready to run from where the object is now.</summary>
	protected static T Begin<T>(GameObject go, float duration) where T : UITweener
	{
		T tween = NGUITools.AddMissingComponent<T>(go);
		tween.duration = duration;
		tween.mFactor = 0f;
		tween.mDirection = 1;
		tween.mStarted = false;
		tween.enabled = true;
		return tween;
	}
}

/// <summary>The alpha of the object's widget or panel.</summary>
public class TweenAlpha : UITweener
{
	public float from = 1f;
	public float to = 1f;

	protected override void OnUpdate(float t)
	{
		UIRect rect = GetComponent<UIRect>();
		if (rect == null) rect = GetComponent<UIWidget>();
		if (rect != null) rect.alpha = Mathf.Lerp(from, to, t);
	}
}

public class TweenPosition : UITweener
{
	public Vector3 from;
	public Vector3 to;

	protected override void OnUpdate(float t) { transform.localPosition = from + (to - from) * t; }

	/// <summary>Moves the object from where it is to pos over duration seconds.</summary>
	public static TweenPosition Begin(GameObject go, float duration, Vector3 pos)
	{
		TweenPosition tween = Begin<TweenPosition>(go, duration);
		tween.from = go.transform.localPosition;
		tween.to = pos;
		if (duration <= 0f) { tween.OnUpdate(1f); tween.enabled = false; }
		return tween;
	}
}

public class TweenScale : UITweener
{
	public Vector3 from = Vector3.one;
	public Vector3 to = Vector3.one;

	protected override void OnUpdate(float t) { transform.localScale = from + (to - from) * t; }
}

/// <summary>Euler angles, from and to, of the object's local rotation.</summary>
public class TweenRotation : UITweener
{
	public Vector3 from;
	public Vector3 to;

	protected override void OnUpdate(float t) { transform.localRotation = Quaternion.Euler(from + (to - from) * t); }
}

/// <summary>The colour of the object's widget.</summary>
public class TweenColor : UITweener
{
	public Color from = Color.white;
	public Color to = Color.white;

	protected override void OnUpdate(float t)
	{
		UIWidget w = GetComponent<UIWidget>();
		if (w != null) w.color = Color.Lerp(from, to, t);
	}
}

/// <summary>
/// An animation played on an animator's object. No clip data exists here, so the clip reaches its end on the
/// next frame: then onFinished runs and, if asked, the object is disabled.
/// </summary>
public class ActiveAnimation : MonoBehaviour
{
	public List<EventDelegate> onFinished = new List<EventDelegate>();
	Direction mDirection;
	DisableCondition mDisable;
	bool mPlaying;

	/// <summary>Plays the clip on the animator's object (an Animator; any Behaviour is taken).</summary>
	public static ActiveAnimation Play(Behaviour anim, string clipName, Direction playDirection, EnableCondition enableBeforePlay, DisableCondition disableCondition)
	{
		if (anim == null) return null;
		GameObject go = anim.gameObject;
		if (enableBeforePlay == EnableCondition.EnableThenPlay && !go.activeInHierarchy) NGUITools.SetActive(go, true);
		ActiveAnimation aa = NGUITools.AddMissingComponent<ActiveAnimation>(go);
		aa.mDirection = playDirection;
		aa.mDisable = disableCondition;
		aa.mPlaying = true;
		aa.enabled = true;
		return aa;
	}

	void Update()
	{
		if (!mPlaying) return;
		mPlaying = false;
		EventDelegate.Execute(onFinished);
		if (mDisable != DisableCondition.DoNotDisable && (int)mDisable == (int)mDirection) NGUITools.SetActive(gameObject, false);
	}
}
