using System.Collections.Generic;
using UnityEngine;
using MTGPQ.Abilities;
using MTGPQ.Controller;
using MTGPQ.Data;
using MTGPQ.Model;

namespace MTGPQ
{
	public static class VariableCountUtilities
	{
		private static Dictionary<string, int> s_dVariableValues = new Dictionary<string, int>();

		public static void SetVariableValue(string sName, int iValue)
		{
			s_dVariableValues[sName ?? string.Empty] = iValue;
		}

		public static void AddVariableValue(string sName, int iValue)
		{
			SetVariableValue(sName, GetVariableValue(sName) + iValue);
		}

		public static int GetVariableValue(string sName)
		{
			int iValue;
			s_dVariableValues.TryGetValue(sName ?? string.Empty, out iValue);
			return iValue;
		}

		public static int Count(VariableCountData pData, AbilityEventData pAbilityEventData, Card pTargetCard = null)
		{
			if (pData == null)
				return 0;

			double dValue = CountRaw(pData, pAbilityEventData, pTargetCard) + pData.PreSumValue;
			if (pData.Expoent > 1)
				dValue = System.Math.Pow(dValue, pData.Expoent);
			if (pData.Multiplier != 0.0)
				dValue *= pData.Multiplier;

			int iValue;
			switch (pData.MultiplierType)
			{
				case MultiplierType.Ceil: iValue = Mathf.CeilToInt((float)dValue); break;
				case MultiplierType.Round: iValue = Mathf.RoundToInt((float)dValue); break;
				default: iValue = Mathf.FloorToInt((float)dValue); break;
			}
			return Clamp(iValue + pData.PosSumValue, pData.ClampVariableData);
		}

		private static int CountRaw(VariableCountData pData, AbilityEventData pEvent, Card pTargetCard)
		{
			switch (pData.VariableCountType)
			{
				case VariableCountType.ValidMatches:
					return pEvent.ValidMatches;
				case VariableCountType.DamageResult:
					return (pEvent.DamageResult != null) ? pEvent.DamageResult.Amount : 0;
				case VariableCountType.ConvergeColors:
					return (pEvent.SourceCard != null) ? CountConvergeColors(pEvent.SourceCard) : 0;
				case VariableCountType.Loyalty:
					{
						PlayerController pPlayer = GetTargetController(pData, pEvent);
						return (pPlayer != null) ? pPlayer.PlaneswalkerAbilityController.PlaneswalkerAbilityPool.Accumulated : 0;
					}
				case VariableCountType.LifeGained:
					return CountLifeGained(GetTargetController(pData, pEvent), false);
				case VariableCountType.LifeGainedOnThisTurn:
					return CountLifeGained(GetTargetController(pData, pEvent), true);
				case VariableCountType.CreaturesDestroyedThisTurn:
					return CountDestroyedThisTurn(pData, pEvent, true);
				case VariableCountType.SupportsDestroyedThisTurn:
					return CountDestroyedThisTurn(pData, pEvent, false);
				case VariableCountType.BattlefieldCreatureDifferenceOpponentToController:
					{
						PlayerController pPlayer = pEvent.SourceController;
						PlayerController pOpponent = GameController.Instance.GetNextPlayerController(pPlayer);
						return pOpponent.Player.Battlefield.Creatures.Count - pPlayer.Player.Battlefield.Creatures.Count;
					}
			}

			List<Card> lCards = GetTargetCards(pData, pEvent, pTargetCard);
			if (pData.VariableCountType == VariableCountType.Count)
				return lCards.Count;

			int iTotal = 0;
			for (int i = 0; i < lCards.Count; i++)
				iTotal += lCards[i].GetVariableValue(pData.VariableCountType, pData.UseBaseStats);
			return iTotal;
		}

		private static List<Card> GetTargetCards(VariableCountData pData, AbilityEventData pEvent, Card pTargetCard)
		{
			List<Card> lCards = new List<Card>();
			if (pTargetCard != null && pData.TargetType != VariableCountTargetType.Each && pData.TargetType != VariableCountTargetType.Other)
			{
				lCards.Add(pTargetCard);
				return lCards;
			}

			switch (pData.TargetType)
			{
				case VariableCountTargetType.AbilityCard: AddIfNotNull(lCards, pEvent.SourceCard); break;
				case VariableCountTargetType.TriggerCard: AddIfNotNull(lCards, pEvent.TriggerCard); break;
				case VariableCountTargetType.ContextCard: AddIfNotNull(lCards, pEvent.ContextCard); break;
				default:
					if (pData.FilterData != null && pEvent.SourceController != null)
					{
						lCards = AbilityUtils.GetCardsFromLocation(pEvent, pData.FilterData, GameController.Instance);
						lCards.RemoveAll(c => !AbilityUtils.CheckCard(c, pData.FilterData, pEvent.SourceController, pEvent));
						if (pData.TargetType == VariableCountTargetType.Other || pData.FilterData.ExcludeSelf)
							lCards.Remove(pEvent.SourceCard);
					}
					break;
			}
			return lCards;
		}

		private static PlayerController GetTargetController(VariableCountData pData, AbilityEventData pEvent)
		{
			switch (pData.TargetType)
			{
				case VariableCountTargetType.TriggerController: return pEvent.TriggerController;
				case VariableCountTargetType.ContextController: return pEvent.ContextController;
			}
			return pEvent.SourceController;
		}

		private static int CountLifeGained(PlayerController pPlayer, bool bThisTurnOnly)
		{
			CombatLog pLog = CombatLog.Instance;
			if (pLog == null || pPlayer == null)
				return 0;
			int iTotal = 0;
			for (int i = bThisTurnOnly ? pLog.TurnsCount - 1 : 0; i >= 0 && i < pLog.TurnsCount; i++)
			{
				foreach (BattleLogPhase pPhase in pLog.GetTurn(i).Phases)
				{
					foreach (BattleLogEntry pEntry in pPhase.Entries)
					{
						if (pEntry.EntryType == BattleLogEntryType.LifeGained && pEntry.TargetPlayer == pPlayer.Player)
							iTotal += pEntry.TargetHealed;
					}
				}
			}
			return iTotal;
		}

		private static int CountDestroyedThisTurn(VariableCountData pData, AbilityEventData pEvent, bool bCreatures)
		{
			CombatLog pLog = CombatLog.Instance;
			BattleLogTurn pTurn = (pLog != null && pLog.TurnsCount > 0) ? pLog.GetTurn(pLog.TurnsCount - 1) : null;
			if (pTurn == null)
				return 0;
			int iCount = 0;
			foreach (BattleLogPhase pPhase in pTurn.Phases)
			{
				foreach (BattleLogEntry pEntry in pPhase.Entries)
				{
					Card pCard = pEntry.TargetCard;
					if (pEntry.EntryType != BattleLogEntryType.CardDestroyed || pCard == null || (bCreatures ? !pCard.IsCreature : !pCard.IsSupport))
						continue;
					if (pData.FilterData == null || AbilityUtils.CheckCard(pCard, pData.FilterData, pEvent.SourceController, pEvent))
						iCount++;
				}
			}
			return iCount;
		}

		private static void AddIfNotNull(List<Card> lCards, Card pCard)
		{
			if (pCard != null)
				lCards.Add(pCard);
		}

		private static int CountConvergeColors(Card pCard)
		{
			if (pCard.Mana == null || pCard.Mana.Accumulated == null)
				return 0;
			int iColors = 0;
			foreach (ManaColor eColor in Mana.BasicColors)
			{
				if (Mana.GetManaAmount(pCard.Mana.Accumulated, eColor) > 0)
					iColors++;
			}
			return iColors;
		}

		public static int Count(ActionVariableCount eCount, PlayerController pController, Card pCard, int iMultiplier, int iValidMatches)
		{
			return Count(eCount, pController, pCard, iMultiplier, MultiplierType.Floor, null, null, iValidMatches);
		}

		public static int Count(ActionVariableCount eCount, PlayerController pController, Card pCard, int iMultiplier, MultiplierType eMultiplierType, ClampVariableData pClamp, MatchResult pMatchResult, int iValidMatches, Card pSourceCard = null)
		{
			Card pSource = pSourceCard ?? pCard;
			PlayerController pOpponent = (pController != null) ? GameController.Instance.GetNextPlayerController(pController) : null;
			int iValue = 0;
			switch (eCount)
			{
				case ActionVariableCount.CreatureBattlefieldCount:
					iValue = pController.Player.Battlefield.Creatures.Count;
					break;
				case ActionVariableCount.SupportBattlefieldCount:
					iValue = pController.Player.Battlefield.Supports.Count;
					break;
				case ActionVariableCount.SourceSupportBattlefieldCount:
					iValue = (pSource != null && pSource.Controller != null) ? pSource.Controller.Player.Battlefield.Supports.Count : 0;
					break;
				case ActionVariableCount.CreatureGraveyardCount:
					iValue = pController.Player.Graveyard.GetCards().FindAll(c => c.IsCreature).Count;
					break;
				case ActionVariableCount.CardHandCount:
					iValue = pController.Player.Hand.Count;
					break;
				case ActionVariableCount.OpponentCardHandCount:
					iValue = (pOpponent != null) ? pOpponent.Player.Hand.Count : 0;
					break;
				case ActionVariableCount.ValidMatchesCount:
					iValue = iValidMatches;
					break;
				case ActionVariableCount.ActivatedGemsOnMatchCount:
					iValue = (pMatchResult != null) ? pMatchResult.GetGemsCount() : 0;
					break;
				case ActionVariableCount.ConvergeColorCount:
					iValue = (pSource != null) ? CountConvergeColors(pSource) : 0;
					break;
				case ActionVariableCount.TurnsCount:
					iValue = GameController.Instance.Turn;
					break;
				case ActionVariableCount.CreaturePower:
					iValue = CardValue(pCard, VariableCountType.Power, false);
					break;
				case ActionVariableCount.CreatureToughness:
					iValue = CardValue(pCard, VariableCountType.Toughness, false);
					break;
				case ActionVariableCount.CreatureDamageTaken:
					iValue = CardValue(pCard, VariableCountType.DamageTaken, false);
					break;
				case ActionVariableCount.CreatureBasePower:
					iValue = CardValue(pCard, VariableCountType.Power, true);
					break;
				case ActionVariableCount.CreatureBaseToughness:
					iValue = CardValue(pCard, VariableCountType.Toughness, true);
					break;
				case ActionVariableCount.CreaturePowerToughnessDifference:
					iValue = CardValue(pCard, VariableCountType.Toughness, false) - CardValue(pCard, VariableCountType.Power, false);
					break;
				case ActionVariableCount.SourceCreaturePower:
					iValue = CardValue(pSource, VariableCountType.Power, false);
					break;
				case ActionVariableCount.SourceCreatureToughness:
					iValue = CardValue(pSource, VariableCountType.Toughness, false);
					break;
				case ActionVariableCount.SourceCreatureDamageTaken:
					iValue = CardValue(pSource, VariableCountType.DamageTaken, false);
					break;
				default:
					Debug.LogWarning(string.Format("[VariableCountUtilities] '{0}' is not counted.", eCount));
					break;
			}

			if (iMultiplier != 0)
				iValue *= iMultiplier;
			return Clamp(iValue, pClamp);
		}

		private static int CardValue(Card pCard, VariableCountType eType, bool bUseBaseStats)
		{
			return (pCard != null) ? pCard.GetVariableValue(eType, bUseBaseStats) : 0;
		}

		private static int Clamp(int iValue, ClampVariableData pClamp)
		{
			if (pClamp != null && pClamp.EnableMaxValue)
				return Mathf.Min(iValue, pClamp.MaxValue);
			return iValue;
		}
	}
}
