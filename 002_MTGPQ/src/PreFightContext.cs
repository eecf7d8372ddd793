/*
 * Keeps the pre-fight content hidden until Start runs and forwards focus changes to the
 * PreFightController.
 */
using MTGPQ.Controller;
using Lorrorio.Unity.PresentationManager;
using UnityEngine;

public class PreFightContext : PresentationStateContext
{
	[SerializeField]
	[PresentationStateContextField(ContextFields.Game)]
	private GameObject _root;

	[SerializeField]
	private GameObject _contentRoot;

	[SerializeField]
	PreFightController _preFightController;

	public PreFightController PreFightController
	{
		get
		{
			return _preFightController;
		}
	}

	public override void Awake()
	{
		base.Awake();
		_contentRoot.SetActive(false);
		// Unity does not call Start on a disabled component. Start, and with it showing the
		// content, therefore waits until something enables this component.
		base.enabled = false;
	}

	private void Start()
	{
		_contentRoot.SetActive(true);
	}

	public void OnFocusChanged(bool focused)
	{
		_preFightController.OnFocusChanged(focused);
	}
}
