/*
 * Exposes the game root and the serialized PlayerProfileController to other code. Start is empty,
 * so this context does no setup of its own.
 */
using Lorrorio.Unity.PresentationManager;
using UnityEngine;

public class PlayerProfileContext : PresentationStateContext
{
	[SerializeField]
	[PresentationStateContextField(ContextFields.Game)]
	private GameObject _root;

	[SerializeField]
	private PlayerProfileController _controller;
	public PlayerProfileController Controller
	{
		get { return _controller; }
	}

	public GameObject Root
	{
		get { return _root; }
	}

	private void Start()
	{
	}
}
