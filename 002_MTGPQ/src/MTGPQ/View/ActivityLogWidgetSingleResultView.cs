/*
 * Activity log widget that shows a single result message in its label.
 */
using UnityEngine;
using TMPro;
using Lorrorio.Tween;

namespace MTGPQ.View
{
	public class ActivityLogWidgetSingleResultView : ActivityLogWidgetViewBase
	{
		[SerializeField]
		private TextMeshProUGUI _message;

		public void SetMessage(string message)
		{
			_message.text = message;
		}
	}
}
