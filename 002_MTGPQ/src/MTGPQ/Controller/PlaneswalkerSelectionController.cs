using System.Collections.Generic;
using MTGPQ.Events;
using MTGPQ.Model;
using MTGPQ.View;
using UnityEngine;

namespace MTGPQ.Controller
{
	/// <summary>
	/// The deck screens' planeswalker carousel: it lists the player's planeswalkers (with a filter, those of its collection toggle:
	/// all, or the owned ones), starts on the player's current planeswalker, and tells the screen the planeswalker chosen
	/// </summary>
	public class PlaneswalkerSelectionController : MonoBehaviour
	{
		private bool _isSetup;
		private Planeswalker _selected;

		public UGUIPlaneswalkerSelectionView PlaneswalkerSelectionView { get; set; }
		public DeckBuildingEventDispatcher EventDispatcher { get; set; }
		public UserProfileEventDispatcher UserProfileEventDisptacher { get; set; }
		public PwDeckFilterController FilterController { get; set; }

		private void Start()
		{
			Setup();
		}

		public void Setup()
		{
			if (_isSetup)
			{
				return;
			}
			_isSetup = true;
			PlaneswalkerSelectionView.OnPlaneswalkerSelected.AddListener(OnPlaneswalkerSelected);
			UserProfileEventDisptacher.AddListener(UserProfileEvents.RebuildModels, ShowPlaneswalkers);
			if (FilterController != null)
			{
				FilterController.OnFilterChanged.AddListener(ShowPlaneswalkers);
			}
			ShowPlaneswalkers();
		}

		public void Destroy()
		{
			if (!_isSetup)
			{
				return;
			}
			PlaneswalkerSelectionView.OnPlaneswalkerSelected.RemoveListener(OnPlaneswalkerSelected);
			UserProfileEventDisptacher.RemoveListener(UserProfileEvents.RebuildModels, ShowPlaneswalkers);
			if (FilterController != null)
			{
				FilterController.OnFilterChanged.RemoveListener(ShowPlaneswalkers);
			}
		}

		private void ShowPlaneswalkers()
		{
			UserProfile profile = ApplicationContextProxy.UserProfile;
			bool ownedOnly = FilterController != null && !FilterController.View.CollectionToggle.isOn;
			List<Planeswalker> planeswalkers = profile.Collection.GetPlaneswalkers(!ownedOnly, false, false, ownedOnly);
			PlaneswalkerSelectionView.ShowPlaneswalkerList(planeswalkers);
			if (planeswalkers.Count == 0)
			{
				return;
			}
			Planeswalker current = planeswalkers.Find(p => p.Owned && p.Id == profile.CurrentPlaneswalkerId);
			PlaneswalkerSelectionView.SelectPlaneswalker(current ?? planeswalkers[0]);
			OnPlaneswalkerSelected(current ?? planeswalkers[0]);
		}

		// The carousel's planeswalker becomes the current one; the screen is told once for each planeswalker chosen
		private void OnPlaneswalkerSelected(Planeswalker planeswalker)
		{
			if (planeswalker == null)
			{
				return;
			}
			PlaneswalkerSelectionView.SetCurrentPlaneswalker(planeswalker);
			if (planeswalker != _selected)
			{
				_selected = planeswalker;
				EventDispatcher.OnSelectPlaneswalkerEvent.Invoke(planeswalker);
			}
		}
	}
}
