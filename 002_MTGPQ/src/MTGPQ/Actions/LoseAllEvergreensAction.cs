/*
 * Strips evergreen abilities from each target creature in one of two ways, chosen by the action's
 * duration. For a non-permanent duration it adds the matching lose effect for every evergreen that
 * has one, lasting for that duration. It then reorders the battlefield creatures of up to two
 * distinct controllers of the targets. For a permanent duration it removes the evergreen effects
 * outright, optionally narrowed by an evergreen filter on lifetime and type, and waits on each
 * removal before the next.
 */
using Lorrorio.Core;
using MTGPQ.Abilities;
using MTGPQ.Controller;
using MTGPQ.Data;
using MTGPQ.Effects;
using MTGPQ.Model;
using Solmevio.Utils.Extensions;
using System;
using System.Collections;
using System.Collections.Generic;

namespace MTGPQ.Actions
{
    [ActionResolver(ActionType.LoseAllEvergreens)]
    public class LoseAllEvergreensAction : ActionBase
    {
        //===============================================
        // Methods - Abstract / Virtual Overrides
        //===============================================

        public override IEnumerator DoResolve(AbilityEventData pAbilityEventData, ActionData pActionData, TargetGroup pTargetGroup,
            ActionContext pContext)
        {
            // Decides how the filter's type list is read: true means only listed types are
            // removed, false means listed types are kept.
            bool bLoseOnlyFilteredEvergreens = pActionData.EffectIsStackable;// NOTE: This is a hack to use EffectIsStackable as an extra boolean
            for (int i = 0; i < pTargetGroup.Creatures.Count; ++i)
            {
                // The sound plays once per target, before any evergreens are checked, even when
                // none end up removed.
                SingletonBehaviour<GameSFXFactory>.Instance.PlayAddLoseEvergreen();
                Creature pCreature = pTargetGroup.Creatures[i];
                EffectController pEffectController = pCreature.Card.GetEffectController();
                // GetComponents returns a new array, so effects removed below do not disturb this
                // iteration.
                IEvergreenBase[] lEvergreens = pCreature.GetComponents<IEvergreenBase>();
                if (pActionData.DurationType != DurationType.Permanent)
                {
                    foreach (IEvergreenBase pEvergreen in lEvergreens)
                    {
                        Type pLoseEffect = EffectUtility.GetLoseTypeFromEvergreen(pEvergreen.EvergreenType);
                        // Evergreens with no lose effect type are left untouched in both branches.
                        if (pLoseEffect != null)
                        {
                            // GetOrAddEffect receives the action's duration and turn count, so the
                            // evergreen is suppressed for that time rather than removed.
                            pEffectController.GetOrAddEffect(pLoseEffect, pAbilityEventData.SourceController, pAbilityEventData.SourceCard, pActionData, pActionData.DurationType, pActionData.NumTurnsDuration, pAbilityEventData.StaticTriggger);
                        }
                    }
                }
                else
                {
                    bool bRemove = false;
                    bool bRemoveByReference = false;
                    EvergreenTypeFilterData pFilter = pActionData.EvergreenFilter;
                    // Fetched lazily, once per target, on the first evergreen whose lifetime
                    // passes the filter.
                    List<EvergreenType> lIgnoreTypes = null;
                    foreach (IEvergreenBase pEvergreen in lEvergreens)
                    {
                        Type pLoseEffect = EffectUtility.GetLoseTypeFromEvergreen(pEvergreen.EvergreenType);
                        if (pLoseEffect != null)
                        {
                            // Each evergreen starts as removable by type; the filter can only
                            // switch removal off or switch it to removal by reference.
                            bRemove = true;
                            bRemoveByReference = false;
                            if (pFilter != null)
                            {
                                // A specific lifetime filter removes this evergreen instance
                                // through RemoveEffect rather than removing by its evergreen type.
                                if (pFilter.LifeTimeType != LifeTimeType.Any)
                                {
                                    bRemoveByReference = true;
                                }
                                // Has tests the filter's lifetime flags against this evergreen's
                                // lifetime; a mismatch keeps the evergreen.
                                if (pFilter.LifeTimeType.Has(pEvergreen.GetLifeTimeType()) == false)
                                {
                                    bRemove = false;
                                }
                                else
                                {
                                    if (lIgnoreTypes == null)
                                    {
                                        lIgnoreTypes = pFilter.GetEvergreenTypes();
                                    }
                                    // An empty type list applies no type restriction, so every
                                    // evergreen that passes the lifetime check is removed in
                                    // either mode.
                                    if (lIgnoreTypes.Count > 0)
                                    {
                                        if (bLoseOnlyFilteredEvergreens == true)
                                        {
                                            // Example: with the list holding one type and
                                            // bLoseOnlyFilteredEvergreens true, only evergreens of
                                            // that type are removed; with it false, those are
                                            // exactly the ones kept.
                                            if (lIgnoreTypes.Contains(pEvergreen.EvergreenType) == false)
                                            {
                                                bRemove = false;
                                            }
                                        }
                                        else
                                        {
                                            if (lIgnoreTypes.Contains(pEvergreen.EvergreenType) == true)
                                            {
                                                bRemove = false;
                                            }
                                        }
                                    }
                                }
                            }
                            if (bRemove == true)
                            {
                                if (bRemoveByReference == true)
                                {
                                    CoreTask pTask = CoreTask.Wrap(pEffectController.RemoveEffect(pEvergreen, false, false, pEvergreen.DurationType));
                                    if (pTask.Prime())
                                    {
                                        yield return CoroutineHelper.Instance.StartCoroutine(pTask);
                                    }
                                }
                                else
                                {
                                    CoreTask pTask = CoreTask.Wrap(pEffectController.RemoveEffectFromEvergreenType(pEvergreen.EvergreenType, pActionData.ExtraBoolValue));
                                    if (pTask.Prime())
                                    {
                                        yield return CoroutineHelper.Instance.StartCoroutine(pTask);
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // Only the lose-effect branch reorders the battlefield; permanent removal does not.
            if (pActionData.DurationType != DurationType.Permanent)
            {
                const int MAX_CONTROLLERS_COUNT = 2;
                List<PlayerController> lAffectedControllers = new List<PlayerController>();
                for (int i = 0; i < pTargetGroup.Creatures.Count; i++)
                {
                    // Once two distinct controllers are collected the scan stops, and controllers
                    // already in the list are skipped through Contains.
                    if (lAffectedControllers.Count >= MAX_CONTROLLERS_COUNT)
                    {
                        break;
                    }
                    if (lAffectedControllers.Contains(pTargetGroup.Creatures[i].Card.Controller) == false)
                    {
                        lAffectedControllers.Add(pTargetGroup.Creatures[i].Card.Controller);
                    }
                }
                for (int i = 0; i < lAffectedControllers.Count; i++)
                {
                    // Each controller's reorder is waited on in turn.
                    CoreTask pTask = CoreTask.Wrap(lAffectedControllers[i].BattlefieldController.DoReorderCreatures());
                    if (pTask.Prime())
                    {
                        yield return CoroutineHelper.Instance.StartCoroutine(pTask);
                    }
                }
            }
        }
    }
}
