/*
 * Pans the portrait battle view between the hands and the middle, and locks or unlocks player
 * input. OnOrientationChange records the aspect, re-anchors the side zones in landscape, then
 * calls UnlockInput. The pan coroutines wait for any playing tween, force the panning zone to a
 * position, then wait for the resulting tween. Start hooks the fullscreen blocker to dismiss
 * fullscreen and return to neutral, then locks input, so FullscreenBlocker, PanningZone and
 * PlayerMiniHandView must be assigned before Start runs.
 */
using System;
using UnityEngine;
using Lorrorio.Tween;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Lorrorio.UI;
using MTGPQ.Events;
using Lorrorio.Unity;
using UnityEngine.EventSystems;
using MTGPQ.Data;
using MTGPQ.Model;
using MTGPQ.View;

namespace MTGPQ.Controller
{
	public class CameraController : MonoBehaviour
	{
		/// <summary>
		/// Set only in OnOrientationChange; every pan, neutral check and unlock branches on it.
		/// </summary>
		private Aspect _aspect;
		/// <summary>
		/// ScaleCanvas keeps the canvas this tall and derives the width from the screen ratio.
		/// </summary>
		private static readonly float _referenceHeight = 1136;
		private EventTrigger _fullscreenBlocker;
		private bool _inputIsLocked = false;

		public UIDragToControlTweenSwitch PanningZone { get; set; }
		public UGUIMiniCardHandView PlayerMiniHandView { get; set; }
		public IFullscreenEventDispatcher fullscreenDispatcher { get; set; }
		public UGUIZoneView LeftZoneView { get; set; }
		public UGUIZoneView RightZoneView { get; set; }
		public Canvas MainCanvas { get; set; }
		

		public Aspect Aspect
		{
			get { return _aspect; }
		}

		public EventTrigger FullscreenBlocker
		{
			get { return _fullscreenBlocker; }
			set { _fullscreenBlocker = value; }
		}

		public bool InputIsLocked
		{
			get { return _inputIsLocked; }
		}

		void Start ()
		{
			foreach (EventTrigger.Entry entry in FullscreenBlocker.triggers)
			{
				entry.callback.AddListener(OnBlockerTrigger);
			}
			
			// Input starts locked until UnlockInput runs, for example from OnOrientationChange.
			LockInput();
		}

		void OnDestroy()
		{
		}

		public IEnumerator GoToPlayerHand(Player player)
		{
			// In landscape this coroutine ends at once without panning, and the player argument is
			// not read.
			if (_aspect == Aspect.Portrait)
			{
				yield return StartCoroutine(GoToLeftHand());
			}
		}

		void OnBlockerTrigger(BaseEventData eventData)
		{
			fullscreenDispatcher.OnDismissFullscreenEvent.Invoke();
			StartCoroutine(GoToNeutral());
		}

		public IEnumerator GoToNeutral()
		{
			// Landscape always counts as neutral, so only portrait with a selected control reaches
			// the pan.
			if (IsAtNeutral()) yield break;
			if (_aspect == Aspect.Portrait)
			{
				TweenGroup tweenToMiddle = PanningZone.CurrentControl == null ? null : PanningZone.CurrentControl.CurrentTween;
				while (tweenToMiddle != null && tweenToMiddle.IsPlaying)
				{
					yield return null;
				}

				PanningZone.ForceToMiddle();

				// This loop checks the tween captured before ForceToMiddle, whereas GoToLeftHand
				// reads the current control again after forcing.
				while (tweenToMiddle != null && tweenToMiddle.IsPlaying)
				{
					yield return null;
				}
			}
		}

		public bool IsAtNeutral()
		{
			if (_aspect == Aspect.Landscape) return true;

			// In portrait, neutral means no control in the panning zone is current.
			return PanningZone.CurrentControl == null;
		}

		public void LockInput()
		{
			_inputIsLocked = true;
			// Passing true also finds already inactive children; the zone's own transform is
			// skipped and the component is disabled separately.
			Transform[] childTransforms = PanningZone.GetComponentsInChildren<Transform>(true);
			foreach (Transform childTransform in childTransforms)
			{
				if (childTransform != PanningZone.transform)
				{
					childTransform.gameObject.SetActive(false);
				}
			}
			PanningZone.enabled = false;
			PlayerMiniHandView.Lock(true);
		}

		public void UnlockInput()
		{
			_inputIsLocked = false;
            // While a tutorial popup lists Hand in BlockInputs, the flag is cleared but the zone
            // and mini hand stay locked.
            if(ApplicationContextProxy.Encounter!=null&&
               ApplicationContextProxy.Encounter.CurrentTutorial!=null&&
               ApplicationContextProxy.Encounter.CurrentTutorial.ShowingPopup()&&
               ApplicationContextProxy.Encounter.CurrentTutorial.Data.BlockInputs!=null&&
               ApplicationContextProxy.Encounter.CurrentTutorial.Data.BlockInputs.Contains(EncounterTutorialBlockInputData.Hand))
            {
                return;
            }
			// In landscape only the flag changes; the panning zone stays hidden and disabled.
			if (_aspect == Aspect.Portrait)
			{
				Transform[] childTransforms = PanningZone.GetComponentsInChildren<Transform>(true);
				foreach (Transform childTransform in childTransforms)
				{
					if (childTransform != PanningZone.transform)
					{
						childTransform.gameObject.SetActive(true);
					}
				}
				PanningZone.enabled = true;
				PlayerMiniHandView.Lock(false);
			}
		}

        private IEnumerator GoToLeftHand()
        {
            if (_aspect == Aspect.Portrait)
            {
                TweenGroup tween = PanningZone.CurrentControl == null ? null : PanningZone.CurrentControl.CurrentTween;
                while (tween != null && tween.IsPlaying)
                {
                    yield return null;
                }
                PanningZone.ForceToInverseTween();

                // Reading the control again picks up the tween that the force call started.
                tween = PanningZone.CurrentControl == null ? null : PanningZone.CurrentControl.CurrentTween;
                while (tween != null && tween.IsPlaying)
                {
                    yield return null;
                }
            }
        }

        private IEnumerator GoToRightHand()
        {
            if (_aspect == Aspect.Portrait)
            {
				TweenGroup tween = PanningZone.CurrentControl == null ? null : PanningZone.CurrentControl.CurrentTween;
                while (tween != null && tween.IsPlaying)
                {
                    yield return null;
                }

                PanningZone.ForceToNormalTween();

                tween = PanningZone.CurrentControl == null ? null : PanningZone.CurrentControl.CurrentTween;
                while (tween != null && tween.IsPlaying)
                {
                    yield return null;
                }
            }
        }

		public void OnOrientationChange(bool landscape)
		{
            _aspect = landscape ? Aspect.Landscape : Aspect.Portrait;
            
            if(landscape)
            {
				// The side zones are re-anchored only in landscape, with opposite flags; portrait
				// leaves their anchoring unchanged.
				LeftZoneView.AnchorToScreen(false);
                RightZoneView.AnchorToScreen(true);
            }

			UnlockInput();
		}

		private void RefreshScreenAnchor()
		{
			// Searches the whole scene for AnchorToScreen components on each call.
			List<AnchorToScreen> toAnchor = FindObjectsOfType<AnchorToScreen>().ToList();
			foreach (AnchorToScreen element in toAnchor)
			{
				element.Refresh();
			}
		}

		public void ScaleCanvas()
		{
			// Example: a 2048x1536 screen gives a ratio of about 1.333, so the canvas becomes
			// about 1514.7x1136.
			float ratio = ((float)Screen.width) / ((float)Screen.height);
			Vector2 size = new Vector2(_referenceHeight * ratio, _referenceHeight);
			((RectTransform)MainCanvas.transform).sizeDelta = size;
		}
	}
}
