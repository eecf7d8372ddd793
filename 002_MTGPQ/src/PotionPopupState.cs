/*
 * Shows a potion popup from an additively loaded scene and keeps the main menu non-interactive
 * while the popup is open. Preload loads the scene and turns off the menu. Resolve waits for the
 * PotionPopupContext. CheckTransition returns to the parent state on the generic Back event. Exit
 * destroys the context root, unloads the scene and turns the menu back on. The menu view is found
 * by a search of the whole scene each time, and the menu step is skipped when no UGUIMainMenuView
 * exists.
 */
using Lorrorio.Unity.Flow;
using Lorrorio.Unity.PresentationManager;
using MTGPQ.Events;
using MTGPQ.UI;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class PotionPopupState : PresentationStateImplementation
{
    const string SceneName = "scene_UI_PotionPopup";	

    [SerializeField]
    PresentationStateContextRepo _contextRepo;

    [SerializeField]
    GenericStateEventDispatcher _genericEventDispatcher;

	public override IEnumerator<FlowExecutionStatus> Preload()
	{
        FlowExecutionStatus status = new FlowExecutionStatus();

        while (true)
        {
            yield return status.SetReady();

            yield return status.SetWaitAsyncOperation(SceneManager.LoadSceneAsync(SceneName, LoadSceneMode.Additive));
            
            // The menu is disabled only after the popup scene has finished loading.
            var mainMenu = FindObjectOfType<UGUIMainMenuView>();
            if (mainMenu != null)
            {
                mainMenu.SetInteractable(false);
            }
            yield return status.SetBreak();
        }
    }

    public override IEnumerator<FlowExecutionStatus> Resolve()
    {
        FlowExecutionStatus status = new FlowExecutionStatus();

        while(true)
        {
            yield return status.SetReady();

            // Resolve only waits for the context to be registered; it neither enables the context
            // nor configures it.
            var context = _contextRepo.WaitContext<PotionPopupContext>();
            yield return status.SetWait(context); 

            yield return status.SetBreak();
        }
    }

    public override IEnumerator<FlowExecutionStatus> CheckTransition()
    {
        FlowExecutionStatus status = new FlowExecutionStatus();
        RelativeTarget relativeTarget = new RelativeTarget();

        EventGates eventGates = new EventGates(_genericEventDispatcher);

        while (true)
		{
            yield return status.SetReady();
            relativeTarget.Reset();
            
            int gateId = -1;

            switch (gateId = eventGates.FirstGateId())
            {
                case (int)GenericStateEvents.Back:
                    {
                        relativeTarget.SetPath(false, Presentation.StatesGuid, new string[] { ".." });
                    }
                    break;
            }

            // The gates are cleared before the return is yielded, so the Back event is consumed in
            // the same pass that acts on it.
            eventGates.ResetGates();

            if (relativeTarget.IsSet)
            {
                yield return status.SetReturn(relativeTarget);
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

            // Destroy controller
            PotionPopupContext context = _contextRepo.GetContext<PotionPopupContext>();
            // The popup's root object is destroyed before the scene unload starts.
            DestroyImmediate(context.Root);            

            Scene scene = SceneManager.GetSceneByName(SceneName);
            if (scene.IsValid() && scene.isLoaded)
            {
                yield return status.SetWaitAsyncOperation(SceneManager.UnloadSceneAsync(SceneName));
            }
       
            // The menu is enabled again only after the unload has completed, which undoes the
            // disable done in Preload.
            var mainMenu = FindObjectOfType<UGUIMainMenuView>();
            if(mainMenu != null)
            {
                mainMenu.SetInteractable(true);
            }

            yield return status.SetBreak();
        }
    }
}
