/*
 * Shows a list of cards as a row of card views under a serialized root, reusing the views it has
 * already made. SetCards walks the list by position: it creates a view only when the pool is too
 * short, refreshes each slot from the card's components, hides the surplus views and then enables
 * or disables dragging on all of them. The player id, the dispatchers and the interactable flag
 * must be set before SetCards, because it reads them while building and refreshing views.
 * DoAnimatePreCast shows a cast card fullscreen through the fullscreen dispatcher and waits for
 * input before dismissing it.
 */
using Lorrorio.Core;
using Lorrorio.UI;
using MTGPQ.Context;
using MTGPQ.Controller;
using MTGPQ.Data;
using MTGPQ.Effects;
using MTGPQ.Events;
using MTGPQ.Model;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using PhaseEnum = MTGPQ.Model.Phase;

namespace MTGPQ.View
{
    public class UGUIOpenCardLibraryView : MonoBehaviour
    {
        [SerializeField] Transform _cardsRoot = null;
        /// <summary>
        /// Pool of views matched to cards by position; it only grows, so old views are kept and
        /// hidden rather than destroyed.
        /// </summary>
        List<UGUICardView> _cardViews = new List<UGUICardView>();
        string _playerId;
        bool _interactable = false;
        public List<UGUICardView> CardViews
        {
            get
            {
                return _cardViews;
            }
        }
        public ICardEventDispatcher dispatcher { get; set; }
        public IFullscreenEventDispatcher fullscreenEventDispatcher { get; set; }

        public void SetInteractable(bool activate)
        {
            _interactable = activate;
        }

        public void SetPlayerId(string playerId)
        {
            _playerId = playerId;
        }

        public void SetCards(List<Card> cards)
        {
            // The index is declared outside the loop so the second loop starts right after the
            // last filled slot.
            int index = 0;
            for (; index < cards.Count; ++index)
            {
                var card = cards[index];
                UGUICardView cardView;

                if (_cardViews.Count <= index)
                {
                    cardView = UGUIViewFactory.Instance.CreateVisibleCardView();
                    cardView.transform.SetParent(_cardsRoot, false);
                    cardView.cardEventDispatcher = dispatcher;
                    cardView.fullscreenDispatcher = fullscreenEventDispatcher;
                    _cardViews.Add(cardView);
                }
                else
                {
                    cardView = _cardViews[index];
                }
                // Keeps the child order under the root the same as the list order, even when a
                // reused view was moved.
                cardView.transform.SetSiblingIndex(index);
                cardView.SetPlayerId(_playerId);
                cardView.SetVisible(true);
                cardView.SetCard(card);
                cardView.SetTitle(DescriptionGenerator.GetTitleLocalized(card));
                cardView.SetTypes(card.Data.Types);
                cardView.SetFullscreenTitle(DescriptionGenerator.GetFullscreenTitleLocalized(card));
                Mana mana = card.GetComponent<Mana>();
                if (null != mana)
                {
                    bool animated = false;
                    // The cost animates only when the card has a ModifyCost effect that asks for
                    // it.
                    ModifyCost modifyCost = card.GetEffect<ModifyCost>();
                    if (modifyCost != null)
                    {
                        animated = modifyCost.Animated;
                    }

                    cardView.SetMana(mana.Accumulated, mana.Cost, animated, mana.CostModifiedPositive);
                }

                Stats stats = card.GetComponent<Stats>();
                if (null != stats)
                {
                    cardView.SetPowerToughness(stats);
                    cardView.SetShieldCount(stats.Data.Shield, card.HasCantBeDestroyed);
                }

                Castable castable = card.GetComponent<Castable>();
                // Castable is read with no null check, unlike Mana and Stats.
                cardView.SetReadyToCast(castable.IsReadyToCast);
                cardView.SetCastable(castable.IsCastable);

                List<IEvergreenBase> evergreens = new List<IEvergreenBase>(card.GetComponents<IEvergreenBase>());
                cardView.SetEffectIcons(evergreens);
            }
            // With 2 cards and a pool of 4, slots 2 and 3 are hidden here.
            for (; index < _cardViews.Count; ++index)
            {
                _cardViews[index].SetVisible(false);
            }
            // Hidden views are included, and a later SetInteractable only takes effect at the next
            // SetCards.
            foreach (UGUICardView view in _cardViews)
            {
                UIHoldAndDrag holdAndDrag = view.GetComponent<UIHoldAndDrag>();
                holdAndDrag.enabled = _interactable;
            }
        }

        public IEnumerator DoAnimatePreCast(Card card)
        {
            // The fullscreen view is keyed by this library's player id and the card id.
            fullscreenEventDispatcher.OnShowCastedCardFullscreenEvent.Invoke(_playerId, card.Id);
            yield return StartCoroutine(CoroutineUtility.WaitForUserInput(0.15f, 5f));
            fullscreenEventDispatcher.OnDismissFullscreenEvent.Invoke();
        }

        public IEnumerator DoAnimateCast()
        {
            yield break;
        }

        UGUICardView GetCardSlotView(string id)
        {
            for (int index = 0; index < _cardViews.Count; ++index)
            {
                // Linear search by card id that returns the first match, or null when no view
                // holds that card.
                if (string.Equals(_cardViews[index].cardId, id))
                {
                    return _cardViews[index];
                }
            }
            return null;
        }

    }
}
