using Lorrorio.Unity.PresentationManager;
using UnityEngine;

public class ActivityLogContext : PresentationStateContext
{
	[SerializeField]
	[PresentationStateContextField(ContextFields.Game)]
	private GameObject _root;

	[SerializeField]
	private ActivityLogController _controller;

	public GameObject Root
	{
		get { return _root; }
	}

	public ActivityLogController Controller
	{
		get { return _controller; }
	}
}
