/*
 * Resolves a convert-gem action. If the source card or controller has an active
 * WouldConvertGemReplacementTrigger with Instead actions, those actions run and the conversion is
 * skipped. Otherwise the resolver works out how many gems to convert, which gem types may be
 * converted (the target colors) and which types they may become (the convert-to colors). It then
 * hands these to DoConversion. DoConversion runs the board conversion, logs it, fires
 * OnGemConverted triggers with the resulting types, and then processes the board.
 * DoConversionStatic repeats the same sequence through GameController.Instance and can skip the
 * final board pass.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Lorrorio.Core;

using MTGPQ.Data;
using MTGPQ.Abilities;
using MTGPQ.Controller;
using MTGPQ.Model;
using MTGPQ.Effects;

namespace MTGPQ.Actions
{
	[ActionResolver(ActionType.ConvertGem)]
	public class ConvertGemAction : ActionBase
	{
		public ConvertGemAction() { }

		public override System.Collections.IEnumerator DoResolve(AbilityEventData pAbilityEventData, ActionData pActionData, TargetGroup pTargetGroup, ActionContext pContext)
		{
			// The source card's active replacement trigger takes priority; the controller's
			// replacement component is checked only when there is no source card.
			WouldConvertGemReplacementTrigger pReplacement = null;
			if (pAbilityEventData.SourceCard != null)
			{
				Card source = pAbilityEventData.SourceCard;
				pReplacement = source.GetActiveReplacementTrigger<WouldConvertGemReplacementTrigger>();
			}
			else if (pAbilityEventData.SourceController != null)
			{
				PlayerController pController = pAbilityEventData.SourceController;
				pReplacement = pController.GetComponent<WouldConvertGemReplacementTrigger>();
			}
			// If the current action is itself in the Instead list, the replacement is not applied
			// again, so that action resolves normally instead of re-entering this branch.
			if (pReplacement != null && pReplacement.Instead != null && !pReplacement.Instead.Contains(pActionData))
			{
				PlayerController pController = pAbilityEventData.SourceController;
				// The replacement actions run with fresh event data whose source and trigger
				// controller are both the source controller, even when the replacement came from
				// the card; the source card is not carried over.
				AbilityEventData pReplacementEventData = new AbilityEventData();

				pReplacementEventData.SourceController = pController;
				pReplacementEventData.TriggerController = pController;
				
				List<ActionData> lInstead = pReplacement.Instead;
				bool bResetNextGroup = false;
				foreach (ActionData pInstead in lInstead)
				{
					// After a ChainResult action, the accumulated results are cleared before the
					// next action that is not a Chain action, so Chain actions still see the
					// earlier results.
					if (bResetNextGroup && pInstead.TargetType != TargetType.Chain)
					{
						pReplacementEventData.TargetGroupResult.Clear();
						bResetNextGroup = false;
					}
					// A ChainResult action targets whatever the previous Instead actions
					// collected.
					if (pInstead.TargetType == TargetType.ChainResult)
					{
						pReplacementEventData.TargetGroup = pReplacementEventData.TargetGroupResult;
					}
					
					// Each Instead action runs in list order with the controller's selector; the
					// coroutine is started only when Prime returns true.
					CoreTask pTask = CoreTask.Wrap(new ActionRunner(pReplacementEventData, pInstead, pReplacementEventData.TargetGroup, false).DoExecute(pController.Selector));
					if (pTask.Prime()) 
					{
						yield return SingletonBehaviour<CoroutineHelper>.Instance.StartCoroutine(pTask);
					}
					if (pInstead.TargetType == TargetType.ChainResult)
					{
						bResetNextGroup = true;
					}
				}
				// The original conversion never happens once a replacement has run.
				yield break;
			}
			
			// The count comes from the first source that is set: VariableCountData, then the
			// VariableCount enum with its multiplier and clamp, then the fixed Count.
			int iGemCount = 0;
			if (pActionData.VariableCountData != null && pActionData.VariableCountData.VariableCountType != VariableCountType.None)
			{
				iGemCount = VariableCountUtilities.Count(pActionData.VariableCountData, pAbilityEventData);
			}
			else if (pActionData.VariableCount != ActionVariableCount.None)
			{
				iGemCount = VariableCountUtilities.Count(pActionData.VariableCount, pAbilityEventData.SourceController, pAbilityEventData.SourceCard, pActionData.VariableCountMultiplier, pActionData.MultiplierType, pActionData.ClampVariableData, pAbilityEventData.MatchResult, pAbilityEventData.ValidMatches);
			}
			else
			{
				iGemCount = pActionData.Count;
			}
			
			// lTargetColors holds the gem types that may be converted, and lConvertToColors holds
			// the types they may become.
			List<GemType> lTargetColors = new List<GemType>();
			List<GemType> lConvertToColors = new List<GemType>();
			// When players are targeted and the target type is Gems, the players' own gem types
			// are the ones converted.
			if (pTargetGroup.Players != null && pTargetGroup.Players.Count > 0 && pActionData.TargetType == TargetType.Gems)
			{
				lTargetColors = AbilityUtils.GetPlayersGemTypes(pTargetGroup.Players);
			}
			else
			{
				// With no target color filter, every type in Constants.kGemTypes except
				// Planeswalker is eligible.
				if (pActionData.TargetFilter.ManaColorFilter == null || 
				pActionData.TargetFilter.ManaColorFilter.ManaColors == null ||
				pActionData.TargetFilter.ManaColorFilter.ManaColors.Count == 0)
				{
					lTargetColors = new List<GemType>(Constants.kGemTypes);
					lTargetColors.Remove(GemType.Planeswalker);
				}
				else
				{
					lTargetColors = Gem.ManaColorToGemTypesList(pActionData.TargetFilter.ManaColorFilter.ManaColors, false);
				}
				// The IncludePlaneswalker flag, when a filter exists, decides on its own whether
				// Planeswalker gems are targets.
				if (pActionData.TargetFilter.ManaColorFilter != null)
				{
					if (pActionData.TargetFilter.ManaColorFilter.IncludePlaneswalker)
					{
						lTargetColors.Add(GemType.Planeswalker);
					}
					else if (lTargetColors.Contains(GemType.Planeswalker))
					{
						lTargetColors.Remove(GemType.Planeswalker);
					}
				}
			}
			// A lone Colorless target stands for every non-Planeswalker type; for example, a
			// filter of [Colorless] becomes kGemTypes minus Planeswalker.
			if (lTargetColors.Count == 1 && lTargetColors[0] == GemType.Colorless)
			{
				lTargetColors.Clear();
				lTargetColors.AddRange(Constants.kGemTypes);
				lTargetColors.Remove(GemType.Planeswalker);
			}
			// Convert-to colors are chosen in this order: a typed action color filter goes through
			// GetColorsFromAction; with no Planeswalker or Creature card-type filter, the filter's
			// listed colors are used; a Planeswalker filter uses the players' planeswalker colors;
			// otherwise the targeted cards' colors are used.
			if (pActionData.ActionFilter.ManaColorFilter != null && pActionData.ActionFilter.ManaColorFilter.ManaColorFilterType != ManaColorFilterType.None)
			{
				lConvertToColors = Gem.ManaColorToGemTypesList(GetColorsFromAction(pAbilityEventData, pActionData), false);
			}
			else if (pActionData.ActionFilter.CardTypeFilter == null || 
				pActionData.ActionFilter.CardTypeFilter.CardTypes == null ||
				pActionData.ActionFilter.CardTypeFilter.CardTypes.Contains(CardType.Planeswalker) == false && pActionData.ActionFilter.CardTypeFilter.CardTypes.Contains(CardType.Creature) == false)
			{
				if (pActionData.ActionFilter.ManaColorFilter != null)
				{
					lConvertToColors = Gem.ManaColorToGemTypesList(pActionData.ActionFilter.ManaColorFilter.ManaColors, false);
				}
			}
			else if (pActionData.ActionFilter.CardTypeFilter.CardTypes.Contains(CardType.Planeswalker))
			{
				List<PlayerController> lPlayers = new List<PlayerController>();
				// Control uses the source controller, DontControl uses the player after the source
				// controller, and any other value uses every player.
				if (pActionData.ActionFilter.ControlType == ControlType.Control)
				{
					lPlayers.Add(pAbilityEventData.SourceController);
				}
				else if (pActionData.ActionFilter.ControlType == ControlType.DontControl)
				{
					lPlayers.Add(GameController.GetNextPlayerController(pAbilityEventData.SourceController.Player.Id));
				}
				else
				{
					lPlayers.AddRange(GameController.GetPlayerControllers());
				}
				for (int i = 0; i < lPlayers.Count; ++i)
				{
					List<GemType> lPlaneswalkerColors = Gem.ManaColorToGemTypesList(lPlayers[i].GetComponent<Mana>().Colors, false);
					// With ExtraBoolValue set, one random color is picked per player, so
					// duplicates across players are possible. Otherwise the colors are merged
					// without duplicates.
					if (pActionData.ActionFilter.ExtraBoolValue)
					{
						int iRand = GetRandomScope().Range(0, lPlaneswalkerColors.Count);
						lConvertToColors.Add(lPlaneswalkerColors[iRand]);
					}
					else
					{
						for (int j = 0; j < lPlaneswalkerColors.Count; ++j)
						{
							if (!lConvertToColors.Contains(lPlaneswalkerColors[j]))
							{
								// Colorless expands to the five colored types; for example, a
								// planeswalker with [Colorless] adds Red, Blue, Green, Black and
								// White.
								if (lPlaneswalkerColors[j] == GemType.Colorless)
								{
									List<GemType> lColors = new List<GemType>() { GemType.Red, GemType.Blue, GemType.Green, GemType.Black, GemType.White };
									for (int k = 0; k < lColors.Count; ++k)
									{
										if (!lConvertToColors.Contains(lColors[k]))
										{
											lConvertToColors.Add(lColors[k]);
										}
									}
								}
								else
								{
									lConvertToColors.Add(lPlaneswalkerColors[j]);
								}
							}
						}
					}
				}
			}
			else
			{
				List<GemType> lCreatureColors = new List<GemType>();
				// Colors come from every card, creature and support in the target group, or only
				// from the trigger card when the target type is TriggerCard.
				if (pActionData.TargetType != TargetType.TriggerCard)
				{
					for (int i = 0; i < pTargetGroup.Cards.Count; ++i)
					{
						lCreatureColors.AddRange(Gem.ManaColorToGemTypesList(pTargetGroup.Cards[i].GetComponent<Mana>().Colors, false));
					}
					for (int i = 0; i < pTargetGroup.Creatures.Count; ++i)
					{
						lCreatureColors.AddRange(Gem.ManaColorToGemTypesList(pTargetGroup.Creatures[i].GetComponent<Mana>().Colors, false));
					}
					for (int i = 0; i < pTargetGroup.Supports.Count; ++i)
					{
						lCreatureColors.AddRange(Gem.ManaColorToGemTypesList(pTargetGroup.Supports[i].GetComponent<Mana>().Colors, false));
					}
				}
				else
				{
					lCreatureColors = Gem.ManaColorToGemTypesList(pAbilityEventData.TriggerCard.GetComponent<Mana>().Colors, false);
				}
				// The same merge is applied here: duplicates are skipped and Colorless expands to
				// the five colors.
				for (int i = 0; i < lCreatureColors.Count; ++i)
				{
					if (!lConvertToColors.Contains(lCreatureColors[i]))
					{
						if (lCreatureColors[i] == GemType.Colorless)
						{
							List<GemType> lColors = new List<GemType>() { GemType.Red, GemType.Blue, GemType.Green, GemType.Black, GemType.White };
							for (int j = 0; j < lColors.Count; ++j)
							{
								if (!lConvertToColors.Contains(lColors[j]))
								{
									lConvertToColors.Add(lColors[j]);
								}
							}
						}
						else 
						{
							lConvertToColors.Add(lCreatureColors[i]);
						}
					}
				}
			}

			// IncludePlaneswalker on the action filter decides whether Planeswalker is a
			// destination type.
			if (pActionData.ActionFilter.ManaColorFilter != null)
			{
				if (pActionData.ActionFilter.ManaColorFilter.IncludePlaneswalker)
				{
					lConvertToColors.Add(GemType.Planeswalker);
				}
				else if (lConvertToColors.Contains(GemType.Planeswalker))
				{
					lConvertToColors.Remove(GemType.Planeswalker);
				}
			}
			// DoConversion reads TargetFilter.ManaColorFilter.Operator, so a missing filter is
			// created here with Or. This changes the shared ActionData, and the new filter stays
			// on it for later resolves.
			if (pActionData.TargetFilter.ManaColorFilter == null)
			{
				pActionData.TargetFilter.ManaColorFilter = new ManaColorFilterData();
				pActionData.TargetFilter.ManaColorFilter.Operator = BooleanOperator.Or;
			}
			// A single target color is removed from the destinations; for example, target [Red]
			// with destinations [Red, Blue] leaves [Blue].
			if (lTargetColors.Count == 1 && lConvertToColors.Contains(lTargetColors[0]))
			{
				lConvertToColors.Remove(lTargetColors[0]);
			}

			// Colorless is never a destination. If removing it empties the list, one random target
			// color is used instead.
			if (lConvertToColors.Contains(GemType.Colorless))
			{
				lConvertToColors.Remove(GemType.Colorless);
				if (lConvertToColors.Count == 0)
				{
					lConvertToColors.Add(GetRandomScope().GetRandomValue(lTargetColors));
				}
			}

			bool completeWithOtherColor = false;
			if (pActionData.ActionFilter != null && pActionData.ActionFilter.GemFilter != null)
			{
				completeWithOtherColor = pActionData.ActionFilter.GemFilter.CompleteWithOtherColor;
			}
			// A count of zero converts the gem under each targeted support, one at a time; with no
			// supports, nothing is converted.
			if (iGemCount == 0)
			{
				List<Gem> lCandidateGems = null;
				if (pTargetGroup.Supports.Count > 0)
				{
					bool bDifferentColor = true;
					lCandidateGems = new List<Gem>();
					
					foreach (Support pSupport in pTargetGroup.Supports)
					{
						// The candidate list is reused for each support, and that is only safe
						// because each conversion is awaited before the next Clear.
						lCandidateGems.Clear();
						Point pPoint = GameController.BoardController.GetSupportPoint(pSupport.Card);
						// Supports without a board point are skipped.
						if (pPoint != null)
						{
							// Each support gem may become any target color except its current
							// type. lConvertToColors is not used in this branch.
							List<GemType> lConvertColors = new List<GemType>(lTargetColors);
							Gem pTargetGem = GameController.BoardController.Board.GetGem(pPoint.X, pPoint.Y);
							if(bDifferentColor)
							{
								lConvertColors.Remove(pTargetGem.Type);
							}
							lCandidateGems.Add(pTargetGem);
							CoreTask task = CoreTask.Wrap(DoConversion(lTargetColors, lConvertColors, 1, pActionData, pTargetGroup, pAbilityEventData, completeWithOtherColor,lCandidateGems, pActionData.KeepReinforcements));
							if (task.Prime())
							{
								yield return SingletonBehaviour<CoroutineHelper>.Instance.StartCoroutine(task);
							}
						}
					}
				}
			}
			else if (lConvertToColors.Count > 0)
			{
				CoreTask task = CoreTask.Wrap(DoConversion(lTargetColors, lConvertToColors, iGemCount, pActionData, pTargetGroup, pAbilityEventData, completeWithOtherColor, null, pActionData.KeepReinforcements));
				if (task.Prime())
				{
					yield return SingletonBehaviour<CoroutineHelper>.Instance.StartCoroutine(task);
				}
			}
			
			yield break;
		}

		/// <summary>
		/// Converts the gems through the board controller and collects the resulting types in
		/// lConvertResult. It then credits a player, logs the conversion and fires OnGemConverted.
		/// The final board pass may grant an extra swap only when the action is forced. DoResolve
		/// passes KeepReinforcements as bUseCurrentTurnPLayer.
		/// </summary>
		protected virtual IEnumerator DoConversion(List<GemType> targetColors, List<GemType> convertToColors, int count, ActionData actionData, TargetGroup pTargetGroup, AbilityEventData abilityEventData, bool completeWithOtherColor,List<Gem> lCandidateGems, bool bUseCurrentTurnPLayer = false)
		{
			List<GemType> lConvertResult = new List<GemType>(count);
			CoreTask task = CoreTask.Wrap(GameController.BoardController.DoConvertGemsToTypes(targetColors, convertToColors, count, actionData.TargetFilter.ManaColorFilter.Operator, completeWithOtherColor, lCandidateGems, lConvertResult));
			if (task.Prime())
			{
				yield return SingletonBehaviour<CoroutineHelper>.Instance.StartCoroutine(task);
			}
			// Player choice order: the current turn player if requested, then the trigger
			// controller for TriggerController targets, then the next player for Opponent targets,
			// and otherwise the source controller.
			PlayerController pPlayer;
			if (bUseCurrentTurnPLayer)
			{
				pPlayer = GameController.Instance.GetCurrentPlayerController();
			}
			else if (actionData.TargetType == TargetType.TriggerController && abilityEventData.TriggerController != null)
			{
				pPlayer = abilityEventData.TriggerController;
			}
			else if (actionData.TargetType == TargetType.Opponent)
			{
				pPlayer = GameController.GetNextPlayerController(abilityEventData.SourceController.Player.Id);
			}
			else
			{
				pPlayer = abilityEventData.SourceController;
			}

			// Log that the player converted gems
			CombatLog.Instance.LogGemConvert(pPlayer.Player, count);

			// Trigger abilities that go off when a gem is converted
			AbilityEventData pTriggerAbilityEventData = new AbilityEventData();
			// The trigger event carries only the trigger controller and one Match per converted
			// type, so OnGemConverted abilities see the converted types as matches.
			pTriggerAbilityEventData.TriggerController = abilityEventData.TriggerController;
			MatchResult pMatchResult = new MatchResult();
			pMatchResult.Matches = new List<Match>();
			foreach (var item in lConvertResult)
			{
				pMatchResult.Matches.Add(new Match { Type = item });
			}
			pTriggerAbilityEventData.MatchResult = pMatchResult;
			task = CoreTask.Wrap(GameController.DoTriggeredAbilities(pTriggerAbilityEventData, TriggerType.OnGemConverted, true));
			if (task.Prime())
			{
				yield return SingletonBehaviour<CoroutineHelper>.Instance.StartCoroutine(task);
			}

			bool bCanGainExtraSwap = actionData.ForcedAction;
			task = CoreTask.Wrap(GameController.DoProcessBoardImmediate(pPlayer, bCanGainExtraSwap));
			if (task.Prime())
			{
				yield return SingletonBehaviour<CoroutineHelper>.Instance.StartCoroutine(task);
			}
		}

		/// <summary>
		/// Same steps as DoConversion through GameController.Instance. bIgnoreProcessBoard skips
		/// the final board pass and leaves it to the caller.
		/// </summary>
		public static IEnumerator DoConversionStatic(List<GemType> targetColors, List<GemType> convertToColors, int count, ActionData actionData, TargetGroup pTargetGroup, AbilityEventData abilityEventData, bool completeWithOtherColor, List<Gem> lCandidateGems, bool bUseCurrentTurnPlayer = false, bool bIgnoreProcessBoard = false)
		{
			List<GemType> lConvertResult = new List<GemType>(count);
			CoreTask task = CoreTask.Wrap(GameController.Instance.BoardController.DoConvertGemsToTypes(targetColors, convertToColors, count, actionData.TargetFilter.ManaColorFilter.Operator, completeWithOtherColor, lCandidateGems, lConvertResult));
			if (task.Prime())
			{
				yield return SingletonBehaviour<CoroutineHelper>.Instance.StartCoroutine(task);
			}
			PlayerController pPlayer;
			if (bUseCurrentTurnPlayer)
			{
				pPlayer = GameController.Instance.GetCurrentPlayerController();
			}
			else if (actionData.TargetType == TargetType.TriggerController && abilityEventData.TriggerController != null)
			{
				pPlayer = abilityEventData.TriggerController;
			}
			else if (actionData.TargetType == TargetType.Opponent)
			{
				pPlayer = GameController.Instance.GetNextPlayerController(abilityEventData.SourceController.Player.Id);
			}
			else
			{
				pPlayer = abilityEventData.SourceController;
			}

			// Log that the player converted gems
			CombatLog.Instance.LogGemConvert(pPlayer.Player, count);

			// Trigger abilities that go off when a gem is converted
			AbilityEventData pTriggerAbilityEventData = new AbilityEventData();
			pTriggerAbilityEventData.TriggerController = abilityEventData.TriggerController;
			MatchResult pMatchResult = new MatchResult();
			pMatchResult.Matches = new List<Match>();
			foreach (var item in lConvertResult)
			{
				pMatchResult.Matches.Add(new Match { Type = item });
			}
			pTriggerAbilityEventData.MatchResult = pMatchResult;
			task = CoreTask.Wrap(GameController.Instance.DoTriggeredAbilities(pTriggerAbilityEventData, TriggerType.OnGemConverted, true));
			if (task.Prime())
			{
				yield return SingletonBehaviour<CoroutineHelper>.Instance.StartCoroutine(task);
			}

			if (!bIgnoreProcessBoard)
			{
				bool bCanGainExtraSwap = actionData.ForcedAction;
				task = CoreTask.Wrap(GameController.Instance.DoProcessBoardImmediate(pPlayer, bCanGainExtraSwap));
				if (task.Prime())
				{
					yield return SingletonBehaviour<CoroutineHelper>.Instance.StartCoroutine(task);
				}
			}
		}
	}

}
