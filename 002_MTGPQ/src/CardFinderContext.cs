/*
 * Forwards card setup and focus changes to an inspector-assigned card finder controller without
 * adding logic of its own.
 */
using UnityEngine;
using Lorrorio.Unity.PresentationManager;
using MTGPQ.Controller;


public class CardFinderContext : PresentationStateContext {
    [SerializeField]
    private CardFinderController _controller;
    public void SetupContext(string cardId){
        _controller.Setup(cardId);
    }

    public void OnFocusChanged(bool focused){
        _controller.OnFocusChanged(focused);
    }
}
