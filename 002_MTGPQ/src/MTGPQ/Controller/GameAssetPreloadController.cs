/*
 * Collects the card ids an encounter needs so their assets can be preloaded. AddEncounterData
 * gathers ids from special rules, decks and planeswalker dependencies and passes each list to
 * AddCardList. AddCardList follows each card's dependency assets recursively into one shared set.
 * GetCardIds returns that set as an array, and GetPreloadAbilityData returns the union of the
 * dependency components of the collected cards found in the database.
 */
using System.Collections.Generic;
using MTGPQ.Data;
using MTGPQ.Model;

namespace MTGPQ.Controller
{
	public class GameAssetPreloadController
	{

		private ICardDatabase m_pCardDatabase;
		private IPlaneswalkerDatabase m_pPlaneswalkerDatabase;
		/// <summary>
		/// Shared by every call. Its Add result doubles as the visited check, so a card already
		/// seen is not expanded again, which also ends dependency cycles.
		/// </summary>
		private readonly HashSet<string> m_pCardsToLoad = new HashSet<string>();

		public GameAssetPreloadController(ICardDatabase pCardDatabase, IPlaneswalkerDatabase pPlaneswalkerDatabase)
		{
			m_pCardDatabase = pCardDatabase;
			m_pPlaneswalkerDatabase = pPlaneswalkerDatabase;
		}

		public void AddEncounterData(Encounter pEncounter)
		{
			bool bAddMainPlayerDeck = false;
			string sPlaneswalkerId = null;
			// special rules
			List<EncounterSpecialRule> lSpecialRules = pEncounter.GetSpecialRules();
			if(lSpecialRules != null)
			{
				bool bSpecialRuleHandled;
				EncounterSpecialRule pSpecialRule;
				for (int i = 0; i < lSpecialRules.Count; i++)
				{
					bSpecialRuleHandled = false;
					pSpecialRule = lSpecialRules[i];
					// A StaticDeck rule replaces the selected deck: its ids are added and
					// SelectedDeck is skipped below. StaticPlaneswalker does not set the handled
					// flag, so the rule's card ids are not added; only the planeswalker id is
					// kept.
					switch(pSpecialRule.Data.SpecialRuleType)
					{
						case EncounterSpecialRulesType.StaticDeck:
							bSpecialRuleHandled = true;
							bAddMainPlayerDeck = true;
							break;
						case EncounterSpecialRulesType.StartingHand:
						case EncounterSpecialRulesType.SpawnCard:
						case EncounterSpecialRulesType.DrawCard:
						case EncounterSpecialRulesType.StartingCardStack:
							bSpecialRuleHandled = true;
							break;
						case EncounterSpecialRulesType.StaticPlaneswalker:
							sPlaneswalkerId = pSpecialRule.Data.Planeswalker.StaticId;
							break;
					}
					if(bSpecialRuleHandled)
					{
						AddCardList(pSpecialRule.Data.CardIds);
					}
				}
			}

			if(!bAddMainPlayerDeck)
			{
				if(pEncounter.SelectedDeck != null)
				{
					AddCardList(pEncounter.SelectedDeck.Cards);
				}
			}

			// Opponent
			if(pEncounter.OpponentDeck != null)
			{
				AddCardList(pEncounter.OpponentDeck.Cards);
			}

			// Planeswalker
			if(sPlaneswalkerId != null)
			{
				if(m_pPlaneswalkerDatabase != null)
				{
					Entity pPlaneswalker = m_pPlaneswalkerDatabase.GetPlaneswalker(sPlaneswalkerId);
					if(pPlaneswalker != null)
					{
						PlaneswalkerData pPlaneswalkerData = pPlaneswalker.GetComponent<PlaneswalkerData>();
						AddCardList(pPlaneswalkerData.DependencyAssets);
					}
				}
			}
			else if(pEncounter.SelectedPlaneswalker != null)
			{
				AddCardList(pEncounter.SelectedPlaneswalker.GetDependencyAssets());
			}

			if(pEncounter.OpponentPlaneswalker != null)
			{
				AddCardList(pEncounter.OpponentPlaneswalker.GetDependencyAssets());
			}
		}

		public void AddCardList(List<string> lCardIds)
		{
			if(lCardIds != null)
			{
				string sCardId;
				Entity pCard;
				CardData pCardData;
				for (int i = 0; i < lCardIds.Count; i++)
				{
					sCardId = lCardIds[i];
					// Add returns false for a duplicate, so the ids A, A trigger one lookup. Ids
					// missing from the database stay in the set but contribute no dependencies.
					if(m_pCardsToLoad.Add(sCardId))
					{
						pCard = m_pCardDatabase.GetCard(sCardId);
						if(pCard != null)
						{
							pCardData = pCard.GetComponent<CardData>();
							AddCardList(pCardData.DependencyAssets);
						}
					}
				}
			}
		}

		public HashSet<string> CalculateAbilityData()
		{
			HashSet<string> pRet = new HashSet<string>();
			foreach (string sCardId in m_pCardsToLoad)
			{
				Entity pCard = m_pCardDatabase.GetCard(sCardId);
				if(pCard != null)
				{
					CardData pCardData = pCard.GetComponent<CardData>();
					if(pCardData.DependencyComponents != null)
					{
						for (int i = 0; i < pCardData.DependencyComponents.Count; i++)
						{
							pRet.Add(pCardData.DependencyComponents[i]);
						}
					}
				}
			}
			return pRet;
		}

		public string[] GetPreloadAbilityData()
		{
			HashSet<string> lCombinedData = CalculateAbilityData();
			// The array is sized from the set count and filled in the set's enumeration order,
			// which HashSet does not define.
			string[] lRet = new string[lCombinedData.Count];
			int i = 0;
			foreach (string sNewComponent in lCombinedData)
			{
				lRet[i++] = sNewComponent;
			}
			return lRet;
		}

		public string[] GetCardIds()
		{
			string[] lRet = new string[m_pCardsToLoad.Count];
			int i = 0;
			foreach (string sCardId in m_pCardsToLoad)
			{
				lRet[i++] = sCardId;
			}
			return lRet;
		}
	}
}
