/*
 * Shared base for resolvers that need card and player filtering as well as the IMissionBase
 * contract. SatisfiesFilter checks a card or player against the optional criteria of an
 * ObjectiveCondition. HasSameOwner tests whether a card belongs to a given player. Subclasses
 * combine these when they scan battle log entries, as the cast-card mission does.
 */
using System.Collections.Generic;
using MTGPQ.Controller;
using MTGPQ.Data;
using MTGPQ.Effects;
using MTGPQ.Model;
using MTGPQ.Utilities;

namespace MTGPQ.Mission
{
	public abstract class MissionBase : IMissionBase
	{
		#region Abstract methods

		public abstract int GetMaxProgress(MTGPQ.Service.GameStats pGameStats, PlayerController pPlayerController, Encounter pEncounter, ObjectiveCondition pObjectiveCondition);

		public abstract int GetProgress(MissionProgress pMissionProgress, MTGPQ.Service.GameStats pGameStats, BattleLogTurn pBattleLogTurn, PlayerController pPlayerController, Encounter pEncounter, ObjectiveCondition pObjectiveCondition);

		public abstract bool IsComplete(MissionProgress pMissionProgress, MTGPQ.Service.GameStats pGameStats, PlayerController pPlayerController, Encounter pEncounter, ObjectiveCondition pObjectiveCondition);

		public abstract bool IsIncremental();

		#endregion

		/// <summary>
		/// Only the Types list applies to players. When it has entries, a player passes only if
		/// that list includes Planeswalker. A null or empty list lets any player through, including
		/// null.
		/// </summary>
		public bool SatisfiesFilter(Player pPlayer, ObjectiveCondition pObjectiveCondition)
		{
			if(pObjectiveCondition.Types != null && pObjectiveCondition.Types.Count > 0)
			{
				if(pPlayer == null || !pObjectiveCondition.Types.Contains(CardType.Planeswalker))
				{
					return false;
				}
			}
			
			return true;
		}

		/// <summary>
		/// Each populated criterion is a separate gate, and the card must pass all of them. A null
		/// card fails any active criterion but passes when none is set. For example, with Types set
		/// to Creature and BasePower set to a greater-or-equal-3 check, a creature whose base power
		/// is 4 passes and one whose base power is 2 fails.
		/// </summary>
		public bool SatisfiesFilter(Card pCard, ObjectiveCondition pObjectiveCondition)
		{
			if(pObjectiveCondition.IgnoreTokens)
			{
				if(pCard == null || pCard.IsToken)
				{
					return false;
				}
			}
			
			if(pObjectiveCondition.Types != null && pObjectiveCondition.Types.Count > 0)
			{
				if(pCard == null || !pCard.ContainsAnyType(pObjectiveCondition.Types, false))
				{
					return false;
				}
			}
			
			if(pObjectiveCondition.SubTypes != null && pObjectiveCondition.SubTypes.Count > 0)
			{
				if(pCard == null)
				{
					return false;
				}

				// Non rejects a card for which ContainsAnySubType with false is true. And rejects
				// a card for which the call with true is false. Every other operator rejects a
				// card for which the one-argument overload is false.
				switch (pObjectiveCondition.SubtypeBooleanOperator)
				{
					case BooleanOperator.Non:
						if(pCard.ContainsAnySubType(pObjectiveCondition.SubTypes, false))
						{
							return false;
						}
						break;

					case BooleanOperator.And:
						if(!pCard.ContainsAnySubType(pObjectiveCondition.SubTypes, true))
						{
							return false;
						}
						break;

					default:
						if(!pCard.ContainsAnySubType(pObjectiveCondition.SubTypes))
						{
							return false;
						}
						break;
				}
			}

			if(pObjectiveCondition.EvergreenTypes != null && pObjectiveCondition.EvergreenTypes.Count > 0)
			{
				// The condition's evergreen list is first mapped through GetTargetEvergreen. Both
				// branches below test the mapped list, not the raw list.
				List<EvergreenType> lEvergreenTypes = GameUtility.GetTargetEvergreen(pObjectiveCondition.EvergreenTypes);
				if(pObjectiveCondition.ExtraBoolValue) // false for has, true for has originally
				{
					if(pCard == null)
					{
						return false;
					}
					EffectController eFXController = pCard.GetEffectController();
					if(eFXController == null || !eFXController.HasAnyOriginalEvergreen(lEvergreenTypes))
					{
						return false;
					}
				}
				else if(pCard == null || !pCard.ContainsAnyEvergreenType(lEvergreenTypes, false))
				{
					return false;
				}
			}

			if(pObjectiveCondition.Tags != null && pObjectiveCondition.Tags.Count > 0)
			{
				if(pCard == null || !pCard.ContainsAnyTag(pObjectiveCondition.Tags))
				{
					return false;
				}
			}

			if(pObjectiveCondition.Rarities != null && pObjectiveCondition.Rarities.Count > 0)
			{
				if(pCard == null || pCard.Data == null || !pCard.HasRarity(pObjectiveCondition.Rarities))
				{
					return false;
				}
			}

			// Base power and base toughness are only read for creatures, from the card's Stats
			// component. A non-creature fails whenever either comparison is set.
			if(pObjectiveCondition.BasePower != null && pObjectiveCondition.BasePower.ComparisonType != ComparisonType.None)
			{
				if(pCard == null || !pCard.IsCreature)
				{
					return false;
				}
				Stats eStats = pCard.GetComponent<Stats>();
				if(eStats == null || !pObjectiveCondition.BasePower.Check(eStats.BasePower))
				{
					return false;
				}
			}

			if(pObjectiveCondition.BaseToughness != null && pObjectiveCondition.BaseToughness.ComparisonType != ComparisonType.None)
			{
				if(pCard == null || !pCard.IsCreature)
				{
					return false;
				}
				Stats eStats = pCard.GetComponent<Stats>();
				if(eStats == null || !pObjectiveCondition.BaseToughness.Check(eStats.BaseToughness))
				{
					return false;
				}
			}

			// The shield comparison only applies to supports and reads the shield from the Stats
			// component's Data rather than from a base property.
			if(pObjectiveCondition.BaseShield != null && pObjectiveCondition.BaseShield.ComparisonType != ComparisonType.None)
			{
				if(pCard == null || !pCard.IsSupport)
				{
					return false;
				}
				Stats eStats = pCard.GetComponent<Stats>();
				if(eStats == null || !pObjectiveCondition.BaseShield.Check(eStats.Data.Shield))
				{
					return false;
				}
			}

			// This gate rejects tokens even when IgnoreTokens is off. The cost comes from the Mana
			// component's converted casting cost.
			if(pObjectiveCondition.ConvertedCost != null && pObjectiveCondition.ConvertedCost.ComparisonType != ComparisonType.None)
			{
				if(pCard == null || pCard.IsToken)
				{
					return false;
				}
				Mana eMana = pCard.GetComponent<Mana>();
				if(eMana == null || eMana.Data == null || !pObjectiveCondition.ConvertedCost.Check(eMana.Data.GetConvertedCastingCost()))
				{
					return false;
				}
			}

			return true;
		}

		/// <summary>
		/// Returns false when the card, its Owner or the owner's Player is null. Because of this, a
		/// null player never matches a card without an owner.
		/// </summary>
		public bool HasSameOwner(Card pCard, Player pPlayer)
		{
			return pCard != null && pCard.Owner != null && pCard.Owner.Player != null && pCard.Owner.Player == pPlayer;
		}
	}
}
