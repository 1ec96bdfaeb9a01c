// Replacement for the HOTween tweening plug-in (Holoville.HOTween), which can't be had here: it
// really tweens a named field or property of a target, eased, driven by the engine's frame loop.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

namespace Holoville.HOTween
{
	public enum EaseType { Linear, EaseOutQuad, EaseOutBack }

	public class TweenParms
	{
		internal readonly List<KeyValuePair<string, object>> props = new List<KeyValuePair<string, object>>();
		internal EaseType ease = EaseType.EaseOutQuad;
		internal Action onUpdate;

		public TweenParms Prop(string name, object endValue) { props.Add(new KeyValuePair<string, object>(name, endValue)); return this; }
		public TweenParms Ease(EaseType easeType) { ease = easeType; return this; }
		public TweenParms OnUpdate(Action callback) { onUpdate = callback; return this; }
	}

	public class Tweener
	{
		readonly object target;
		readonly float duration;
		readonly TweenParms parms;
		readonly List<object[]> members = new List<object[]>();
		float elapsed;

		internal Tweener(object target, float duration, TweenParms parms)
		{
			this.target = target;
			this.duration = duration;
			this.parms = parms;
			foreach (KeyValuePair<string, object> p in parms.props)
			{
				MemberInfo m = (MemberInfo)target.GetType().GetField(p.Key, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
					?? target.GetType().GetProperty(p.Key, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				members.Add(new object[] { m, Get(m), p.Value });
			}
		}

		object Get(MemberInfo m) { return m is FieldInfo f ? f.GetValue(target) : ((PropertyInfo)m).GetValue(target); }

		void Set(MemberInfo m, object value)
		{
			if (m is FieldInfo f) f.SetValue(target, value); else ((PropertyInfo)m).SetValue(target, value);
		}

		/// <summary>Advances the tween; false once it is complete or its target is gone.</summary>
		internal bool Step(float deltaTime)
		{
			if (target is UnityEngine.Object o && o == null) return false;
			elapsed = Math.Min(elapsed + deltaTime, duration);
			float t = duration <= 0f ? 1f : Eased(elapsed / duration);
			foreach (object[] m in members) Set((MemberInfo)m[0], Lerp(m[1], m[2], t));
			if (parms.onUpdate != null) parms.onUpdate();
			return elapsed < duration;
		}

		float Eased(float t)
		{
			switch (parms.ease)
			{
				case EaseType.Linear: return t;
				case EaseType.EaseOutBack: t -= 1f; return t * t * (2.70158f * t + 1.70158f) + 1f;
				default: return -t * (t - 2f);
			}
		}

		static object Lerp(object from, object to, float t)
		{
			if (from is Vector3 a) { Vector3 b = (Vector3)to; return new Vector3(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t); }
			if (from is Vector2 c) { Vector2 d = (Vector2)to; return new Vector2(c.x + (d.x - c.x) * t, c.y + (d.y - c.y) * t); }
			double x = Convert.ToDouble(from), y = Convert.ToDouble(to), v = x + (y - x) * t;
			return from is int ? (object)(int)Math.Round(v) : Convert.ChangeType(v, from.GetType());
		}
	}

	public static class HOTween
	{
		static readonly List<Tweener> tweens = new List<Tweener>();
		static Runner runner;

		public static Tweener To(object target, float duration, TweenParms parms)
		{
			if (runner == null)
			{
				GameObject go = new GameObject("HOTween");
				UnityEngine.Object.DontDestroyOnLoad(go);
				runner = go.AddComponent<Runner>();
			}
			Tweener tween = new Tweener(target, duration, parms);
			tweens.Add(tween);
			return tween;
		}

		class Runner : MonoBehaviour
		{
			void Update()
			{
				foreach (Tweener tween in tweens.ToArray())
					if (!tween.Step(Time.deltaTime)) tweens.Remove(tween);
			}
		}
	}
}
