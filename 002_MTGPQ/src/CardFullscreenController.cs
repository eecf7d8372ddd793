using System.Collections.Generic;
using MTGPQ;
using MTGPQ.Data;
using MTGPQ.Events;
using MTGPQ.Model;
using UnityEngine;

// The fullscreen card screen: the cards of its parameters in its carousel, the focused one first; closing it raises the screen's Close
public class CardFullscreenController : MonoBehaviour
{
	[SerializeField] private FullscreenCardContainer _container;
	[SerializeField] private CardFullscreenStateEventDispatcher _eventDispatcher;

	public void ShowCard(CardFullscreenParameters pParameters)
	{
		ICardDatabase pCardDatabase = ApplicationContextProxy.StaticDatabaseLocator.Get<ICardDatabase>();

		List<CollectionCard> lCards = new List<CollectionCard>();
		foreach (string sCardId in pParameters.CardIDs)
		{
			if (!pParameters.DuplicatesAllowed && lCards.Exists(pCard => pCard.StaticId == sCardId))
			{
				continue;
			}

			lCards.Add(new CollectionCard(pCardDatabase.GetCard(sCardId)));
		}

		_container.Add(lCards);
		_container.GoToElementImmediate(pParameters.FocusedIndex);
	}

	public void OnClose()
	{
		_eventDispatcher.TriggerEvent(CardFullscreenStateEvents.Close);
	}
}
