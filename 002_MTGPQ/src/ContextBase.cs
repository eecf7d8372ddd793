/*
 * Holds an inspector-set root and, if cachable, registers with the inherited repository on enable
 * and unregisters on disable.
 */
using UnityEngine;
using Lorrorio.Unity.PresentationManager;

public class ContextBase : PresentationStateContext
{
    [SerializeField]
    [PresentationStateContextField(1)]
    private GameObject _root;

    public GameObject Root{ get{ return _root; } }

    [SerializeField]
    private bool _isCachable;

    public virtual void OnEnable(){
        // Registration is skipped when the repository already reports a context under this type's
        // full name.
        if (_isCachable && !_repo.HasContext (GetType ().FullName)) {
            _repo.Register (this);
        }
    }

    public virtual void OnDisable(){
        if (_isCachable && _repo.HasContext (GetType ().FullName)) {
            _repo.Unregister (this);
        }
    }

}
