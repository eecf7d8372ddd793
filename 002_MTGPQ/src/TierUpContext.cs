/*
 * At Start, builds a separate TierUpController GameObject and gives it the serialized view and
 * dispatcher. OnDestroy destroys that object before running the base cleanup.
 */
using UnityEngine;

using Lorrorio.Unity.PresentationManager;

using MTGPQ.View;
using MTGPQ.Events;

/// <summary>
/// Rank up context.
/// Controls the tier up popup
/// </summary>
public class TierUpContext : PresentationStateContext
{
	[SerializeField] [PresentationStateContextField(0)] private GameObject _root;

	[SerializeField] private UGUITierUpView _tierUpView;
	[SerializeField] private TierUpEventDispatcher _dispatcher;

	private GameObject _controller;

	public GameObject Root { get { return _root; } }

	private void Start()
	{
		// Created as a standalone object rather than a child of this context, so OnDestroy must
		// destroy it explicitly.
		_controller = new GameObject("TierUpController");
		TierUpController controller = _controller.AddComponent<TierUpController>();
		controller.TierUpView = _tierUpView;
		controller.Dispatcher = _dispatcher;
	}

	/// <summary>
	/// Raises the destroy event.
	/// </summary>
	public override void OnDestroy()
	{
		Destroy(_controller);
		base.OnDestroy();
	}
}
