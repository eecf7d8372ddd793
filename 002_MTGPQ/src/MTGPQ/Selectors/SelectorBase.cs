using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Lorrorio.Core;
using MTGPQ.Data;
using MTGPQ.Abilities;
using MTGPQ.Model;
using MTGPQ.Controller;
namespace MTGPQ.Selectors
{
	public abstract class SelectorBase : CoreMonoBehaviour
	{
		protected SelectionRequest _selectionRequest;
		protected AbilityEventData m_pAbilityEventData;

		// The selection this selector answers now (the AI's target choice adds its targets to it)
		public SelectionRequest CurrentRequest
		{
			get { return _selectionRequest; }
		}

		protected virtual void Start()
		{
		}

		public virtual void Show()
		{
		}

		public virtual void Hide()
		{
		}

		public void SetAbilityEventData(AbilityEventData pAbilityEventData)
		{
			m_pAbilityEventData = pAbilityEventData;
		}

		public abstract IEnumerator DoShowConfirmationPopup(SelectionRequest request, string title, string description, string planeswalkerAbilityTitle, Card sourceCard, PlayerController controller, ActionData actionData);

		protected abstract IEnumerator DoSelectOne(SelectionRequest pRequest, FilterData pFilterData, PlayerController pPlayerController, Card pCard, ActionData pActionData, bool bExcludeSelf, int iMinPickValue, int iMaxPickValue, int iNumCardsToPick, bool bCancelable, string sTitle, string sDescription, string sPlaneswalkerAbilityTitle, bool bCharmedCreatureSelectable);

		protected abstract IEnumerator DoPickOne(SelectionRequest pRequest, FilterData pFilterData, PlayerController pPlayerController, Card pCard, ActionData pActionData, int iMinPickValue, int iMaxPickValue, int iNumCardsToPick, bool bCancelable, string sTitle, string sDescription, string sPlaneswalkerAbilityTitle);

		#region Requests

		public SelectionRequest SelectOne(FilterData pFilterData, PlayerController pPlayerController, Card pCard, ActionData pActionData, bool bExcludeSelf, int iMinPickValue, int iMaxPickValue, int iNumCardsToPick, bool bCancelable, string sTitle, string sDescription, string sPlaneswalkerAbilityTitle, bool bCharmedCreatureSelectable)
		{
			SelectionRequest pRequest = BeginRequest();
			StartCoroutine(DoRunRequest(pRequest, DoSelectOne(pRequest, pFilterData, pPlayerController, pCard, pActionData, bExcludeSelf, iMinPickValue, iMaxPickValue, iNumCardsToPick, bCancelable, sTitle, sDescription, sPlaneswalkerAbilityTitle, bCharmedCreatureSelectable)));
			return pRequest;
		}

		public SelectionRequest SelectPickOne(FilterData pFilterData, PlayerController pPlayerController, Card pCard, ActionData pActionData, int iMinPickValue, int iMaxPickValue, int iNumCardsToPick, bool bCancelable, string sTitle, string sDescription, string sPlaneswalkerAbilityTitle)
		{
			SelectionRequest pRequest = BeginRequest();
			StartCoroutine(DoRunRequest(pRequest, DoPickOne(pRequest, pFilterData, pPlayerController, pCard, pActionData, iMinPickValue, iMaxPickValue, iNumCardsToPick, bCancelable, sTitle, sDescription, sPlaneswalkerAbilityTitle)));
			return pRequest;
		}

		public SelectionRequest SelectEach(FilterData pFilterData, PlayerController pPlayerController, ActionData pActionData, Card pSourceCard, bool bExcludeSelf, bool bOptional, string sTitle, string sDescription, string sPlaneswalkerAbilityTitle)
		{
			SelectionRequest pRequest = new SelectionRequest();
			CollectTargets(pRequest, pFilterData, pActionData, pPlayerController, pSourceCard, bExcludeSelf, true);
			pRequest.Status = (pRequest.TotalTargets > 0) ? SelectionStatus.Success : SelectionStatus.Error;
			pRequest.NoValidTarget = pRequest.TotalTargets == 0;
			return pRequest;
		}

		public SelectionRequest SelectCardShareColorFirstCreature(FilterData pFilterData, PlayerController pPlayerController, ActionData pActionData, Card pSourceCard, bool bExcludeSelf, bool bOptional, string sTitle, string sDescription, string sPlaneswalkerAbilityTitle)
		{
			SelectionRequest pRequest = new SelectionRequest();
			Card pFirstCreature = pPlayerController.Player.Battlefield.Creatures.GetFirst();
			if (pFirstCreature != null)
			{
				CollectTargets(pRequest, pFilterData, pActionData, pPlayerController, pSourceCard, bExcludeSelf, true);
				List<ManaColor> lColors = pFirstCreature.Mana.Colors;
				pRequest.Creatures.RemoveAll(c => !c.Card.Mana.ContainsAnyColor(lColors, BooleanOperator.Or));
				pRequest.Supports.RemoveAll(s => !s.Card.Mana.ContainsAnyColor(lColors, BooleanOperator.Or));
				pRequest.Cards.RemoveAll(c => !c.Mana.ContainsAnyColor(lColors, BooleanOperator.Or));
			}
			pRequest.Status = (pRequest.TotalTargets > 0) ? SelectionStatus.Success : SelectionStatus.Error;
			return pRequest;
		}

		public SelectionRequest SelectFirstCount(AbilityEventData pAbilityEventData, FilterData pFilterData, ActionData pActionData, PlayerController pPlayerController, Card pSourceCard)
		{
			List<Card> lCards = GetOrderedCards(pFilterData, pActionData, pPlayerController, pSourceCard);
			int iCount = GetTargetCount(pFilterData, pAbilityEventData);
			if (lCards.Count > iCount)
				lCards.RemoveRange(iCount, lCards.Count - iCount);
			return CreateRequest(lCards);
		}

		public SelectionRequest SelectLastCount(FilterData pFilterData, ActionData pActionData, PlayerController pPlayerController, Card pSourceCard)
		{
			List<Card> lCards = GetOrderedCards(pFilterData, pActionData, pPlayerController, pSourceCard);
			int iCount = GetTargetCount(pFilterData, m_pAbilityEventData);
			if (lCards.Count > iCount)
				lCards.RemoveRange(0, lCards.Count - iCount);
			return CreateRequest(lCards);
		}

		public SelectionRequest SelectRandomCount(FilterData pFilterData, ActionData pActionData, PlayerController pPlayerController, Card pSourceCard)
		{
			List<Card> lCards = GetOrderedCards(pFilterData, pActionData, pPlayerController, pSourceCard);
			int iCount = GetTargetCount(pFilterData, m_pAbilityEventData);
			List<Card> lPicked = new List<Card>();
			while (lPicked.Count < iCount && lCards.Count > 0)
			{
				Card pCard = GameController.Instance.GetRandomScopeBattle().GetRandomValue(lCards);
				lCards.Remove(pCard);
				lPicked.Add(pCard);
			}
			return CreateRequest(lPicked);
		}

		public SelectionRequest SelectPlaneswalkers(FilterData pFilterData, PlayerController pPlayerController)
		{
			SelectionRequest pRequest = new SelectionRequest();
			pRequest.Players.AddRange(GetPlayersWithFilter(pPlayerController, pFilterData, false));
			pRequest.Status = (pRequest.Players.Count > 0) ? SelectionStatus.Success : SelectionStatus.Error;
			return pRequest;
		}

		public bool EvaluateEach(FilterData pFilterData, ActionData pActionData, PlayerController pPlayerController, bool bBattlefieldOnly, bool bTargeted)
		{
			if (pFilterData == null)
				return false;
			if (bBattlefieldOnly && pFilterData.LocationType != LocationType.Battlefield && !IsPlaneswalkerFilter(pFilterData))
				return false;

			SelectionRequest pRequest = new SelectionRequest();
			CollectTargets(pRequest, pFilterData, pActionData, pPlayerController, null, false, !bTargeted);
			return pRequest.TotalTargets > 0;
		}

		public bool EvaluatePickOne(FilterData pFilterData, PlayerController pPlayerController)
		{
			return GetCardsWithFilter(pPlayerController, pFilterData, null).Count > 0;
		}

		private SelectionRequest BeginRequest()
		{
			SelectionRequest pRequest = new SelectionRequest();
			pRequest.Status = SelectionStatus.Active;
			_selectionRequest = pRequest;
			return pRequest;
		}

		private IEnumerator DoRunRequest(SelectionRequest pRequest, IEnumerator pSelection)
		{
			yield return StartCoroutine(pSelection);
			if (pRequest.IsActive)
				pRequest.Status = (pRequest.TotalTargets > 0) ? SelectionStatus.Success : SelectionStatus.Error;
		}

		private SelectionRequest CreateRequest(List<Card> lCards)
		{
			SelectionRequest pRequest = new SelectionRequest();
			for (int i = 0; i < lCards.Count; i++)
				AddCard(pRequest, lCards[i]);
			pRequest.Status = (pRequest.TotalTargets > 0) ? SelectionStatus.Success : SelectionStatus.Error;
			return pRequest;
		}

		private static void AddCard(SelectionRequest pRequest, Card pCard)
		{
			if (pCard.Location == LocationType.Battlefield)
			{
				Creature pCreature = pCard.GetComponent<Creature>();
				if (pCreature != null)
				{
					pRequest.Creatures.Add(pCreature);
					return;
				}
				Support pSupport = pCard.GetComponent<Support>();
				if (pSupport != null)
				{
					pRequest.Supports.Add(pSupport);
					return;
				}
			}
			pRequest.Cards.Add(pCard);
		}

		private int GetTargetCount(FilterData pFilterData, AbilityEventData pAbilityEventData)
		{
			if (pFilterData == null || pFilterData.Count == null)
				return 1;
			return Mathf.Max(0, pFilterData.Count.GetValue(pAbilityEventData));
		}

		private List<Card> GetOrderedCards(FilterData pFilterData, ActionData pActionData, PlayerController pPlayerController, Card pSourceCard)
		{
			List<Card> lCards = GetCardsWithFilter(pPlayerController, pFilterData, pActionData);
			if (pActionData != null && pActionData.TargetFilterAdditive != null)
				AddCardFilterResult(pPlayerController, lCards, pActionData.TargetFilterAdditive);
			if (pFilterData != null && pFilterData.ExcludeSelf && pSourceCard != null)
				lCards.Remove(pSourceCard);
			return lCards;
		}

		private void CollectTargets(SelectionRequest pRequest, FilterData pFilterData, ActionData pActionData, PlayerController pPlayerController, Card pSourceCard, bool bExcludeSelf, bool bCharmedCreatureSelectable)
		{
			if (pFilterData == null)
				return;

			if (IsPlaneswalkerFilter(pFilterData))
			{
				pRequest.Players.AddRange(GetPlayersWithFilter(pPlayerController, pFilterData, false));
				if (pActionData != null && pActionData.TargetFilterAdditive != null)
					AddPlayerControllerFilterResult(pPlayerController, pRequest.Players, pActionData.TargetFilterAdditive);
			}

			List<Card> lCards = GetCardsWithFilter(pPlayerController, pFilterData, pActionData);
			if (pActionData != null && pActionData.TargetFilterAdditive != null)
				AddCardFilterResult(pPlayerController, lCards, pActionData.TargetFilterAdditive);
			if ((bExcludeSelf || pFilterData.ExcludeSelf) && pSourceCard != null)
				lCards.Remove(pSourceCard);

			for (int i = 0; i < lCards.Count; i++)
			{
				Creature pCreature = lCards[i].GetComponent<Creature>();
				if (!bCharmedCreatureSelectable && pCreature != null && pCreature.HasCharmed)
					continue;
				AddCard(pRequest, lCards[i]);
			}
		}

		private static bool IsPlaneswalkerFilter(FilterData pFilterData)
		{
			return pFilterData.CardTypeFilter != null && pFilterData.CardTypeFilter.CardTypes != null && pFilterData.CardTypeFilter.CardTypes.Contains(CardType.Planeswalker);
		}

		#endregion

		#region Filters

		private AbilityEventData GetFilterEventData(PlayerController pPlayerController)
		{
			if (m_pAbilityEventData != null && m_pAbilityEventData.SourceController == pPlayerController)
				return m_pAbilityEventData;
			return new AbilityEventData() { SourceController = pPlayerController };
		}

		protected List<Card> GetCardsWithFilter(PlayerController pPlayerController, FilterData pFilterData, ActionData pActionData)
		{
			if (pFilterData == null)
				return new List<Card>();

			AbilityEventData pEventData = GetFilterEventData(pPlayerController);
			List<Card> lCards = AbilityUtils.GetCardsFromLocation(pEventData, pFilterData, GameController.Instance);
			for (int i = lCards.Count - 1; i >= 0; i--)
			{
				Card pCard = lCards[i];
				if (!pCard.SatisfiesFilter(pFilterData.CardId) || !pCard.SatisfiesFilterIgnoreCardID(pFilterData.IgnoreCardId) || !AbilityUtils.CheckCard(pCard, pFilterData, pPlayerController, pEventData))
					lCards.RemoveAt(i);
			}
			return lCards;
		}

		protected void AddCardFilterResult(PlayerController pPlayerController, List<Card> lCards, FilterData pFilterData)
		{
			foreach (Card pCard in GetCardsWithFilter(pPlayerController, pFilterData, null))
			{
				if (!lCards.Contains(pCard))
					lCards.Add(pCard);
			}
		}

		protected List<Creature> GetCreaturesWithFilter(PlayerController pPlayerController, FilterData pFilterData)
		{
			List<Creature> lCreatures = new List<Creature>();
			foreach (Card pCard in GetCardsWithFilter(pPlayerController, pFilterData, null))
			{
				Creature pCreature = pCard.GetComponent<Creature>();
				if (pCreature != null && pCard.Location == LocationType.Battlefield)
					lCreatures.Add(pCreature);
			}
			return lCreatures;
		}

		protected void AddCreatureFilterResult(PlayerController pPlayerController, List<Creature> lCreatures, FilterData pFilterData)
		{
			foreach (Creature pCreature in GetCreaturesWithFilter(pPlayerController, pFilterData))
			{
				if (!lCreatures.Contains(pCreature))
					lCreatures.Add(pCreature);
			}
		}

		protected List<Support> GetSupportsWithFilter(PlayerController pPlayerController, FilterData pFilterData, ActionData pActionData)
		{
			List<Support> lSupports = new List<Support>();
			foreach (Card pCard in GetCardsWithFilter(pPlayerController, pFilterData, pActionData))
			{
				Support pSupport = pCard.GetComponent<Support>();
				if (pSupport != null && pCard.Location == LocationType.Battlefield)
					lSupports.Add(pSupport);
			}
			return lSupports;
		}

		protected void AddSupportFilterResult(PlayerController pPlayerController, List<Support> lSupports, FilterData pFilterData, ActionData pActionData)
		{
			foreach (Support pSupport in GetSupportsWithFilter(pPlayerController, pFilterData, pActionData))
			{
				if (!lSupports.Contains(pSupport))
					lSupports.Add(pSupport);
			}
		}

		protected List<Support> SortTreasures(List<Support> lSupports)
		{
			List<Support> lSorted = new List<Support>();
			List<Support> lTreasures = new List<Support>();
			for (int i = 0; i < lSupports.Count; i++)
			{
				if (lSupports[i].Card.ContainsAnySubType(new List<CardSubType>() { CardSubType.Treasure }, false))
					lTreasures.Add(lSupports[i]);
				else
					lSorted.Add(lSupports[i]);
			}
			lSorted.AddRange(lTreasures);
			return lSorted;
		}

		protected List<PlayerController> GetPlayersWithFilter(PlayerController pPlayerController, FilterData pFilterData, bool bSourceIsPlayer)
		{
			return AbilityUtils.GetPlayersFromLocation(GetFilterEventData(pPlayerController), pFilterData, bSourceIsPlayer ? SourceType.Player : SourceType.Any, GameController.Instance);
		}

		protected void AddPlayerControllerFilterResult(PlayerController pPlayerController, List<PlayerController> lPlayers, FilterData pFilterData)
		{
			foreach (PlayerController pPlayer in GetPlayersWithFilter(pPlayerController, pFilterData, false))
			{
				if (!lPlayers.Contains(pPlayer))
					lPlayers.Add(pPlayer);
			}
		}

		public static void SortTarget<T>(List<T> lTargets, VariableCountType eVariableCountType, bool bUseBaseStats) where T : ISortableTarget
		{
			List<T> lSorted = System.Linq.Enumerable.ToList(System.Linq.Enumerable.OrderBy(lTargets, t => t.GetVariableValue(eVariableCountType, bUseBaseStats)));
			for (int i = 0; i < lSorted.Count; i++)
				lTargets[i] = lSorted[i];
		}

		#endregion
	}
}
