/*
 * Lists the player's title customization items as pooled TitleView entries, lets the player
 * highlight one, and saves it to the backend as the profile title. Start looks up the card and
 * planeswalker databases and reads the saved title, falling back to a configured default id. It
 * then opens the view once the planeswalker products cache has been acquired. A first tap on an
 * unlocked entry highlights it and arms the select button, while a tap on a locked or already
 * highlighted entry opens its card or planeswalker details. SelectTitleCoroutine saves the choice
 * through a queued backend request, restores the old values on failure, then hides the titles and
 * raises Close.
 */
using System.Collections;
using System.Collections.Generic;
using Lorrorio.Core;
using Lorrorio.Localization;
using MTGPQ.Data;
using MTGPQ.Events;
using MTGPQ.Model;
using MTGPQ.Service;
using MTGPQ.Utilities;
using PathologicalGames;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace MTGPQ.View
{
	public class SelectTitleView : MonoBehaviour
	{
		#region Fields

		// Title
		[Header("Title")]
		[SerializeField] private TitleView m_pTitleViewPrefab = default;
		[SerializeField] private SpawnPool m_pTitleSpawnPool = default;

		// UI
		[Header("UI")]
		[SerializeField] private RectTransform m_pContentRoot = default;
		[SerializeField] private Button m_pSelectTitleButton = default;

		[SerializeField] private TextMeshProUGUI m_pFiltersLabel = default;
		[SerializeField] private GameObject m_pNoFilterMatch = default;
		
		[SerializeField] private PlaneswalkerInfoView m_pPlaneswalkerInfoView = default;

		// Dispatchers
		[Header("Dispatchers")]
		[SerializeField] private SelectYourTitleEventDispatcher m_pSelectYourTitleEventDispatcher = default;

		/// <summary>
		/// The highlighted entry; while it is set, the select button is shown and wired to
		/// SelectTitle, and HighlightTitle and HideTitles change both together.
		/// </summary>
		private TitleView m_pSelectedTitleView = null;
		private ICardDatabase m_pCardDB = null;
		private IPlaneswalkerDatabase m_pPlaneswalkerDB = null;

		/// <summary>
		/// Card ids of title items whose card is not a planeswalker, in spawn order;
		/// OpenSelectedTitle passes the whole list to the fullscreen viewer and focuses the tapped
		/// card's position in it.
		/// </summary>
		private List<string> m_lTitleCardIds = new List<string>();
		/// <summary>
		/// Id of the title to highlight; seeded from the saved profile title in Start and
		/// overwritten each time HighlightTitle highlights an entry.
		/// </summary>
		private string m_sSelectedTitleId = string.Empty;

		/// <summary>
		/// Guards CloseView so hiding and the Close event happen only once per OpenView.
		/// </summary>
		private bool m_bIsOpen = false;
		#endregion // Fields


		#region MonoBehaviour Functions

		#region Main Functions

		protected virtual void Start()
		{
			m_pCardDB = ApplicationContextProxy.StaticDatabaseLocator.Get<ICardDatabase>();
			m_pPlaneswalkerDB = ApplicationContextProxy.StaticDatabaseLocator.Get<IPlaneswalkerDatabase>();

			UserProfile pUserProfile = ApplicationContextProxy.ApplicationContext.UserProfile;

			PlayerCustomData pCustomData = pUserProfile.GetCustomData();

			m_sSelectedTitleId = pCustomData.Title;
			if (string.IsNullOrEmpty(m_sSelectedTitleId))
			{
				m_sSelectedTitleId = GameUtility.GetConfigurationValueString("player_profile_customization_default_title_id");
			}
			// OpenView is the callback, so titles are spawned only after the planeswalker products
			// cache is available.
			ApplicationContextProxy.ApplicationContext.DataCache.AcquireCache(DataCache.Cache.PlaneswalkerProducts, OpenView);
		}

		#endregion // Main Functions

		#endregion // MonoBehaviour Functions

		#region Public Functions

		public void OpenView()
		{
			m_bIsOpen = true;
			ShowTitles();
		}
		public void CloseView()
		{
			if (m_bIsOpen)
			{
				m_bIsOpen = false;

				HideTitles();

				m_pSelectYourTitleEventDispatcher.TriggerEvent(SelectYourTitleEvents.Close);
			}
		}
		public void ShowTitles()
		{
			// Returns entries from an earlier call to the pool before spawning a fresh set.
			m_pTitleSpawnPool.DespawnAll();

			CustomizationItems pItems = ApplicationContextProxy.ApplicationContext.UserProfile.CustomizationItems;
			List<CustomizationItem> lItems = pItems.GetItems(ProfileCustomizationItemType.Title);

			int iFilters = 0;

			foreach (CustomizationItem pItem in lItems)
			{
				Transform pNewView = m_pTitleSpawnPool.Spawn(m_pTitleViewPrefab.transform);

				// Passing false keeps the pooled instance's local layout values instead of
				// preserving its world position under the new parent.
				pNewView.SetParent(m_pContentRoot, false);
				pNewView.localScale = Vector3.one;


				TitleView pTitleView = pNewView.GetComponent<TitleView>();
				TitleView.RequestTextForTitleView(pTitleView, pItem);

				bool bIsUnlocked = pItem.IsUnlocked();
				pTitleView.SetLockState(!bIsUnlocked);

				bool bIsVIP = pItem.IsVIP();
				pTitleView.SetVIPState(bIsVIP, !bIsUnlocked);

				// Every tap on this entry goes through HighlightTitle, which decides between
				// highlighting and opening details.
				pTitleView.onOpenTitle.AddListener((pSelectedTitleView) =>
				{
					HighlightTitle(pSelectedTitleView);
				});

				Entity pCard = pItem.GetCard(m_pCardDB);
				if (pCard != null)
				{
					CardData pCardData = pCard.GetComponent<CardData>();
					// Planeswalker-type cards are kept out of the fullscreen list, so tapping such
					// an entry finds no index in OpenSelectedTitle.
					if (pCardData != null && !pCardData.Types.Contains(CardType.Planeswalker))
					{
						m_lTitleCardIds.Add(pCard.Id);
					}
				}

				// Only an unlocked entry matching the saved id is re-highlighted; a locked one
				// would be sent to OpenSelectedTitle by HighlightTitle.
				if (!pTitleView.Locked && !string.IsNullOrEmpty(m_sSelectedTitleId))
				{
					string sTitleId = pItem.GetEntityId();
					if (m_sSelectedTitleId.Equals(sTitleId))
					{
						HighlightTitle(pTitleView);
					}
				}

				// Counts every spawned item, so the label shows the number of title items and the
				// no-match object appears only when there are none.
				iFilters++;
			}


			m_pFiltersLabel.text = string.Format(Localization.GetString("General_Filters"), iFilters);

			if (iFilters > 0)
			{
				m_pNoFilterMatch.SetActive(false);
			}
			else
			{
				m_pNoFilterMatch.SetActive(true);
			}
		}
		public void HideTitles()
		{
			// Iterates from the end so the loop stays valid while Despawn removes items from the
			// spawned list.
			for (int i = m_pTitleSpawnPool._spawned.Count - 1; i >= 0; i--)
			{
				Transform pSpawned = m_pTitleSpawnPool._spawned[i];
				m_pTitleSpawnPool.Despawn(pSpawned);
			}
			m_lTitleCardIds.Clear();

			if (m_pSelectedTitleView != null)
			{
				m_pSelectedTitleView.SetHighlightActive(false);
			}
			m_pSelectedTitleView = null;

			m_pSelectTitleButton.gameObject.SetActive(false);
			// Pairs with the AddListener in HighlightTitle so the button never ends up calling
			// SelectTitle twice.
			m_pSelectTitleButton.onClick.RemoveListener(SelectTitle);
		}

		#endregion // Public Functions

		#region Private Functions

		/// <summary>
		/// First tap on an unlocked entry highlights it; a second tap on that same entry, or any
		/// tap on a locked one, opens its details instead. For example, tapping A highlights A,
		/// tapping B moves the highlight to B, and tapping B again opens B.
		/// </summary>
		private void HighlightTitle(TitleView pSelectedTitleView)
		{
			if (pSelectedTitleView.Locked || pSelectedTitleView.IsHighlighted())
			{
				OpenSelectedTitle(pSelectedTitleView);
			}
			else
			{
				if (m_pSelectedTitleView != null)
				{
					m_pSelectedTitleView.SetHighlightActive(false);
					m_pSelectTitleButton.gameObject.SetActive(false);
					// The old listener is removed before the one added below, so the button keeps
					// exactly one SelectTitle listener.
					m_pSelectTitleButton.onClick.RemoveListener(SelectTitle);
				}

				m_pSelectedTitleView = pSelectedTitleView;
				m_sSelectedTitleId = pSelectedTitleView.CustomizationItem.GetEntityId();

				if (m_pSelectedTitleView != null)
				{
					m_pSelectedTitleView.SetHighlightActive(true);
					m_pSelectTitleButton.gameObject.SetActive(true);
					m_pSelectTitleButton.onClick.AddListener(SelectTitle);
				}
			}
		}

		private void SelectTitle()
		{
			// Runs as a coroutine because it waits frame by frame for the backend request to
			// finish.
			StartCoroutine(SelectTitleCoroutine());
		}

		private IEnumerator SelectTitleCoroutine()
		{
			string sNewTitle = string.Empty;

			UserProfile pUserProfile = ApplicationContextProxy.ApplicationContext.UserProfile;
			PlayerCustomData pCustomData = pUserProfile.GetCustomData();
			if (pCustomData != null)
			{
				// With no title saved yet, the configured default title's id is filled in so the
				// previous-title bookkeeping below has a current value.
				if (pCustomData.Title == null)
				{
					ProfileCustomizationItemData pCustomizationController = PlayerProfileController.GetCustomizationItem(null, GameUtility.GetConfigurationValueString("player_profile_customization_default_title_id"));
					pCustomData.Title = pCustomizationController.Id;
				}

				// Saved so the local custom data can be restored if the backend request fails.
				string sOldTitle = pCustomData.Title;
				string sOldPreviousTitle = pCustomData.PreviousTitle;
				sNewTitle = GameUtility.GetNewPreviousItemState(m_pSelectedTitleView.CustomizationItem, pCustomData.PreviousTitle, pCustomData.Title, sNewTitle);
				pCustomData.PreviousTitle = sNewTitle;

				string sProfileCustomizationItemId = m_pSelectedTitleView.CustomizationItem.GetEntityId();
				pCustomData.Title = sProfileCustomizationItemId;

				BackendServiceRequestRepo pRepo = ApplicationContextProxy.BackendServiceRequestRepo;

				// The factory defers the UpdatePlayerCustomData call until the repo runs the
				// request; the settings show a waiting popup and allow cancelling on error.
				IServiceRequestFactory pFactory = ServiceRequestFactory.CreateFactory(() => { return ProfileService.UpdatePlayerCustomData(pCustomData); });
				int iRequestId = pRepo.QueueBackendServiceRequest("General_Loading", pFactory, new BackendServiceRequestSettings(true) { AllowCancelOnError = true, ShowWaitingPopup = true });

				while (!pRepo.IsBackendServiceRequestCompleted(iRequestId))
				{
					yield return null;
				}

				// On failure the local custom data is restored and the coroutine stops, leaving
				// the titles shown.
				if (!pRepo.IsBackendServiceRequestSuccessful(iRequestId))
				{
					pCustomData.Title = sOldTitle;
					pCustomData.PreviousTitle = sOldPreviousTitle;
					yield break;
				}
			}

			// Also reached when custom data is null; then nothing is saved, but tracking, hiding
			// and Close still run.
			CustomizationItem pCustomizationItem = m_pSelectedTitleView.CustomizationItem;
			ProfileCustomizationItemData pProfileItem = pCustomizationItem.GetData();
			string sTitle = pProfileItem.DisplayTitleKeyName;
			string sAvatarId = pCustomizationItem.GetEntityId();

			// Only non-planeswalker titles are tracked, under the "CardTitle" type.
			if (pCustomizationItem.GetData().CardType != CardType.Planeswalker)
			{
				string sTitleType = "CardTitle";
				SingletonBehaviour<MixpanelManager>.Instance.TrackTitleSelected(sTitleType, sTitle, sAvatarId);
			}
			else
			{
				Debug.LogWarning("TODO: Handle This");
			}
			
			HideTitles();

			m_pSelectYourTitleEventDispatcher.TriggerEvent(SelectYourTitleEvents.Close);
		}

		/// <summary>
		/// A title backed by a card opens the fullscreen card viewer; a title backed by a
		/// planeswalker opens the planeswalker info view instead.
		/// </summary>
		private void OpenSelectedTitle(TitleView pSelectedTitleView)
		{
			Entity pCard = pSelectedTitleView.CustomizationItem.GetCard(m_pCardDB);
			if (pCard != null)
			{
				// Yields -1 when the card is a planeswalker type, and then nothing is opened.
				int iCardIndex = m_lTitleCardIds.IndexOf(pCard.Id);
				if (iCardIndex >= 0)
				{
					ApplicationEventDispatcher pEventDispatcher = ApplicationContextProxy.ApplicationEventDispatcher;
					// ParameterObject is filled before the event is triggered, because the
					// ShowCardFullscreen handling reads it from the dispatcher.
					pEventDispatcher.ParameterObject = new CardFullscreenParameters
					{
						CardIDs = m_lTitleCardIds,
						FocusedIndex = iCardIndex,
						TransitionOriginPoint = pSelectedTitleView.transform.position
					};
					pEventDispatcher.TriggerEvent(ApplicationEvents.ShowCardFullscreen);
				}
			}
			else
			{
				pCard = pSelectedTitleView.CustomizationItem.GetPlaneswalker(m_pPlaneswalkerDB);
				if(pCard != null)
				{
					Collection pPlayerCollection = ApplicationContextProxy.ApplicationContext.UserProfile.Collection;
					Planeswalker pPlaneswalker = pPlayerCollection.GetPlaneswalkerByStaticId(pCard.Id, true, true);
					// For a planeswalker the player does not own, a locked display copy is built
					// and given the experience that CalculateExperienceRequiredToLevel returns for
					// level 60.
					if(!pPlaneswalker.Owned)
					{
						// Invalid/locked planeswalker
						pPlaneswalker = new Planeswalker(pCard, new PlaneswalkerInfo(), true);
						pPlaneswalker.Locked = true;
						pPlaneswalker.GainExperience(pPlaneswalker.CalculateExperienceRequiredToLevel(60));
					}
					m_pPlaneswalkerInfoView.gameObject.SetActive(true);
					m_pPlaneswalkerInfoView.Setup(pPlaneswalker);
				}
			}
		}

		#endregion // Private Functions
	}
}
