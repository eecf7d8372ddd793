/*
 * Advances saga supports and fires an OnChapterRead trigger for each chapter read. DoResolve picks
 * a count from variable-count data, the older variable-count field or the fixed Count, in that
 * order of preference, and passes it to DoReadSaga. DoReadSaga loops over rounds on the outside
 * and sagas on the inside. For sagas A and B with a count of 2, the trigger order is A, B, A, B. A
 * positive count advances chapters. A count of zero or less fires the trigger once per saga
 * without advancing anything.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Lorrorio.Core;
using MTGPQ.Abilities;
using MTGPQ.Model;
using MTGPQ.Data;
using MTGPQ.Controller;
using MTGPQ.Service;
using MTGPQ.View;

namespace MTGPQ.Actions
{
    [ActionResolver(ActionType.ReadChapter)]
    public class ReadChapterAction : ActionBase
    {
        public override IEnumerator DoResolve(AbilityEventData pAbilityEventData, ActionData pActionData, TargetGroup pTargetGroup, ActionContext pActionContext)
        {
            CardVisualAidSettings pCardVisualAidSettings = ApplicationContextProxy.ServiceLocator.Get<CardVisualAidSettings>();
            int iCount = pActionData.Count;
            // VariableCountData takes priority; the VariableCount branch is only used when that
            // data is absent or set to None, and otherwise the fixed Count stands.
            if ((pActionData.VariableCountData != null) && (pActionData.VariableCountData.VariableCountType != VariableCountType.None))
            {
                iCount = VariableCountUtilities.Count(pActionData.VariableCountData, pAbilityEventData);
            }
            else if (pActionData.VariableCount != ActionVariableCount.None)
            {
                iCount = VariableCountUtilities.Count(pActionData.VariableCount, pAbilityEventData.TriggerController, pAbilityEventData.SourceCard, pActionData.VariableCountMultiplier, pActionData.MultiplierType, pActionData.ClampVariableData, pAbilityEventData.MatchResult, pAbilityEventData.ValidMatches);
            }
            // A forced action lets DoReadSaga advance sagas that are already reinforced.
            bool bForced = pActionData.ForcedAction;
            CoreTask task = CoreTask.Wrap(DoReadSaga(pTargetGroup.Supports, iCount, bForced, pAbilityEventData, pCardVisualAidSettings));
            if (task.Prime())
            {
                yield return CoroutineHelper.Instance.StartCoroutine(task);
            }
            yield break;
        }

        protected static IEnumerator DoReadChapter(AbilityEventData pAbilityEventData, Card pSagaCard)
        {
            // Trigger data is derived from the current event and then pointed at the saga as the
            // trigger card, so OnChapterRead abilities see the saga that was read.
            AbilityEventData pTriggerAbility = CreateTriggerAbilityData(pAbilityEventData);

            pTriggerAbility.TriggerCard = pSagaCard;
            CoreTask task = CoreTask.Wrap(CreateTriggerTask(pTriggerAbility, TriggerType.OnChapterRead, true));
            if (task.Prime())
            {
                yield return CoroutineHelper.Instance.StartCoroutine(task);
            }
            yield break;
        }

        public static IEnumerator DoReadSaga(List<Support> lSagas, int iChaptersCount, bool bForced, AbilityEventData pAbilityEventData, CardVisualAidSettings pCardVisualAidSettings)
        {
            // Without visual aid settings nothing happens at all, including the chapter triggers.
            if (pCardVisualAidSettings == null)
            {
                yield break;
            }

            // Zero or a negative count goes to the else branch.
            if (iChaptersCount > 0)
            {
                for (int i = 0; i < iChaptersCount; i++)
                {
                    foreach (Support pSupport in lSagas)
                    {
                        bool bGoToNextChapter = false;
                        if (bForced)
                        {
                            //If the action is forced, Read Chapters can be increased, even if already at the last one
                            bGoToNextChapter = true;
                        }
                        else if (pSupport.Card.IsReinforced())
                        {
                            //If the Saga is already at the last chapter, we shouldn't increase it.
                            bGoToNextChapter = false;
                        }
                        else
                        {
                            bGoToNextChapter = true;
                        }

                        if (bGoToNextChapter)
                        {
                            // The chapter is captured before the increment: reading from chapter 0
                            // plays no animation, and later chapters do.
                            int iPreviousChapter = pSupport.Stats.GetCurrentChapter();
                            // Sagas with HasCantBeDestroyed are told to restart when they pass
                            // their last chapter.
                            bool bRestartOnMaxChapter = pSupport.Card.HasCantBeDestroyed;
                            pSupport.Stats.AddCurrentChapter(1, bRestartOnMaxChapter);
                            if (iPreviousChapter > 0)
                            {
                                //This part is a UI specific part and should not be executed when simulating the game
                                UGUICardHandViewBase pHandView = null;
                                // Any exception while walking this property chain is logged, and
                                // pHandView stays null, which skips only the animation.
                                try
                                {
                                    pHandView = pSupport.Card.Controller.CardController.CardHandView;
                                }
                                catch
                                {
                                    UnityEngine.Debug.LogError("Some field in pSupport.Card.Controller.CardController.CardHandView is null, can't animate Read chapter");
                                }

                                if (pHandView != null && pSupport.Card != null)
                                {
                                    yield return CoroutineHelper.Instance.StartCoroutine(pHandView.DoAnimateReadChaper(pSupport.Card, pCardVisualAidSettings, false));
                                }


                            }

                        }
                        // This runs whether or not the saga advanced. With a count of 2, a
                        // reinforced saga A and a normal saga B, and no forcing, A stays put and B
                        // advances twice, but four OnChapterRead triggers still fire.
                        yield return CoroutineHelper.Instance.StartCoroutine(DoReadChapter(pAbilityEventData, pSupport.Card));
                    }
                }
            }
            else
            {
                //If the chapters are zero, we need to copy the effect on all saga instances
                foreach (Support pSupport in lSagas)
                {
                    yield return CoroutineHelper.Instance.StartCoroutine(DoReadChapter(pAbilityEventData, pSupport.Card));
                }
            }
        }
    }
}
