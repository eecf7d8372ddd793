/*
 * Extends the default flow with six serialized lists of presentation node types. It exposes them
 * together with the base flow's node lists through one combined collection.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Lorrorio.Unity.Flow;
using UnityEngine;

namespace Lorrorio.Unity.PresentationManager
{
    [Serializable]
    public sealed class PresentationFlow : DefaultFlow
    {
        /// <summary>
        /// Each list starts empty and is filled by Unity serialization. The base flow reaches these
        /// lists only through _nodesLists.
        /// </summary>
        [SerializeField]
        private List<SetRelativeTargetNode> _setRelativeTargetNode = new List<SetRelativeTargetNode>();

        [SerializeField]
        private List<EventDispatcherViewNode> _eventDispatcherViewNode = new List<EventDispatcherViewNode>();

        [SerializeField]
        private List<PresentationStateContextViewNode> _presentationStateContextViewNode = new List<PresentationStateContextViewNode>();

        [SerializeField]
        private List<CurrentPresentationNode> _currentPresentationNode = new List<CurrentPresentationNode>();

        [SerializeField]
        private List<LoadLevelNode> _loadLevelNode = new List<LoadLevelNode>();

        [SerializeField]
        private List<SubPresentationNode> _subPresentationNode = new List<SubPresentationNode>();

        /// <summary>
        /// Builds a new list on every access. The base lists come first, then these six in
        /// declaration order, so callers get one flat sequence of node lists.
        /// </summary>
        protected override IList<IList> _nodesLists => new List<IList>(base._nodesLists)
        {
                _setRelativeTargetNode,
                _eventDispatcherViewNode,
                _presentationStateContextViewNode,
                _currentPresentationNode,
                _loadLevelNode,
                _subPresentationNode
        };
    }
}
