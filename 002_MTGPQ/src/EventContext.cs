using Lorrorio.Unity.PresentationManager;
using UnityEngine;

/// <summary>
/// What the events' scene hands EventState: its root, and the event to open (the one whose fight just ended), none for the list.
/// </summary>
public class EventContext : PresentationStateContext
{
	[SerializeField]
	[PresentationStateContextField(ContextFields.Game)]
	private GameObject _root;

	public GameObject Root
	{
		get
		{
			return _root;
		}
	}

	public string SelectedEventId { get; set; }

	public override void Awake()
	{
		base.Awake();
		base.enabled = false;
	}
}
