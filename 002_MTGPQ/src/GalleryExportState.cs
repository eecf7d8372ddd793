/*
 * Sets up a card preview. Preload adds the card scene. Resolve runs the default-system loading
 * state, waits for the CardScenePreview context, enables it, and removes the Background and
 * Debugger objects. The state has no transition or exit logic of its own.
 */
using Lorrorio.Unity.Flow;
using Lorrorio.Unity.PresentationManager;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class GalleryExportState : PresentationStateImplementation
{
    #region Variables

    /// <summary>
    /// Repository that Resolve waits on for the CardScenePreview context.
    /// </summary>
    [SerializeField] private PresentationStateContextRepo _contextRepo = null;

    [SerializeField] private PresentationHostComponent _loadDefaultSystemPresentation = null;

    #endregion

    #region Public Methods
    public override IEnumerator<FlowExecutionStatus> Preload()
    {
        FlowExecutionStatus status = new FlowExecutionStatus();

        while (true)
        {
            // The state is ready.
            yield return status.SetReady();

            yield return status.SetWaitAsyncOperation(SceneManager.LoadSceneAsync(StateLoader.SceneCard, LoadSceneMode.Additive));

            // Iteration ended and before restarting for this state.
            yield return status.SetBreak();
        }
    }

    public override IEnumerator<FlowExecutionStatus> Resolve()
    {
        FlowExecutionStatus status = new FlowExecutionStatus();

        while (true)
        {
            // The state is ready.
            yield return status.SetReady();

            // The default-system state is run to the end before the preview context is awaited.
            yield return status.SetWait(RunSubPresentation.Create(_loadDefaultSystemPresentation).Run(StateLoader.StateLoadDefaultSystem));

            IEnumerator<CardScenePreview> context = _contextRepo.WaitContext<CardScenePreview>();

            yield return status.SetWait(context);

            // The preview component is enabled only once the awaited context has arrived.
            context.Current.enabled = true;

            // These objects are looked up by name across the loaded scenes at this point, after
            // the card scene and default systems are in place.
            Destroy(GameObject.Find("Background"));
            Destroy(GameObject.Find("Debugger"));

            // Iteration ended and before restarting for this state.
            yield return status.SetBreak();
        }
    }
    #endregion
}
