/*
 * Drives a tab bar animated by two tween groups built in Awake: one moves each tab image between a
 * default and a selected node, the other moves the content view to the node of the chosen tab.
 * Selecting a tab stores the index, raises OnTabChanged, disables the chosen tab's button while
 * re-enabling the others, retargets both groups and then either snaps them to their end or plays
 * them. OnTweenCompleted is raised when the content move finishes. InitTweens has to run before
 * any selection, since OnTabInitialized reads both groups.
 */
using Lorrorio.Tween;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// Cette classe permet de gérer une vue à onglets customisé
/// </summary>
public class UGUITabView : MonoBehaviour
{
    /// <summary>
    /// Classe enfant permettant l'event de changement d'onglet avec l'index
    /// </summary>
    [Serializable]
    public class OnTabChangedEvent : UnityEvent<int>
    {

    }

    #region SerializeField

    /// <summary>
    /// Tab i is paired with _tabTweenNodes[i] as the content destination, so that list needs an
    /// entry for every tab that can be selected.
    /// </summary>
    [SerializeField]
    private List<Image> _tabs = null;

    [SerializeField]
    private List<Transform> _tabTweenNodes = null;

    [SerializeField]
    private Transform _tabContentView = null;

    [SerializeField]
    private Transform _selectionDefaultNode = null;

    [SerializeField]
    private Transform _selectionSelectedNode = null;

    [SerializeField]
    private TweenData _contentMoveTweenType = null;

    [SerializeField]
    private TweenData _selectionTweenType = null;

    #endregion SerializeField

    #region Fields

    private TweenGroup _tabSelectionTween = null;

    private TweenGroup _tabMoveTween = null;

    private int _currentIndex;

    #endregion Fields

    #region Getter/Setters

    public UnityEvent OnTweenCompleted;
    public OnTabChangedEvent OnTabChanged = new OnTabChangedEvent();

    #endregion Getter/Setters

    #region Methods

    /// <summary>
    /// Cette méthode initialize les Tweens des onglets.
    /// </summary>
    private void Awake()
    {
        InitTweens();
        // Starts on the first tab with no animation; OnTabChanged is already raised here with
        // index 0.
        SetSelectedTab(0, true);
    }

    /// <summary>
    /// Cette méthode initialize les Toweens des onglets.
    /// </summary>
    private void InitTweens()
    {
        _tabSelectionTween = gameObject.AddComponent<TweenGroup>();
        // There is one parameter per tab, in the same order as _tabs, so OnTabInitialized can
        // address each one by tab index.
        _tabSelectionTween.tweenParameter = new List<TweenParameter>();
        for (int i = 0; i < _tabs.Count; i++)
        {
            TweenParameter param = new TweenParameter();

            param.data = _selectionTweenType;
            param.target = _tabs[i].transform;
            param.startFromCurrentValue = true;

            _tabSelectionTween.tweenParameter.Add(param);
        }

        _tabMoveTween = gameObject.AddComponent<TweenGroup>();
        // On a freshly added component the event may still be null, so it is created before the
        // listener is attached.
        if (_tabMoveTween.OnTweenComplete == null)
            _tabMoveTween.OnTweenComplete = new UnityEvent();
        _tabMoveTween.OnTweenComplete.AddListener(OnTweenMoveCompleted);
        _tabMoveTween.tweenParameter = new List<TweenParameter>();

        TweenParameter contentParam = new TweenParameter();

        contentParam.data = _contentMoveTweenType;
        contentParam.target = _tabContentView;
        contentParam.startFromCurrentValue = true;

        _tabMoveTween.tweenParameter.Add(contentParam);
    }

    /// <summary>
    /// Cette méthode permet d'initialiser un onglet après l'instantiation.
    /// </summary>
    public void SetSelectedTab(int index)
    {
        // This behaves like the two-argument overload with immediate set to false, so the change
        // is animated.
        _currentIndex = index;
        OnTabInitialized(false);
    }

    /// <summary>
    /// Cette méthode permet d'initialiser un onglet après l'instantiation.
    /// </summary>
    public void SetSelectedTab(int index, bool immediate)
    {
        _currentIndex = index;
        OnTabInitialized(immediate);
    }

    public int GetSelectedTab()
    {
        return _currentIndex;
    }

    public int GetTabCount()
    {
        return _tabs.Count;
    }

    /// <summary>
    /// Retourne TRUE si l'onglet est actif
    /// </summary>
    public bool IsTabInteractable(int index)
    {
        // An index at or past the tab count, or a tab without a Button, reports true.
        if (index < _tabs.Count)
        {
            Button button = _tabs[index].GetComponent<Button>();
            if(button != null)
            {
                return button.interactable;
            }
        }

        return true;
    }

    /// <summary>
    /// Met un onglet en status inactif ou non
    /// </summary>
    public void SetTabInactive(int index, bool isInactive = true)
    {
        if (index < _tabs.Count)
        {
            Button button = _tabs[index].GetComponent<Button>();
            if (button != null )
            {
                button.interactable = !isInactive;
            }
        }
    }

    /// <summary>
    /// Cette méthode permet de mettre à jour l'initialisation de tabs.
    /// </summary>
    private void OnTabInitialized(bool immediate)
    {
        // Listeners are notified before the buttons and tweens are updated.
        OnTabChanged.Invoke(_currentIndex);

        // The current tab cannot be clicked again; every other tab is re-enabled in the loop
        // below.
        SetTabInactive(_currentIndex, true);
        // Stops coroutines running on the selection group before its parameters are retargeted.
        _tabSelectionTween.StopAllCoroutines();
        for (int i = 0; i < _tabs.Count; i++)
        {
            if (i != _currentIndex)
            {
                SetTabInactive(i, false);
            }

            bool selected = (i == _currentIndex);

            if (selected)
            {
                _tabMoveTween.tweenParameter[0].destinationTarget = _tabTweenNodes[i].transform;
            }

            if (_tabSelectionTween.tweenParameter[i] == null)
            {
                _tabSelectionTween.tweenParameter[i].target = _tabs[i].transform;
            }
            
            // With three tabs and index 1, tab 1 moves from the default node to the selected node,
            // while tabs 0 and 2 move from selected to default.
            _tabSelectionTween.tweenParameter[i].startTarget = selected ? _selectionDefaultNode : _selectionSelectedNode;
            _tabSelectionTween.tweenParameter[i].destinationTarget = selected ? _selectionSelectedNode : _selectionDefaultNode;
        }

        if (immediate)
        {
            // Passing 1.0 places both groups at the end of their tween at once; Awake uses this
            // path.
            _tabSelectionTween.UpdateTime(1.0f);
            _tabMoveTween.UpdateTime(1.0f);
        }
        else
        {
            _tabSelectionTween.PlayGroup();
            _tabMoveTween.PlayGroup();
        }
    }

    /// <summary>
    /// Cette méthode permet de gérer le HasCompletedTween.
    /// </summary>
    private void OnTweenMoveCompleted()
    {
        if (OnTweenCompleted != null)
            OnTweenCompleted.Invoke();
    }

    #endregion Methods
}
