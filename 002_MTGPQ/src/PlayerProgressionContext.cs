/*
 * Waits one frame at a time until another caller sets Parameters, then hands them to the
 * controller to show the player's progress.
 */
using System.Collections;
using MTGPQ.Controller;
using Lorrorio.Unity.PresentationManager;
using UnityEngine;

public class PlayerProgressionContext : PresentationStateContext
{
	[SerializeField]
	private PlayerProgressController _controller;

	public PlayerProgressController controller
	{
		get { return _controller;  }
	}

	public object Parameters;

	private IEnumerator Start()
	{
		while (Parameters == null)
		{
			yield return null;
		}

		// The as cast turns a value of any other type into null.
		_controller.ShowProgress(Parameters as PlayerProgressParameters);
	}
}
