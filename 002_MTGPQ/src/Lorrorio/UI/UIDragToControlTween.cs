// Plain stand-in of a view: a drag on a panel that drives its tween forwards (or backwards when inverse); no drag happens here.
using UnityEngine;
using Lorrorio.Tween;
using UnityEngine.EventSystems;

namespace Lorrorio.UI
{
	public class UIDragToControlTween : MonoBehaviour
	{
		[SerializeField]
		private TweenGroup _tween;

		[SerializeField]
		private bool _inverse;

		public TweenGroup CurrentTween
		{
			get { return _tween; }
			set { _tween = value; }
		}

		public bool Inverse
		{
			get { return _inverse; }
			set { _inverse = value; }
		}

		// Ends the tween at once, after the delay given: nothing is tweened here
		public void CompleteTween(float fDelay)
		{
		}

		// Puts the tween back at its start, as a new content is dragged: nothing is tweened here
		public void ResetTweenTime()
		{
		}

		// How far a drag moves the tween, and the tween's time: it rests halfway, between a drag to either side
		public float DragSensitivity { get; set; }

		public float CurrentTweenTime
		{
			get { return 0.5f; }
		}

		// A drag on another object handed on to the panel: no drag happens here
		public void OnBeginDragForwarded(PointerEventData eventData)
		{
		}

		public void OnDragForwarded(PointerEventData eventData)
		{
		}

		public void OnEndDragForwarded(PointerEventData eventData)
		{
		}
	}
}
