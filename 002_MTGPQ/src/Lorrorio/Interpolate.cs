namespace Lorrorio
{
	// Easing curves: the eased value of a time from 0 to 1
	public static class Interpolate
	{
		public enum EaseType
		{
			EaseInOutQuad
		}

		public delegate float Function(float t);

		public static Function Ease(EaseType eType)
		{
			return EaseInOutQuad;
		}

		private static float EaseInOutQuad(float t)
		{
			return t < 0.5f ? 2f * t * t : -1f + (4f - 2f * t) * t;
		}
	}
}
