/*
 * Carries one selection between the code that asks for targets and the selector that answers it.
 * It holds four lists of possible or chosen targets (players, creatures, supports and cards), a
 * status and a few flags. Callers poll IsActive or yield on Wait until the selector moves Status
 * away from Active. Selectors also create extra instances as chosen and remaining sets and keep
 * them in SelectionCache.
 */
using MTGPQ.Controller;
using MTGPQ.Model;
using System;
using System.Collections;
using System.Collections.Generic;

namespace MTGPQ.Selectors
{
    [Serializable]
    public class SelectionRequest
    {
        private SelectionStatus _status;
        private bool _evaluateTarget;
        private bool _noValidTarget;
        private bool _confirmedCasting;
        private bool _canceled;

        /// <summary>
        /// The lists are created with the object and exposed without setters, so they are never
        /// null and callers change them in place.
        /// </summary>
        private List<PlayerController> _players = new List<PlayerController>();
        private List<Creature> _creatures = new List<Creature>();
        private List<Support> _supports = new List<Support>();
        private List<Card> _cards = new List<Card>();

        public bool EvaluateTarget
        {
            get
            {
                return _evaluateTarget;
            }
            set
            {
                _evaluateTarget = value;
            }
        }

        public bool NoValidTarget
        {
            get
            {
                return _noValidTarget;
            }
            set
            {
                _noValidTarget = value;
            }
        }

        public bool ConfirmedCasting
        {
            get
            {
                return _confirmedCasting;
            }
            set
            {
                _confirmedCasting = value;
            }
        }

        public SelectionStatus Status
        {
            get
            {
                return _status;
            }
            set
            {
                _status = value;
            }
        }

        public List<PlayerController> Players
        {
            get
            {
                return _players;
            }
        }

        public List<Creature> Creatures
        {
            get
            {
                return _creatures;
            }
        }

        public List<Support> Supports
        {
            get 
            {
                return _supports;
            }
        }

        public List<Card> Cards
        {
            get
            {
                return _cards;
            }
        }

        /// <summary>
        /// Sums all four lists, so a creature that also appears as its card counts twice. For
        /// example, 2 cards, 1 creature, 0 supports and 1 player give 4.
        /// </summary>
        public int TotalTargets
        {
            get
            {
                return _cards.Count + _supports.Count + _creatures.Count + _players.Count;
            }
        }

        public bool IsActive
        {
            get
            {
                return _status == SelectionStatus.Active;
            }
        }

        public bool Canceled
        {
            get
            {
                return _canceled;
            }
            set
            {
                _canceled = value;
            }
        }

        /// <summary>
        /// Appends rather than replaces, so entries already in this request stay: a request with 1
        /// card that copies one with 2 ends with 3. The flags and status are overwritten.
        /// </summary>
        public void CopyFrom(SelectionRequest pSelectionRequest)
        {
            Cards.AddRange(pSelectionRequest.Cards);
            Creatures.AddRange(pSelectionRequest.Creatures);
            Supports.AddRange(pSelectionRequest.Supports);
            Players.AddRange(pSelectionRequest.Players);

            ConfirmedCasting = pSelectionRequest.ConfirmedCasting;
            Canceled = pSelectionRequest.Canceled;
            NoValidTarget = pSelectionRequest.NoValidTarget;
            Status = pSelectionRequest.Status;
            EvaluateTarget = pSelectionRequest.EvaluateTarget;
        }

        /// <summary>
        /// Yields null once per step while Status is Active, and ends at once if it is not Active
        /// when started.
        /// </summary>
        public IEnumerator Wait()
        {
            while (IsActive)
            {
                yield return null;
            }
        }
    }
}
