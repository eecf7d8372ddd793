/*
 * Exposes the bracket text label through a read-only property.
 */
using UnityEngine;
using TMPro;

public class EventBracketUpView : MonoBehaviour
{
	[SerializeField]
	private TextMeshProUGUI _bracket;

	#region Properties

	public TextMeshProUGUI Bracket
	{
		get
		{
			return _bracket;
		}
	}

	#endregion
}
