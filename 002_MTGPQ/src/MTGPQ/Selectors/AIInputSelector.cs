/*
 * Lets a computer-controlled player answer confirmations and target requests without any UI. Each
 * request gets a named resolver from AIFactory, taken from the action data or from a fixed
 * default. Candidates come from the filter's predefined targets or from its location (battlefield,
 * or graveyard, library and hand), and the resolver is run on them. The targets held in the
 * request are then split from the remaining candidates and stored in SelectionCache, where a later
 * TargetType.Another request reads what was left.
 */
using Lorrorio.Core;
using MTGPQ.AI;
using MTGPQ.Controller;
using MTGPQ.Data;
using MTGPQ.DecisionFlex;
using MTGPQ.Model;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace MTGPQ.Selectors
{
    public class AIInputSelector : SelectorBase
    {
        public PlayerController PlayerController { get; set; }

        protected void Awake()
        {
        }

        protected override void Start()
        {
            base.Start();
        }

        public override void Show()
        {
            base.Show();
        }

        public override void Hide()
        {
            base.Hide();
        }

        /// <summary>
        /// Answers a confirmation without a popup. Cards whose preprocessed data has HasMulligan
        /// set are confirmed at once. Otherwise the action's TargetResolver is used, or the neutral
        /// spell-confirmation resolver when there is no action data. Only a resolver whose Execute
        /// returns false changes Status, to Canceled. With an empty name or no resolver found,
        /// Status stays as the caller left it.
        /// </summary>
        public override IEnumerator DoShowConfirmationPopup(SelectionRequest request, string title, string description, string planeswalkerAbilityTitle, Card sourceCard, PlayerController controller, ActionData actionData)
        {
            string resolverName = string.Empty;
            if (sourceCard != null && sourceCard.Data.GetPreProcessedDataBool("HasMulligan", false))
            {
                request.Status = SelectionStatus.Success;
                yield break;
            }

            if (actionData != null)
            {
                resolverName = actionData.TargetResolver;
            }
            else
            {
                // Only a missing action falls back here. Action data with an empty TargetResolver
                // skips the resolver step below entirely.
                resolverName = "Prefab_AI_SpellConfirmation_Neutral";
            }

            if (!string.IsNullOrEmpty(resolverName))
            {
                var resolver = SingletonBehaviour<AIFactory>.Instance.GetSpellConfirmationResolver(resolverName);
                if (resolver != null)
                {
                    resolver.SetSourceCard(sourceCard);

                    if (!resolver.Execute())
                    {
                        request.Status = SelectionStatus.Canceled;
                    }
                }
            }

            yield break;
        }

        /// <summary>
        /// Chooses targets for one request. Candidates are collected in one of three ways; if none
        /// are found, Status becomes Error and the coroutine ends before the resolver is used.
        /// After Execute, the targets held in pRequest are set against the candidate cards to
        /// record chosen and remaining sets in SelectionCache. Status ends as Success when pRequest
        /// holds at least one target.
        /// </summary>
        protected override IEnumerator DoSelectOne(SelectionRequest pRequest, FilterData pFilterData, PlayerController pPlayerController, Card pCard, ActionData pActionData, bool bExcludeSelf, int iMinPickValue, int iMaxPickValue, int iNumCardsToPick, bool bCancelable, string sTitle, string sDescription, string sPlaneswalkerAbilityTitle, bool bCharmedCreatureSelectable)
        {
            string resolverName = pActionData != null
                ? pActionData.TargetResolver
                : "Prefab_AI_TargetReasoner_Reclaim";

            // Reached only when action data is present, since the no-action default above is not
            // empty. The default reasoner then follows the action's friendly, hostile or neutral
            // consideration type.
            if (string.IsNullOrEmpty(resolverName))
            {
                if (pActionData.ActionConsiderationType == ActionConsiderationType.Friendly)
                {
                    resolverName = "Prefab_AI_TargetReasoner_Default_Friendly";
                }
                else if (pActionData.ActionConsiderationType == ActionConsiderationType.Hostile)
                {
                    resolverName = "Prefab_AI_TargetReasoner_Default_Hostile";
                }
                else
                {
                    resolverName = "Prefab_AI_TargetReasoner_Default_Neutral";
                }
            }

            // Resolve targets.
            var targetResolver = SingletonBehaviour<AIFactory>.Instance.GetTargetResolver(resolverName);
            // Resolvers come from the shared AIFactory, so Clear runs first to drop state from an
            // earlier request before the controller, source and action are set.
            targetResolver.Clear();
            targetResolver.SetController(pPlayerController);
            targetResolver.SetSource(pCard);
            targetResolver.SetAction(pActionData);

            if (pActionData != null)
            {
                targetResolver.SetParameters(pActionData.TargetResolverParameters);
            }

            // iValidTargets counts creatures and supports (and, on the predefined path, players).
            // cards is the list handed to the resolver; creatures and supports enter it through
            // their Card.
            int iValidTargets = 0;
            List<Creature> creatures = new List<Creature>();
            List<PlayerController> playerControllers = new List<PlayerController>();
            List<Support> supports = new List<Support>();
            List<Card> cards = new List<Card>();

            // Predefined targets take priority over the filter's location. When
            // SetupPredefinedTargets returns true, the lists passed by ref hold the candidates.
            if (pFilterData.SetupPredefinedTargets(ref creatures, ref playerControllers, ref supports, ref cards))
            {
                if (creatures.Count > 0)
                {
                    iValidTargets += creatures.Count;

                    foreach (var creature in creatures)
                    {
                        cards.Add(creature.Card);
                    }
                }

                if (playerControllers.Count > 0)
                {
                    iValidTargets += playerControllers.Count;
                }

                if (supports.Count > 0)
                {
                    iValidTargets += supports.Count;

                    foreach (var support in supports)
                    {
                        cards.Add(support.Card);
                    }
                }

                // Cards placed directly in the predefined card list are not counted, so a
                // predefined set made only of cards ends here with Error. With 2 creatures and 1
                // support the count is 3.
                if (iValidTargets <= 0)
                {
                    Debug.LogWarning(string.Format("[AIInputSelector] No valid targets. card : {0} player : {1}", pCard != null ? pCard.name : "null", pPlayerController.Player.Name));
                    pRequest.Status = SelectionStatus.Error;
                    yield break;
                }

                targetResolver.SetCards(cards);

                targetResolver.Execute();
            }
            else if (pFilterData.LocationType == LocationType.Battlefield)
            {
                if (pFilterData.CardTypeFilter.CardTypes.Contains(CardType.Creature))
                {
                    // Battlefield creatures are the filter result plus the action's additive
                    // filter, minus the source creature when bExcludeSelf is set.
                    creatures = GetCreaturesWithFilter(pPlayerController, pFilterData);

                    if (pActionData != null && pActionData.TargetFilterAdditive != null)
                    {
                        AddCreatureFilterResult(pPlayerController, creatures, pActionData.TargetFilterAdditive);
                    }

                    if (bExcludeSelf && pCard != null)
                    {
                        var sourceCreature = pCard.GetComponent<Creature>();
                        if (sourceCreature)
                        {
                            creatures.Remove(sourceCreature);
                        }
                    }

                    // Charmed creatures are dropped unless allowed. i is stepped back after each
                    // removal so the element shifted into slot i is still checked. For [A, charmed
                    // B, C], B is removed at i=1, i becomes 0, and the loop then visits C at index
                    // 1.
                    for (int i = 0; i < creatures.Count; i++)
                    {
                        if (!bCharmedCreatureSelectable && creatures[i].HasCharmed)
                        {
                            creatures.Remove(creatures[i]);
                            i--;
                            continue;
                        }

                        cards.Add(creatures[i].Card);
                    }

                    if (creatures.Count > 0)
                    {
                        iValidTargets += creatures.Count;
                    }
                }

                if (pFilterData.CardTypeFilter.CardTypes.Contains(CardType.Support) ||
                    pFilterData.CardTypeFilter.CardTypes.Contains(CardType.Artifact) ||
                    pFilterData.CardTypeFilter.CardTypes.Contains(CardType.Enchantment))
                {
                    supports = GetSupportsWithFilter(pPlayerController, pFilterData, pActionData);
                    if (pActionData != null && pActionData.TargetFilterAdditive != null)
                    {
                        AddSupportFilterResult(pPlayerController, supports, pActionData.TargetFilterAdditive, pActionData);
                    }

                    // Supports, artifacts and enchantments share one list. SortTreasures reorders
                    // it before the cards are appended, so the resolver sees them in that order.
                    supports = SortTreasures(supports);

                    for (int i = 0; i < supports.Count; i++)
                    {
                        cards.Add(supports[i].Card);
                    }

                    if (supports.Count > 0)
                    {
                        iValidTargets += supports.Count;
                    }
                }

                // Planeswalker targets are players. They reach the resolver through SetPlayers and
                // are not added to iValidTargets, which is why the empty check below also looks at
                // playerControllers.
                if (pFilterData.CardTypeFilter.CardTypes.Contains(CardType.Planeswalker))
                {
                    playerControllers = GetPlayersWithFilter(pPlayerController, pFilterData, false);
                    if (pActionData != null && pActionData.TargetFilterAdditive != null)
                    {
                        AddPlayerControllerFilterResult(pPlayerController, playerControllers, pActionData.TargetFilterAdditive);
                    }
                }

                // get the former selection, need to select another.
                if (pActionData != null && pActionData.TargetType == TargetType.Another)
                {
                    SelectionRequest lastSelection = SelectionCache.Instance.LastSelectOneRestSelection;
                    if (lastSelection != null)
                    {
                        cards.RemoveAll(c => !lastSelection.Cards.Contains(c));
                    }
                }

                if (iValidTargets <= 0 && playerControllers.Count <= 0)
                {
                    Debug.LogWarning(string.Format("[AIInputSelector] No valid targets. card : {0} player : {1}", pCard != null ? pCard.name : "null", pPlayerController.Player.Name));
                    pRequest.Status = SelectionStatus.Error;
                    yield break;
                }

                targetResolver.SetCards(cards);
                targetResolver.SetPlayers(playerControllers);
                targetResolver.Execute();
            }
            else if (pFilterData.LocationType == LocationType.Graveyard ||
                pFilterData.LocationType == LocationType.Library ||
                pFilterData.LocationType == LocationType.Hand)
            {
                // Hand, graveyard and library targets are cards only; creatures, supports and
                // players stay empty on this path.
                cards.AddRange(GetCardsWithFilter(pPlayerController, pFilterData, null));
                if (pActionData != null && pActionData.TargetFilterAdditive != null)
                {
                    AddCardFilterResult(pPlayerController, cards, pActionData.TargetFilterAdditive);
                }

                if (bExcludeSelf)
                {
                    cards.Remove(pCard);
                }

                if (pActionData != null && (pActionData.TargetType == TargetType.PickOne || pActionData.TargetType == TargetType.PickMultiple))
                {
                    // Keeps only the first iNumCardsToPick cards, because RemoveAt(i--) followed
                    // by the loop's i++ keeps removing at the same index. With 5 cards and 2 to
                    // pick, index 2 is removed three times and 2 cards remain. A value of 0
                    // empties the list, which then ends with Error.
                    for (int i = iNumCardsToPick; i < cards.Count; i++)
                    {
                        cards.RemoveAt(i--);
                    }
                }

                if (cards.Count <= 0)
                {
                    Debug.LogWarning("[AIInputSelector] No valid targets.");
                    pRequest.Status = SelectionStatus.Error;
                    yield break;
                }

                targetResolver.SetCards(cards);
                targetResolver.Execute();
            }
            else
            {
                // Any other location, including none set, fails the request without running the
                // resolver.
                Debug.LogWarning("[AIInputSelector] No LocationType specified, unable to select a target.");
                pRequest.Status = SelectionStatus.Error;
                yield break;
            }

            if (pActionData != null)
            {
                // The rest set starts as a copy of every candidate and has the chosen entries
                // taken out, leaving what was not picked.
                if (pActionData.TargetType == TargetType.PickOne || pActionData.TargetType == TargetType.PickMultiple)
                {
                    var pickOneTargetSelection = new SelectionRequest();
                    var pickOneRestSelection = new SelectionRequest();
                    pickOneRestSelection.Cards.AddRange(cards);
                    pickOneRestSelection.Creatures.AddRange(creatures);
                    pickOneRestSelection.Supports.AddRange(supports);
                    pickOneRestSelection.Players.AddRange(playerControllers);

                    if (pActionData.TargetType == TargetType.PickOne)
                    {
                        // PickOne takes only the first entry of each list in pRequest.
                        if (pRequest.Cards.Count > 0)
                        {
                            pickOneRestSelection.Cards.Remove(pRequest.Cards[0]);
                            pickOneTargetSelection.Cards.Add(pRequest.Cards[0]);
                        }
                        if (pRequest.Supports.Count > 0)
                        {
                            // When the rest set holds no Support objects, as after the hand,
                            // graveyard and library path, the chosen support is removed through
                            // its Card instead. The creature case below works the same way.
                            if (pickOneRestSelection.Supports.Count <= 0)
                            {
                                pickOneRestSelection.Cards.Remove(pRequest.Supports[0].Card);
                            }
                            else
                            {
                                pickOneRestSelection.Supports.Remove(pRequest.Supports[0]);
                            }
                            pickOneTargetSelection.Supports.Add(pRequest.Supports[0]);
                        }
                        if (pRequest.Creatures.Count > 0)
                        {
                            if (pickOneRestSelection.Creatures.Count <= 0)
                            {
                                pickOneRestSelection.Cards.Remove(pRequest.Creatures[0].Card);
                            }
                            else
                            {
                                pickOneRestSelection.Creatures.Remove(pRequest.Creatures[0]);
                            }
                            pickOneTargetSelection.Creatures.Add(pRequest.Creatures[0]);
                        }
                    }
                    else if (pActionData.TargetType == TargetType.PickMultiple)
                    {
                        // PickMultiple removes every chosen card; chosen supports and creatures
                        // are removed one by one from their own lists.
                        pickOneRestSelection.Cards.RemoveAll(c => pRequest.Cards.Contains(c));

                        if (pRequest.Cards.Count > 0)
                        {
                            pickOneTargetSelection.Cards.AddRange(pRequest.Cards);
                        }
                        if (pRequest.Supports.Count > 0)
                        {
                            foreach (var support in pRequest.Supports)
                            {
                                pickOneTargetSelection.Supports.Add(support);
                                pickOneRestSelection.Supports.Remove(support);
                            }
                        }
                        if (pRequest.Creatures.Count > 0)
                        {
                            foreach (var creature in pRequest.Creatures)
                            {
                                pickOneTargetSelection.Creatures.Add(creature);
                                pickOneRestSelection.Creatures.Remove(creature);
                            }
                        }
                    }

                    SelectionCache.Instance.LastPickOneTargetSelection = pickOneTargetSelection;
                    SelectionCache.Instance.LastPickOneRestSelection = pickOneRestSelection;

                    // Also written as the select-one rest set, so a following TargetType.Another
                    // request draws from the cards left after this pick.
                    SelectionCache.Instance.LastSelectOneRestSelection = pickOneRestSelection;
                }
            }

            // TargetType.One records its own chosen and rest pair. Its rest set starts with cards
            // only, so chosen supports and creatures are always removed through their Card.
            if (pActionData != null && pActionData.TargetType == TargetType.One)
            {
                var selectOneTargetSelection = new SelectionRequest();
                var selectOneRestSelection = new SelectionRequest();
                selectOneRestSelection.Cards.AddRange(cards);

                if (pRequest.Cards.Count > 0)
                {
                    selectOneRestSelection.Cards.Remove(pRequest.Cards[0]);
                    selectOneTargetSelection.Cards.Add(pRequest.Cards[0]);
                }
                if (pRequest.Supports.Count > 0)
                {
                    if (selectOneRestSelection.Supports.Count <= 0)
                    {
                        selectOneRestSelection.Cards.Remove(pRequest.Supports[0].Card);
                    }
                    else
                    {
                        selectOneRestSelection.Supports.Remove(pRequest.Supports[0]);
                    }
                    selectOneTargetSelection.Supports.Add(pRequest.Supports[0]);
                }
                if (pRequest.Creatures.Count > 0)
                {
                    if (selectOneRestSelection.Creatures.Count <= 0)
                    {
                        selectOneRestSelection.Cards.Remove(pRequest.Creatures[0].Card);
                    }
                    else
                    {
                        selectOneRestSelection.Creatures.Remove(pRequest.Creatures[0]);
                    }
                    selectOneTargetSelection.Creatures.Add(pRequest.Creatures[0]);
                }

                SelectionCache.Instance.LastSelectOneTargetSelection = selectOneTargetSelection;
                SelectionCache.Instance.LastSelectOneRestSelection = selectOneRestSelection;
            }

            // The outcome depends on pRequest alone: no targets in any of its four lists gives
            // Error, otherwise Success, whatever status it had before.
            if (pRequest.TotalTargets <= 0)
            {
                Debug.LogWarning("[AIInputSelector] Canceled.");
                pRequest.Status = SelectionStatus.Error;
            }
            else
            {
                pRequest.Status = SelectionStatus.Success;
            }

            yield break;
        }

        /// <summary>
        /// Pick-one requests follow the same path with bExcludeSelf and bCharmedCreatureSelectable
        /// both true. StartCoroutine is awaited, so the caller resumes only after the selection has
        /// ended.
        /// </summary>
        protected override IEnumerator DoPickOne(SelectionRequest pRequest, FilterData pFilterData, PlayerController pPlayerController, Card pCard, ActionData pActionData, int iMinPickValue, int iMaxPickValue, int iNumCardsToPick, bool bCancelable, string sTitle, string sDescription, string sPlaneswalkerAbilityTitle)
        {
            yield return StartCoroutine(DoSelectOne(pRequest, pFilterData, pPlayerController, pCard, pActionData, true,
                iMinPickValue, iMaxPickValue, iNumCardsToPick, bCancelable,
                sTitle, sDescription, sPlaneswalkerAbilityTitle, true));
        }
    }
}
