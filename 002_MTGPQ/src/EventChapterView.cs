/*
 * Exposes an event chapter's parts read-only: its ScrollOrDragSwitch, an encounter root transform,
 * the title text and a separate title root object, all assigned in the inspector.
 */
using UnityEngine;
using TMPro;

public class EventChapterView : MonoBehaviour
{
	[SerializeField]
	private ScrollOrDragSwitch _scrollDragSwitch;
	[SerializeField]
	private Transform _encounterRoot;
	[SerializeField]
	private TextMeshProUGUI _title;
	[SerializeField]
	private GameObject _titleRoot;
	#region Properties

	public GameObject TitleRoot
	{
		get
		{
			return _titleRoot;
		}
	}

	public TextMeshProUGUI Title
	{
		get
		{
			return _title;
		}
	}

	public Transform EncounterRoot {
		get {
			return _encounterRoot;
		}
	}

	public ScrollOrDragSwitch ScrollDragSwitch {
		get {
			return _scrollDragSwitch;
		}
	}
	#endregion
}
