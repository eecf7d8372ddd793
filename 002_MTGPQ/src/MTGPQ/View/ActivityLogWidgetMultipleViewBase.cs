using UnityEngine;

namespace MTGPQ.View
{
	/// <summary>
	/// An activity log widget turning through several entries; paused while a popup is over it
	/// </summary>
	public abstract class ActivityLogWidgetMultipleViewBase : ActivityLogWidgetViewBase
	{
		public bool paused;

		protected virtual void Update()
		{
		}
	}
}
