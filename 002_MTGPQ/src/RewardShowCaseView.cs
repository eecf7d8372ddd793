/*
 * Holds inspector references for a reward showcase and exposes them read-only: the subtitle text,
 * the external link button and the root that content goes under.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class RewardShowCaseView : MonoBehaviour
{
	[SerializeField]
	private TextMeshProUGUI _subtitle;

	[SerializeField]
	private Button _externalLink;

	[SerializeField]
	private Transform _contentRoot;

	public Transform ContentRoot
	{
		get
		{
			return _contentRoot;
		}
	}

	public Button ExternalLink
	{
		get
		{
			return _externalLink;
		}
	}

	public TextMeshProUGUI Subtitle
	{
		get
		{
			return _subtitle;
		}
	}
}
