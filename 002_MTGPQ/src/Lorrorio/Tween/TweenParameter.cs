using System;
using UnityEngine;

namespace Lorrorio.Tween
{
	[Serializable]
	public class TweenParameter
	{
		public Transform target;
		public TweenData data;
		public bool startFromCurrentValue;
		public Transform startTarget;
		public Transform destinationTarget;

		[NonSerialized] internal bool m_bHasStart;
		[NonSerialized] internal Vector4 m_vStart;
		[NonSerialized] internal Vector4 m_vFrom;
		[NonSerialized] internal Vector4 m_vTo;
	}
}
