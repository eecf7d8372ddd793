/*
 * Exposes an inspector-assigned deck edit controller read-only, alongside serialized root and
 * content-root object references.
 */
using UnityEngine;
using Lorrorio.Unity.PresentationManager;
using MTGPQ.Controller;

public class DeckEditContext : PresentationStateContext {
    [SerializeField]
    [PresentationStateContextField(0)]
    private GameObject _root;

    [SerializeField]
    private GameObject _contentRoot;

    [SerializeField]
    private DeckEditController _deckEditController;

    public DeckEditController DeckEditController{ get{ return _deckEditController; } }
}
