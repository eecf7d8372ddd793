using UnityEngine;
using System.Collections;
using Lorrorio.Unity.PresentationManager;
using PRIDEREN.Controller;
using PRIDEREN.Model;
using PRIDEREN.View;

public class CardFullscreenContext : PresentationStateContext {

    [SerializeField]
    private CardFullscreenController _controller;

    public CardFullscreenController controller { get{ return _controller; } }

    public object Parameters;

    IEnumerator Start()
    {
        yield return null;
        _controller.ShowCard (Parameters as CardFullscreenParameters);
    }

}
