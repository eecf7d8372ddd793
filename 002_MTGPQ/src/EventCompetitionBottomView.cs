/*
 * Exposes the parts of an event competition bottom bar: rank button, rank and bracket texts,
 * background, a LayoutElement, a CanvasGroup and a serialized size value.
 */
using UnityEngine;
using UnityEngine.UI;

public class EventCompetitionBottomView : MonoBehaviour
{
	/// <summary>
	/// This value is only stored and returned through ExpendedSize; nothing in this class applies
	/// it to the layout.
	/// </summary>
	[SerializeField]
	private float _expendedSize;

	[SerializeField]
	private LayoutElement _layout;

	[SerializeField]
	private CanvasGroup _canvasGroup;

	[SerializeField]
	private Button _rankButton;

	[SerializeField]
	private Text _rankText;

	[SerializeField]
	private Text _bracketText;

	[SerializeField]
	private Image _background;

	#region Properties

	public Text RankText
	{
		get
		{
			return _rankText;
		}
	}

	public Text BracketText
	{
		get
		{
			return _bracketText;
		}
	}
		
	public Button RankButton
	{
		get
		{
			return _rankButton;
		}
	}

	public Image Background
	{
		get
		{
			return _background;
		}
	}

	public CanvasGroup CanvasGroup
	{
		get
		{
			return _canvasGroup;
		}
	}

	public LayoutElement Layout
	{
		get
		{
			return _layout;
		}
	}

	public float ExpendedSize {
		get {
			return _expendedSize;
		}
	}

	#endregion
}
