using UnityEngine;

namespace Lorrorio.Tween
{
	public class TweenData : ScriptableObject
	{
		public PropertyType propertyType = PropertyType.none;
		public EaseType ease = EaseType.linear;
		public float duration = 1f;
		public float FromFloat;
		public float ToFloat;
	}
}
