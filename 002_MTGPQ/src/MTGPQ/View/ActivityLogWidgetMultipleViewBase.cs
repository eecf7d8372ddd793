using UnityEngine;

namespace MTGPQ.View
{
	/// <summary>
	/// An activity log widget turning through several entries; paused while a popup is over it
	/// </summary>
	public abstract class ActivityLogWidgetMultipleViewBase : ActivityLogWidgetViewBase
	{
		public bool paused;

		// The entries' widgets are the children of the list; one is selected at a time, the next after the delay
		[SerializeField] private RectTransform _list;
		[SerializeField] private float _delayBetweenCycle = 2f;

		private int _selectedIndex = -1;
		private float _nextCycleTime;

		protected virtual void Update()
		{
			if (paused || _list == null || _list.childCount == 0 || Time.time < _nextCycleTime)
			{
				return;
			}

			_selectedIndex = (_selectedIndex + 1) % _list.childCount;
			_nextCycleTime = Time.time + _delayBetweenCycle;

			ActivityLogWidgetViewBase selectedChild = _list.GetChild(_selectedIndex).GetComponent<ActivityLogWidgetViewBase>();
			if (selectedChild != null)
			{
				RefreshData(selectedChild);
			}
		}

		// Shows the selected entry
		protected abstract void RefreshData(ActivityLogWidgetViewBase selectedChild);

		// Removes the entries
		public void Clean()
		{
			for (int i = _list.childCount - 1; i >= 0; --i)
			{
				Destroy(_list.GetChild(i).gameObject);
			}
			_selectedIndex = -1;
		}
	}
}
