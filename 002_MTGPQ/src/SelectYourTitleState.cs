/*
 * Shows the title selection screen as a presentation state, following the same flow as the avatar
 * screen with its own scene and input lock key. Preload holds the "Select Title" input lock for
 * the length of the additive scene load. CheckTransition maps a Close event to a return to the
 * parent state. Exit releases unused assets and unloads the scene if it is loaded, then waits for
 * the player profile context and calls PopulateFields on its controller.
 */
using System.Collections.Generic;
using Lorrorio.Unity.Flow;
using Lorrorio.Unity.PresentationManager;
using MTGPQ.Events;
using Solmevio.UGUI;
using UnityEngine;
using UnityEngine.SceneManagement;

public class SelectYourTitleState : PresentationStateImplementation
{
  [SerializeField]
  private PresentationStateContextRepo m_pContextRepo;

  [SerializeField]
  private SelectYourTitleEventDispatcher m_pEventDispatcher;

  /// <summary>
  /// Assigned only when CheckTransition starts, so nothing may use it before then.
  /// </summary>
  private EventGates m_pEventGates;

  private const string SceneName = "scene_UI_SelectYourTitle";

  public override IEnumerator<FlowExecutionStatus> Preload()
  {
    FlowExecutionStatus pFlowExecutionStatus = new FlowExecutionStatus();

    while (true)
    {
      // Skipped when the key is already locked, so a repeated Preload does not lock it again
      // before the single unlock below.
      if (!UGUIUtility.IsInputLocked("Select Title"))
      {
        UGUIUtility.InputLock("Select Title");
      }

      yield return pFlowExecutionStatus.SetReady();

      yield return pFlowExecutionStatus.SetWaitAsyncOperation(SceneManager.LoadSceneAsync(SceneName, LoadSceneMode.Additive));

      UGUIUtility.InputUnlock("Select Title");

      yield return pFlowExecutionStatus.SetBreak();
    }
  }

  public override IEnumerator<FlowExecutionStatus> CheckTransition()
  {
    FlowExecutionStatus pFlowExecutionStatus = new FlowExecutionStatus();
    RelativeTarget pRelativeTarget = new RelativeTarget();
    m_pEventGates = new EventGates(m_pEventDispatcher);

    while (true)
    {
      yield return pFlowExecutionStatus.SetReady();

      int iGateId = m_pEventGates.GetFirstGateIdAndReset();
      if (iGateId != -1)
      {
        switch (iGateId)
        {
          case (int)SelectYourTitleEvents.Close:
            pRelativeTarget.SetPath(false, Presentation.StatesGuid, new string[] { ".." });
            break;
        }

        if (pRelativeTarget.IsSet)
        {
          yield return pFlowExecutionStatus.SetReturn(pRelativeTarget);
        }
      }

      // Clearing every gate after the check means only the first gate read above can act on each
      // pass.
      m_pEventGates.ResetGates();

      yield return pFlowExecutionStatus.SetRestart();
    }
  }

  public override IEnumerator<FlowExecutionStatus> Exit()
  {
    FlowExecutionStatus pFlowExecutionStatus = new FlowExecutionStatus();

    while (true)
    {
      yield return pFlowExecutionStatus.SetReady();
      Resources.UnloadUnusedAssets();

      Scene pScene = SceneManager.GetSceneByName(SceneName);

      // The unload runs only for a valid, loaded scene, so exiting after the scene is gone does
      // not request it again.
      if (pScene.IsValid() && pScene.isLoaded)
      {
        yield return pFlowExecutionStatus.SetWaitAsyncOperation(SceneManager.UnloadSceneAsync(SceneName));
      }

      IEnumerator<PlayerProfileContext> pContextEnumerator = m_pContextRepo.WaitContext<PlayerProfileContext>();
      yield return pFlowExecutionStatus.SetWait(pContextEnumerator);

      // Current stays null if the wait ends without a context, in which case the fields are not
      // refreshed.
      if (pContextEnumerator.Current != null)
      {
        PlayerProfileContext pPlayerProfileContext = pContextEnumerator.Current.GetComponent<PlayerProfileContext>();

        if (pPlayerProfileContext != null)
        {
          PlayerProfileController pController = pPlayerProfileContext.Controller;

          if (pController != null)
          {
            pController.PopulateFields();
          }
        }
      }

      yield return pFlowExecutionStatus.SetBreak();
    }
    
  }
}
