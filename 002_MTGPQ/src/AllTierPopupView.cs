/*
 * Holds the references a tier popup needs: title and timer texts, a tier element prefab and a root
 * transform, all exposed read-only. This class creates no elements itself and only hands these
 * references out.
 */
using UnityEngine;
using TMPro;

public class AllTierPopupView : MonoBehaviour
{
	[SerializeField]
	private GameObject _tierElementPrefab;

	[SerializeField]
	private TextMeshProUGUI _title;

	[SerializeField]
	private TextMeshProUGUI _timer;

	[SerializeField]
	private Transform _root;

	#region Properties

	public TextMeshProUGUI Title
	{
		get
		{
			return _title;
		}
	}

	public TextMeshProUGUI Timer
	{
		get
		{
			return _timer;
		}
	}

	public GameObject TierElementPrefab
	{
		get
		{
			return _tierElementPrefab;
		}
	}

	public Transform Root 
	{
		get
		{
			return _root;
		}
	}
	#endregion
}
