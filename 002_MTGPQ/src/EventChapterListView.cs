/*
 * Exposes the controls of an event chapter list entry: join, join-cost, joined and unaccessible
 * buttons, the cost amount and currency image, and a background raw image. The cost amount uses
 * the legacy Text component rather than TextMeshPro. Nothing in this class chooses which button is
 * shown; it only holds references.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class EventChapterListView : MonoBehaviour
{
	#region Serialized Fields
	[SerializeField]
	private Button _joinButton;

	[SerializeField]
	private Button _joinCostButton;

	[SerializeField]
	private Text _joinCostAmount;

	[SerializeField]
	private Image _joinCostCurrency;

	[SerializeField]
	private Button _joinedButton;

	[SerializeField]
	private Button _unaccessibleButton;

	[SerializeField]
	private RawImage _background;
	#endregion

	#region Properties
	public RawImage Background
	{
		get
		{
			return _background;
		}
	}

	public Button JoinButton
	{
		get
		{
			return _joinButton;
		}
	}

	public Button JoinCostButton
	{
		get
		{
			return _joinCostButton;
		}
	}

	public Text JoinCostAmount
	{
		get
		{
			return _joinCostAmount;
		}
	}

	public Image JoinCostCurrency
	{
		get
		{
			return _joinCostCurrency;
		}
	}

	public Button JoinedButton
	{
		get
		{
			return _joinedButton;
		}
	}

	public Button UnaccessibleButton
	{
		get
		{
			return _unaccessibleButton;
		}
	}
	#endregion
}
