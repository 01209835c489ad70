// Stand-in for NGUI's tweens (third-party UI library): UITweener and TweenPosition, TweenScale, TweenRotation,
// TweenAlpha, TweenColor, TweenTransform, TweenOrthoSize, UIPlayTween and AnimationOrTween.DisableCondition.
using System.Collections.Generic;
using UnityEngine;

namespace AnimationOrTween
{
	/// <summary>When UIPlayTween deactivates its target: after a forward play, after a reverse play, or never.</summary>
	public enum DisableCondition { DisableAfterReverse = -1, DoNotDisable = 0, DisableAfterForward = 1 }
}

/// <summary>
/// Runs while enabled: after `delay` seconds its factor moves from 0 to 1 (forward) or back to 0 (reverse)
/// over `duration` seconds and is applied to the object; at the end it disables itself and runs onFinished.
/// Starting a play from the end it already sits at plays it again from the other end.
/// </summary>
public abstract class UITweener : MonoBehaviour
{
	public float delay;
	public float duration = 1f;
	/// <summary>The group a UIPlayTween of the same group plays.</summary>
	public int tweenGroup;
	public List<EventDelegate> onFinished = new List<EventDelegate>();

	float factor;
	bool forward = true;
	float waited;

	protected abstract void Sample(float f);

	void OnEnable()
	{
		Rewind();
	}

	void Update()
	{
		if (waited < delay)
		{
			waited += Time.deltaTime;
			return;
		}
		float step = duration > 0f ? Time.deltaTime / duration : 1f;
		factor = Mathf.Clamp01(factor + (forward ? step : -step));
		Sample(factor);
		if (forward ? factor >= 1f : factor <= 0f)
		{
			enabled = false;
			EventDelegate.Execute(onFinished);
		}
	}

	void Rewind()
	{
		waited = 0f;
		if (forward && factor >= 1f) factor = 0f;
		else if (!forward && factor <= 0f) factor = 1f;
	}

	public void Play(bool forward)
	{
		this.forward = forward;
		Rewind();
		enabled = true;
	}

	public void PlayForward() { Play(true); }
	public void PlayReverse() { Play(false); }

	/// <summary>Plays toward the other end: forward from the start, reverse from the end, turned round in between.</summary>
	public void Toggle()
	{
		Play(factor <= 0f ? true : factor >= 1f ? false : !forward);
	}

	public void RemoveOnFinished(EventDelegate del)
	{
		if (onFinished != null) onFinished.RemoveAll(d => d != null && d.Matches(del));
	}
}

public class TweenPosition : UITweener
{
	public Vector3 from, to;
	protected override void Sample(float f) { transform.localPosition = Vector3.Lerp(from, to, f); }
}

public class TweenScale : UITweener
{
	public Vector3 from = Vector3.one, to = Vector3.one;
	protected override void Sample(float f) { transform.localScale = Vector3.Lerp(from, to, f); }
}

/// <summary>Euler angles, interpolated as given (so 0 to 180 turns half round).</summary>
public class TweenRotation : UITweener
{
	public Vector3 from, to;
	protected override void Sample(float f) { transform.localEulerAngles = Vector3.Lerp(from, to, f); }
}

/// <summary>Alpha of the widget on the object, or of its SpriteRenderer.</summary>
public class TweenAlpha : UITweener
{
	public float from = 1f, to = 1f;
	protected override void Sample(float f)
	{
		float a = Mathf.Lerp(from, to, f);
		UIWidget w = GetComponent<UIWidget>();
		if (w != null) { w.alpha = a; return; }
		SpriteRenderer sr = GetComponent<SpriteRenderer>();
		if (sr != null) { Color c = sr.color; c.a = a; sr.color = c; }
	}
}

/// <summary>Colour of the widget on the object, or of its SpriteRenderer.</summary>
public class TweenColor : UITweener
{
	public Color from = Color.white, to = Color.white;
	protected override void Sample(float f)
	{
		Color c = Color.Lerp(from, to, f);
		UIWidget w = GetComponent<UIWidget>();
		if (w != null) { w.color = c; return; }
		SpriteRenderer sr = GetComponent<SpriteRenderer>();
		if (sr != null) sr.color = c;
	}
}

/// <summary>Moves, turns and scales the object from one transform's placement to another's.</summary>
public class TweenTransform : UITweener
{
	public Transform from, to;
	protected override void Sample(float f)
	{
		if (from == null || to == null) return;
		transform.position = Vector3.Lerp(from.position, to.position, f);
		transform.localScale = Vector3.Lerp(from.localScale, to.localScale, f);
		Vector3 a = from.eulerAngles, b = to.eulerAngles;
		transform.eulerAngles = new Vector3(LerpAngle(a.x, b.x, f), LerpAngle(a.y, b.y, f), LerpAngle(a.z, b.z, f));
	}
	static float LerpAngle(float a, float b, float f)
	{
		float d = ((b - a) % 360f + 540f) % 360f - 180f;
		return a + d * f;
	}
}

/// <summary>The orthographic size of the camera on the object.</summary>
public class TweenOrthoSize : UITweener
{
	public float from = 1f, to = 1f;
	protected override void Sample(float f) { GetComponent<Camera>().orthographicSize = Mathf.Lerp(from, to, f); }
}

/// <summary>
/// Plays the tweens of its tweenGroup on tweenTarget (its own object when unset), on a tap or on Play; activates
/// the target first. Once they have all finished, disableWhenFinished may deactivate the target.
/// </summary>
public class UIPlayTween : MonoBehaviour
{
	public GameObject tweenTarget;
	public int tweenGroup;
	public AnimationOrTween.DisableCondition disableWhenFinished = AnimationOrTween.DisableCondition.DoNotDisable;

	UITweener[] playing;
	bool forward;

	GameObject Target { get { return tweenTarget != null ? tweenTarget : gameObject; } }

	void OnClick()
	{
		Play(true);
	}

	public void Play(bool forward)
	{
		GameObject go = Target;
		if (!go.activeSelf) go.SetActive(true);
		this.forward = forward;
		playing = System.Array.FindAll(go.GetComponents<UITweener>(), t => t.tweenGroup == tweenGroup);
		foreach (UITweener t in playing) t.Play(forward);
	}

	void Update()
	{
		if (playing == null) return;
		foreach (UITweener t in playing)
			if (t != null && t.enabled) return;
		playing = null;
		var done = forward ? AnimationOrTween.DisableCondition.DisableAfterForward : AnimationOrTween.DisableCondition.DisableAfterReverse;
		if (disableWhenFinished == done) Target.SetActive(false);
	}
}
