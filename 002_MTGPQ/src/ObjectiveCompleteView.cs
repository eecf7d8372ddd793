/*
 * Exposes the title, rank and score text fields of an objective-complete display, all set in the
 * Inspector; callers fill the text.
 */
using TMPro;
using UnityEngine;

public class ObjectiveCompleteView : MonoBehaviour
{
	[SerializeField] private TextMeshProUGUI _title;
	[SerializeField] private TextMeshProUGUI _rank;
	[SerializeField] private TextMeshProUGUI _score;

	public TextMeshProUGUI Title
	{
		get { return _title; }
	}

	public TextMeshProUGUI Rank
	{
		get { return _rank; }
	}

	public TextMeshProUGUI Score
	{
		get { return _score; }
	}
}
