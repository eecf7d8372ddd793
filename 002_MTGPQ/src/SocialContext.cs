/*
 * Exposes the game root and, once on Start, asks the serialized SocialController to refresh its
 * code.
 */
using Lorrorio.Unity.PresentationManager;
using UnityEngine;

public class SocialContext : PresentationStateContext
{
	[SerializeField]
	[PresentationStateContextField(ContextFields.Game)]
	private GameObject _root;

	[SerializeField]
	private SocialController _controller;

	public GameObject Root
	{
		get { return _root; }
	}

	private void Start()
	{
		_controller.RefreshCode();
	}
}
