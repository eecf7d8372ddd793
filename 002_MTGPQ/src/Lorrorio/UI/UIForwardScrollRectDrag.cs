// Plain stand-in of a view: forwards the drags it receives to a scroll rect and a snap list; no pointer input here, so nothing is dragged.
using UnityEngine;
using UnityEngine.UI;

namespace Lorrorio.UI
{
	public class UIForwardScrollRectDrag : MonoBehaviour
	{
		private ScrollRect _scrollRect;
		private UISnapScrollList _snapList;

		public void SetScrollRect(ScrollRect scrollRect)
		{
			_scrollRect = scrollRect;
		}

		public void SetSnapList(UISnapScrollList snapList)
		{
			_snapList = snapList;
		}
	}
}
