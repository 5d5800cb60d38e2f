// Stand-in for HOTween: real tweens of a target's properties or fields, found by name, advanced
// each frame by a hidden engine object that outlives scene loads.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using Holoville.HOTween.Core;
using Holoville.HOTween.Plugins;

namespace Holoville.HOTween
{
	public enum EaseType
	{
		Linear, EaseInCubic, EaseOutCubic, EaseInOutCubic, EaseInQuint, EaseOutQuint, EaseOutExpo,
		EaseInOutCirc, EaseOutCirc, EaseInBounce, EaseOutBounce, EaseInOutBounce, EaseInBack, EaseOutBack
	}

	public enum LoopType { Restart, Yoyo, YoyoInverse }

	public class TweenParms
	{
		internal readonly List<PropSpec> props = new List<PropSpec> ();
		internal EaseType ease = EaseType.EaseOutQuint;
		internal int loops = 1;
		internal LoopType loopType = LoopType.Restart;
		internal float delay;
		internal TweenDelegate.TweenCallback onStart, onComplete;

		public TweenParms Prop (string name, object endValue) { return Prop (name, endValue, false); }
		public TweenParms Prop (string name, object endValue, bool isRelative)
		{
			props.Add (new PropSpec { name = name, end = endValue, relative = isRelative });
			return this;
		}
		public TweenParms Ease (EaseType easeType) { ease = easeType; return this; }
		public TweenParms Loops (int count, LoopType type) { loops = count; loopType = type; return this; }
		public TweenParms Delay (float seconds) { delay = seconds; return this; }
		public TweenParms OnStart (TweenDelegate.TweenCallback callback) { onStart = callback; return this; }
		public TweenParms OnComplete (TweenDelegate.TweenCallback callback) { onComplete = callback; return this; }
	}

	internal class PropSpec
	{
		internal string name;
		internal object end;
		internal bool relative;
		internal MemberInfo member;
		internal object from, to;
	}

	public class Tweener
	{
		internal object target;
		internal float duration, elapsed, shakeAmplitude, shakePeriod;
		internal bool started, shake;
		internal TweenParms parms;
		internal bool alive = true;
	}

	public static class HOTween
	{
		static readonly List<Tweener> tweens = new List<Tweener> ();
		static GameObject engineObject;

		public static void Init () { EnsureEngine (); }

		static void EnsureEngine ()
		{
			if (engineObject != null)
				return;
			engineObject = new GameObject ("HOTween");
			engineObject.AddComponent<HOTweenComponent> ();
			UnityEngine.Object.DontDestroyOnLoad (engineObject);
			tweens.Clear ();
		}

		public static Tweener To (object target, float duration, TweenParms parms)
		{
			EnsureEngine ();
			Tweener t = new Tweener { target = target, duration = duration, parms = parms };
			tweens.Add (t);
			return t;
		}

		/// <summary>Shakes each property around its start value by amplitude, back to it at the end.</summary>
		public static Tweener Shake (object target, float duration, TweenParms parms, float amplitude, float period)
		{
			Tweener t = To (target, duration, parms);
			t.shake = true;
			t.shakeAmplitude = amplitude;
			t.shakePeriod = period;
			return t;
		}

		public static void Kill () { foreach (Tweener t in tweens) t.alive = false; tweens.Clear (); }
		public static void Kill (object target)
		{
			foreach (Tweener t in tweens)
				if (ReferenceEquals (t.target, target))
					t.alive = false;
			tweens.RemoveAll (t => !t.alive);
		}

		public static bool IsTweening (object target)
		{
			foreach (Tweener t in tweens)
				if (t.alive && ReferenceEquals (t.target, target))
					return true;
			return false;
		}

		internal static void Update (float dt)
		{
			foreach (Tweener t in tweens.ToArray ()) {
				if (!t.alive)
					continue;
				if (t.target is UnityEngine.Object && (UnityEngine.Object)t.target == null) {
					t.alive = false;
					continue;
				}
				try {
					Advance (t, dt);
				} catch (Exception e) {
					t.alive = false;
					Debug.LogError (e.GetType ().Name + ": " + e.Message + "\n" + e.StackTrace);
				}
			}
			tweens.RemoveAll (t => !t.alive);
		}

		static void Advance (Tweener t, float dt)
		{
			TweenParms p = t.parms;
			t.elapsed += dt;
			if (t.elapsed < p.delay)
				return;
			if (!t.started) {
				t.started = true;
				foreach (PropSpec prop in p.props)
					Begin (t, prop);
				if (p.onStart != null)
					p.onStart ();
				if (!t.alive)
					return;
			}
			float time = t.elapsed - p.delay;
			int loop = t.duration <= 0 ? 0 : (int)(time / t.duration);
			bool finished = p.loops >= 0 && time >= t.duration * Math.Max (1, p.loops);
			float local;
			if (finished) {
				loop = Math.Max (1, p.loops) - 1;
				local = 1;
			} else
				local = t.duration <= 0 ? 1 : (time - loop * t.duration) / t.duration;
			// YoyoInverse is handled here exactly like Yoyo: each backward loop runs the same ease
			// on reversed time. HOTween instead eases the way back with the inverted curve.
			bool backward = p.loopType != LoopType.Restart && loop % 2 == 1;
			float eased = Ease.Apply (p.ease, backward ? 1 - local : local);
			foreach (PropSpec prop in p.props)
				if (prop.member != null)
					Set (t.target, prop.member, t.shake ? ShakeValue (prop, t, time) : Lerp (prop.from, prop.to, eased));
			if (finished) {
				t.alive = false;
				if (p.onComplete != null)
					p.onComplete ();
			}
		}

		static void Begin (Tweener t, PropSpec prop)
		{
			Type type = t.target.GetType ();
			prop.member = (MemberInfo)type.GetProperty (prop.name) ?? type.GetField (prop.name);
			if (prop.member == null) {
				Debug.LogWarning ("HOTween: " + type.Name + " has no property or field named " + prop.name + ": it is skipped.");
				return;
			}
			object from = Get (t.target, prop.member);
			object end = prop.end;
			prop.from = from;
			if (end is PlugVector3X) {
				Vector3 v = (Vector3)from;
				float x = ((PlugVector3X)end).x;
				prop.to = new Vector3 (prop.relative ? v.x + x : x, v.y, v.z);
			} else if (from is Quaternion) {
				Vector3 e = end is Quaternion ? ((Quaternion)end).eulerAngles : (Vector3)end;
				if (prop.relative || end is Vector3) {
					Vector3 start = ((Quaternion)from).eulerAngles;
					prop.from = start;
					prop.to = prop.relative ? start + e : e;
				} else
					prop.to = end;
			} else if (prop.relative)
				prop.to = Add (from, end);
			else
				prop.to = Convert (end, from);
			if (t.shake)
				prop.to = Convert (end, from);
		}

		static object Convert (object end, object like)
		{
			if (like is float && !(end is float))
				return System.Convert.ToSingle (end);
			if (like is Vector2 && end is Vector3)
				return (Vector2)(Vector3)end;
			if (like is Vector3 && end is Vector2)
				return (Vector3)(Vector2)end;
			return end;
		}

		static object Add (object a, object b)
		{
			b = Convert (b, a);
			if (a is float) return (float)a + (float)b;
			if (a is Vector2) return (Vector2)a + (Vector2)b;
			if (a is Vector3) return (Vector3)a + (Vector3)b;
			if (a is Color) { Color x = (Color)a, y = (Color)b; return new Color (x.r + y.r, x.g + y.g, x.b + y.b, x.a + y.a); }
			return b;
		}

		static object Lerp (object a, object b, float t)
		{
			if (a is float) return (float)a + ((float)b - (float)a) * t;
			if (a is Vector2) { Vector2 x = (Vector2)a, y = (Vector2)b; return new Vector2 (x.x + (y.x - x.x) * t, x.y + (y.y - x.y) * t); }
			if (a is Vector3 && b is Vector3) {
				Vector3 x = (Vector3)a, y = (Vector3)b;
				return new Vector3 (x.x + (y.x - x.x) * t, x.y + (y.y - x.y) * t, x.z + (y.z - x.z) * t);
			}
			if (a is Color) {
				Color x = (Color)a, y = (Color)b;
				return new Color (x.r + (y.r - x.r) * t, x.g + (y.g - x.g) * t, x.b + (y.b - x.b) * t, x.a + (y.a - x.a) * t);
			}
			if (a is Quaternion) return Quaternion.Slerp ((Quaternion)a, (Quaternion)b, t);
			// Any other type, such as an int or a Rect, keeps its start value and jumps to the end
			// value only when the eased value reaches 1. HOTween's plugins interpolate ints and
			// Rects instead.
			return t >= 1 ? b : a;
		}

		static object ShakeValue (PropSpec prop, Tweener t, float time)
		{
			if (time >= t.duration)
				return prop.from;
			float decay = 1 - time / t.duration;
			float wave = (float)Math.Sin (2 * Math.PI * time / Math.Max (t.shakePeriod, 1e-3f)) * t.shakeAmplitude * decay;
			object offset = prop.to;
			if (offset is Vector3) return (Vector3)prop.from + (Vector3)offset * wave;
			if (offset is float) return (float)prop.from + (float)offset * wave;
			return prop.from;
		}

		static object Get (object target, MemberInfo m)
		{
			return m is PropertyInfo ? ((PropertyInfo)m).GetValue (target) : ((FieldInfo)m).GetValue (target);
		}

		static void Set (object target, MemberInfo m, object value)
		{
			if (value is Vector3 && (m is PropertyInfo ? ((PropertyInfo)m).PropertyType : ((FieldInfo)m).FieldType) == typeof (Quaternion))
				value = Quaternion.Euler ((Vector3)value);
			if (m is PropertyInfo)
				((PropertyInfo)m).SetValue (target, value);
			else
				((FieldInfo)m).SetValue (target, value);
		}
	}

	/// <summary>The hidden object whose Update advances every tween.</summary>
	public class HOTweenComponent : MonoBehaviour
	{
		void Update () { HOTween.Update (Time.deltaTime); }
	}
}

namespace Holoville.HOTween.Core
{
	public static class TweenDelegate
	{
		public delegate void TweenCallback ();
	}
}

namespace Holoville.HOTween.Core.Easing
{
	/// <summary>HOTween's ease equations live in this namespace; see Ease.</summary>
	internal static class Namespace { }
}

namespace Holoville.HOTween.Plugins
{
	/// <summary>Tweens the x of a Vector3 alone.</summary>
	public class PlugVector3X
	{
		internal float x;
		public PlugVector3X (float endValue) { x = endValue; }
	}
}
