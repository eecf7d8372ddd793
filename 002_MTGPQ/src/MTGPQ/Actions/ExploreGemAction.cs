/*
 * Resolves an explore: gems are converted to a chosen colour, abilities watching gem conversion
 * are triggered, and the board is checked for matches. If the conversion made no match, each
 * target creature is reinforced with stat trails drawn from the converted gems. OnExplore triggers
 * and the tutorial controller are notified afterwards either way. Every step is a CoreTask that,
 * when Prime returns true, is awaited through the shared CoroutineHelper before the next step
 * begins.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using MTGPQ.Abilities;
using MTGPQ.Model;
using MTGPQ.Data;
using MTGPQ.View;
using Lorrorio.Core;
using MTGPQ.Controller;

namespace MTGPQ.Actions
{
    [ActionResolver(ActionType.ExploreGem)]
    public class ExploreGemAction : ConvertGemAction
    {
        public ExploreGemAction()
        {

        }

        protected override IEnumerator DoConversion(List<GemType> targetColors, List<GemType> convertToColors, int count, ActionData actionData, TargetGroup pTargetGroup, AbilityEventData abilityEventData, bool completeWithOtherColor, List<Gem> lCandidateGems, bool bUseCurrentTurnPlayer = false)
        {
            PlayerController pSourceController = abilityEventData.SourceController;

            // With two or more target colours, one is removed at random before converting, and
            // twice the action count of gems are converted, e.g. count 3 converts 6 gems.
            List<GemType> lConvertColors = GetSingleGemType(convertToColors);
            int iConvertCount = GetConvertValue(count);
			
			// The board controller receives this list and it is read afterwards as the types the
			// gems were converted to.
			List<GemType> lConvertResult = new List<GemType>(count);
            CoreTask task = CoreTask.Wrap(GameController.BoardController.DoConvertGemsToTypes(targetColors, lConvertColors, iConvertCount, actionData.TargetFilter.ManaColorFilter.Operator, completeWithOtherColor, lCandidateGems, lConvertResult));

            if (task.Prime())
            {
                yield return SingletonBehaviour<CoroutineHelper>.Instance.StartCoroutine(task);
            }

			// A fresh event carries only the trigger controller and one match per converted gem
			// type, so converting 6 gems gives OnGemConverted abilities 6 matches.
			AbilityEventData pTriggerAbilityEventData = new AbilityEventData();
			pTriggerAbilityEventData.TriggerController = abilityEventData.TriggerController;
			MatchResult pMatchResult = new MatchResult();
			pMatchResult.Matches = new List<Match>();
			foreach (GemType type in lConvertResult)
			{
				pMatchResult.Matches.Add(new Match() { Type = type });
			}
			pTriggerAbilityEventData.MatchResult = pMatchResult;
			
			task = CoreTask.Wrap(GameController.Instance.DoTriggeredAbilities(pTriggerAbilityEventData, TriggerType.OnGemConverted));

			if (task.Prime())
			{
				yield return SingletonBehaviour<CoroutineHelper>.Instance.StartCoroutine(task);
			}
			
            bool bExploreSuccess;

            // The match check is made before DoProcessBoardImmediate runs, so success reflects the
            // board right after the conversion.
            if (GameController.BoardController.Board.HasMatches())
            {
                bExploreSuccess = true;
            }
            else
            {
                bExploreSuccess = false;
            }

            task = CoreTask.Wrap(GameController.DoProcessBoardImmediate(abilityEventData.SourceController, false));

            if (task.Prime())
            {
                yield return SingletonBehaviour<CoroutineHelper>.Instance.StartCoroutine(task);
            }

            if (!bExploreSuccess)
            {
                // Power and toughness both rise by the action count, e.g. count 3 gives +3/+3.
                int iPower = GetReinforceValue(count);
                int iToughness = GetReinforceValue(count);

                List<Creature> lCreatures = pTargetGroup.Creatures;
                foreach (Creature pCreature in lCreatures)
                {
                    if (pCreature != null)
                    {
                        List<GemView> lGems = GameController.BoardController.GetLatestConvertedGems();

						bool isDebuff = false;
						bool targetInBattlefield = true;
						// A trail is started from every latest converted gem and only the last one
						// is awaited; with no gems pLast stays null and the yield waits a single
						// frame.
						Coroutine pLast = null;
						foreach (GemView gem in lGems)
						{
							pLast = this.VFXFactory.StartCoroutine(this.VFXFactory.CreateModifyStatTrail(gem.transform.position, VFXFactory.GetCardPosition(pCreature.Card), targetInBattlefield, isDebuff));
						}
						yield return pLast;
												
						task = CoreTask.Wrap(ModifyStatsAction.DoModifyStats(pCreature, iPower, iToughness, abilityEventData, actionData, true, false, false, false));

                        if (task.Prime())
                        {
                            yield return SingletonBehaviour<CoroutineHelper>.Instance.StartCoroutine(task);
                        }
                    }
                }
            }

			// The OnExplore triggers and the tutorial notification run whether or not the explore
			// succeeded.
			task = CreateTriggerTask(abilityEventData, TriggerType.OnExplore);
			if (task.Prime())
			{
				yield return SingletonBehaviour<CoroutineHelper>.Instance.StartCoroutine(task);
			}
			
			task = CoreTask.Wrap(GameController.Instance.TutorialController.OnExploreAction(pSourceController, bExploreSuccess));

            if (task.Prime())
            {
                yield return SingletonBehaviour<CoroutineHelper>.Instance.StartCoroutine(task);
            }
			
			
        }

        protected List<GemType> GetSingleGemType(List<GemType> lColors)
        {
            List<GemType> lConvertedColors = new List<GemType>(lColors);

            // With one colour the list is returned unchanged; with three colours one of them is
            // dropped at random, leaving two.
            if (lColors.Count >= 2)
            {
                int range = GetRandomScope().Range(0, lColors.Count);
                lConvertedColors.RemoveAt(range);
            }
            return lConvertedColors;
        }

        public static int GetConvertValue(int iCount)
        {
            return iCount * 2;
        }

        public static int GetReinforceValue(int iCount)
        {
            return iCount;
        }

    }
}
