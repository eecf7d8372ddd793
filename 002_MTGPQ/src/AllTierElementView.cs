/*
 * Holds the inspector-assigned parts of one tier entry (icon, title, button, background and
 * highlight object) and exposes them through read-only properties, so other code can fill them and
 * react to clicks.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class AllTierElementView : MonoBehaviour
{
	[SerializeField]
	private RawImage _icon;

	[SerializeField]
	private TextMeshProUGUI _title;

	[SerializeField]
	private Button _button;

	[SerializeField]
	private Image _bgImage;

	[SerializeField]
	private GameObject _highlight;

	#region Properties

	public GameObject Highlight
	{
		get
		{
			return _highlight;
		}
	}

	public Button Button
	{
		get
		{
			return _button;
		}
	}

	public TextMeshProUGUI Title
	{
		get
		{
			return _title;
		}
	}

	public RawImage Icon
	{
		get
		{
			return _icon;
		}
	}

	public Image BgImage
	{
		get
		{
			return _bgImage;
		}
	}

	#endregion
}
