/*
 * Resolves an ability action that changes the match bonuses in each targeted player's planeswalker
 * pool. DoResolve checks the event, gets the gem types from GetMatchBonusGems and maps the
 * action's duration onto a match bonus type. It then either swaps the bonuses of exactly two gem
 * types or adds a computed amount to the chosen gem types. Bonuses go into the pool as
 * planeswalker-owned when there is no source card, or as card-owned when there is one. Each change
 * also queues a stats animation on that player's view.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using UnityEngine;

using MTGPQ.Data;
using MTGPQ.UI;
using MTGPQ.Model;
using MTGPQ.Abilities;
using MTGPQ.Controller;

namespace MTGPQ.Actions
{
	[ActionResolver(ActionType.ModifyMatchBonus)]
	public class ModifyMatchBonusAction : ActionBase
	{
		/// <summary>
		/// Runs as a coroutine. Each early exit logs a warning and ends before any pool is touched.
		/// A completed run yields one null at the end.
		/// </summary>
		public override IEnumerator DoResolve(AbilityEventData pAbilityEventData, ActionData pActionData, TargetGroup pTargetGroup, ActionContext pActionContext)
		{
			// Only the targeted players are changed. A missing or empty player list falls through
			// to the warning in the else branch.
			if (pTargetGroup != null && pTargetGroup.Players != null && pTargetGroup.Players.Count > 0)
			{


				PlayerController lSourcePlayerController = pAbilityEventData.SourceController;
				
				if(lSourcePlayerController == null)
				{
					Debug.LogWarning(string.Format("[{0}]: Source Controller cannot be null.", typeof(ModifyMatchBonusAction).ToString()));
					yield break;
				}

				if(pAbilityEventData.StaticTriggger)
				{
					Debug.LogWarning(string.Format("[{0}]: Cannot use static triggers with Modify Match Bonus Action. Use On Enter Battlefield/On Cast Card instead.", typeof(ModifyMatchBonusAction).ToString()));
					yield break;
				}

				Card lSourceCard = pAbilityEventData.SourceCard;

				// Without this guard, the pool calls below would be skipped silently, because
				// neither branch matches a null card when DestroyEffectWithCard is set.
				if(pActionData.DestroyEffectWithCard && lSourceCard == null)
				{
					Debug.LogWarning(string.Format("[{0}]: Source Card cannot be null if DestroyEffectWithCard is true.", typeof(ModifyMatchBonusAction).ToString()));
					yield break;
				}

				List<GemType> lMatchBonusGems = GetMatchBonusGems( pAbilityEventData, pTargetGroup, pActionData );

				// Any duration other than the two turn-bound ones falls back to Permanent.
				// NumTurnsDuration is still passed on unchanged.
				MatchBonusType matchBonusDurationType = MatchBonusType.Permanent;
				switch( pActionData.DurationType )
				{
				case DurationType.UntilBeginningOfTurn:
					matchBonusDurationType = MatchBonusType.UntilBeginTurn;
					break;
				case DurationType.UntilEndOfTurn:
					matchBonusDurationType = MatchBonusType.UntilEndTurn;
					break;
				}

				// KeepReinforcements selects swap mode instead of the additive mode in the else
				// branch.
				bool swapBonus = pActionData.KeepReinforcements;
				if( swapBonus )
				{
					// Don't add. Swap.
					if( lMatchBonusGems.Count == 2 )
					{
						// Add bonus based on colorTo and colorFrom
						foreach( PlayerController playerController in pTargetGroup.Players )
						{
							Planeswalker playerPlaneswalker = playerController.Player.Planeswalker;
							
							// Each targeted player is compared separately, so players whose counts
							// for the two gems are already equal are skipped.
							int firstCount = playerPlaneswalker.MatchBonusPool.GetMatchBonus( lMatchBonusGems[0] );
							int secondCount = playerPlaneswalker.MatchBonusPool.GetMatchBonus( lMatchBonusGems[1] );
							if( firstCount != secondCount )
							{
								// Only swap if uneven
								int positiveSwap = secondCount - firstCount;
								// Example: the first gem holds 1 and the second holds 4. This
								// gives +3 for the first gem and -3 for the second, so the two
								// counts trade places once the buffered amounts are applied.
								int negativeSwap = firstCount - secondCount;
								
								// Single-gem lists keep each delta on its own gem type. Swaps pass
								// a limit of 0 and unique as false.
								List<GemType> tempFirstGemList = new List<GemType>() { lMatchBonusGems[0] };
								List<GemType> tempSecondGemList = new List<GemType>() { lMatchBonusGems[1] };

								if(lSourceCard == null && !pActionData.DestroyEffectWithCard)
								{
									playerPlaneswalker.MatchBonusPool.AddPlaneswalkerBonusesToBuffer( playerPlaneswalker, tempFirstGemList, positiveSwap, 0, false, matchBonusDurationType, pActionData.NumTurnsDuration );
									playerPlaneswalker.MatchBonusPool.AddPlaneswalkerBonusesToBuffer( playerPlaneswalker, tempSecondGemList, negativeSwap, 0, false, matchBonusDurationType, pActionData.NumTurnsDuration );									
								}
								else if(lSourceCard != null)
								{
									playerPlaneswalker.MatchBonusPool.AddCardBonusesToBuffer( lSourceCard, tempFirstGemList, positiveSwap, 0, false, matchBonusDurationType, pActionData.NumTurnsDuration, pActionData.ExtraBoolValue );
									playerPlaneswalker.MatchBonusPool.AddCardBonusesToBuffer( lSourceCard, tempSecondGemList, negativeSwap, 0, false, matchBonusDurationType, pActionData.NumTurnsDuration , pActionData.ExtraBoolValue );
								}

								// Both the gain and the negative delta are queued, first gem
								// before second.
								playerController.QueueStatsAnimation( playerController.PlaneswalkerView.AnimateMatchBonusGain( tempFirstGemList, positiveSwap ) );
								playerController.QueueStatsAnimation( playerController.PlaneswalkerView.AnimateMatchBonusGain( tempSecondGemList, negativeSwap ) );

							}
						}
					}
					else
					{
						// Swap mode needs exactly two gem types. Any other count logs an error,
						// changes nothing, and the coroutine still finishes normally.
						Debug.LogError("Cant swap color with " + lMatchBonusGems.Count +" Gems. Expected only 2 colors.");
					}
				}
				else
				{
					// normal bonus gain
					int lMatchBonusAmount = 0;

					// The amount is chosen in priority order: VariableCountData when set, then the
					// ActionVariableCount path with its multiplier, clamp data and match results,
					// and otherwise the fixed Count.
					if(pActionData.VariableCountData != null && pActionData.VariableCountData.VariableCountType != VariableCountType.None)
                    {
						lMatchBonusAmount = VariableCountUtilities.Count(pActionData.VariableCountData, pAbilityEventData);
                    }
					else if(pActionData.VariableCount != ActionVariableCount.None)
					{
						lMatchBonusAmount = VariableCountUtilities.Count(pActionData.VariableCount, pAbilityEventData.SourceController, pAbilityEventData.SourceCard, pActionData.VariableCountMultiplier, pActionData.MultiplierType, pActionData.ClampVariableData, pAbilityEventData.MatchResult, pAbilityEventData.ValidMatches);
					}
					else
                    {
						lMatchBonusAmount = pActionData.Count;
                    }
					
					// A non-stackable effect is passed to the pool as unique.
					bool lUnique = !pActionData.EffectIsStackable;
					for (int i = 0; i < pTargetGroup.Players.Count; i++)
					{
						PlayerController lPlayerController = pTargetGroup.Players[i];
						// A limit of 0 is passed when the action has no match bonus limit.
						int lMatchBonusLimit = pActionData.HasMatchBonusLimit ? pActionData.MatchBonusLimit : 0;

						Planeswalker lPlayerPlaneswalker = lPlayerController.Player.Planeswalker;

						List<GemType> lReturnedBonusTypes = null;
						if(lSourceCard == null && !pActionData.DestroyEffectWithCard)
						{
							lReturnedBonusTypes = lPlayerPlaneswalker.MatchBonusPool.AddPlaneswalkerBonusesToBuffer(lPlayerPlaneswalker, lMatchBonusGems, lMatchBonusAmount, lMatchBonusLimit, lUnique, matchBonusDurationType, pActionData.NumTurnsDuration);
						}
						else if (lSourceCard != null)
						{
							lReturnedBonusTypes = lPlayerPlaneswalker.MatchBonusPool.AddCardBonusesToBuffer( lSourceCard, lMatchBonusGems, lMatchBonusAmount, lMatchBonusLimit, lUnique, matchBonusDurationType, pActionData.NumTurnsDuration, pActionData.ExtraBoolValue );
						}

						// Only the gem types returned by the pool are animated, not the requested
						// list. No animation runs for a zero or negative amount, even when the
						// pool returned types.
						if (lReturnedBonusTypes != null && lReturnedBonusTypes.Count > 0)
						{
							// Only the first returned type is logged.
							Debug.Log(string.Format("{0}: {1}", lReturnedBonusTypes[0], lMatchBonusAmount));
							if (lMatchBonusAmount > 0)
							{
								// Animate Gain
								lPlayerController.QueueStatsAnimation(lPlayerController.PlaneswalkerView.AnimateMatchBonusGain(lReturnedBonusTypes, lMatchBonusAmount));
							}
						}
					}
				}
			}
			else
			{
				Debug.LogWarning(string.Format("[{0}]: Target Group has no Players.", typeof(ModifyMatchBonusAction).ToString()));
				yield break;
			}

			yield return null;
		}


		/// <summary>
		/// Builds the gem types to change. The first matching rule wins. If a mana color filter
		/// type is set, the colors come from the action. With no card-type filter, the filter's
		/// fixed colors are used. A Planeswalker card type uses the chosen players' colors, and
		/// Creature uses the targets' or the trigger card's colors. Any other card type leaves the
		/// list empty. After that, the planeswalker gem is added or removed, and random trimming is
		/// applied.
		/// </summary>
		List<GemType> GetMatchBonusGems(AbilityEventData pAbilityEventData, TargetGroup pTargetGroup, ActionData pActionData)
		{
			
			FilterData actionFilter = pActionData.ActionFilter;
			List<GemType> lMatchBonusGems = new List<GemType>();

			if (actionFilter.ManaColorFilter.ManaColorFilterType != ManaColorFilterType.None)
			{
				// Get dynamically based on cast cost
				List<ManaColor> lManaColors = GetColorsFromAction(pAbilityEventData, pActionData);
				lMatchBonusGems = Gem.ManaColorToGemTypesList(lManaColors);
			}
			else if (actionFilter.CardTypeFilter == null || actionFilter.CardTypeFilter.CardTypes == null || actionFilter.CardTypeFilter.CardTypes.Count <= 0)
			{
				lMatchBonusGems = Gem.ManaColorToGemTypesList(actionFilter.ManaColorFilter.ManaColors);
			}
			else if (actionFilter.CardTypeFilter.CardTypes.Contains(CardType.Planeswalker))
			{
				// Get any planeswalker color(s) involved
				List<PlayerController> lPlayerControllers = new List<PlayerController>();
				// Control uses only the source player. DontControl uses the player GameController
				// returns as next after the source's id. Any other control type uses every player.
				if (actionFilter.ControlType == ControlType.Control)
				{
					lPlayerControllers.Add(pAbilityEventData.SourceController);
				}
				else if (actionFilter.ControlType == ControlType.DontControl)
				{
					lPlayerControllers.Add(GameController.GetNextPlayerController(pAbilityEventData.SourceController.Player.Id));
				}
				else
				{
					lPlayerControllers.AddRange(GameController.GetPlayerControllers());
				}
				
				// Players' colors are merged without duplicates, in the order they are first seen.
				for(int y = 0; y < lPlayerControllers.Count; y++)
				{
					List<GemType> playerGems = Gem.ManaColorToGemTypesList( lPlayerControllers[ y ].GetComponent<Mana>().Colors );
					for( int z = 0; z < playerGems.Count; z++ )
					{
						if( !lMatchBonusGems.Contains( playerGems[ z ] ) )
						{
							lMatchBonusGems.Add( playerGems[ z ] );
						}
					}
				}
			}
			else if (actionFilter.CardTypeFilter.CardTypes.Contains(CardType.Creature))
			{
				List<GemType> itemColors = new List<GemType>();
				// Although this branch is chosen by the Creature type, it collects colors from
				// every targeted card, creature and support. With TargetType.TriggerCard, it uses
				// only the trigger card.
				if (pActionData.TargetType != TargetType.TriggerCard)
				{
					for (int i = 0; i < pTargetGroup.Cards.Count; i++)
					{
						itemColors.AddRange( Gem.ManaColorToGemTypesList( pTargetGroup.Cards[i].GetComponent<Mana>().Colors ) );
					}

					for (int i = 0; i < pTargetGroup.Creatures.Count; i++)
					{
						itemColors.AddRange( Gem.ManaColorToGemTypesList( pTargetGroup.Creatures[i].GetComponent<Mana>().Colors ) );
					}

					for (int i = 0; i < pTargetGroup.Supports.Count; i++)
					{
						itemColors.AddRange( Gem.ManaColorToGemTypesList( pTargetGroup.Supports[i].GetComponent<Mana>().Colors ) );
					}
				} else
				{
					itemColors = Gem.ManaColorToGemTypesList( pAbilityEventData.TriggerCard.GetComponent<Mana>().Colors );
				}
				
				// Duplicates are dropped here, so targets giving A, A, B produce A, B.
				for (int i = 0; i < itemColors.Count; i++)
				{
					if (!lMatchBonusGems.Contains(itemColors[i]))
					{
						lMatchBonusGems.Add(itemColors[i]);
					}
				}
			}
			
			if (actionFilter.ManaColorFilter != null)
			{
				// IncludePlaneswalker appends the planeswalker gem without a duplicate check.
				// Otherwise, one existing planeswalker entry is removed.
				if (actionFilter.ManaColorFilter.IncludePlaneswalker)
				{
					lMatchBonusGems.Add(GemType.Planeswalker);
				} 
				else if ( lMatchBonusGems.Contains( GemType.Planeswalker ) )
				{
					lMatchBonusGems.Remove( GemType.Planeswalker );
				}

				// Random entries are removed until AmountToSelect remain, and a value of zero or
				// less counts as 1. Example: four gems with an amount of 2 take two random
				// removals. Trimming runs after the planeswalker step, so that gem can be removed
				// as well.
				if (actionFilter.ManaColorFilter.SelectRandom)
				{
					int lAmountToSelect = actionFilter.ManaColorFilter.AmountToSelect;
					if (lAmountToSelect <= 0)
						lAmountToSelect = 1;

					while ( lMatchBonusGems.Count > lAmountToSelect )
					{
						lMatchBonusGems.RemoveAt( this.GetRandomScope().Range((0), lMatchBonusGems.Count));
					}
				} 
			}
			
			return lMatchBonusGems;
		}
	}
}
