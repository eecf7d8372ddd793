using Lorrorio.Unity.PresentationManager;
using UnityEngine;

/// <summary>
/// What the story mode's scene hands StoryModeState: its root and its tabs (0 the story, 1 the quick battle).
/// </summary>
public class StoryModeContext : PresentationStateContext
{
	[SerializeField]
	[PresentationStateContextField(ContextFields.Game)]
	private GameObject _root;

	[SerializeField]
	private UGUITabView _tabView;

	public GameObject Root
	{
		get
		{
			return _root;
		}
	}

	public UGUITabView TabView
	{
		get
		{
			return _tabView;
		}
	}

	public override void Awake()
	{
		base.Awake();
		base.enabled = false;
	}
}
