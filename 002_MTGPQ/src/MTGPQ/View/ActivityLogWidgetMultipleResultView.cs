/*
 * Builds an expandable log entry with one row per result. AddResult creates a win or loss row,
 * sets its message and places it in the list. OnSeeMoreClick tweens the entry between a fixed
 * collapsed height and a height sized to the list's rows. LoadContent and UnloadContent pass
 * through to every added row.
 */
using MTGPQ.Data;
using System.Collections.Generic;
using UnityEngine;

namespace MTGPQ.View
{
	public class ActivityLogWidgetMultipleResultView : ActivityLogWidgetViewBase
	{
		[SerializeField]
		private RectTransform _list = null;

		[SerializeField]
		[ShowName]
		private Lorrorio.Tween.TweenGroup _expendTween = null;

		[SerializeField]
		private Transform _winChildPrefab = null;

		[SerializeField]
		private Transform _lostChildPrefab = null;

		[SerializeField]
		private float _collapsedHeight = 250f;

		[SerializeField]
		private float _buttonHeight = 50f;

		[SerializeField]
		private float _rowHeight = 100f;

		/// <summary>
		/// Tells which height the next click targets; it flips after the tween starts.
		/// </summary>
		private bool _expended = false;

		/// <summary>
		/// Holds the rows made by AddResult, so content loading and unloading reach each one.
		/// </summary>
		private List<ActivityLogWidgetSingleResultView> _children = new List<ActivityLogWidgetSingleResultView>();

		/// <summary>
		/// Add a result.
		/// </summary>
		/// <param name="result">Result.</param>
		public void AddResult(ActivityLogResultData result)
		{
			Transform child;
			if (result.Win)
			{
				child = Instantiate(_winChildPrefab);
			}
			else 
			{
				child = Instantiate(_lostChildPrefab);
			}

			ActivityLogWidgetSingleResultView childView = child.GetComponent<ActivityLogWidgetSingleResultView>();
			childView.SetMessage(result.Message);
            _children.Add(childView);
			// Passing false keeps the prefab's local layout under the list, not its world
			// position.
			child.SetParent(_list, false);
		}

		/// <summary>
		/// Raises the see more button click event.
		/// </summary>
		public void OnSeeMoreClick()
		{
			if (_expended)
			{
				_expendTween.MainTweenData.ToFloat = _collapsedHeight;
			}
			else 
			{
				// Counts all transforms under the list; with 3 rows, 50 + 3 * 100 = 350.
				float full = _buttonHeight + _list.childCount * _rowHeight;
				_expendTween.MainTweenData.ToFloat = full;
			}
			_expendTween.PlayGroup();
			_expended = !_expended;
		}

		public override void LoadContent()
		{
			base.LoadContent();

			foreach ( ActivityLogWidgetSingleResultView view in _children )
            {
                view.LoadContent();
            }
		}

		public override void UnloadContent()
		{
			base.UnloadContent();

			foreach (ActivityLogWidgetSingleResultView view in _children)
			{
                view.UnloadContent();
			}
		}

	}
}
