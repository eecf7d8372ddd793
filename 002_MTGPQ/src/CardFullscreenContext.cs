/*
 * Shows a card through an inspector-assigned controller, passing it the public Parameters one
 * frame after start.
 */
using UnityEngine;
using System.Collections;
using Lorrorio.Unity.PresentationManager;
using MTGPQ.Controller;
using MTGPQ.Model;
using MTGPQ.View;

public class CardFullscreenContext : PresentationStateContext {

    [SerializeField]
    private CardFullscreenController _controller;

    public CardFullscreenController controller { get{ return _controller; } }

    public object Parameters;

    IEnumerator Start()
    {
        // Waiting a frame lets Parameters assigned right after instantiation be in place before
        // the card is shown.
        yield return null;
        // The as-cast yields null when Parameters is unset or of another type.
        _controller.ShowCard (Parameters as CardFullscreenParameters);
    }

}
