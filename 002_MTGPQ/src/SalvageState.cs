/*
 * Drives the salvage screen as a presentation state. Preload clears the event gates and loads the
 * salvage scene additively. Resolve waits for the SalvageContext and hands it the active target's
 * parameters, and Exit unloads the scene. Resolve and Exit also switch the main menu between
 * crafting and regular currencies when a MainMenuContext exists. GainFocus and LoseFocus forward
 * focus changes to the context stored by Resolve, so they rely on Resolve having run first. Each
 * method loops forever, so the flow can run the same enumerator again on a later visit.
 */
using System.Collections.Generic;
using Lorrorio.Unity.Flow;
using Lorrorio.Unity.PresentationManager;
using MTGPQ.Events;
using UnityEngine;
using UnityEngine.SceneManagement;

public class SalvageState : PresentationStateImplementation
{
  private const string StateName = "Salvage";

  private const string SceneName = "scene_UI_Salvage";

  [SerializeField]
  private PresentationStateContextRepo _contextRepo;

  [SerializeField]
  private GenericStateEventDispatcher _eventDispatcher;

  /// <summary>
  /// Built in Awake from the serialized dispatcher, so it exists before any flow method uses it.
  /// </summary>
  private EventGates _eventGates;

  private SalvageContext _context;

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
      
      // Gates are cleared on every preload so events raised during an earlier visit cannot trigger
      // a transition now.
      this._eventGates.ResetGates();
      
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
      
      IEnumerator<SalvageContext> context = this._contextRepo.WaitContext<SalvageContext>();
      yield return status.SetWait(context);
      if (this._contextRepo.TryGetContext<MainMenuContext>(out MainMenuContext mainMenuContext))
      {
        mainMenuContext.ShowCraftingCurrencies();
      }

      if (context.Current != null)
      {
        this._context = context.Current;

        // The bool result is ignored, so SetupContext is called even when no "Parameters" entry
        // exists.
        Presentation.ActiveTarget.TryGetData<SalvageStateParameters>("Parameters", out SalvageStateParameters paramaters);
        this._context.SetupContext(paramaters);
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
      
      // A value of -1 means no gate fired on this pass, and the check simply restarts.
      int gateId = this._eventGates.GetFirstGateIdAndReset();
      if (gateId != -1)
      {
        switch ((GenericStateEvents) gateId)
        {
          case GenericStateEvents.GateH_1:
            break;
        }

        if (relativeTarget.IsSet)
        {
          yield return status.SetReturn(relativeTarget);
          
          // A fresh target makes the next pass start unset, so the same path is not returned
          // again.
          relativeTarget = new RelativeTarget();
        }
      }
      
      yield return status.SetRestart();
    }
  }

  public override IEnumerator<FlowExecutionStatus> GainFocus()
  {
    FlowExecutionStatus status = new FlowExecutionStatus();
    
    while (true)
    {
      this._context.OnFocusChanged(true);
      
      yield return status.SetBreak();
    }
  }

  public override IEnumerator<FlowExecutionStatus> LoseFocus()
  {
    FlowExecutionStatus status = new FlowExecutionStatus();
    
    while (true)
    {
      this._context.OnFocusChanged(false);
      
      yield return status.SetBreak();
    }
  }

  public override IEnumerator<FlowExecutionStatus> Exit()
  {
    FlowExecutionStatus status = new FlowExecutionStatus();
    
    while (true)
    {
      yield return status.SetReady();

      if (this._contextRepo.TryGetContext<MainMenuContext>(out MainMenuContext mainMenuContext))
      {
        mainMenuContext.ShowRegularCurrencies();
      }

      Scene scene = SceneManager.GetSceneByName(SceneName);
      // The scene is unloaded only when it is present, so an Exit that follows no completed load
      // does not ask to unload a missing scene.
      if (scene.IsValid() && scene.isLoaded)
      {
        yield return status.SetWaitAsyncOperation(SceneManager.UnloadSceneAsync(SceneName));
      }
      
      yield return status.SetBreak();
    }
  }
}
