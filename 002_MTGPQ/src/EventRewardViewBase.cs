// Plain stand-in of a view: the base of a reward's view (icon, amount, booster icons, card art, title); it holds its widgets.
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class EventRewardViewBase : MonoBehaviour
{
	[SerializeField]
	private RawImage _icon;

	[SerializeField]
	private TextMeshProUGUI _amount;

	[SerializeField]
	private RawImage _boosterIconTop;

	[SerializeField]
	private RawImage _boosterIconMiddle;

	[SerializeField]
	private RawImage _rawImage;

	[SerializeField]
	private TextMeshProUGUI _title;

	[SerializeField]
	private Transform _rewardRoot;

	public RawImage Icon { get { return _icon; } }

	public TextMeshProUGUI Amount { get { return _amount; } }

	public RawImage BoosterIconTop { get { return _boosterIconTop; } }

	public RawImage BoosterIconMiddle { get { return _boosterIconMiddle; } }

	public RawImage RawImage { get { return _rawImage; } }

	public TextMeshProUGUI Title { get { return _title; } }

	public Transform RewardRoot { get { return _rewardRoot; } }
}
