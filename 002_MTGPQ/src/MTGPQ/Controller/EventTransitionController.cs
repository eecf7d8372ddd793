/*
 * Moves the events screen between tabs. It points a shared tween group at the node of the chosen
 * tab, then either plays the tween or snaps it to the end.
 */
using Lorrorio.Tween;
using System.Collections.Generic;
using UnityEngine;

namespace MTGPQ.Controller
{
    public class EventTransitionController : MonoBehaviour
    {
        [SerializeField]
        private List<Transform> _tabTweenNodes;

        [SerializeField]
        private Transform _tabContentView;

        [SerializeField]
        private TweenGroup _moveTabTween;

        private int _currentTab = 0;

        /// <summary>
        /// Does nothing when tabIndex is already current. Because _currentTab starts at 0, a first
        /// call for tab 0 never moves the tween. tabIndex must be a valid index into
        /// _tabTweenNodes.
        /// </summary>
        public void GoToTab(int tabIndex, bool immediate = false)
        {
            if (_currentTab != tabIndex)
            {
                _moveTabTween.tweenParameter[0].destinationTarget = _tabTweenNodes[tabIndex];
                if (immediate)
                {
                    // Drives the tween straight to time 1 instead of playing it.
                    _moveTabTween.UpdateTime(1f);
                }
                else
                {
                    _moveTabTween.PlayGroup();
                }
                _currentTab = tabIndex;
            }
        }

        public int GetTab()
        {
            return _currentTab;
        }

        // The events screen's tabs: the list, an event's page (its fighting nodes, leaderboard and rewards), an encounter
        public enum EventTransitionGameObject
        {
            Home,
            Rewards,
            WhatToPlay,
        }

        public enum viewState
        {
            Home,
            Fighting,
            Encounter,
        }
    }

}
