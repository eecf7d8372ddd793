/*
 * Destroys board gems that match colour and gem-ability filters, and does nothing unless both
 * GemFilter and ManaColorFilter are set. When the card-type filter does not include Planeswalker,
 * the colours come straight from the filter's mana colours. Otherwise they come from the mana
 * colours of the chosen players, and a player with only colorless mana adds one random
 * non-planeswalker gem type. The resulting list is passed to BoardController.DoDestroyGemsAction,
 * and the board is then processed immediately.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using MTGPQ.Data;
using MTGPQ.Abilities;
using Lorrorio.Core;
using System.Linq;
using MTGPQ.Controller;
using MTGPQ.Effects;
using MTGPQ.Model;

namespace MTGPQ.Actions
{
	[ActionResolver(ActionType.DestroyGem)]
	public class DestroyGemAction : ActionBase
	{
		public override IEnumerator DoResolve(AbilityEventData abilityEventData, ActionData actionData, 
		                                      TargetGroup targetGroup, ActionContext context)
		{
			if (actionData.ActionFilter.GemFilter != null && actionData.ActionFilter.ManaColorFilter != null)
			{
				List<GemType> gemColors = new List<GemType>();

				// A missing card-type filter or a missing type list counts the same as a list
				// without Planeswalker.
				if (actionData.ActionFilter.CardTypeFilter == null || 
				    actionData.ActionFilter.CardTypeFilter.CardTypes == null ||
				    !actionData.ActionFilter.CardTypeFilter.CardTypes.Contains(CardType.Planeswalker))
				{
					gemColors = Gem.ManaColorToGemTypesList(actionData.ActionFilter.ManaColorFilter.ManaColors);
				}
				else
				{
					List<PlayerController> controllers = new List<PlayerController> ();
					if (actionData.ActionFilter.ControlType == ControlType.Control)
					{
						controllers.Add(abilityEventData.SourceController);
					}
					else if (actionData.ActionFilter.ControlType == ControlType.DontControl)
					{
						// DontControl selects the next player after the source player's id; any
						// other ControlType takes every player controller.
						controllers.Add(GameController.GetNextPlayerController(abilityEventData.SourceController.Player.Id));
					}
					else
					{
						controllers.AddRange(GameController.GetPlayerControllers ());
					}

					for (int i = 0; i < controllers.Count; i++)
					{
						Mana pMana = controllers [i].GetComponent<Mana> ();
						List<GemType> pNewGems = Gem.ManaColorToGemTypesList(pMana.Colors);
						// A colorless-only player adds one random type from kGemTypes minus
						// Planeswalker. This branch does not check for duplicates, unlike the loop
						// below.
						if (pNewGems.Count == 1 && pNewGems[0] == GemType.Colorless)
						{
							List<GemType> pColors = new List<GemType>(Constants.kGemTypes);
							pColors.Remove(GemType.Planeswalker);
							gemColors.Add(GetRandomScope().GetRandomValue(pColors));
						}
						else
						{
							// Coloured types are added only once across all selected players.
							for (int j = 0; j < pNewGems.Count; j++)
							{
								if (!gemColors.Contains(pNewGems[j]))
								{
									gemColors.Add(pNewGems[j]);
								}
							}
						}
					}
				}
				
				BooleanOperator gemColorOperator = actionData.ActionFilter.ManaColorFilter.Operator;
				List<GemAbilityType> gemAbilityTypes = actionData.ActionFilter.GemFilter.GemAbilityTypes;
				BooleanOperator gemAbilityOperator = actionData.ActionFilter.GemFilter.Operator;
				GemDestroyPattern destroyPattern = actionData.ActionFilter.GemFilter.DestroyPattern;

				// The recount is stored in actionData.Count, which is how it reaches
				// DoDestroyGemsAction, since that call receives actionData and no separate count.
				if (actionData.VariableCountData != null && actionData.VariableCountData.VariableCountType != VariableCountType.None)
				{
					actionData.Count = VariableCountUtilities.Count(actionData.VariableCountData, abilityEventData, abilityEventData.SourceCard);
				}

				CoreTask task = CoreTask.Wrap(GameController.BoardController.DoDestroyGemsAction(gemColors, gemColorOperator, gemAbilityTypes,
				                                                    gemAbilityOperator, destroyPattern, actionData, 
				                                                    abilityEventData.SourceCard, abilityEventData.SourceController
				                                                    ));
				
				if (task.Prime())
				{
					yield return CoroutineHelper.Instance.StartCoroutine(task);
				}
				// After the gems are destroyed, the board is processed at once for the current
				// player before the resolution ends.
				task = CoreTask.Wrap(GameController.DoProcessBoardImmediate(GameController.Instance.GetCurrentPlayerController(), false));
				if (task.Prime())
				{
					yield return CoroutineHelper.Instance.StartCoroutine(task);
				}
			}
		}
	}
}
