// Stand-in for the tween library (namespace DG.Tweening): each tween interpolates, frame by frame,
// from the value its target has when the tween starts, then calls back. Eases stay linear.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
	public delegate void TweenCallback ();

	public enum Ease
	{
		Linear,
		OutBounce
	}

	public class Tween
	{
		static readonly List<Tween> running = new List<Tween> ();
		readonly UnityEngine.Object target;
		readonly float duration;
		readonly int createdIn;
		readonly Func<Action<float>> begin;
		Action<float> apply;
		float elapsed;
		internal bool unscaled, complete;
		internal TweenCallback onComplete, onUpdate;

		static Tween ()
		{
			Engine.tick += Tick;
		}

		internal Tween (UnityEngine.Object target, float duration, Func<Action<float>> begin)
		{
			this.target = target;
			this.duration = duration;
			this.begin = begin;
			createdIn = Engine.frame;
			running.Add (this);
		}

		static void Tick ()
		{
			foreach (Tween t in running.ToList ().Where (t => t.createdIn < Engine.frame)) {
				if (!t.target) {
					running.Remove (t);
					continue;
				}
				if (t.apply == null)
					t.apply = t.begin ();
				t.elapsed += t.unscaled ? Time.unscaledDeltaTime : Time.deltaTime;
				t.complete = t.elapsed >= t.duration;
				t.apply (t.complete ? 1 : t.elapsed / t.duration);
				Call (t.onUpdate);
				if (t.complete) {
					running.Remove (t);
					Call (t.onComplete);
				}
			}
		}

		static void Call (TweenCallback callback)
		{
			try {
				if (callback != null)
					callback ();
			} catch (Exception e) {
				Debug.LogException (e);
			}
		}
	}

	public class Tweener : Tween
	{
		internal Tweener (UnityEngine.Object target, float duration, Func<Action<float>> begin) : base (target, duration, begin)
		{
		}
	}

	public static class TweenSettingsExtensions
	{
		public static T OnComplete<T> (this T t, TweenCallback action) where T : Tween
		{
			t.onComplete = action;
			return t;
		}

		public static T OnUpdate<T> (this T t, TweenCallback action) where T : Tween
		{
			t.onUpdate = action;
			return t;
		}

		public static T SetUpdate<T> (this T t, bool isIndependentUpdate) where T : Tween
		{
			t.unscaled = isIndependentUpdate;
			return t;
		}

		public static T SetEase<T> (this T t, Ease ease) where T : Tween
		{
			// The ease argument is ignored here, so OutBounce moves linearly. DOTween shapes
			// progress by the ease that is set, and its default ease is not linear.
			return t;
		}
	}

	public static class TweenExtensions
	{
		public static IEnumerator WaitForCompletion (this Tween t)
		{
			// Only completion ends this wait. A tween dropped because its target was destroyed
			// never completes, so the wait goes on. DOTween's WaitForCompletion also ends when the
			// tween is killed.
			while (!t.complete)
				yield return null;
		}
	}

	public static class ShortcutExtensions
	{
		static float Angle (float from, float to, float k)
		{
			float delta = ((to - from) % 360 + 540) % 360 - 180;
			return from + delta * k;
		}

		static Vector3 Angles (Vector3 from, Vector3 to, float k)
		{
			return new Vector3 (Angle (from.x, to.x, k), Angle (from.y, to.y, k), Angle (from.z, to.z, k));
		}

		public static Tweener DOMove (this Transform t, Vector3 to, float duration)
		{
			return new Tweener (t, duration, () => {
				Vector3 from = t.position;
				return k => t.position = Vector3.Lerp (from, to, k);
			});
		}

		public static Tweener DOMoveY (this Transform t, float to, float duration)
		{
			return new Tweener (t, duration, () => {
				float from = t.position.y;
				return k => t.position = new Vector3 (t.position.x, Mathf.Lerp (from, to, k), t.position.z);
			});
		}

		public static Tweener DOLocalMoveX (this Transform t, float to, float duration)
		{
			return new Tweener (t, duration, () => {
				float from = t.localPosition.x;
				return k => t.localPosition = new Vector3 (Mathf.Lerp (from, to, k), t.localPosition.y, t.localPosition.z);
			});
		}

		public static Tweener DOLocalMoveY (this Transform t, float to, float duration)
		{
			return new Tweener (t, duration, () => {
				float from = t.localPosition.y;
				return k => t.localPosition = new Vector3 (t.localPosition.x, Mathf.Lerp (from, to, k), t.localPosition.z);
			});
		}

		public static Tweener DOScale (this Transform t, Vector3 to, float duration)
		{
			return new Tweener (t, duration, () => {
				Vector3 from = t.localScale;
				return k => t.localScale = Vector3.Lerp (from, to, k);
			});
		}

		public static Tweener DOScale (this Transform t, float to, float duration)
		{
			return t.DOScale (new Vector3 (to, to, to), duration);
		}

		public static Tweener DOScaleY (this Transform t, float to, float duration)
		{
			return new Tweener (t, duration, () => {
				float from = t.localScale.y;
				return k => t.localScale = new Vector3 (t.localScale.x, Mathf.Lerp (from, to, k), t.localScale.z);
			});
		}

		public static Tweener DORotate (this Transform t, Vector3 to, float duration)
		{
			return new Tweener (t, duration, () => {
				Vector3 from = t.eulerAngles;
				return k => t.eulerAngles = Angles (from, to, k);
			});
		}

		public static Tweener DOLocalRotate (this Transform t, Vector3 to, float duration)
		{
			return new Tweener (t, duration, () => {
				Vector3 from = t.localEulerAngles;
				return k => t.localEulerAngles = Angles (from, to, k);
			});
		}

		public static Tweener DOFillAmount (this Image image, float to, float duration)
		{
			return new Tweener (image, duration, () => {
				float from = image.fillAmount;
				return k => image.fillAmount = Mathf.Lerp (from, to, k);
			});
		}

		public static Tweener DOColor (this Image image, Color to, float duration)
		{
			return new Tweener (image, duration, () => {
				Color from = image.color;
				return k => image.color = new Color (Mathf.Lerp (from.r, to.r, k), Mathf.Lerp (from.g, to.g, k),
					Mathf.Lerp (from.b, to.b, k), Mathf.Lerp (from.a, to.a, k));
			});
		}
	}
}
