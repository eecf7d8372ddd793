/*
 * Chooses which build info the game uses before the flow moves on. When custom selection is on,
 * Preload loads a selection scene and points its GUI at the select URL, and a Close event from
 * that scene returns to the parent state. Otherwise Preload may fetch a custom build info file
 * over HTTP. On success it loads the file into BuildInfo, and on failure it clears the custom
 * setting; either way it sets m_bSkipStep so CheckTransition closes at once. Exit resets the
 * player profile, refreshes connect ids, unloads the scene and turns custom selection off.
 */
using System.Collections.Generic;
using Lorrorio.Unity.BuildTools;
using Lorrorio.Unity.Flow;
using Lorrorio.Unity.PresentationManager;
using MTGPQ.Events;
using MTGPQ.UI;
using MTGPQ.Utilities;
using UnityEngine;
using UnityEngine.SceneManagement;

public class SelectBuildInfoState : PresentationStateImplementation
{
  [SerializeField]
  protected GenericPopupEventDispatcher _eventDispatcher;

  [SerializeField]
  private string _sceneName = "scene_SelectBuildInfo";

  private EventGates _eventGates;

  /// <summary>
  /// Set by Preload when no selection scene is shown; CheckTransition reads it once and clears it.
  /// </summary>
  private bool m_bSkipStep;
  
  private void Awake()
  {
    this._eventGates = new EventGates(this._eventDispatcher);
  }

  public override IEnumerator<FlowExecutionStatus> Preload()
  {
    FlowExecutionStatus status = new FlowExecutionStatus();

    while (true)
    {
      yield return status.SetReady();

      m_bSkipStep = false;

      if (GameUtility.IsSelectCustomBuildInfo())
      {
        yield return status.SetWaitAsyncOperation(SceneManager.LoadSceneAsync(this._sceneName, LoadSceneMode.Additive));

        // Reset after the load so events left over from an earlier visit are dropped.
        this._eventGates.ResetGates();

        SelectBuildInfoGUI pGui = FindObjectOfType<SelectBuildInfoGUI>();
        if (pGui != null)
        {
          pGui.SetRequestUrl(BuildInfo.SelectBuildInfoUrl);
        }
      }
      else
      {
        if (GameUtility.IsCustomBuildInfo())
        {
          string sUrl = GameUtility.GetCustomBuildInfo();
          Dictionary<string, string> dHeaders = new Dictionary<string, string>();
          dHeaders["Authorization"] = "Basic <BASIC_AUTH_CREDENTIALS>";
          WWW pRequest = new WWW(sUrl, null, dHeaders);

          // Polls the request once per frame until it completes, keeping the flow suspended
          // meanwhile.
          while (!pRequest.isDone)
          {
            yield return status.SetWaitFrame(null);
          }

          bool bSuccess = string.IsNullOrEmpty(pRequest.error);
          if (bSuccess)
          {
            Debug.Log("found " + sUrl);

            BuildInfo.LoadCustomData(pRequest.text);
          }
          else
          {
            // Clearing the stored URL keeps later preloads from requesting a file that could not
            // be fetched.
            GameUtility.SetCustomBuildInfo(null);
            Debug.Log("Could not find " + sUrl);
          }
        }

        m_bSkipStep = true;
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
      int gateId = this._eventGates.GetFirstGateIdAndReset();

      if(m_bSkipStep)
      {
        m_bSkipStep = false;
        // Example: with custom selection off, Preload set the flag, so the first pass treats it as
        // a Close event and returns to the ".." parent path without any user input.
        gateId = (int)GenericPopupEvents.Close;
      }

      if (gateId != -1)
      {
        switch ((GenericPopupEvents)gateId)
        {
          case GenericPopupEvents.Close:
            relativeTarget.SetPath(false, Presentation.StatesGuid, new[] { ".." });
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

      ApplicationContextProxy.ResetPlayerProfile();
      ApplicationContextProxy.Backend.RefreshConnectIds();

      Scene scene = SceneManager.GetSceneByName(this._sceneName);
      if (scene.IsValid() && scene.isLoaded)
      {
        yield return status.SetWaitAsyncOperation(SceneManager.UnloadSceneAsync(this._sceneName));
      }

      // Turned off so the next Preload takes the non-selection branch unless it is enabled again.
      GameUtility.SetSelectCustomBuildInfo(false);
      yield return status.SetBreak();
    }
  }
}
