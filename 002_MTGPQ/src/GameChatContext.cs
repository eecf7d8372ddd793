/*
 * Keeps the inspector-assigned chat root object alive across scene loads from Awake and exposes it
 * read-only.
 */
using UnityEngine;
using Lorrorio.Unity.PresentationManager;

public class GameChatContext : PresentationStateContext
{
    [SerializeField]
    [PresentationStateContextField(0)]
    private GameObject _root;

    public GameObject Root{ get{ return _root; } }

    public override void Awake ()
    {
        DontDestroyOnLoad (_root);
    }
}
