using System.Collections.Generic;
using Lorrorio.Unity.Flow;
using Lorrorio.Unity.PresentationManager;
using MTGPQ.Events;
using MTGPQ.Model;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// The pre-fight: the planeswalker and the deck of a fight are chosen there (PreFightEventDispatcher). Validated, the
/// planeswalker becomes the player's current one; a story encounter is then played with them (GameSceneState), while
/// an event's node (its controller listens to the choices) and the quick battle go back to their screen.
/// </summary>
public class PreFightState : PresentationStateImplementation
{
	private const string SceneName = "scene_UI_PreFight";

	[SerializeField]
	private PresentationStateContextRepo _contextRepo;

	[SerializeField]
	private PreFightEventDispatcher _eventDispatcher;

	private PreFightStateParameters _parameters;
	private Planeswalker _selectedPlaneswalker;
	private Deck _selectedDeck;

	public override IEnumerator<FlowExecutionStatus> Preload()
	{
		var status = new FlowExecutionStatus();
		while (true)
		{
			yield return status.SetReady();

			yield return status.SetWaitAsyncOperation(SceneManager.LoadSceneAsync(SceneName, LoadSceneMode.Additive));

			var loadingView = FindObjectOfType<LoadingSceneController>();
			if (loadingView != null)
			{
				Destroy(loadingView.gameObject);
			}

			yield return status.SetBreak();
		}
	}

	public override IEnumerator<FlowExecutionStatus> Resolve()
	{
		var status = new FlowExecutionStatus();
		while (true)
		{
			yield return status.SetReady();

			if (!Presentation.ActiveTarget.TryGetData("Parameters", out _parameters))
			{
				_parameters = new PreFightStateParameters();
			}
			_selectedPlaneswalker = null;
			_selectedDeck = null;
			_eventDispatcher.OnSelectPlaneswalkerEvent.AddListener(OnSelectPlaneswalker);
			_eventDispatcher.OnSelectDeckEvent.AddListener(OnSelectDeck);

			var context = _contextRepo.WaitContext<PreFightContext>();
			yield return status.SetWait(context);
			context.Current.enabled = true;

			yield return status.SetBreak();
		}
	}

	private void OnSelectPlaneswalker(Planeswalker planeswalker)
	{
		_selectedPlaneswalker = planeswalker;
	}

	private void OnSelectDeck(Deck deck)
	{
		_selectedDeck = deck;
		if (deck != null && _selectedPlaneswalker == null)
		{
			_selectedPlaneswalker = deck.GetPlaneswalker();
		}
	}

	public override IEnumerator<FlowExecutionStatus> CheckTransition()
	{
		var status = new FlowExecutionStatus();
		var eventGates = new EventGates(_eventDispatcher);
		while (true)
		{
			yield return status.SetReady();
			var target = new RelativeTarget();

			int gateId = eventGates.GetFirstGateIdAndReset();
			if (gateId != -1)
			{
				switch ((PreFightEvents)gateId)
				{
					case PreFightEvents.Close:
						target.SetPath(false, Presentation.StatesGuid, "..");
						break;
					case PreFightEvents.Validate:
					{
						UserProfile profile = ApplicationContextProxy.UserProfile;
						if (_selectedPlaneswalker != null)
						{
							profile.CurrentPlaneswalkerId = _selectedPlaneswalker.Id;
						}

						Encounter encounter = _parameters.Encounter;
						if (encounter != null && _parameters.FightingNode == null && _parameters.GameEvent == null)
						{
							encounter.SelectedPlaneswalker = _selectedPlaneswalker ?? profile.CurrentPlaneswalker;
							encounter.SelectedDeck = _selectedDeck ?? profile.CurrentDeck;
							ApplicationContextProxy.Encounter = encounter;
							target.SetPath(false, Presentation.StatesGuid, "..", "..", "..", "GameSceneState");
						}
						else
						{
							if (encounter != null)
							{
								encounter.SelectedPlaneswalker = _selectedPlaneswalker ?? profile.CurrentPlaneswalker;
								encounter.SelectedDeck = _selectedDeck ?? profile.CurrentDeck;
							}
							target.SetPath(false, Presentation.StatesGuid, "..");
						}
						break;
					}
				}
			}

			if (target.IsSet)
			{
				yield return status.SetReturn(target);
			}
			else
			{
				yield return status.SetRestart();
			}
		}
	}

	public override IEnumerator<FlowExecutionStatus> Exit()
	{
		var status = new FlowExecutionStatus();
		while (true)
		{
			yield return status.SetReady();

			_eventDispatcher.OnSelectPlaneswalkerEvent.RemoveListener(OnSelectPlaneswalker);
			_eventDispatcher.OnSelectDeckEvent.RemoveListener(OnSelectDeck);

			var scene = SceneManager.GetSceneByName(SceneName);
			if (scene.IsValid() && scene.isLoaded)
			{
				yield return status.SetWaitAsyncOperation(SceneManager.UnloadSceneAsync(SceneName));
			}

			yield return status.SetBreak();
		}
	}
}
