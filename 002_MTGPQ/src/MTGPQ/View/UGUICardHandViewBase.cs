// Plain stand-in of a view: only the called members, coroutines yield break; it keeps one card view per card in hand.
using System.Collections;
using System.Collections.Generic;
using MTGPQ.Data;
using MTGPQ.Model;
using MTGPQ.Service;
using UnityEngine;

namespace MTGPQ.View
{
	public class UGUICardHandViewBase : MonoBehaviour
	{
		private readonly Dictionary<Card, UGUICardView> m_dCardViews = new Dictionary<Card, UGUICardView>();

		// The view of a card in the hand; null for a card elsewhere
		public UGUICardView GetCardView(Card pCard)
		{
			if (pCard == null || pCard.Location != LocationType.Hand)
			{
				return null;
			}
			UGUICardView pView;
			if (!m_dCardViews.TryGetValue(pCard, out pView) || pView == null)
			{
				pView = new GameObject(pCard.name).AddComponent<UGUICardView>();
				pView.transform.SetParent(transform, false);
				pView.Card = pCard;
				m_dCardViews[pCard] = pView;
			}
			return pView;
		}

		// A view of the card apart from the hand (shown on a gem, e.g. for a card in the graveyard)
		public UGUICardView GetCardViewClone(Card pCard)
		{
			UGUICardView pView = new GameObject(pCard.name).AddComponent<UGUICardView>();
			pView.Card = pCard;
			return pView;
		}

		public IEnumerator DoAnimateEnrage(Card pCard, CardVisualAidSettings pSettings)
		{
			yield break;
		}

		public IEnumerator DoAnimateReadChaper(Card pCard, CardVisualAidSettings pSettings, bool bInstant)
		{
			yield break;
		}
	}
}
