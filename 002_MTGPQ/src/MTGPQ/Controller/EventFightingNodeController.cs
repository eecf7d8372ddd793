/*
 * Builds the ring of fighting-node buttons for a game event, keeps their refill timers current,
 * and turns a node click into an encounter screen. ShowFightingNodesList creates the views and
 * stores them in _nodeViews. UpdateNodes re-reads those views on every call, and ClearViews
 * destroys them. A click goes through OpenNode, which shows the encounter directly, runs
 * matchmaking first, or lets the encounter screen start the DoDeckAssign coroutine. _isNodeClicked
 * blocks further clicks until ShowEncounter, MatchmakeAndShowEncounter or DoDeckAssign clears it.
 * DoDeckAssign opens the pre-fight screen, then waits for its callbacks, which set shared
 * selection fields and flags.
 */
using System.Collections.Generic;
using System.Collections;
using UnityEngine;
using System;
using Lorrorio;
using Lorrorio.Localization;
using UnityEngine.UI;
using Solmevio.Utils;
using Lorrorio.Core;
using MTGPQ.Model;
using MTGPQ.Service;
using MTGPQ.View;
using MTGPQ.Data;
using MTGPQ.Events;

namespace MTGPQ.Controller
{
	public class EventFightingNodeController : AutoReferenceMonoBehaviour
	{
		//#################### INSPECTOR REFERENCES ####################

		[SerializeField][IgnoreAutoReference]
		private FightingNodesListView _fightingNodesView;
		[SerializeField][IgnoreAutoReference]
		private QuickBattleEventView _quickBattleEventView;

        /// <summary>
        /// Shown when an unlocked node with no fights left is clicked, unless the node has
        /// NeverShowTimer set.
        /// </summary>
        [SerializeField][IgnoreAutoReference]
        protected GameObject _nodeDepletedPopup;

        /// <summary>
        /// Used by UpdateNodes to read the current tab, and by DoShowEncounter to display
        /// encounters.
        /// </summary>
        [SerializeField][IgnoreAutoReference]
        protected EventEncounterController _eventEncounterController;

		/// <summary>
		/// Fires ReloadAndKeepCurrentEvent when a refill arrives while the leaderboard tab is open.
		/// </summary>
		[SerializeField][IgnoreAutoReference]
		private GameEventEventDispatcher _gameEventEventDispatcher;
		/// <summary>
		/// DoDeckAssign subscribes to its planeswalker, deck and Close events only while it is
		/// waiting for a selection.
		/// </summary>
		[SerializeField][IgnoreAutoReference]
		private PreFightEventDispatcher _preFightEventDispatcher;

		[SerializeField][IgnoreAutoReference]
		protected MainMenuEventDispatcher _mainMenuEventDispatcher;

		//#################### PRIVATE AND PROTECTED MEMBERS ####################

		protected readonly List<FightingNodesView> _nodeViews = new List<FightingNodesView>();

		/// <summary>
		/// Set by OpenNode and cleared when an encounter is shown or a matchmaking or
		/// deck-assignment coroutine ends, so OnNodeClick ignores clicks in between.
		/// </summary>
		private bool _isNodeClicked = false;

		/// <summary>
		/// The pre-fight callbacks fill these four fields. DoDeckAssign resets them and polls the
		/// two flags until both are true.
		/// </summary>
		private Planeswalker _selectedPlaneswalker;
		private Deck _selectedDeck;
		private bool _planesWalkerAssigned;
		private bool _deckAssigned;

		// Deck editing.
		protected bool m_bIsEditingDeck = false;
		//#################### PUBLIC METHODS ####################

		public virtual void ClearViews()
		{
			// The game objects are destroyed before the list is cleared; clearing alone would
			// leave the old views in the scene.
			for (int i = 0; i < _nodeViews.Count; i++)
				Destroy (_nodeViews [i].gameObject);
			_nodeViews.Clear ();
		}

		public void UpdateNodes()
		{
			for (int i = 0; i < _nodeViews.Count; i++)
			{
				// Inactive views are skipped entirely, so their timers are not advanced.
				if (!_nodeViews[i].gameObject.activeSelf)
					continue;

				if (_nodeViews[i].Node.AssignedPlaneswalker != null)
				{
					_nodeViews[i].PlaneswalkerLevel.text = string.Format(Localization.GetString("General_Level"), _nodeViews[i].Node.AssignedPlaneswalker.Level);
				}

				FightingNode node = _nodeViews[i].Node;

				// The timer logic runs only for nodes that have a refill timestamp and may show a
				// timer; all other nodes get their timer hidden below.
				if (node.LastRefillTimestamp > 0 && !node.NeverShowTimer)
				{
					DateTime currentTime = NetworkTime.UtcTime();
					// The time stamp is scaled by 1000 because it is subtracted from
					// LastRefillTimestamp, which the code treats as milliseconds.
					long timeStamp = NetworkTime.DateTimeToTimeStamp(currentTime) * 1000;

					// Despite the name, this is the time elapsed since the last refill.
					long remainingTimeInMilliseconds = timeStamp - node.LastRefillTimestamp;

					int refillPoint = 0;
					// The number of whole refill periods that have passed. For example, 250000 ms
					// elapsed with a NodeRefillTime of 100000 gives 2.
					if (node.NodeRefillTime >= 0)
						refillPoint = Mathf.FloorToInt(remainingTimeInMilliseconds / node.NodeRefillTime);

					// The remainder gives the time left in the current period. With the numbers
					// above, ms is 50000, so t is 50 seconds.
					int ms = Mathf.FloorToInt(remainingTimeInMilliseconds % node.NodeRefillTime);
					TimeSpan t = new TimeSpan(0,0,0,0,(node.NodeRefillTime - ms));

					// Refills earned are the periods times RefillCount, capped at FightUsed. For
					// example, 2 periods times a RefillCount of 1, with FightUsed 3, gives 2.
					// Refilled only ever grows here.
					int refilled = Mathf.Clamp((refillPoint * node.RefillCount), 0, node.FightUsed);
					if (refilled > node.Refilled)
					{
						node.Refilled = refilled;

						// Refill client.
						bool refreshEvent = false;
						// A reload is requested only when the node is still depleted, the
						// leaderboard tab is open and no deck is being edited.
						if (_nodeViews[i].Node.FightLeft == 0)
						{
							// If leaderboard is opened, return to main menu and refresh the event anyway.
							int tabIndex = _eventEncounterController.TransitionController.GetTab ();
							if (tabIndex == (int)EventState.LEADERBOARD)
							{
								if (m_bIsEditingDeck == false)
									refreshEvent = true;
							}
						}

						if (refreshEvent)
							_gameEventEventDispatcher.TriggerEvent (GameEventEvent.ReloadAndKeepCurrentEvent);
					}

					// The countdown is visible only while the node has no fights left.
					if (_nodeViews[i].Node.FightLeft == 0)
					{
						if (!_nodeViews[i].Timer.gameObject.activeSelf)
						{
							_nodeViews[i].Timer.gameObject.SetActive(true);
						}

						// One day or more shows a localized day count. An hour or more shows
						// hh:mm, and anything less shows mm:ss, for example 00:50.
						if (t.Days == 1)
							_nodeViews[i].Timer.text = string.Format(Localization.GetString("General_Day"), t.Days);
						else if (t.Days > 1)
							_nodeViews[i].Timer.text = string.Format(Localization.GetString("General_Days"), t.Days);
						else if (t.Hours > 0)
							_nodeViews[i].Timer.text = string.Format("{0:00}:{1:00}", t.Hours, t.Minutes);
						else
							_nodeViews[i].Timer.text = string.Format("{0:00}:{1:00}", t.Minutes, t.Seconds);
					}
					else
					{
						if (_nodeViews[i].Timer.gameObject.activeSelf)
						{
							_nodeViews[i].Timer.gameObject.SetActive(false);
						}
					}
				}
				else
				{
					_nodeViews[i].Timer.gameObject.SetActive(false);
				}
			}
		}

		private void AddListenerToNodeView(FightingNodesView view, FightingNode node, GameEvent gameEvent, bool unlocked = true)
		{
			// Listeners are cleared first, so a reused button does not stack handlers. A locked
			// node is left with no handler.
			view.MainButton.onClick.RemoveAllListeners();

			if (unlocked)
				view.MainButton.onClick.AddListener(() => OnNodeClick(node, gameEvent));
		}

		private void OnNodeClick(FightingNode fightingNode, GameEvent gameEvent)
		{
			if (_isNodeClicked)
				return;

			OpenNode(fightingNode, gameEvent);
		}

		public void OpenNode(FightingNode fightingNode, GameEvent gameEvent)
		{
			// A depleted node does nothing and does not set the click guard.
			if(fightingNode.FightLeft <= 0)
				return;

			_isNodeClicked = true;

			Encounter encounter = gameEvent.GetEncounter(fightingNode.Id);

			if (encounter.Unlocked)
			{
				// A PvE encounter, or a node with no deck, opens at once. Otherwise a match is
				// fetched first, and that coroutine clears the guard when it finishes.
				if(fightingNode.AssignedDeck == null || EventEncounterController.IsEncounterPve(encounter))
				{
					ShowEncounter(fightingNode, null, gameEvent);
				}
				else
				{
					StartCoroutine (MatchmakeAndShowEncounter (fightingNode, gameEvent));
				}
			}
			else
			{
				// Locked encounters are still shown, with no match.
				ShowEncounter(fightingNode, null, gameEvent);
			}
		}

		/// <summary>
		/// On cancel both flags are set, so DoDeckAssign stops waiting with a null deck and
		/// planeswalker.
		/// </summary>
		private void OnPlaneswalkerSelectedCancel()
		{
			_selectedPlaneswalker = null;
			_selectedDeck = null;
			_planesWalkerAssigned = true;
			_deckAssigned = true;
		}

		private void OnPlaneswalkerSelected(Planeswalker selectedPlaneswalker)
		{
			_selectedPlaneswalker = selectedPlaneswalker;
			_planesWalkerAssigned = true;
		}

		/// <summary>
		/// A null deck still counts as an answer. A real deck also replaces the chosen planeswalker
		/// with the deck's own.
		/// </summary>
		private void OnDeckSelected(Deck selectedDeck)
		{
			if (selectedDeck != null) 
			{
				_selectedPlaneswalker = selectedDeck.GetPlaneswalker();
				_selectedDeck = selectedDeck;
			}

			_deckAssigned = true;
		}

		/// <summary>
		/// Opens the pre-fight screen, waits one frame at a time until both a planeswalker and a
		/// deck have been reported (or the screen closes), then unsubscribes. After that it either
		/// hands the deck to delBackMenu or assigns it on the server.
		/// </summary>
		public IEnumerator DoDeckAssign(FightingNode fightingNode, Encounter encounter, GameEvent gameEvent, Action<Deck> delBackMenu = null)
		{
			// While this flag is true, UpdateNodes does not trigger a leaderboard reload.
			m_bIsEditingDeck = true;

			PreFightStateParameters parameters = new PreFightStateParameters
			{
				Encounter = encounter, 
				FightingNode = fightingNode, 
				GameEvent = gameEvent,
			};

			_mainMenuEventDispatcher.Parameter = parameters;
			_mainMenuEventDispatcher.TriggerEvent(MainMenuEvents.PreFight);
			_preFightEventDispatcher.OnSelectPlaneswalkerEvent.AddListener(OnPlaneswalkerSelected);
			_preFightEventDispatcher.OnSelectDeckEvent.AddListener(OnDeckSelected);
			_preFightEventDispatcher.AddListener(PreFightEvents.Close, OnPlaneswalkerSelectedCancel);

			_selectedPlaneswalker = null;
			_selectedDeck = null;
			_planesWalkerAssigned = false;
			_deckAssigned = false;
			while(!_planesWalkerAssigned || !_deckAssigned) yield return null;

			m_bIsEditingDeck = false;

			_preFightEventDispatcher.OnSelectPlaneswalkerEvent.RemoveListener(OnPlaneswalkerSelected);
			_preFightEventDispatcher.OnSelectDeckEvent.RemoveListener(OnDeckSelected);
			_preFightEventDispatcher.RemoveListener(PreFightEvents.Close, OnPlaneswalkerSelectedCancel);

			// When a callback is given, the chosen deck (possibly null) goes to it, and no server
			// assignment is made.
			if (delBackMenu != null)
			{
				delBackMenu(_selectedDeck);
			}
			else if (_selectedDeck != null)
			{
				// The request is queued through the backend repository, which shows a waiting
				// popup, and is then polled every frame until done.
				var factory = ServiceRequestFactory.CreateFactory(() => EventService.AssignDeckToNode(_selectedDeck, gameEvent.Id, gameEvent.GetDeckAssignNodes(encounter.Id)));
				var backendServiceRequestRepo = ApplicationContextProxy.BackendServiceRequestRepo;
				int requestId = backendServiceRequestRepo.QueueBackendServiceRequest("GameEvent_AssignDeck", factory, new BackendServiceRequestSettings(true, false) { AllowCancelOnError = true, ShowWaitingPopup = true });
				while(!backendServiceRequestRepo.IsBackendServiceRequestCompleted(requestId)) yield return null;
				// The node is updated locally only on success. The list is then rebuilt, so the
				// new planeswalker art shows, before the encounter opens. On failure nothing else
				// happens apart from clearing the guard.
				if(backendServiceRequestRepo.IsBackendServiceRequestSuccessful(requestId))
				{
					fightingNode.AssignedPlaneswalker = _selectedPlaneswalker;
					fightingNode.AssignedDeck = _selectedDeck;

					ClearViews ();
					ShowFightingNodesList (gameEvent);

	                if (EventEncounterController.IsEncounterPve(encounter))
	                {
	                    ShowEncounter(fightingNode, null, gameEvent);
	                }
	                else
	                {
						StartCoroutine (MatchmakeAndShowEncounter (fightingNode, gameEvent));
					}
				}
			}
			else
			{
				// With no deck chosen, the list is rebuilt and the encounter is shown with the
				// node's existing assignment.
				ClearViews ();
				ShowFightingNodesList (gameEvent);
				ShowEncounter(fightingNode, null, gameEvent);
			}

			_isNodeClicked = false;
		}

		// In quick battles there is only one color for all events.
		public static void InstantiateMana(Color manaColor, FightingNodesView view)
		{
			// Adds one color chip under the view's ColorRoot. Passing false to SetParent keeps the
			// prefab's local layout values.
			GameObject manaObject = GameObject.Instantiate(view.ColorPrefab);
			manaObject.GetComponent<UGUIDeckColorView>().SetDeckColor(manaColor);
			RectTransform manaTransform = manaObject.GetComponent<RectTransform>();
			manaTransform.SetParent(view.ColorRoot, false);
		}


		public void ShowQuickBattleEvent(GameEvent gameEvent)
		{
			_quickBattleEventView.ShowQuickBattleEvent(gameEvent);

			// The play button is offered only for joined events, and it opens the event's first
			// fighting node.
			if (ApplicationContextProxy.UserProfile.JoinedEvents.Contains(gameEvent))
			{
				_quickBattleEventView.PlayButton.gameObject.SetActive(true);
				_quickBattleEventView.PlayButton.onClick.RemoveAllListeners();
				_quickBattleEventView.PlayButton.onClick.AddListener(() => OnNodeClick(gameEvent.FightingNodes[0], gameEvent));
			}
			else
			{
				_quickBattleEventView.PlayButton.gameObject.SetActive(false);
			}
		}

		public virtual void ShowFightingNodesList(GameEvent gameEvent)
		{
			if (_fightingNodesView == null)
				return;

			// The blocker covers the list when the user has not joined the event or the event is
			// not ongoing.
			_fightingNodesView.Blocker.SetActive(!ApplicationContextProxy.UserProfile.JoinedEvents.Contains(gameEvent) || !gameEvent.IsOnGoing());

			// Remove nodes not present in node list
			bool hasNodeList = gameEvent.ServerEvent.NodeList != null && gameEvent.ServerEvent.NodeList.Count > 0;
			if(hasNodeList)
			{
				List<string> nodeList = gameEvent.ServerEvent.NodeList;
				// The loop runs backwards so that removing an entry does not skip the next one.
				// The removal changes gameEvent.FightingNodes itself. A null or empty NodeList
				// keeps every node.
				for(int i = gameEvent.FightingNodes.Count - 1; i >= 0; --i)
				{
					FightingNode node = gameEvent.FightingNodes[i];
					if(!nodeList.Contains(node.Id))
					{
						gameEvent.FightingNodes.Remove(node);
					}
				}
			}

			int numFightingNodes = gameEvent.FightingNodes.Count;
			if (numFightingNodes > 0)
			{
				// Only nodes without a StaticPlaneswalker rule sit on the ring. Nodes with the
				// rule are placed at the centre.
				int numPlaneswalkerNodes = numFightingNodes;
				for(int i = 0; i < numFightingNodes; ++i)
				{
					FightingNode fightingNode = gameEvent.FightingNodes[i];
					Encounter encounter = gameEvent.GetEncounter(fightingNode.Id);
					EncounterSpecialRuleData specialRulesListPlaneswalker = encounter.GetSpecialRuleByType(EncounterSpecialRulesType.StaticPlaneswalker);
					if(specialRulesListPlaneswalker != null)
					{
						numPlaneswalkerNodes--;
					}
				}

				// With any centre node, the radius is CenterNodeRadiusOffset. Otherwise it is 1 -
				// n^-2: for n = 1 this is 0, so a lone node sits at the centre; n = 2 gives 0.75
				// and n = 4 gives 0.9375. The result is scaled by RadiusFactor.
				float radius = (numPlaneswalkerNodes != numFightingNodes ? _fightingNodesView.CenterNodeRadiusOffset : (1f - Mathf.Pow(numPlaneswalkerNodes, -2f))) * _fightingNodesView.RadiusFactor;
				float angleBetweenNodes = 360f / numPlaneswalkerNodes;
				// Unlock state is refreshed here, because encounter.Unlocked is read for every
				// node below.
				gameEvent.CheckUnlock();

				for (int i = 0; i < numFightingNodes; i++)
				{
					FightingNode fightingNode = gameEvent.FightingNodes[i];
					Encounter encounter = gameEvent.GetEncounter(fightingNode.Id);
					EncounterSpecialRuleData specialRulesListPlaneswalker = encounter.GetSpecialRuleByType(EncounterSpecialRulesType.StaticPlaneswalker);

					// Position the node.
					float angle = _fightingNodesView.AngleOffset - angleBetweenNodes * i;
					// Angles step clockwise from AngleOffset by the loop index. For example, an
					// offset of 90 with four ring nodes gives 90, 0, -90 and -180 degrees.
					Vector3 offset = (specialRulesListPlaneswalker == null) ? new Vector3(Mathf.Cos(Mathf.Deg2Rad * angle) * radius, Mathf.Sin(Mathf.Deg2Rad * angle) * radius, 0f) : Vector3.zero;

					GameObject FightingNodeObject = EventUIFactory.Instance.CreateFightingNodeView();
					FightingNodeObject.transform.SetParent(_fightingNodesView.NodeRoot, false);
					FightingNodeObject.transform.localPosition = offset;
					// Centre nodes, and a node that is alone, are drawn larger.
					if (specialRulesListPlaneswalker != null || numFightingNodes == 1)
					{
						FightingNodeObject.transform.localScale *= _fightingNodesView.CenterNodeScale;
					}

					FightingNodesView FightingNodeView = FightingNodeObject.GetComponent<FightingNodesView>();

					// UI elements not connected to data.
					if(FightingNodeView.CompletedObjectives != null) 
						FightingNodeView.CompletedObjectives.gameObject.SetActive(false);

					FightingNodeView.Node = gameEvent.FightingNodes[i];

					// Get the colors of the cards.
					List<ManaColor> manaColors = fightingNode.Entity.GetComponent<ElligibilityData>().Color.ManaColors;

					// A single color tints the radial with that card color; more colors use the
					// multicolor tint. One chip is added per color. A node with no mana colors
					// gets no art, lock state or click handler, only its position.
					if (manaColors.Count > 0)
					{
						Color manaColor = ManaUtilities.GetCardColor(manaColors[0]);
						if (manaColors.Count > 1)
						{
							manaColor = ManaUtilities.Multicolor;
						}
						FightingNodeView.Radial.color = manaColor;

						List<Color> manaColors2 = ManaUtilities.GetCardColors(manaColors);
						for(int j = 0; j < manaColors2.Count; j++)
						{
							InstantiateMana(manaColors2[j], FightingNodeView);
						}
						if (encounter.Unlocked)
						{
							// An unassigned node shows the rule's fixed planeswalker with its
							// level and fights, a greyed mandatory planeswalker without counts, or
							// just the mana color. An assigned node shows its own planeswalker.
							if (fightingNode.AssignedPlaneswalker == null)
							{
								if(specialRulesListPlaneswalker != null)
								{
									FightingNodeView.Background.color = Color.white;

									EntityId plainwalkerId = specialRulesListPlaneswalker.Planeswalker.StaticId;
									IPlaneswalkerDatabase planeswalkerDatabase = ApplicationContextProxy.StaticDatabaseLocator.Get<IPlaneswalkerDatabase>();
									Entity entityPw = planeswalkerDatabase.GetPlaneswalker(plainwalkerId);
									Planeswalker pw = new Planeswalker(entityPw, specialRulesListPlaneswalker.Planeswalker, false);
									ArtManager.RequestRawImageSprite(pw.ArtMenu, FightingNodeView.Background, ArtManager.GetPlaneswalkerArtPath(pw.Data.Series, pw.ArtMenu));
									FightingNodeView.PlaneswalkerLevel.text = string.Format(Localization.GetString("General_Level"), pw.Level);

									FightingNodeView.SetFightLeftCount(fightingNode.FightLeft);
									// The radial shows fights left as a fraction of the maximum,
									// for example 2 of 5 gives 0.4.
									FightingNodeView.Radial.fillAmount = (float)fightingNode.FightLeft / (float)fightingNode.FightMax;
								}
								else if(fightingNode.Eligibility != null && !string.IsNullOrEmpty(fightingNode.Eligibility.MandatoryPlaneswalker))
								{
									EntityId pwId = fightingNode.Eligibility.MandatoryPlaneswalker;
									Entity pwEntity = ApplicationContextProxy.StaticDatabaseLocator.Get<IPlaneswalkerDatabase>().GetPlaneswalker(pwId);
									string pwArtMenu = pwEntity.GetComponent<PlaneswalkerData>().ArtMenu;
									SeriesType pwSeries = pwEntity.GetComponent<PlaneswalkerData>().Series;

									FightingNodeView.Background.color = Color.gray;
									// Gray is set now and again once the texture loads, because
									// loading replaces the image.
									LoadPlaneswalkerImageAndGreyOut(pwArtMenu, FightingNodeView.Background, pwSeries);

									FightingNodeView.PlaneswalkerLevel.text = string.Empty;
									FightingNodeView.NodeFightLeftCount.text = string.Empty;
									FightingNodeView.Radial.fillAmount = 1;
								}
								else
								{
									FightingNodeView.Background.color = manaColor;

									FightingNodeView.PlaneswalkerLevel.text = string.Empty;
									FightingNodeView.NodeFightLeftCount.text = string.Empty;
									FightingNodeView.Radial.fillAmount = 1;
								}
							}
							else
							{
								FightingNodeView.Background.color = Color.white;

								Planeswalker planeswalker = fightingNode.AssignedPlaneswalker;

								ArtManager.RequestRawImageSprite(planeswalker.ArtMenu, FightingNodeView.Background, ArtManager.GetPlaneswalkerArtPath(planeswalker.Data.Series, planeswalker.ArtMenu));
								FightingNodeView.PlaneswalkerLevel.text = string.Format(Localization.GetString("General_Level"), planeswalker.Level);

								FightingNodeView.SetFightLeftCount(fightingNode.FightLeft);
								FightingNodeView.Radial.fillAmount = (float)fightingNode.FightLeft / (float)fightingNode.FightMax;
							}

							FightingNodeView.LockRoot.gameObject.SetActive(false);
						}
						else
						{
							FightingNodeView.Background.color = manaColor;

							FightingNodeView.PlaneswalkerLevel.text = string.Empty;
							FightingNodeView.NodeFightLeftCount.text = string.Empty;
							FightingNodeView.Radial.fillAmount = 1;

							// Locked nodes show the lock and no counts.
							FightingNodeView.LockRoot.gameObject.SetActive(true);
						}

						// Click handlers are added only for joined, ongoing events. A node with
						// fights left opens normally, but gets no handler if it is locked. An
						// unlocked depleted node opens the depleted popup, or does nothing when
						// NeverShowTimer is set.
						if (ApplicationContextProxy.UserProfile.JoinedEvents.Contains(gameEvent) && gameEvent.IsOnGoing())
						{
							if (fightingNode.FightLeft > 0)
							{
								AddListenerToNodeView(FightingNodeView, gameEvent.FightingNodes[i], gameEvent, encounter.Unlocked);
							}
							else if (encounter.Unlocked)
							{
								FightingNodeView.MainButton.onClick.RemoveAllListeners();
								if(!fightingNode.NeverShowTimer)
									FightingNodeView.MainButton.onClick.AddListener(() => 
										{
											_nodeDepletedPopup.SetActive(true);
										}
									);
                            }
						}
					}

					_nodeViews.Add(FightingNodeView);
				}
			}
		}

		public void LoadPlaneswalkerImageAndGreyOut(string artId, RawImage background, SeriesType series)
		{
			new ArtManager.Texture2DRequest(artId, ArtManager.GetPlaneswalkerArtPath(series, artId), true, (t) =>
			{
				// The check uses Unity's null test, which is also true for a destroyed image, so a
				// load that finishes after the list is cleared is dropped.
				if (background != null) 
				{
					background.texture = t;
					background.color = Color.gray;
				}
			});
		}

		public IEnumerator MatchmakeAndShowEncounter(FightingNode fightingNode, GameEvent gameEvent)
		{
			var factory = ServiceRequestFactory.CreateFactory(() => EventService.GetMatch(gameEvent.Id, fightingNode.Id));
			var backendServiceRequestRepo = ApplicationContextProxy.BackendServiceRequestRepo;
			// The match request is queued with a waiting popup and polled every frame. If it
			// fails, no encounter is shown and only the click guard is cleared.
			int requestId = backendServiceRequestRepo.QueueBackendServiceRequest("GameEvent_GetMatch", factory, new BackendServiceRequestSettings(true, false) { AllowCancelOnError = true, ShowWaitingPopup = true });
			while(!backendServiceRequestRepo.IsBackendServiceRequestCompleted(requestId)) yield return null;
			if(backendServiceRequestRepo.IsBackendServiceRequestSuccessful(requestId))
			{
				ServiceResponseEventMatch match = backendServiceRequestRepo.GetBackendServiceRequestPayload<ServiceResponseEventMatch>(requestId);
				ShowEncounter(fightingNode, match, gameEvent);
			}

			_isNodeClicked = false;
		}

		public IEnumerator MatchmakeUntilSuccess(FightingNode fightingNode, GameEvent gameEvent, Action onSuccess)
		{
			// Without a success callback the method ends before any request is made.
			if(onSuccess == null)
				yield break;

			ServiceResponseEventMatch match = null;
			do {
				var request = EventService.GetMatch(gameEvent.Id, fightingNode.Id);
				// The service enumerator is stepped by hand, one step per frame, until it
				// finishes.
				while(request.MoveNext())
					yield return null;

				if(request.Current.State == ServiceRequestStatusState.Success)
					match = (ServiceResponseEventMatch)((ServiceRequestStatus)request.Current).Payload;

				// Failures are retried every 5 seconds with no limit, until a match payload
				// arrives.
				if(match == null)
					yield return new WaitForSeconds(5f);
			
			}while(match == null);

			// The callback runs before the encounter is shown.
			onSuccess();
			ShowEncounter(fightingNode, match, gameEvent);
		}

		private void ShowEncounter(FightingNode fightingNode, ServiceResponseEventMatch match, GameEvent gameEvent)
		{
			Encounter blueprintEncounter = gameEvent.GetEncounter(fightingNode.Id);
			// A fresh encounter is built from the node's entity, the blueprint's info, the node's
			// assignments and the match, which may be null.
			Encounter encounter = Encounter.Create(fightingNode.Entity, blueprintEncounter.Info, fightingNode.AssignedPlaneswalker, fightingNode.AssignedDeck, gameEvent, match);
			DoShowEncounter(encounter, fightingNode, gameEvent);

			// Damage from the match is copied onto the assigned planeswalker only when the match's
			// player planeswalker has the same static id and the encounter has no
			// StaticPlaneswalker rule.
			if (match != null && match.PlayerPlaneswalker != null && fightingNode.AssignedPlaneswalker != null)
			{
				bool isMe = false;
				if (fightingNode.AssignedPlaneswalker.StaticId == match.PlayerPlaneswalker.StaticId)
				{
					Encounter realEncounter = gameEvent.GetEncounter(fightingNode.Id);
					EncounterSpecialRuleData specialRulesListPlaneswalker = realEncounter.GetSpecialRuleByType(EncounterSpecialRulesType.StaticPlaneswalker);

					// If special case for a static PW moveset against an us, we do not count our HP down.
 					if(specialRulesListPlaneswalker != null)
						isMe = false;
					else
						isMe = true;
				}

				if (isMe)
				{
					fightingNode.AssignedPlaneswalker.Info.DamageTaken = match.PlayerPlaneswalker.DamageTaken;
					fightingNode.AssignedPlaneswalker.Info.DamageTakenTimestamp = match.PlayerPlaneswalker.DamageTakenTimestamp;
				}
			}

			_isNodeClicked = false;
		}

		protected virtual void DoShowEncounter(Encounter encounter, FightingNode fightingNode, GameEvent gameEvent)
		{
			// The callback given to the encounter screen starts deck assignment for the encounter
			// built in ShowEncounter, not for the blueprint.
			_eventEncounterController.ShowEncounter(encounter, fightingNode, gameEvent,
				(FightingNode fn, GameEvent ge) =>
				{ 
					return DoDeckAssign(fn, encounter, ge);
				}
			);
		}
	}
}
