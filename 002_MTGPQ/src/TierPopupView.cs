/*
 * Holds inspector references for a tier popup's name text, icon and header image, exposes them
 * read-only, and carries a GameEvent that other code sets.
 */
using MTGPQ.Model;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class TierPopupView : MonoBehaviour
{
	[SerializeField]
	private TextMeshProUGUI _tierName;

	[SerializeField]
	private RawImage _tierIcon;

	[SerializeField]
	private Image _tierHeader;

	public GameEvent SelectedEvent { get; set; }

	public TextMeshProUGUI TierName
	{
		get
		{
			return _tierName;
		}
	}

	public RawImage TierIcon
	{
		get
		{
			return _tierIcon;
		}
	}

	public Image TierHeader
	{
		get
		{
			return _tierHeader;
		}
	}
}
