using System.Collections.Generic;
using MTGPQ.Controller;
using MTGPQ.Data;
using MTGPQ.Model;

namespace MTGPQ.Selectors
{
	public static class FilterDataExtension
	{
		// The targets chosen beforehand for a filter, kept in the SelectionCache under the filter: added to the lists, true when there are some
		public static bool SetupPredefinedTargets(this FilterData pFilterData, ref List<Creature> lCreatures, ref List<PlayerController> lPlayers, ref List<Support> lSupports, ref List<Card> lCards)
		{
			SelectionRequest pRequest = SelectionCache.Instance.Get(pFilterData);
			if (pRequest == null || pRequest.TotalTargets <= 0)
			{
				return false;
			}
			lCreatures.AddRange(pRequest.Creatures);
			lPlayers.AddRange(pRequest.Players);
			lSupports.AddRange(pRequest.Supports);
			lCards.AddRange(pRequest.Cards);
			return true;
		}
	}
}
