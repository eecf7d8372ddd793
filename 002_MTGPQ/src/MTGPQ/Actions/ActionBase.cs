using Lorrorio.Core;
using MTGPQ.Abilities;
using MTGPQ.Controller;
using MTGPQ.Data;
using MTGPQ.Effects;
using MTGPQ.Model;
using MTGPQ.Utilities;
using Solmevio.Utils;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace MTGPQ.Actions {
	/// <summary>
	/// Base class of all Action resolvers.
	/// </summary>
	public abstract class ActionBase {
		//Trail Direction Constants
		private const int kRightTrailDirection = -1;
		private const int kLeftTrailDirection = 1;

		private GameController _gameController;
		private VFXFactory _vfxFactory;

		/******************/
		/*    Methods     */
		/******************/

		/// <summary>
		/// Resolves the action and returns the data that describes it. This should be, in essence, the gameplay 
		/// portion of the action that will determine game behaviour and outcome. Wrap everything VFX related in 
		/// a coroutine before control is returned to CoreTask so that that it can run simultaneously to the 
		/// gameplay code.
		/// </summary>
		/// <param name="abilityEventData"></param>
		/// <param name="actionData"></param>
		/// <param name="targetGroup"></param>
		/// <param name="actionContext"></param>
		/// <returns></returns>
		public abstract IEnumerator DoResolve(AbilityEventData abilityEventData, ActionData actionData, TargetGroup targetGroup, ActionContext actionContext);

		/// <summary>
		/// Returns the battle random scope for use by the ActionResolver in place of a standard RandomScope.
		/// </summary>
		/// <returns></returns>
		protected RenrenorRandomScope GetRandomScope() {
			// Random draws made by resolvers go through the battle scope.
			return GameController.GetRandomScopeBattle();
		}

		/******************/
		/*   Properties   */
		/******************/
		protected GameController GameController {
			get {
				// The singleton is fetched on first access and cached after that.
				if (null == _gameController)
					_gameController = GameController.Instance;
				return _gameController;
			}
		}

		protected VFXFactory VFXFactory {
			get {
				// The singleton is fetched on first access and cached after that.
				if (null == _vfxFactory)
					_vfxFactory = VFXFactory.Instance;
				return _vfxFactory;
			}
		}

		/******************/
		/* Static Methods */
		/******************/

		/// <summary>
		/// Figure out where the trail visual needs to originate from, either the source or a trigger position.
		/// </summary>
		/// <param name="abilityEventData"></param>
		/// <returns></returns>
		protected static Vector3 GetTrailOrigin(AbilityEventData abilityEventData) {
			if (null != abilityEventData.SourceCard) {
				//Trigger cards can be something that isn't the source card so we need to check if this trigger card was the source in actions that come later in a set.
				if (null != abilityEventData.TriggerCard) {
					// A madness source, or a trigger creature that is on the battlefield, draws
					// the trail from the trigger card instead of the source.
					if (abilityEventData.SourceCard.HasMadness || (abilityEventData.TriggerCard.IsCreature && abilityEventData.TriggerCard.Location == LocationType.Battlefield)) {
						return VFXFactory.GetCardPosition(abilityEventData.TriggerCard);
					}
				}

				var support = abilityEventData.SourceCard.GetComponent<Support>();
				// A support without its shield starts the trail at its owner's planeswalker rather
				// than at the card.
				if (null != support && !support.Stats.HasSupportShield) {
					return VFXFactory.GetPlaneswalkerPosition(abilityEventData.SourceCard.Owner);
				}

				return VFXFactory.GetCardPosition(abilityEventData.SourceCard);
			}

			// With no source card, the trail starts at the source controller's planeswalker.
			return VFXFactory.GetPlaneswalkerPosition(abilityEventData.SourceController);
		}

		/// <summary>
		/// Get the right trail direction based off of the player presumed to be at the bottom of the screen (as opposed to the ObjectPosition.BOTTOM)
		/// </summary>
		/// <param name="abilityEventData"></param>
		/// <returns></returns>
		protected static int GetTrailDirection(AbilityEventData abilityEventData) {
			// A source controlled by the human player gets -1 (right), and any other controller
			// gets 1 (left).
			return (GameController.Instance.GetHumanPlayer() == abilityEventData.SourceController) ? kRightTrailDirection : kLeftTrailDirection;
		}

		/// <summary>
		/// Uses ability data of a card to trigger the event on the card.
		/// </summary>
		/// <param name="abilityEventData"></param>
		protected static AbilityEventData CreateTriggerAbilityData(AbilityEventData abilityEventData) {
			// Only the trigger, context and source fields are carried over. Any other field, such
			// as Colors, keeps its default in the new object.
			AbilityEventData triggerAbilityEventData = new AbilityEventData() {
				TriggerController = abilityEventData.TriggerController,
				TriggerCard = abilityEventData.TriggerCard,
				ContextController = abilityEventData.ContextController,
				ContextCard = abilityEventData.ContextCard,
				SourceCard = abilityEventData.SourceCard,
				SourceController = abilityEventData.SourceController
			};
			return triggerAbilityEventData;
		}

		/// <summary>
		/// Uses the AbilityEventData to trigger a core task for the specified TriggerType.
		/// Will return a CoreTask that can be combined with other CoreTask objects.
		/// </summary>
		/// <param name="abilityEventData"></param>
		/// <param name="eTrigger"></param>
		/// <returns>A coretask that will trigger trigger abilities of a specified trigger type.</returns>
		protected static CoreTask CreateTriggerTask(AbilityEventData abilityEventData, TriggerType eTrigger, bool bExecuteThis = false) {
			AbilityEventData triggerAbilityEventData = CreateTriggerAbilityData(abilityEventData);
			var lRoutines = ((GameController.Instance).DoTriggeredAbilities(triggerAbilityEventData, eTrigger, bExecuteThis));
			return CoreTask.Wrap(lRoutines);
		}

		/// <summary>
		/// Creates effect controllers out of the cards stored in the specified collections (to specify order :] )
		/// </summary>
		/// <param name="lList">Collection or Collections containing cards to create effect controllers out of.</param>
		/// <returns>List of Effect Controllers created.</returns>
		protected List<EffectController> GetEffectControllers(params IEnumerable[] lList) {
			return GameUtility.GetEffectControllers(lList);
		}

		/// <summary>
		/// Adds the split card driven effect controllers to the end of the list if these cards have them.
		/// </summary>
		/// <param name="lCards"></param>
		/// <param name="lEffectControllers"></param>
		protected void AddSplitCardEffectControllers(List<Card> lCards, List<EffectController> lEffectControllers) {
			GameUtility.AddSplitCardEffectControllers(lCards, lEffectControllers);
		}

		/// <summary>
		/// Get a list of the appropriate colors from an ActionData's Filter, also take into consideration ManaColors that might be supplied in the list.
		/// </summary>
		/// <param name="abilityEventData"></param>
		/// <param name="actionData"></param>
		/// <returns></returns>
		protected List<ManaColor> GetColorsFromAction(AbilityEventData abilityEventData, ActionData actionData)
		{
			// Random picks in the filter cases use the battle random scope.
			return GetColorsFromFilter(abilityEventData, actionData.ActionFilter, GetRandomScope());
		}

		/// <summary>
		/// The result starts with the filter's own ManaColors, and colors derived from the filter
		/// type are appended after them without duplicates. A missing filter or a missing
		/// ManaColorFilter gives an empty list.
		/// </summary>
		public static List<ManaColor> GetColorsFromFilter(AbilityEventData abilityEventData, FilterData pFilterData, RenrenorRandomScope pRandomScope) {
			List<ManaColor> lManaColors = new List<ManaColor>();
			if (null != pFilterData && null != pFilterData.ManaColorFilter) {
				//Add the color specified by the ManaColorFilter
				lManaColors.AddRange(pFilterData.ManaColorFilter.ManaColors);

				//Add the colors specified by the PlayerController type in the ManaColorFilter
				List<ManaColor> lFilteredColors = new List<ManaColor>();
				// TriggerColor takes the event's colors and ignores ControlType. ColorOnly adds
				// nothing beyond the filter's own list.
				if (pFilterData.ManaColorFilter.ManaColorFilterType == ManaColorFilterType.TriggerColor) {
					lFilteredColors.AddRange(abilityEventData.Colors);
				}
				else if (pFilterData.ManaColorFilter.ManaColorFilterType != ManaColorFilterType.ColorOnly) {
					// Control selects the source controller, DontControl the next player after it,
					// and None selects both. Any other ControlType leaves the player list empty.
					bool bControl = false;
					bool bDontControl = false;
					if (pFilterData.ControlType == ControlType.Control) {
						bControl = true;
					} else if (pFilterData.ControlType == ControlType.DontControl) {
						bDontControl = true;
					} else if (pFilterData.ControlType == ControlType.None) {
						bControl = true;
						bDontControl = true;
					}

					List<PlayerController> lPlayerControllers = new List<PlayerController>();
					if (bControl) {
						lPlayerControllers.Add(abilityEventData.SourceController);
					}

					if (bDontControl) {
						lPlayerControllers.Add(GameController.Instance.GetNextPlayerController(abilityEventData.SourceController));
					}

					switch (pFilterData.ManaColorFilter.ManaColorFilterType) {
						//Colors of the planeswalkers of the selected players
						case ManaColorFilterType.PlaneswalkerColor:
							foreach (var playerController in lPlayerControllers) {
								lFilteredColors.AddRange(ManaUtilities.GetCardManaColors(playerController.Player.Planeswalker.Data.Mana));
							}
							break;
						//A random color among those with the highest devotion
						case ManaColorFilterType.HighestDevotion:
							List<ManaColor> lMaxColor = new List<ManaColor>();
							// Ties from different players are all kept, so a color tied by both
							// players is weighted more. For example, Red 3 for one player and Red
							// 3 plus Blue 3 for the other give [Red, Red, Blue], so Red is drawn 2
							// times in 3. Because the maximum starts at 0, it is never below zero.
							int iHighestDevotion = 0;  
							List<ManaColor> lManaColorsFilter = Constants.kManaColors;
							foreach (var playerController in lPlayerControllers) {
								foreach (var filteredManaColor in lManaColorsFilter) {
									int iDevotion = playerController.ManaController.GetDevotion(filteredManaColor);
									iHighestDevotion = Mathf.Max(iHighestDevotion, iDevotion);
								}
							}

							// The second pass collects every color whose devotion equals the
							// maximum found in the first pass.
							foreach (var playerController in lPlayerControllers) {
								foreach (var filteredManaColor in lManaColorsFilter) {
									int iDevotion = playerController.ManaController.GetDevotion(filteredManaColor);
									if (iDevotion == iHighestDevotion) {
										lMaxColor.Add(filteredManaColor);
									}
								}
							}
							lFilteredColors.Add(pRandomScope.GetRandomValue(lMaxColor));
							break;
						//Colors of a random one of the players' first creatures
						case ManaColorFilterType.FirstCreature:
							List<Card> lCardsWithManaColors = new List<Card>();

							foreach (var playerController in lPlayerControllers) {
								var playerOneCreature = playerController.Player.Battlefield.Creatures.GetFirst();
								// Only players whose battlefield has a first creature become
								// candidates.
								if (playerOneCreature != null) {
									lCardsWithManaColors.Add(playerOneCreature);
								}
							}

							// If no selected player has a creature, no color is added.
							if (lCardsWithManaColors.Count > 0) {
								Card cRandomCreature = pRandomScope.GetRandomValue(lCardsWithManaColors);
                                lFilteredColors.AddRange(ManaUtilities.GetCardManaColors(cRandomCreature.Mana.Data));
							}

							break;
						//A random color among those with the highest match bonus
						case ManaColorFilterType.HighestManaBonus:
							List<ManaColor> lMaxManaBonuses = new List<ManaColor>();
							// The maximum is seeded from the first bonus read rather than from 0,
							// so it is still correct when every bonus is below zero.
							int iHighestColorBonus = 0;
							bool bHighestBonusFound = false;
							List<GemType> lGemTypes = Constants.kGemTypes;
							foreach (var playerController in lPlayerControllers) {
								foreach (var gemType in lGemTypes) {
									int iColorBonus = playerController.Player.Planeswalker.MatchBonusPool.GetMatchBonus(gemType);
									if (!bHighestBonusFound) {
										bHighestBonusFound = true;
										iHighestColorBonus = iColorBonus;
									}
									else {
										iHighestColorBonus = Mathf.Max(iHighestColorBonus, iColorBonus);
									}
								}
							}

							// Ties are kept per player and per gem type, so the same color can
							// appear more than once and weigh more in the draw.
							foreach (var playerController in lPlayerControllers) {
								foreach (var gemType in lGemTypes) {
									int iColorBonus = playerController.Player.Planeswalker.MatchBonusPool.GetMatchBonus(gemType);
									if (iColorBonus == iHighestColorBonus) {
										lMaxManaBonuses.Add(Gem.GemTypeToManaColor(gemType));
									}
								}
							}
							lFilteredColors.Add(pRandomScope.GetRandomValue(lMaxManaBonuses));
							break;
						//Keep a single random color from the filter's color list
						case ManaColorFilterType.RandomColor:
							// This replaces the filter's own color list with a single color drawn
							// from that list. No filtered colors are added in this case.
							ManaColor chosenRandomColor = pRandomScope.GetRandomValue(lManaColors);
							lManaColors.Clear();
							lManaColors.Add(chosenRandomColor);
							break;
						default:
							break;
					}
				}

				// Merging keeps the order of first appearance and skips colors already present.
				foreach (ManaColor filteredColor in lFilteredColors) {
					if (!lManaColors.Contains(filteredColor)) {
						lManaColors.Add(filteredColor);
					}
				}
			}
			else {
				//Failure, return something
				lManaColors = new List<ManaColor>();
			}
			return lManaColors;
		}

		/// <summary>
		/// Creates an "OK" ActionData to use when there is no matching ActionData for this card.
		/// </summary>
		/// <returns></returns>
		public static ActionData CreateDummyActionData() {
			// TargetFilter is an empty FilterData rather than null.
			var actionData = new ActionData() {
				TargetFilter = new FilterData(),
				DestroyEffectWithCard = false
			};

			return actionData;
		}
	}
}
