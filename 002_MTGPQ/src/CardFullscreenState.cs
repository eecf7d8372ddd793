using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using Lorrorio.Unity.Flow;
using Lorrorio.Unity.PresentationManager;
using MTGPQ.Events;

// The fullscreen cards: the cards of its parameters ("Parameters") shown by its context's controller; Close goes back, FindCard to the card finder of the focused card
public class CardFullscreenState : PresentationStateImplementation
{
    private const string SceneName = "scene_UI_CardFullscreen";

    private EventGates _eventGates = null;
    [SerializeField] private PresentationStateContextRepo _contextRepo = null;
    [SerializeField] private CardFullscreenStateEventDispatcher _eventDispatcher = null;
    private CardFullscreenParameters _parameters = null;

    private void Awake()
    {
        _eventGates = new EventGates(_eventDispatcher);
    }

    public override IEnumerator<FlowExecutionStatus> Preload()
    {
        FlowExecutionStatus status = new FlowExecutionStatus();
        while (true)
        {
            yield return status.SetReady();
            _eventGates.ResetGates();
            yield return status.SetWaitAsyncOperation(SceneManager.LoadSceneAsync(SceneName, LoadSceneMode.Additive));

            yield return status.SetBreak();
        }
    }

    public override IEnumerator<FlowExecutionStatus> Resolve()
    {
        FlowExecutionStatus status = new FlowExecutionStatus();
        while (true)
        {
            yield return status.SetReady();

            Presentation.ActiveTarget.TryGetData<CardFullscreenParameters>("Parameters", out _parameters);
            IEnumerator<CardFullscreenContext> context = _contextRepo.WaitContext<CardFullscreenContext>();
            yield return status.SetWait(context);
            if (context.Current != null)
            {
                context.Current.Parameters = _parameters;
            }

            yield return status.SetBreak();
        }
    }

    public override IEnumerator<FlowExecutionStatus> CheckTransition()
    {
        FlowExecutionStatus status = new FlowExecutionStatus();
        RelativeTarget relativeTarget = new RelativeTarget();

        while (true)
        {
            yield return status.SetReady();

            int gateId = _eventGates.GetFirstGateIdAndReset();
            if (gateId != -1)
            {
                switch ((CardFullscreenStateEvents)gateId)
                {
                    case CardFullscreenStateEvents.Close:
                        relativeTarget.SetPath(false, Presentation.StatesGuid, "..");
                        break;
                    case CardFullscreenStateEvents.FindCard:
                        relativeTarget.SetPath(false, Presentation.StatesGuid, "..", "CardFinderState").AddData("CardID", _parameters.CardIDs[_parameters.FocusedIndex]);
                        break;
                }

                if (relativeTarget.IsSet)
                {
                    yield return status.SetReturn(relativeTarget);

                    relativeTarget = new RelativeTarget();
                }
            }

            yield return status.SetRestart();
        }
    }

    public override IEnumerator<FlowExecutionStatus> Exit()
    {
        FlowExecutionStatus status = new FlowExecutionStatus();
        while (true)
        {
            yield return status.SetReady();

            Scene scene = SceneManager.GetSceneByName(SceneName);
            if (scene.IsValid() && scene.isLoaded)
            {
                yield return status.SetWaitAsyncOperation(SceneManager.UnloadSceneAsync(SceneName));
            }

            yield return status.SetBreak();
        }
    }
}
