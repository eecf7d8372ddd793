/*
 * Exposes the title text, back button and background image of the selected-tier info panel through
 * read-only properties. The references come from the inspector, and nothing here assigns them.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class AllTierSelectedTierInfoView : MonoBehaviour
{
	[SerializeField]
	private TextMeshProUGUI _title;

	[SerializeField]
	private Button _backButton;

	[SerializeField]
	private Image _background;

	#region Properties

	public TextMeshProUGUI Title
	{
		get
		{
			return _title;
		}
	}

	public Button BackButton
	{
		get
		{
			return _backButton;
		}
	}

	public Image Background
	{
		get
		{
			return _background;
		}
	}

	#endregion
}
