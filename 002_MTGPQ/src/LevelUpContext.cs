/*
 * Shows the planeswalker level-up view while this context exists, fills it from a
 * LevelUpController found in the scene, and hides the view again on destroy.
 */
using Lorrorio.Unity.PresentationManager;
using UnityEngine;

using MTGPQ.Controller;
using MTGPQ.View;

public class LevelUpContext : PresentationStateContext
{
	[SerializeField]
	[PresentationStateContextField(ContextFields.Game)]
	private GameObject _root;

	public GameObject Root
	{
		get { return _root; }
	}

	private LevelUpController _controller;

	[SerializeField]
	private UGUIPlaneswalkerLevelUpView _levelUpView;

	private void Start()
	{
		_levelUpView.gameObject.SetActive(true);
		
		// FindObjectOfType returns null when no such controller is in the scene; the view then
		// stays visible but gets no planeswalker or level.
		_controller = GameObject.FindObjectOfType<LevelUpController>();
		if (_controller != null)
		{
			_levelUpView.SetPlaneswalker(_controller.GetPlaneswalker());
			_levelUpView.SetLevel(_controller.LevelBeforeGainingExp);
		}
	}

	public override void OnDestroy()
	{
		_levelUpView.gameObject.SetActive(false);
		base.OnDestroy();
	}
}
