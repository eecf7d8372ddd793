using Lorrorio.Unity.PresentationManager;
using UnityEngine;

public class LoginMenuContext : PresentationStateContext
{
	[SerializeField]
	[PresentationStateContextField(ContextFields.Game)]
	private GameObject _root;

	public GameObject Root
	{
		get { return _root; }
	}
}
