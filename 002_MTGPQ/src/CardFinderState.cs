/*
 * Drives the card finder screen as a presentation state. Preload loads its scene additively and
 * waits for it, and Resolve waits for the scene's CardFinderContext and gives it the card ID
 * stored on the active target. CheckTransition polls event gates and returns a path to the parent
 * state on Close, the focus methods pass focus changes to the context, and Exit unloads the scene
 * if it is still loaded. Each method is an endless loop that yields ready, does its work and then
 * breaks, so a later pass can resume it. GainFocus and LoseFocus read _context, which only Resolve
 * assigns.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using Lorrorio.Unity.Flow;
using Lorrorio.Unity.PresentationManager;
using MTGPQ.Events;

public class CardFinderState : PresentationStateImplementation
{
    private const string StateName = "CardFinder";
    private const string SceneName = "scene_UI_CardFinder";
    
    /// <summary>
    /// Created in Awake from the serialized dispatcher, so _eventDispatcher must be assigned before
    /// Awake runs.
    /// </summary>
    private EventGates _eventGates = null;
    [SerializeField] private PresentationStateContextRepo _contextRepo = null;
    [SerializeField] private GenericStateEventDispatcher _eventDispatcher = null;
    private CardFinderContext _context = null;
    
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
            // Gates are cleared before the scene loads, so any gate set before this visit does not
            // trigger a transition.
            _eventGates.ResetGates();
            // Preload finishes only after the additive load completes, so the scene is there when
            // Resolve waits for its context.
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
            
            IEnumerator<CardFinderContext> context = _contextRepo.WaitContext<CardFinderContext>();
            yield return status.SetWait(context);
            // If the wait yields no context, _context keeps its earlier value and no card ID is
            // passed on.
            if (context.Current != null)
            {
                _context = context.Current;

                // Set the card ID on the card finder
                string cardId;
                // The bool result is ignored, and cardId is passed on whether or not "CardID" was
                // found.
                Presentation.ActiveTarget.TryGetData<string>("CardID", out cardId);
                _context.SetupContext(cardId);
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
            
            // A value of -1 means no gate fired; any other value is read as a GenericStateEvents
            // member.
            int gateId = _eventGates.GetFirstGateIdAndReset();
            if (gateId != -1)
            {
                GenericStateEvents evt = (GenericStateEvents)gateId;
                switch (evt)
                {
                    case GenericStateEvents.Close:
                        // ".." targets the parent state; Close is the only event here that sets a
                        // path, so other events pass without a transition.
                        relativeTarget.SetPath(false, Presentation.StatesGuid, "..");
                        break;
                }

                if (relativeTarget.IsSet)
                {
                    yield return status.SetReturn(relativeTarget);
                    
                    // A fresh target replaces the returned one, so IsSet is false on the next
                    // poll.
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
            _context.OnFocusChanged(true);
            yield return status.SetBreak();
        }
    }
    
    public override IEnumerator<FlowExecutionStatus> LoseFocus()
    {
        FlowExecutionStatus status = new FlowExecutionStatus();
        while (true)
        {
            _context.OnFocusChanged(false);
            yield return status.SetBreak();
        }
    }
    
    public override IEnumerator<FlowExecutionStatus> Exit()
    {
        FlowExecutionStatus status = new FlowExecutionStatus();
        while (true)
        {
            yield return status.SetReady();
            
            // The scene is looked up by name, so unloading does not depend on whether _context was
            // ever set.
            Scene scene = SceneManager.GetSceneByName(SceneName);
            if (scene.IsValid() && scene.isLoaded)
            {
                // The state object and the scene currently have different lifecycles. 
                //If the 'Exit' method is called before the context is retrieved, 
                //it is possible for the two to be out of sync. If this happens, 
                //the currently loaded scene should still be unloaded
                yield return status.SetWaitAsyncOperation(SceneManager.UnloadSceneAsync(SceneName));
            }
            
            yield return status.SetBreak();
        }
    }
}
