/*
 * Extends EventRewardViewBase with one extra reference, the header background image, exposed
 * read-only.
 */
using UnityEngine;
using UnityEngine.UI;

public class EventCompetitionRewardView : EventRewardViewBase
{
	[SerializeField]
	private Image _headerBkgImage;

	#region Properties

	public Image HeaderBkgImage {
		get {
			return _headerBkgImage;
		}
	}


	#endregion

}
