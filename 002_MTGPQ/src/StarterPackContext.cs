using Lorrorio.Unity.PresentationManager;
using UnityEngine;

/// <summary>
/// The starter pack's scene context: its root and the controller the starter pack's state enables
/// </summary>
public class StarterPackContext : PresentationStateContext
{
	[SerializeField] [PresentationStateContextField(0)] private GameObject _root;

	[SerializeField] private StarterPackController _controller;

	public GameObject Root { get { return _root; } }

	public StarterPackController Controller { get { return _controller; } }
}
