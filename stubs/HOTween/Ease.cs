// Stand-in for HOTween's easing: the standard ease equations, on a 0..1 time.
using System;

namespace Holoville.HOTween
{
	internal static class Ease
	{
		internal static float Apply (EaseType ease, float t)
		{
			switch (ease) {
			case EaseType.EaseInCubic: return t * t * t;
			case EaseType.EaseOutCubic: return 1 - Pow (1 - t, 3);
			case EaseType.EaseInOutCubic: return t < 0.5f ? 4 * t * t * t : 1 - Pow (-2 * t + 2, 3) / 2;
			case EaseType.EaseInQuint: return Pow (t, 5);
			case EaseType.EaseOutQuint: return 1 - Pow (1 - t, 5);
			case EaseType.EaseOutExpo: return t >= 1 ? 1 : 1 - Pow (2, -10 * t);
			case EaseType.EaseInOutCirc:
				return t < 0.5f ? (1 - Sqrt (1 - Pow (2 * t, 2))) / 2 : (Sqrt (1 - Pow (-2 * t + 2, 2)) + 1) / 2;
			case EaseType.EaseOutCirc: return Sqrt (1 - Pow (t - 1, 2));
			case EaseType.EaseInBounce: return 1 - OutBounce (1 - t);
			case EaseType.EaseOutBounce: return OutBounce (t);
			case EaseType.EaseInOutBounce: return t < 0.5f ? (1 - OutBounce (1 - 2 * t)) / 2 : (1 + OutBounce (2 * t - 1)) / 2;
			case EaseType.EaseInBack: return 2.70158f * t * t * t - 1.70158f * t * t;
			case EaseType.EaseOutBack: return 1 + 2.70158f * Pow (t - 1, 3) + 1.70158f * Pow (t - 1, 2);
			default: return t;
			}
		}

		static float OutBounce (float t)
		{
			const float n = 7.5625f, d = 2.75f;
			if (t < 1 / d) return n * t * t;
			if (t < 2 / d) return n * (t -= 1.5f / d) * t + 0.75f;
			if (t < 2.5f / d) return n * (t -= 2.25f / d) * t + 0.9375f;
			return n * (t -= 2.625f / d) * t + 0.984375f;
		}

		static float Pow (float a, float b) { return (float)Math.Pow (a, b); }
		static float Sqrt (float a) { return (float)Math.Sqrt (Math.Max (0, a)); }
	}
}
