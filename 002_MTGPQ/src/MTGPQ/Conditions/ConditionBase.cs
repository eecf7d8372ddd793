/*
 * Shared base for condition checks: each subclass answers Check with a bool for an ability event
 * and a condition's data, and supplies display text through GetDescription. Subclasses reach game
 * state through the lazily cached GameController property and take the battle random scope from
 * it. They narrow card lists in place with ApplyFilter and use GetPlayersInAbility to turn a
 * condition's ControlType into a list of players.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using MTGPQ.Abilities;
using MTGPQ.Data;
using MTGPQ.Controller;
using MTGPQ.Model;
using Solmevio.Utils;

namespace MTGPQ.Conditions
{
    public abstract class ConditionBase
    {

        //
        // Attributes
        //
        GameController _gameController;

        //
        // Properties
        //
        protected GameController GameController
        {
            get{
                // Caches GameController.Instance on first use; while Instance is still null, the
                // lookup repeats on every access.
                if (null == _gameController)
                {
                    _gameController = GameController.Instance;
                }
                return _gameController;
            }
        }

        //
        // Methods 
        //
        public abstract bool Check(AbilityEventData pAbilityEventData, ConditionData conditionData);

        /// <summary>
        /// Gets the description for a match of this condition. For example if-equal condition would print
        /// "Deck have more cards than your opponent's".
        /// </summary>
        public abstract string GetDescription(CardData card, ConditionData conditionData);

        protected ConditionBase()
        {
        }

        protected RenrenorRandomScope GetRandomScope()
        {
            return GameController.GetRandomScopeBattle();
        }

        /// <summary>
        /// Removes every card that fails the filter from the caller's own list, in place; null
        /// entries are skipped but kept.
        /// </summary>
        protected void ApplyFilter(List<Card> lCards, AbilityEventData pAbilityEventData, FilterData pFilterData)
        {
            //
			// Check on the playerZone, ControlType, etc.
			//
			for (int i = 0; i < lCards.Count; i++)
			{
                Card card = lCards[i];
				if (null == card)
					continue;

                // ExcludeSelf matches by title, so every card sharing the source card's title is
                // removed, not only the source instance.
                if (pFilterData.ExcludeSelf && pAbilityEventData != null && pAbilityEventData.SourceCard != null && string.Equals(pAbilityEventData.SourceCard.Data.Title, card.Data.Title)){
                    // Decrementing i after RemoveAt keeps the scan on the element that slid into
                    // this slot: removing B from [A, B, C] at i = 1 sets i to 0, the loop raises
                    // it to 1, and C is checked next.
                    lCards.RemoveAt(i--);
                    continue;    
                }

                if (!card.SatisfiesFilter(pFilterData.CardId))
				{
					lCards.RemoveAt(i--);
					continue;
				}

				if (!card.SatisfiesFilterIgnoreCardID(pFilterData.IgnoreCardId))
				{
					lCards.RemoveAt(i--);
					continue;
				}

                //ADDITIVE CONDITION
                if (pAbilityEventData != null)
				{
                    // Checks Damage Taken, CardType, Keyword and Color filter.
                    if (!AbilityUtils.CheckCard(card.GetAbilityCard(), pFilterData, pAbilityEventData.SourceController, pAbilityEventData))
                    {
						lCards.RemoveAt(i--);
						continue;
					}
                }
			}


            // Duplicates are removed only after all per-card filters have run.
            if(pFilterData.OnlyShowDistinctCards){
                AbilityUtils.RemoveDuplicatesInParameter(lCards);
            }
        }

        protected List<PlayerController> GetPlayersInAbility(AbilityEventData pAbilityEventData, ConditionData pConditionData)
        {
            List<PlayerController> controllerTargets = new List<PlayerController>();

            FilterData filter = pConditionData.Filter;

            // Control yields the source controller, DontControl the next player after it, and any
            // other value every player controller.
            if (filter.ControlType == ControlType.Control)
            {
                controllerTargets.Add(pAbilityEventData.SourceController);
            }
            else if (filter.ControlType == ControlType.DontControl)
            {
                controllerTargets.Add(GameController.Instance.GetNextPlayerController(pAbilityEventData.SourceController.Player.Id));
            }
            else
            {
                controllerTargets.AddRange(GameController.Instance.GetPlayerControllers());
            }

            return controllerTargets;
        }
    }
}
