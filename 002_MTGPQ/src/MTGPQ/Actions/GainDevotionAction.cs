/*
 * Adds devotion of each listed mana color to each targeted player, animating every gain, and can
 * optionally fire on-gain-devotion triggered abilities. DoResolve reads the colors once and runs
 * DoGainDevotion for each player in turn, always passing false so this action path fires no
 * triggers. Callers of the public static method choose whether triggers run.
 */
using System.Collections;
using System.Collections.Generic;
using Lorrorio.Core;
using MTGPQ.Abilities;
using MTGPQ.Controller;
using MTGPQ.Data;
using MTGPQ.Model;

namespace MTGPQ.Actions
{
    [ActionResolver(ActionType.GainDevotion)]
    public class GainDevotionAction : ActionBase
    {
        public GainDevotionAction()
            : base() { }

        public override IEnumerator DoResolve(
            AbilityEventData abilityEventData,
            ActionData actionData,
            TargetGroup targetGroup,
            ActionContext context
        )
        {
            List<ManaColor> lColors = GetColorsFromAction(abilityEventData, actionData);
            foreach (PlayerController pPlayerController in targetGroup.Players)
            {
                // Yielding the started coroutine makes each player's gain finish before the next
                // player's begins.
                yield return CoroutineHelper.Instance.StartCoroutine(
                    DoGainDevotion(
                        abilityEventData.SourceCard,
                        pPlayerController,
                        lColors,
                        false
                    )
                );
            }
        }

        public static IEnumerator DoGainDevotion(
            Card pSourceCard,
            PlayerController pPlayerController,
            List<ManaColor> lColors,
            bool bTriggerGainDevotion
        )
        {
            // A null source card only skips the devotion-state update; the colors are still
            // granted.
            if (pSourceCard != null)
            {
                GameController.Instance.UpdateDevotionState(pSourceCard);
            }
            foreach (ManaColor pManaColor in lColors)
            {
                // A color listed twice is added twice. For example, [Red, Red] gives two red
                // devotion and plays two animations.
                pPlayerController.ManaController.AddDevotion(pManaColor);
                pPlayerController.AnimateGainDevotion(pManaColor);
            }
            if (bTriggerGainDevotion == true)
            {
                AbilityEventData pDevotionEventData = new AbilityEventData();
                pDevotionEventData.TriggerController = pPlayerController;
                pDevotionEventData.SourceController = pPlayerController;
                pDevotionEventData.SourceCard = pSourceCard;
                pDevotionEventData.Colors = lColors;
                CoreTask pDevotionTask = CoreTask.Wrap(
                    GameController.Instance.DoTriggeredAbilities(
                        pDevotionEventData,
                        TriggerType.OnGainDevotion,
                        false
                    )
                );

                // The triggered abilities run only when Prime returns true; otherwise the
                // coroutine ends without yielding.
                if (pDevotionTask.Prime())
                {
                    yield return CoroutineHelper.Instance.StartCoroutine(
                        (IEnumerator)pDevotionTask
                    );
                }
            }
        }
    }
}
