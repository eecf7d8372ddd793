/*
 * Bundles a list of special offers with a ShowSpecialOfferPopupStateEvents value in one parameter
 * object.
 */
using System.Collections.Generic;
using MTGPQ;
using MTGPQ.Data;
using MTGPQ.Events;

namespace MTGPQ.Controller
{
	public class ShowSpecialOfferPopupParameters 
	{
   		public List<SpecialOfferData> m_lOffers;
		public ShowSpecialOfferPopupStateEvents vaultTriggerEventType;
	}
}
