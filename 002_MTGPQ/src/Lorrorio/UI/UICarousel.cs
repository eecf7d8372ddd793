// Plain stand-in of a view: a carousel of its children; going to an element focuses it at once, as nothing is drawn or dragged here.
using System;
using UnityEngine;
using UnityEngine.Events;

namespace Lorrorio.UI
{
	public class UICarousel : MonoBehaviour
	{
		public enum DragState
		{
			Idle
		}

		[Serializable]
		public class ElementFocusedEvent : UnityEvent<RectTransform> { }

		[Serializable]
		public class DragStateChangedEvent : UnityEvent<DragState> { }

		public ElementFocusedEvent OnElementFocused = new ElementFocusedEvent();

		public DragStateChangedEvent OnDragStateChanged = new DragStateChangedEvent();

		public void GoToIndex(int iIndex, float fSpeed = 1f)
		{
			OnElementFocused.Invoke(transform.GetChild(iIndex) as RectTransform);
		}
	}
}
