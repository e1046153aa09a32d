// Stand-in for NGUI's tweens UITweener, TweenPosition, TweenScale, TweenAlpha and TweenOrthoSize (plug-in not here).
using System.Collections.Generic;
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
	public delegate void OnFinished(UITweener tween);
	public OnFinished onFinished;
	public float delay, duration = 1f;
	float factor, waited;
	int dir = 1;

	protected abstract void Sample(float f);
	// a tween with nothing set (from == to) starts at the object's current value, as NGUI's editor adds one
	protected abstract void Capture();

	void Awake() => Capture();

	// unscaled time, as NGUI's tweens by default
	void Update()
	{
		float dt = Time.unscaledDeltaTime;
		if (waited < delay) { waited += dt; return; }
		factor += dir * dt / System.Math.Max(duration, 1e-4f);
		bool end = dir > 0 ? factor >= 1f : factor <= 0f;
		factor = Mathf.Clamp01(factor);
		Sample(factor);
		if (!end) return;
		enabled = false;
		onFinished?.Invoke(this);
	}

	// back to the start of the current direction, delay again
	public void Reset()
	{
		factor = dir > 0 ? 0f : 1f;
		waited = 0f;
		Sample(factor);
	}

	public void Play(bool forward)
	{
		dir = forward ? 1 : -1;
		waited = 0f;
		enabled = true;
	}
}

public class TweenPosition : UITweener
{
	public Vector3 from, to;
	protected override void Capture() { if (from == to) from = to = transform.localPosition; }
	protected override void Sample(float f) => transform.localPosition = Vector3.Lerp(from, to, f);
}

public class TweenScale : UITweener
{
	public Vector3 from = Vector3.one, to = Vector3.one;
	protected override void Capture() { if (from == to) from = to = transform.localScale; }
	protected override void Sample(float f) => transform.localScale = Vector3.Lerp(from, to, f);
}

// fades the widgets on its object and below it
public class TweenAlpha : UITweener
{
	public float from = 1f, to = 1f;
	protected override void Capture() { if (from == to) { var w = Widgets(transform); from = to = w.Count > 0 ? w[0].alpha : 1f; } }
	protected override void Sample(float f) { foreach (var w in Widgets(transform)) w.alpha = from + (to - from) * f; }
	static List<UIWidget> Widgets(Transform t, List<UIWidget> list = null)
	{
		list ??= new List<UIWidget>();
		list.AddRange(t.GetComponents<UIWidget>());
		foreach (Transform c in t) Widgets(c, list);
		return list;
	}
}

public class TweenOrthoSize : UITweener
{
	public float from = 1f, to = 1f;
	Camera cam => GetComponent<Camera>();
	protected override void Capture() { if (from == to) from = to = cam.orthographicSize; }
	protected override void Sample(float f) => cam.orthographicSize = from + (to - from) * f;

	public static TweenOrthoSize Begin(GameObject go, float duration, float to)
	{
		var t = go.GetComponent<TweenOrthoSize>() ?? go.AddComponent<TweenOrthoSize>();
		t.from = t.cam.orthographicSize;
		t.to = to;
		t.duration = duration;
		t.Play(true);
		t.Reset();
		return t;
	}
}
