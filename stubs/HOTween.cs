// Stand-in for the HOTween tween library (namespace Holoville.HOTween), which is not in this repo: a
// small working replacement. To moves a Vector3 property of the target to the value over that much
// game time, in a straight line; IsTweening is true until it arrives.
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

namespace Holoville.HOTween
{
	public static class HOTween
	{
		class Tween
		{
			public object target;
			public FieldInfo field;
			public Vector3 from, to;
			public float duration, elapsed;
		}

		static List<Tween> tweens = new List<Tween>();

		static HOTween() { Engine.frame += Run; }

		public static void To(object target, float duration, string property, object endValue)
		{
			tweens.RemoveAll(t => t.target == target);
			Tween tween = new Tween { target = target, field = target.GetType().GetField(property), to = (Vector3)endValue, duration = duration };
			tween.from = (Vector3)tween.field.GetValue(target);
			tweens.Add(tween);
		}

		public static bool IsTweening(object target) { return tweens.Exists(t => t.target == target); }

		static void Run()
		{
			foreach (Tween t in tweens.ToArray())
			{
				t.elapsed += Time.deltaTime;
				float k = t.elapsed >= t.duration ? 1f : t.elapsed / t.duration;
				t.field.SetValue(t.target, t.from + (t.to - t.from) * k);
				if (k >= 1f) tweens.Remove(t);
			}
		}
	}
}
