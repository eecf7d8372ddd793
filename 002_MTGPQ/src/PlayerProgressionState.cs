/*
 * Shows the player progression screen from an additively loaded scene and closes it on the Close
 * event. Preload waits for the scene load. Resolve waits for the PlayerProgressionContext, gives
 * it the target's optional parameters and enables it. CheckTransition returns to the parent state
 * when Close fires, and Exit unloads the scene.
 */
using Lorrorio.Unity.Flow;
using Lorrorio.Unity.PresentationManager;
using MTGPQ.Events;
using MTGPQ.UI;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class PlayerProgressionState : PresentationStateImplementation
{
    const string SceneName = "scene_UI_PlayerProgression";
    
    [SerializeField]
    PresentationStateContextRepo _contextRepo;

    [SerializeField]
    PlayerProgressionStateEventDispatcher _stateEventDispatcher;

    /// <summary>
    /// Set in Resolve to the context obtained from the repo.
    /// </summary>
    PlayerProgressionContext _context;

	public override IEnumerator<FlowExecutionStatus> Preload()
	{
        FlowExecutionStatus status = new FlowExecutionStatus();

        while (true)
        {
            yield return status.SetReady();
            // Preload ends only after the additive load operation has completed.
            yield return status.SetWaitAsyncOperation(SceneManager.LoadSceneAsync(SceneName, LoadSceneMode.Additive));
            yield return status.SetBreak();
        }
    }

    public override IEnumerator<FlowExecutionStatus> Resolve()
    {
        FlowExecutionStatus status = new FlowExecutionStatus();

        while(true)
        {
            yield return status.SetReady();

            var progressionContextEnumerator = _contextRepo.WaitContext<PlayerProgressionContext>();
            yield return status.SetWait(progressionContextEnumerator);

            PlayerProgressionContext context = progressionContextEnumerator.Current;
            _context = context;

            // Parameters is null when the active target has no "parameters" entry; otherwise the
            // data is passed on as an untyped object.
            _context.Parameters = Presentation.ActiveTarget.HasData("parameters") ? Presentation.ActiveTarget.GetData<object>("parameters"): null;

            // The context is enabled only after its Parameters are assigned.
            _context.enabled = true;

            yield return status.SetBreak();
        }
    }

    public override IEnumerator<FlowExecutionStatus> CheckTransition()
    {
        FlowExecutionStatus status = new FlowExecutionStatus();
        RelativeTarget relativeTarget = new RelativeTarget();

        EventGates eventGates = new EventGates(_stateEventDispatcher);

        while (true)
		{
            yield return status.SetReady();
            relativeTarget.Reset();
            
            int gateId = -1;

            // Only the Close event leads anywhere; other gates leave relativeTarget unset, and all
            // gates are reset before the loop restarts.
            switch (gateId = eventGates.FirstGateId())
            {
                case (int)PlayerProgressionStateEvents.Close:
                    {
                        relativeTarget.SetPath(false, Presentation.StatesGuid, new string[] { ".." });
                    }
                    break;
            }

            if (relativeTarget.IsSet)
            {
                yield return status.SetReturn(relativeTarget);
            }

            eventGates.ResetGates();

            yield return status.SetRestart();
		}
    }

    public override IEnumerator<FlowExecutionStatus> Exit()
    {
        FlowExecutionStatus status = new FlowExecutionStatus();

        while (true)
		{
            yield return status.SetReady();

            // No context root is destroyed here; only the scene is unloaded, and only when it is
            // valid and loaded.
            Scene scene = SceneManager.GetSceneByName(SceneName);
            if (scene.IsValid() && scene.isLoaded)
            {
                yield return status.SetWaitAsyncOperation(SceneManager.UnloadSceneAsync(SceneName));
            }

            yield return status.SetBreak();
        }
    }
}
