/*
 * Holds a quick-improvement view and a deck-building event dispatcher, both set from outside
 * through public properties. On Start the view is hidden. Cancel and close-and-edit both end in
 * Close.
 */
using MTGPQ.Events;
using MTGPQ.Model;
using System.Collections.Generic;
using UnityEngine;

namespace MTGPQ.Controller
{
    public class QuickImprovementController : MonoBehaviour
    {
        private List<CollectionCard> _deck;

        public QuickImprovementController() { }

        /// <summary>
        /// Must be assigned before Unity calls Start, because Start calls Hide on this view.
        /// </summary>
        public UGUIDeckBuildingQuickImprovementView QuickImprovementView { get; set; }
        public DeckBuildingEventDispatcher EventDispatcher { get; set; }

        public void Start()
        {
            QuickImprovementView.Hide();
        }

        public void OnDestroy()
        {

        }

        void OnQuickEditDeck()
        {

        }

        void OnValidateReplace(CollectionCard cardReplaced, CollectionCard cardAdded)
        {
            if (cardReplaced != null && cardAdded != null)
            {
            }
        }

        void OnCancel()
        {
            Close();
        }

        void CloseAndEdit()
        {
            Close();
        }

        void Close()
        {
        }
    }
}
