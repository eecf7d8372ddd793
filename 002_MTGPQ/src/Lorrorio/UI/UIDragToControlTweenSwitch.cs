// Plain stand-in of a view: the panning zone between the two hands; CurrentControl is the drag control in use (none when at the middle).
using UnityEngine;

namespace Lorrorio.UI
{
	public class UIDragToControlTweenSwitch : MonoBehaviour
	{
		[SerializeField]
		private UIDragToControlTween _normalControl;

		[SerializeField]
		private UIDragToControlTween _inverseControl;

		public UIDragToControlTween CurrentControl { get; private set; }

		public void ForceToNormalTween()
		{
			CurrentControl = _normalControl;
		}

		public void ForceToInverseTween()
		{
			CurrentControl = _inverseControl;
		}

		public void ForceToMiddle()
		{
			CurrentControl = null;
		}
	}
}
