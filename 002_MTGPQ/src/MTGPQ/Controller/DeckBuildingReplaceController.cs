/*
 * Shows replacement pickers for deck building. When a card must be swapped in, it lists deck cards
 * that could make room for it. On a quick-edit request, it opens an improvement view over the
 * current deck. Both views report back through OnValidateReplace, OnCancel or CloseAndEdit, and
 * each of these ends in Close. Confirmed swaps are forwarded as a dispatcher event that carries
 * the quick-edit flag. The deck is read each time from the DeckBuildingController found in the
 * scene.
 */
using System.Collections.Generic;
using MTGPQ.Data;
using MTGPQ.Events;
using MTGPQ.Model;
using UnityEngine;
using UnityEngine.Events;

namespace MTGPQ.Controller
{
	public class DeckBuildingReplaceController : MonoBehaviour
	{
		/// <summary>
		/// Set only by a quick-edit request and cleared by Close; it travels with a confirmed swap
		/// so listeners know where the swap came from.
		/// </summary>
		private bool _quickEditMode;
		private List<CollectionCard> _deck;
		
		public UGUIDeckBuildingQuickReplaceView QuickReplaceView { get; set; }
		public UGUIDeckBuildingQuickImprovementView QuickImprovementView { get; set; }

		public DeckBuildingEventDispatcher EventDispatcher { get; set; }

		public void Start()
		{
			DeckManager.Instance.OnCardNeedToReplace.AddListener(ReplaceCard);
			EventDispatcher.OnQuickEditDeckEvent.AddListener(OnQuickEditDeck);

			QuickImprovementView.Hide();
			QuickReplaceView.Hide();
		}

		/// <summary>
		/// Removes the same two listeners Start added, so neither event keeps calling into this
		/// component after it is destroyed.
		/// </summary>
		public void OnDestroy()
		{
			DeckManager.Instance.OnCardNeedToReplace.RemoveListener(ReplaceCard);
			EventDispatcher.OnQuickEditDeckEvent.RemoveListener(OnQuickEditDeck);
		}

		private void ReplaceCard(CollectionCard cardAdded)
		{
			var deckBuildingController = FindObjectOfType<DeckBuildingController>();
			ReplaceCard(deckBuildingController.DeckCards, cardAdded, DeckManager.CardValidity.Valid);
		}

		private void OnQuickEditDeck()
		{
			_quickEditMode = true;

			var deckBuildingController = FindObjectOfType<DeckBuildingController>();
			var deck = deckBuildingController.DeckCards;
			// An empty deck opens no view.
			if (deck.Count <= 0)
			{
				return;
			}

			QuickImprovementView.Show(deck, deckBuildingController.GetPropositionCandidates(true), OnValidateReplace, OnCancel, CloseAndEdit);
		}

		public void ReplaceCard(List<CollectionCard> candidates, CollectionCard cardAdded, DeckManager.CardValidity validity)
		{
			var replacementCandidates = GetReplacementCandidates(candidates, cardAdded);
			if (replacementCandidates.Count == 0)
			{
				return;
			}

			QuickReplaceView.Show(replacementCandidates, cardAdded, OnValidateReplace, OnCancel);
		}

		/// <summary>
		/// Walks the candidates in order and stops at the first one that shares any type with
		/// cardToReplace, then asks the deck controller for that card's validity. For example,
		/// replacing a Creature from [Sorcery A, Creature B] stops at B. It works on a copy, so the
		/// caller's list is untouched, and it always drops cards with the replaced card's id.
		/// </summary>
		public List<CollectionCard> GetReplacementCandidates(List<CollectionCard> candidates, CollectionCard cardToReplace)
		{
			var index = 0;
			var foundMatch = false;
			var cardTypes = cardToReplace.Data.GetComponent<CardData>().Types;
			while (index < candidates.Count && !foundMatch)
			{
				foreach (var type in cardTypes)
				{
					if (candidates[index].Data.GetComponent<CardData>().Types.Contains(type))
					{
						foundMatch = true;
					}
				}
				
				if (!foundMatch)
				{
					index++;
				}
			}
			
			var deckBuildingController = FindObjectOfType<DeckBuildingController>();
			var cardValidity = DeckManager.CardValidity.Valid;
			var copyCandidates = new List<CollectionCard>(candidates);

			if (foundMatch)
			{
				cardValidity = deckBuildingController.GetCardValidity(candidates[index]);
				var filter = new CollectionCardFilter
				{
					Colors = new ManaData
					{
						Colorless = 1,
						White = 1,
						Red = 1,
						Blue = 1,
						Green = 1,
						Black = 1
					}
				};

				// Full-deck, valid and copies-at-max results keep only the all-colors filter; any
				// other validity also restricts the list to the category types derived from the
				// replaced card's types.
				switch (cardValidity)
				{
					case DeckManager.CardValidity.DeckFull:
					case DeckManager.CardValidity.Valid:
					case DeckManager.CardValidity.CopiesAtMax:
						break;
					default:
						filter.CardTypes.AddRange(FilterUtilities.GetCategoryTypesFromTypes(cardTypes));
						break;
				}

				FilterUtilities.ApplyFilterOnCollectionCards(copyCandidates, filter);
			}

			copyCandidates.RemoveAll(card => card.Data.Id == cardToReplace.Data.Id);
			return copyCandidates;
		}

		private void OnValidateReplace(CollectionCard cardReplaced, CollectionCard cardAdded)
		{
			if (cardReplaced != null && cardAdded != null)
			{
				// Dispatched before Close, so the flag is still set when listeners receive it.
				EventDispatcher.OnValidateReplaceCardEvent.Invoke(cardReplaced, cardAdded, _quickEditMode);
			}

			Close();
		}

		private void OnCancel()
		{
			Close();
		}

		private void CloseAndEdit()
		{
			Close();
			EventDispatcher.OnEditSelectedDeckEvent.Invoke();
		}

		private void Close()
		{
			QuickReplaceView.Hide();
			_quickEditMode = false;
			EventDispatcher.OnQuickEditDeckCloseEvent.Invoke();
		}
	}

}
