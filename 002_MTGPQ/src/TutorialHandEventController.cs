/*
 * Starts hand tutorial steps when a drag panel finishes moving. Awake records the target's
 * starting local position, and each completed drag compares the target's horizontal distance from
 * it.
 */
using System.Collections;
using Lorrorio.Core;
using MTGPQ.Controller;
using Lorrorio.UI;
using UnityEngine;

public class TutorialHandEventController : MonoBehaviour
{
	[SerializeField] private UIDragToControlTweenSwitch _tweenControlSwitch;
	[SerializeField] private Transform _target;

	private Vector3 _origin;

	public void Awake()
	{
		if (_target != null)
		{
			_origin = _target.localPosition;
		}
	}

	public void OnDragPanelComplete(bool playerHand)
	{
		if (_tweenControlSwitch != null && _target != null)
		{
			var deltaPos = Mathf.Abs(_origin.x - _target.localPosition.x);
			// Only the distance counts, not its direction. Past 300 units with playerHand matching
			// the Inverse flag opens the hand; for example, origin x 0 and current x -350 with
			// both flags true. Within 10 units closes it, and anything else does nothing.
			if ((_tweenControlSwitch.CurrentControl.Inverse && deltaPos > 300 && playerHand) || (!(_tweenControlSwitch.CurrentControl.Inverse) && deltaPos > 300 && !(playerHand)))
			{
				StartCoroutine(OnShowOpenHand(playerHand));
			}
			else if (deltaPos < 10)
			{
				StartCoroutine(OnCloseHand(playerHand));
			}
		}
	}

	private IEnumerator OnShowOpenHand(bool playerHand)
	{
		var task = CoreTask.Wrap(FindObjectOfType<TutorialController>().OnShowingHandTutorialEvent(playerHand));
		if (task.Prime())
		{
			yield return StartCoroutine(task);
		}
	}

	private IEnumerator OnCloseHand(bool playerHand)
	{
		var task = CoreTask.Wrap(FindObjectOfType<TutorialController>().OnClosingHandTutorialEvent(playerHand));
		if (task.Prime())
		{
			yield return StartCoroutine(task);
		}
	}
}
