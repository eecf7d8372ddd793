using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using Lorrorio.Unity.Flow;
using Lorrorio.Unity.PresentationManager;
using MTGPQ.Events;

// The deck edit screen: a deck (or a collection, as a preview) shown with the DeckEditStateParameters given ("Parameters");
// on leaving, the parameters' OnExit is called
public class DeckEditState : PresentationStateImplementation
{
    private const string StateName = "DeckEdit";
    private const string SceneName = "scene_UI_DeckEdit";

    private EventGates _eventGates = null;
    [SerializeField] private PresentationStateContextRepo _contextRepo = null;
    [SerializeField] private GenericStateEventDispatcher _eventDispatcher = null;
    private DeckEditContext _context = null;
    private DeckEditStateParameters _parameters = null;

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
            Presentation.ActiveTarget.TryGetData<DeckEditStateParameters>("Parameters", out _parameters);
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

            IEnumerator<DeckEditContext> context = _contextRepo.WaitContext<DeckEditContext>();
            yield return status.SetWait(context);
            _context = context.Current;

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
                GenericStateEvents evt = (GenericStateEvents)gateId;
                switch (evt)
                {
                    case GenericStateEvents.Close:
                    case GenericStateEvents.Back:
                        relativeTarget.SetPath(false, Presentation.StatesGuid, "..");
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

            if (_parameters != null && _parameters.OnExit != null)
            {
                _parameters.OnExit();
            }

            Scene scene = SceneManager.GetSceneByName(SceneName);
            if (scene.IsValid() && scene.isLoaded)
            {
                yield return status.SetWaitAsyncOperation(SceneManager.UnloadSceneAsync(SceneName));
            }

            yield return status.SetBreak();
        }
    }

    // The localization key naming the rule a deck breaks
    public static string GetDeckValityTextKey(MTGPQ.Model.DeckManager.DeckValidity eValidity)
    {
        return "General_DeckInvalid_" + eValidity;
    }
}
