/*
 * Holds one inventory layout's selection list, its page size and four tweens for pages entering
 * and leaving on the left or right. All are set in the Inspector and read through getters.
 */
using Lorrorio.Tween;
using Lorrorio.UI;
using MTGPQ.Events;
using MTGPQ.Model;
using UnityEngine;

public class UGUIInventoryListView : MonoBehaviour
{
    [SerializeField] private UISelectionList _selectionList;
    [ShowName]
    [SerializeField] private TweenGroup _tweenLeftIn;
    [ShowName]
    [SerializeField] private TweenGroup _tweenRightIn;
    [ShowName]
    [SerializeField] private TweenGroup _tweenLeftOut;
    [ShowName]
    [SerializeField] private TweenGroup _tweenRightOut;
    /// <summary>
    /// Defaults to 8 cards per page unless the Inspector overrides it.
    /// </summary>
    [SerializeField] private int _cardsPerPage = 8;

    public int CardsPerPage
    {
        get { return _cardsPerPage; }
    }
    
    public UISelectionList SelectionList
    {
        get { return _selectionList; }
    }
    
    public TweenGroup TweenLeftIn
    {
        get { return _tweenLeftIn; }
    }
    
    public TweenGroup TweenRightIn
    {
        get { return _tweenRightIn; }
    }
    
    public TweenGroup TweenLeftOut
    {
        get { return _tweenLeftOut; }
    }
    
    public TweenGroup TweenRightOut
    {
        get { return _tweenRightOut; }
    }
}
