/*
 * Resolves a planeswalker mana gain for the targeted players, or a removal when the amount is zero
 * or negative. DoResolve picks the amount from VariableCountData first, then the VariableCount
 * enum, and otherwise the fixed Count, and hands it to DoGainMana, which walks the players in list
 * order. A positive amount adds to each player's planeswalker ability pool, refreshes the view,
 * logs the gain and may animate the distribution. A non-positive amount draws a red trail from the
 * source and removes mana instead. The variable count here is evaluated against the source
 * controller.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using MTGPQ.Abilities;
using MTGPQ.Data;
using MTGPQ.Controller;
using MTGPQ.Model;
using MTGPQ.View;
using System.Linq;
using MTGPQ.Utilities;
using Lorrorio.Core;

namespace MTGPQ.Actions
{
    [ActionResolver(ActionType.GainPlaneswalkerMana)]
    public class GainPlaneswalkerMana : ActionBase
    {
        #region Resolve
        public override IEnumerator DoResolve(AbilityEventData pAbilityEventData, ActionData pActionData, TargetGroup pTargetGroup, ActionContext pActionContext)
        {
            int iManaCount = 0;
            // The amount is computed once, before any player is visited, so every targeted player
            // receives the same value.
            if (pActionData.VariableCountData != null && pActionData.VariableCountData.VariableCountType != VariableCountType.None)
                iManaCount = VariableCountUtilities.Count(pActionData.VariableCountData, pAbilityEventData);
            else if (pActionData.VariableCount != ActionVariableCount.None)
                iManaCount = VariableCountUtilities.Count(pActionData.VariableCount,
                                                            pAbilityEventData.SourceController,
                                                            pAbilityEventData.SourceCard,
                                                            pActionData.VariableCountMultiplier,
                                                            pActionData.MultiplierType,
                                                            pActionData.ClampVariableData,
                                                            pAbilityEventData.MatchResult,
                                                            pAbilityEventData.ValidMatches);
            else
                iManaCount = pActionData.Count;

            // A null target group or player list skips the mana step entirely. The trailing yield
            // null still runs, so the coroutine yields at least once.
            if (pTargetGroup != null && pTargetGroup.Players != null)
            {
                var DoGainManaTask = CoreTask.Wrap(DoGainMana(pTargetGroup.Players, iManaCount, pAbilityEventData.SourceCard, pAbilityEventData.SourceController));
                if (DoGainManaTask.Prime())
                    yield return SingletonBehaviour<CoroutineHelper>.Instance.StartCoroutine(DoGainManaTask);
            }

            yield return null;
        }

        public static IEnumerator DoGainMana(List<PlayerController> pPlayers, int iManaQnty, Card pSourceCard, PlayerController pSourceController)
        {
            int iManaCount = iManaQnty;
            for (int i = 0; i < pPlayers.Count; i++)
            {
                PlayerController pPlayerController = pPlayers[i];
                PlaneswalkerAbilityController pPlaneswalkerAbilityController = pPlayerController.PlaneswalkerAbilityController;
                int iAccumulatedLoyalty = pPlaneswalkerAbilityController.PlaneswalkerAbilityPool.Accumulated;
                int iMaxLoyalty = pPlaneswalkerAbilityController.PlaneswalkerAbilityPool.Max;

                if (iManaCount > 0)
                {
                    // This is the room left in the pool, capped by the amount. For example, Max
                    // 10, Accumulated 7 and an amount of 5 gives 3. A full pool gives 0, and that
                    // player gets no add, no log and no animation.
                    int iLoyaltyToAdd = Mathf.Min(iMaxLoyalty - iAccumulatedLoyalty, iManaCount);
                    if (iLoyaltyToAdd > 0)
                    {
                        // AddMana receives the full iManaCount. The capped iLoyaltyToAdd is only
                        // used as the count for the distribution animation below.
                        pPlaneswalkerAbilityController.PlaneswalkerAbilityPool.AddMana(iManaCount);
                        pPlaneswalkerAbilityController.UpdateView(true);

                        CombatLog.Instance.LogManaPlaneswalkerManaGain(pPlayerController.Player, iManaCount);

                        if (iManaCount > 0 && pPlaneswalkerAbilityController.Animated && pPlaneswalkerAbilityController.PlaneswalkerAbilityView != null)
                        {
                            // Sets the animation direction: the player at index 0 gets -1, and any
                            // other index gets +1.
                            int iDirection = pPlayerController.GameController.GetIndexForPlayer(pPlayerController.Player) == 0 ? -1 : 1;
                            CoreTask pTask = null;
                            // The source card is preferred over the source controller as the
                            // animation origin. If neither is set, no task is created and nothing
                            // animates.
                            if (pSourceCard != null)
                                pTask = CoreTask.Wrap(pPlaneswalkerAbilityController.PlaneswalkerAbilityView.DoDistributeMana(iLoyaltyToAdd, pSourceCard, iDirection));
                            else if (pSourceController != null)
                                pTask = CoreTask.Wrap(pPlaneswalkerAbilityController.PlaneswalkerAbilityView.DoDistributeMana(iLoyaltyToAdd, pSourceController, iDirection));
                            // Both IsValid and Prime must pass before the distribution coroutine
                            // is started and awaited.
                            if (pTask != null && pTask.IsValid() && pTask.Prime())
                                yield return SingletonBehaviour<CoroutineHelper>.Instance.StartCoroutine(pTask);
                        }
                    }
                }
                else
                {
                    // This branch handles an amount of zero or less, and it is reached for every
                    // player in the list.
                    bool bHasSource = pSourceCard != null || pSourceController != null;
                    Vector3 pSourcePosition = new Vector3();
                    BoardView pBoardView = pPlaneswalkerAbilityController.PlayerController.BoardController.BoardView;

                    // The trail starts at the source card's position if there is one, otherwise at
                    // the source controller's planeswalker. It ends at this player's planeswalker.
                    if (pSourceCard != null)
                        pSourcePosition = VFXFactory.GetCardPosition(pSourceCard);
                    else if (pSourceController != null)
                        pSourcePosition = VFXFactory.GetPlaneswalkerPosition(pSourceController);

                    if (bHasSource)
                        VFXFactory.Instance.CreateColoredTrail(pSourcePosition, VFXFactory.GetPlaneswalkerPosition(pPlaneswalkerAbilityController.PlayerController), ManaColor.Red);

                    // Negating turns a negative amount into a positive removal, so -3 removes 3.
                    // An amount of 0 removes nothing but still refreshes the view.
                    pPlaneswalkerAbilityController.PlaneswalkerAbilityPool.RemoveMana(-iManaCount);
                    pPlaneswalkerAbilityController.UpdateView(true);
                }
            }
        }
        #endregion
    }
}
