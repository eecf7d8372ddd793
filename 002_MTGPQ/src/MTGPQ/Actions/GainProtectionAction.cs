/*
 * Grants protection-from-colour effects to the targeted cards and creatures, then refreshes the
 * protection colour display for the affected players. For every colour returned by
 * GetColorsFromAction, each target's effect controller is asked for the matching ProtectionFrom
 * effect type, using the incoming action's duration settings. Afterwards, if any creatures were
 * targeted, their distinct controllers are passed to GameUtility.UpdateProtectionColor, and that
 * coroutine is awaited.
 */
using System.Collections;
using System.Collections.Generic;
using MTGPQ.Abilities;
using MTGPQ.Controller;
using MTGPQ.Data;
using MTGPQ.Effects;
using System;
using MTGPQ.Model;
using Lorrorio.Core;
using MTGPQ.Utilities;

namespace MTGPQ.Actions
{
    [ActionResolver(ActionType.GainProtection)]
    public class GainProtectionAction : ActionBase
    {
        #region Resolve
        public override IEnumerator DoResolve(AbilityEventData abilityEventData, ActionData actionData, TargetGroup targetGroup, ActionContext context)
        {
            // The effect controllers are gathered once and reused for every colour. Two colours
            // and three targets therefore give six effect requests.
            List<EffectController> lEffectController = GetEffectControllers(targetGroup.Cards, targetGroup.Creatures);
            List<ManaColor> lColors = GetColorsFromAction(abilityEventData, actionData);

            // Cast to ProtectionFromBase
            foreach (ManaColor eColor in lColors)
            {
                // This can be null for a colour outside the six mapped below.
                Type pEverGreenType = ManaColorToEvergreenType(eColor);
                foreach (EffectController pEffectController in lEffectController)
                {
                    // Each request gets a freshly created ActionData rather than the incoming one.
                    // Duration type and turn count are still taken from the incoming actionData.
                    ActionData pActionData = CreateDummyActionData();
                    IEffect pEffect = pEffectController.GetOrAddEffect(pEverGreenType, abilityEventData.SourceController, abilityEventData.SourceCard, pActionData, actionData.DurationType, actionData.NumTurnsDuration, abilityEventData.StaticTriggger);
                    ProtectionFromBase pProtection = pEffect as ProtectionFromBase;
                    if (pProtection != null)
                    {
                    }
                }
            }

            if (targetGroup.Creatures.Count > 0)
            {
                // A HashSet is used so that several creatures under one player produce a single
                // entry. For example, three creatures split between two players give two
                // controllers.
                var playerControllers = new HashSet<PlayerController>();
                foreach (Creature pCreature in targetGroup.Creatures)
                {
                    playerControllers.Add(pCreature.Card.Controller);
                }

                // Only targeted creatures decide whether this refresh runs. A group containing
                // only cards skips it.
                yield return SingletonBehaviour<CoroutineHelper>.Instance.StartCoroutine(GameUtility.UpdateProtectionColor(playerControllers, false));
            }

        }

        private List<Type> ManaColorToEvergreenType(List<ManaColor> lManaColor)
        {
            List<Type> lEvergreenType = new List<Type>(lManaColor.Count);
            foreach (ManaColor pColor in lManaColor)
            {
                lEvergreenType.Add(ManaColorToEvergreenType(pColor));
            }

            return lEvergreenType;
        }

        /// <summary>
        /// Maps exactly six colours to their protection effect types. Any other ManaColor value
        /// returns null.
        /// </summary>
        private Type ManaColorToEvergreenType(ManaColor eManaColor)
        {
            switch (eManaColor)
            {
                case ManaColor.Black:
                    return typeof(ProtectionFromBlack);
                case ManaColor.Blue:
                    return typeof(ProtectionFromBlue);
                case ManaColor.Green:
                    return typeof(ProtectionFromGreen);
                case ManaColor.Red:
                    return typeof(ProtectionFromRed);
                case ManaColor.White:
                    return typeof(ProtectionFromWhite);
                case ManaColor.Colorless:
                    return typeof(ProtectionFromColorless);
            }

            return null;
        }
        #endregion
    }
}
