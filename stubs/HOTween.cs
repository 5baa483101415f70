// Stand-in for the HOTween tweening library: speed-based linear tweens of a Vector3 property
// along a path of points, moved each frame by an object that Init puts into the scene.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using Holoville.HOTween.Plugins;

namespace Holoville.HOTween.Plugins {
	public class PlugVector3Path {
		internal readonly Vector3[] points;
		public PlugVector3Path(Vector3[] p_path, PathType p_type) { points = p_path; }
		// Nothing is drawn here, so there is no facing to keep.
		public PlugVector3Path OrientToPath() => this;
	}
}

namespace Holoville.HOTween {
	public enum EaseType { Linear }
	public enum PathType { Linear }

	public class TweenEvent {
		public Tweener tween;
		public object[] parms;
	}

	// Only what the callers ask for: a speed-based, linear tween.
	public class TweenParms {
		internal string property;
		internal PlugVector3Path path;
		internal Action<TweenEvent> onComplete;
		internal object[] onCompleteParms;

		public TweenParms Prop(string p_propName, PlugVector3Path p_plugin) { property = p_propName; path = p_plugin; return this; }
		public TweenParms SpeedBased() => this;
		public TweenParms Ease(EaseType p_easeType) => this;
		public TweenParms OnComplete(Action<TweenEvent> p_function, params object[] p_funcParms) { onComplete = p_function; onCompleteParms = p_funcParms; return this; }
	}

	public class Tweener {
		internal readonly object target;
		internal bool paused;
		readonly TweenParms parms;
		readonly float speed;
		Vector3 position;
		int next = 1;

		internal Tweener(object target, float speed, TweenParms parms) {
			this.target = target;
			this.speed = speed;
			this.parms = parms;
			position = parms.path.points[0];
		}

		// Moves speed * deltaTime along the path; false once the end is reached.
		internal bool Update() {
			Vector3[] points = parms.path.points;
			for (float step = speed * Time.deltaTime; step > 0 && next < points.Length; ) {
				Vector3 toNext = points[next] - position;
				if (toNext.magnitude <= step) { position = points[next++]; step -= toNext.magnitude; }
				else { position += toNext.normalized * step; step = 0; }
			}
			target.GetType().GetProperty(parms.property).SetValue(target, position);
			return next < points.Length;
		}

		internal void Complete() {
			parms.onComplete?.Invoke(new TweenEvent { tween = this, parms = parms.onCompleteParms });
		}
	}

	public static class HOTween {
		internal static readonly List<Tweener> tweens = new List<Tweener>();
		static GameObject updater;

		public static void Init(bool p_permanentInstances, bool p_renameInstancesToCountTweens, bool p_allowOverwriteManager) {
			if (updater == null) {
				updater = new GameObject("HOTween");
				updater.AddComponent<HOTweenUpdater>();
			}
		}

		public static Tweener To(object p_target, float p_duration, TweenParms p_parms) {
			Tweener tweener = new Tweener(p_target, p_duration, p_parms);
			tweens.Add(tweener);
			return tweener;
		}

		public static void Pause() { tweens.ForEach(tweener => tweener.paused = true); }

		// Resumes the tweens whose target is p_target.
		public static void Play(object p_target) {
			foreach (Tweener tweener in tweens)
				if (tweener.target == p_target) tweener.paused = false;
		}
	}

	class HOTweenUpdater : MonoBehaviour {
		void Update() {
			foreach (Tweener tweener in HOTween.tweens.ToArray()) {
				if (tweener.target is UnityEngine.Object target && target == null) HOTween.tweens.Remove(tweener);
				else if (!tweener.paused && !tweener.Update()) {
					HOTween.tweens.Remove(tweener);
					tweener.Complete();
				}
			}
		}
	}
}
