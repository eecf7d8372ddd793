/*
 * Extends the shared reward view base with a points label and a completed overlay, both set in the
 * Inspector and exposed read-only.
 */
using TMPro;
using UnityEngine;

public class EventProgressionRewardView : EventRewardViewBase
{
	[SerializeField] private TextMeshProUGUI				_points;
	[SerializeField] private GameObject						_completedOverlay;

	public GameObject										CompletedOverlay { get { return _completedOverlay; } }
	public TextMeshProUGUI									Points { get { return _points; } }
}
