// Plain stand-in of a view: a tap on the element raises its gesture event; no tap happens here.
using UnityEngine;
using UnityEngine.Events;

namespace Lorrorio.UI
{
	public class UITapRecognizer : MonoBehaviour
	{
		public UnityEvent OnGestureValid = new UnityEvent();
	}
}
