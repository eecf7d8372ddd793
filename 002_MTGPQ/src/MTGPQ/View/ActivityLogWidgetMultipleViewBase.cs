// Plain stand-in of a view: the base of the activity log's widgets that turn through several entries (no prefab or art here); paused, it stops turning while a screen is over it.
using UnityEngine;

namespace MTGPQ.View
{
	public class ActivityLogWidgetMultipleViewBase : MonoBehaviour
	{
		public bool paused;
	}
}
