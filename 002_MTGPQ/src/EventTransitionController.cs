/*
 * Slides a tab indicator to the node for a given tab by retargeting the first tween parameter and
 * either playing the tween or jumping it to its end. The tracked current tab makes a request for
 * the same tab do nothing.
 */
using System.Collections.Generic;
using Lorrorio.Tween;
using UnityEngine;

public class EventTransitionController : MonoBehaviour
{
    [SerializeField]
    private List<Transform> _tabTweenNodes;
    [SerializeField]
    private Transform _tabContentView;
    [SerializeField]
    private TweenGroup _moveTabTween;

    /// <summary>
    /// Starts at 0, so GoToTab(0) does nothing before any other tab has been selected.
    /// </summary>
    private int _currentTab = 0;

    public void GoToTab( int tabIndex, bool immediate = false )
    {
        if( _currentTab != tabIndex )
        {
            _moveTabTween.tweenParameter[0].destinationTarget = _tabTweenNodes[tabIndex];

            if( immediate )
            {
                // Setting time 1 snaps the tween to its end state without animating.
                _moveTabTween.UpdateTime( 1f );
            }
            else
            {
                _moveTabTween.PlayGroup();
            }

            _currentTab = tabIndex;
        }
    }
}
