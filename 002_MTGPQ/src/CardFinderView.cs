/*
 * Holds a finder's content root and empty-state object, plus a settable active flag that starts as
 * true.
 */
using UnityEngine;

public class CardFinderView : MonoBehaviour
{
    [SerializeField] GameObject _contentRoot;
    [SerializeField] GameObject _emptyView;
    bool _isViewActive = true;

    public GameObject ContentRoot { get { return _contentRoot; } }
    public GameObject EmptyView { get { return _emptyView; } }

    public bool IsViewActive
    {
        get { return _isViewActive; }
        set { _isViewActive = value; }
    }
}
