/*
 * Drives a planeswalker's ability buttons and the effects around them: it shows, enables and
 * disables buttons with tweens, and plays ready and activation effects under _vfxRoot. The effects
 * are tuned by the ability index and by which side the view is on. It also animates mana trails
 * that fly from a match's gems, a card or a player to the trail root. Trails are spawned one after
 * another with a fixed delay, follow a random Bezier path, and go back to the VFX pool two seconds
 * after arriving. The VFX factory is found in Start, so the ready and activation effects rely on
 * Start having run.
 */
using Lorrorio.Core;
using Lorrorio.Tween;
using MTGPQ.Controller;
using MTGPQ.Model;
using PathologicalGames;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace MTGPQ.View
{
	/// <summary>
	/// Serializable so that listeners taking an int and a Planeswalker can be assigned in the
	/// inspector.
	/// </summary>
	[Serializable]
	public class OnCastClickEvent : UnityEvent<int, Planeswalker>
	{
	}

	public class PlaneswalkerAbilityView : CoreMonoBehaviour
	{
		[SerializeField]
		private Button[] _buttons;
		[SerializeField]
		private float _delayBetweenTrails = 0.15f;
		[SerializeField]
		private Transform _trailRoot;
		public bool isLeftView = true;
		private VFXFactory _vfxFactory;
		public Transform _vfxRoot;

		public Button[] Buttons => _buttons;

		/// <summary>
		/// Falls back to this view's own position when no trail root is assigned.
		/// </summary>
		public Vector3 TrailRootPosition => _trailRoot != null ? _trailRoot.position : transform.position;

		private void Start()
		{
			_vfxFactory = FindObjectOfType<VFXFactory>();
		}

		/// <summary>
		/// A true isLock makes the button's object active. SetActive is called only when the state
		/// actually changes.
		/// </summary>
		public void SetAbilityLock(int index, bool isLock)
		{
			if (_buttons[index].gameObject.activeSelf != isLock)
			{
				_buttons[index].gameObject.SetActive(isLock);
			}
		}

		/// <summary>
		/// Ignores an index outside the array or a null button, and acts only on a change of state.
		/// Becoming ready plays the tween group and starts the ready sound and effect. Becoming
		/// unready plays the group with ReverseAll applied, then applies ReverseAll again.
		/// </summary>
		public void SetAbilityReady(int index, bool ready)
		{
			if (_buttons != null && _buttons.Length > index && null != _buttons[index])
			{
				if (ready && !_buttons[index].interactable)
				{
					_buttons[index].interactable = true;
					TweenGroup tGroup = _buttons[index].GetComponentInParent<TweenGroup>();
					if (tGroup != null)
					{
						tGroup.PlayGroup();
					}
					StartCoroutine(DoAnimateAbilityReady(index));
				}
				else if (!ready && _buttons[index].interactable)
				{
					_buttons[index].interactable = false;
					TweenGroup tGroup = _buttons[index].GetComponentInParent<TweenGroup>();
					if (tGroup != null)
					{
						tGroup.ReverseAll();
						tGroup.PlayGroup();
						tGroup.ReverseAll();
					}

				}
			}
		}

		/// <summary>
		/// Spawns one trail per unit of gain, taking the i-th gem of the match and the match's gem
		/// type, so gain must not exceed match.Gems.Count. The coroutine ends after the last delay,
		/// not when the trails arrive.
		/// </summary>
		public IEnumerator DoDistributeMana(int gain, Match match, int direction)
		{
			BoardView board = FindObjectOfType<BoardView>();
			List<CoreTask> tasks = new List<CoreTask>();
			for (int i = 0; i < gain; i++)
			{
				Vector3 gemPosition = board.GridPointToWorldPosition(match.Gems[i]);
				Vector3 viewPortPoint = board.BoardCamera.WorldToViewportPoint(gemPosition);
				gemPosition = board.BoardCamera.ViewportToWorldPoint(viewPortPoint);
				// Every trail is placed at a fixed depth of 800 before it moves.
				gemPosition.z = 800;
				Transform trail = SingletonBehaviour<BoardViewFactory>.Instance.CreateManaTrail(match.Type, gemPosition);
				trail.transform.position = gemPosition;
				MoveWithRandomBezierCurve move = trail.GetComponent<MoveWithRandomBezierCurve>();
				Vector3 destination = TrailRootPosition;
				CoreTask task = CoreTask.Wrap(move.MoveToTarget(destination, direction));
				StartCoroutine(task);
				// When a trail arrives, the listener despawns that object after 2 seconds.
				move.OnReachDestination.AddListener(delegate(GameObject obj)
				{
					StartCoroutine(DespawnAfterSeconds(obj.transform, 2.0f));
				});
				// Trails are spaced _delayBetweenTrails apart. For example, a gain of 3 with 0.15
				// takes 0.45 seconds before the coroutine finishes.
				yield return new WaitForSeconds(_delayBetweenTrails);
				tasks.Add(task);
			}
		}
		
		/// <summary>
		/// Starts every trail from the card's position and delegates to the position-based
		/// overload.
		/// </summary>
		public IEnumerator DoDistributeMana(int iManaGain, Card pCard, int iDirection)
		{
			Vector3 vPosition = VFXFactory.GetCardPosition(pCard);
			yield return StartCoroutine(DoDistributeMana(iManaGain, vPosition, iDirection));
		}
		
		/// <summary>
		/// Starts every trail from the player's transform position.
		/// </summary>
		public IEnumerator DoDistributeMana(int iManaGain, PlayerController pPlayer, int iDirection)
		{
			Vector3 vPosition = pPlayer.transform.position;
			yield return StartCoroutine(DoDistributeMana(iManaGain, vPosition, iDirection));
		}
		
		/// <summary>
		/// Every trail starts at the same point and uses the Planeswalker gem type; the timing and
		/// despawn work as in the match overload.
		/// </summary>
		private IEnumerator DoDistributeMana(int iManaGain, Vector3 position, int iDirection)
		{
			BoardView board = FindObjectOfType<BoardView>();
			List<CoreTask> tasks = new List<CoreTask>();
			for (int i = 0; i < iManaGain; i++)
			{
				Vector3 vViewPortPoint = board.BoardCamera.WorldToViewportPoint(position);
				Vector3 worldSpacePosition = board.BoardCamera.ViewportToWorldPoint(vViewPortPoint);
				worldSpacePosition.z = 800;
				Transform trail = SingletonBehaviour<BoardViewFactory>.Instance.CreateManaTrail(GemType.Planeswalker, worldSpacePosition);
				trail.transform.position = worldSpacePosition;
				MoveWithRandomBezierCurve move = trail.GetComponent<MoveWithRandomBezierCurve>();
				Vector3 destination = TrailRootPosition;
				CoreTask task = CoreTask.Wrap(move.MoveToTarget(destination, iDirection));
				StartCoroutine(task);
				move.OnReachDestination.AddListener(delegate(GameObject obj)
				{
					StartCoroutine(DespawnAfterSeconds(obj.transform, 2.0f));
				});
				yield return new WaitForSeconds(_delayBetweenTrails);
				tasks.Add(task);
			}
		}

		/// <summary>
		/// Plays the ready sound, then parents the fill effect under _vfxRoot at unit scale. Its
		/// Animator "Step" is set to the index and it is flipped for the view's side. It finishes
		/// in the same frame.
		/// </summary>
		public IEnumerator DoAnimateAbilityReady(int index)
		{
			SingletonBehaviour<GameSFXFactory>.Instance.PlayPlaneswalkerAbilityReady(index);

			Transform vfxInstance = _vfxFactory.CreatePlaneswalkerAbilityFill();
			if (null != vfxInstance)
			{
				vfxInstance.parent = _vfxRoot;
				vfxInstance.localScale = Vector3.one;
				vfxInstance.localPosition = Vector3.zero;
				Animator animator = vfxInstance.GetComponent<Animator>();
				if (null != animator)
				{
					animator.SetInteger("Step", index);
				}

				ReverseVFX reverseVFX = vfxInstance.GetComponent<ReverseVFX>();
				if (null != reverseVFX)
				{
					reverseVFX.RefreshSide(isLeftView);
				}
			}
			yield break;
		}

		/// <summary>
		/// Same setup as the ready effect, but with the activation effect and no sound.
		/// </summary>
		public IEnumerator DoAnimateAbilityActivation(int index)
		{
			var vfxInstance = _vfxFactory.CreatePlaneswalkerAbilityActivation();
			if (null != vfxInstance)
			{
				vfxInstance.parent = _vfxRoot;
				vfxInstance.localScale = Vector3.one;
				vfxInstance.localPosition = Vector3.zero;
				Animator animator = vfxInstance.GetComponent<Animator>();
				if (null != animator)
				{
					animator.SetInteger("Step", index);
				}

				ReverseVFX reverseVFX = vfxInstance.GetComponent<ReverseVFX>();
				if (null != reverseVFX)
				{
					reverseVFX.RefreshSide(isLeftView);
				}
			}
			yield break;
		}

		IEnumerator DespawnAfterSeconds(Transform target, float duration)
		{
			yield return new WaitForSeconds(duration);

			// Returns the trail to the shared VFX pool instead of destroying it.
			PoolManager.Pools[Constants.kVFXPoolName].Despawn(target);
		}
	}
}
