/*
 * Exposes the serialized container that holds inbox widget entries.
 */
using UnityEngine;

namespace MTGPQ.View
{
	public class InboxView : MonoBehaviour
	{
		[SerializeField]
		private RectTransform _widgetList;

		public RectTransform WidgetList { get { return _widgetList;} }
	}
}
