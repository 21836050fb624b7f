// Stand-in for the DOTween tween library (DG.Tweening): not its code, only the shortcuts the
// scripts call. A tween moves its value from where it is to the target over the duration in game
// time, advancing with the engine's frames, then calls its OnComplete.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace DG.Tweening {
	public delegate void TweenCallback();

	public class Tween {
		internal static readonly List<Tween> all = new List<Tween>();

		internal Component target;
		internal float duration, elapsed;
		internal Action<float> apply;
		internal TweenCallback onComplete;

		internal static Tweener Start(Component target, float duration, Action<float> apply) {
			var t = new Tweener { target = target, duration = duration, apply = apply };
			all.Add(t);
			return t;
		}

		internal static void Advance(float deltaTime) {
			foreach (var t in all.ToArray()) {
				if (!all.Contains(t)) continue;
				if (t.target == null) { all.Remove(t); continue; }
				t.elapsed += deltaTime;
				if (t.elapsed + 1e-6f < t.duration) t.apply(t.elapsed / t.duration);
				else t.Complete(true);
			}
		}

		internal void Complete(bool withCallbacks) {
			all.Remove(this);
			apply(1f);
			if (withCallbacks && onComplete != null) Engine.Guard(() => onComplete());
		}
	}

	public class Tweener : Tween { }

	public static class TweenSettingsExtensions {
		public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween {
			t.onComplete = action;
			return t;
		}
	}

	public static class ShortcutExtensions {
		static float Lerp(float a, float b, float f) => a + (b - a) * f;

		public static Tweener DOMoveX(this Transform target, float endValue, float duration) {
			float from = target.position.x;
			return Tween.Start(target, duration, f => target.position.x = Lerp(from, endValue, f));
		}

		public static Tweener DOLocalMoveX(this Transform target, float endValue, float duration) => DOMoveX(target, endValue, duration);

		public static Tweener DOScale(this Transform target, Vector3 endValue, float duration) {
			var from = target.localScale;
			return Tween.Start(target, duration, f => target.localScale =
				new Vector3(Lerp(from.x, endValue.x, f), Lerp(from.y, endValue.y, f), Lerp(from.z, endValue.z, f)));
		}

		public static Tweener DOFade(this CanvasGroup target, float endValue, float duration) {
			float from = target.alpha;
			return Tween.Start(target, duration, f => target.alpha = Lerp(from, endValue, f));
		}

		// Jumps the target's running tweens to their end; OnComplete runs only when asked.
		public static int DOComplete(this Component target, bool withCallbacks = false) {
			var running = Tween.all.Where(t => ReferenceEquals(t.target, target)).ToArray();
			foreach (var t in running) t.Complete(withCallbacks);
			return running.Length;
		}
	}
}
