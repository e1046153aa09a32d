// Stand-in for the DOTween plug-in (DG.Tweening): linear tweens ticked by the frame loop (Engine.Tweens, scaled time).
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
	public enum LoopType { Restart, Yoyo }
	public delegate void TweenCallback();

	public class Tween
	{
		internal Func<float> start;
		internal Action<float, float> apply; // (start value, progress 0..1)
		internal UnityEngine.Object target;
		internal float duration, elapsed, from;
		internal int loops = 1, done;
		internal LoopType loopType;
		internal object id;
		internal TweenCallback onComplete;
		internal bool begun;

		// false when finished
		internal bool Tick(float dt)
		{
			if (!ReferenceEquals(target, null) && !target) return false;
			if (!begun) { begun = true; from = start(); }
			elapsed += dt;
			while (elapsed >= duration && (loops < 0 || done + 1 < loops)) { elapsed -= Math.Max(duration, 1e-4f); done++; }
			bool back = loopType == LoopType.Yoyo && done % 2 == 1;
			// Progress here is linear, and no ease can be set; DOTween's default ease is OutQuad,
			// so the values between the start and the end differ from the real plug-in.
			float t = duration <= 0 ? 1f : Math.Min(1f, elapsed / duration);
			apply(from, back ? 1f - t : t);
			if (elapsed < duration) return true;
			onComplete?.Invoke();
			return false;
		}
	}

	public class Tweener : Tween { }

	public static class DOTween
	{
		static readonly List<Tween> running = new List<Tween>();

		internal static Tweener Add(Func<float> start, Action<float, float> apply, float end, float duration, UnityEngine.Object target)
		{
			var t = new Tweener { start = start, apply = (a, p) => apply(a + (end - a) * p, p), target = target, duration = duration };
			running.Add(t);
			Engine.Tweens -= Tick; // Engine.Reset forgets handlers: subscribe afresh, once
			Engine.Tweens += Tick;
			return t;
		}

		static void Tick()
		{
			foreach (var t in running.ToArray()) if (running.Contains(t) && !t.Tick(Time.deltaTime)) running.Remove(t);
		}

		public static Tweener ToAlpha(Func<Color> getter, Action<Color> setter, float endValue, float duration) =>
			Add(() => getter().a, (a, p) => { var c = getter(); c.a = a; setter(c); }, endValue, duration, null);

		public static int Kill(object id) => running.RemoveAll(t => Equals(t.id, id));
	}

	public static class TweenSettingsExtensions
	{
		public static T SetLoops<T>(this T t, int loops, LoopType loopType) where T : Tween { t.loops = loops; t.loopType = loopType; return t; }
		public static T SetId<T>(this T t, object id) where T : Tween { t.id = id; return t; }
		public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween { t.onComplete = action; return t; }
	}

	public static class ShortcutExtensions
	{
		public static Tweener DOLocalMoveY(this Transform target, float endValue, float duration, bool snapping = false) =>
			DOTween.Add(() => target.localPosition.y, (y, p) =>
			{
				var v = target.localPosition;
				v.y = snapping ? MathF.Round(y) : y;
				target.localPosition = v;
			}, endValue, duration, target);
	}
}
