/*
 * Fetches the current custom promotion event and stores it on the user profile as
 * CurrentCustomEvent. The data comes from the backend or, when local testing is enabled for this
 * class, from a hard-coded sample whose active flag comes from a local test parameter.
 * GetCustomEventList starts the request, then yields the shared static status on each step until
 * it leaves the active state, and ends with the final success or error status. The status lives in
 * one static field, so a second call started before the first finishes replaces the status that
 * both enumerators read.
 */
using System;
using System.Collections.Generic;
using MTGPQ.Data;

namespace MTGPQ.Service
{
	[LocalTestSupported]
	[LocalTestParamBool("Active", "The event will have the 'active' field modified")]
	public static class CustomEventService
	{
		private static ServiceRequestStatus	m_pStatus;


		public static IEnumerator<IServiceRequestStatus> GetCustomEventList()
		{
			PromotionType	ePromotionType	= PromotionType.BoosterCraftDiscount;
			string			sSegment		= string.Empty;

			// sSegment always starts empty here, so the request segment is always "AllUsers".
			if (string.IsNullOrEmpty(sSegment))
			{
				sSegment = "AllUsers";
			}

			bool	bLocalTest	= ServiceLocalUtilities.IsUsingLocalTest(typeof(CustomEventService));

			if (bLocalTest)
			{
				Offline(ePromotionType, sSegment);
			}
			else
			{
				Online(ePromotionType, sSegment);
			}

			while (m_pStatus.IsActive)
			{
				yield return m_pStatus;
			}

			yield return m_pStatus;
		}

		private static void	Online(PromotionType ePromotionType, string sSegment)
		{
			m_pStatus = ServiceRequestStatus.Active;

			Magic.Backend.Backend.ServerPromise<ServiceResponseGetCustomEvent>	promise = ApplicationContextProxy.Backend.GetCustomEvent(ePromotionType, sSegment);

			promise.AddFulfilled((ServiceResponseGetCustomEvent payload) =>
			{
				CustomEventData		customEventData	= payload.Event;
				Model.CustomEvent	customEvent;

				// A missing event, or one with an empty Id, is stored as a CustomEvent built from
				// null rather than leaving the previous event in place.
				if ((customEventData == null) || string.IsNullOrEmpty(customEventData.Id))
				{
					customEvent = new Model.CustomEvent(null);
				}
				else
				{
					customEvent = new Model.CustomEvent(customEventData);

					if (customEvent.Data != null)
					{
						foreach (DateRange dateRange in customEvent.Data.Dates)
						{
							// Scales each date range down by 1000, so 1503929600000 becomes
							// 1503929600, the same scale used by the offline sample dates.
							dateRange.EndDate	/= 1000L;
							dateRange.StartDate	/= 1000L;
						}
					}
				}

				ApplicationContextProxy.UserProfile.CurrentCustomEvent	= customEvent;
				m_pStatus												= ServiceRequestStatus.CreateSuccess(customEvent);
			});

			promise.AddFailed((ServiceRequestError reason) =>
			{
				UnityEngine.Debug.LogError(reason);
				m_pStatus = ServiceRequestStatus.CreateError(reason);
			});
		}

		private static void	Offline(PromotionType ePromotionType, string sSegment)
		{
			m_pStatus = ServiceRequestStatus.Active;

			List<Model.CustomEvent>	customEvents	= new List<Model.CustomEvent>();

			CustomEventData	customEventData = new CustomEventData();

			// The sample's Active field follows the "Active" local test parameter declared on the
			// class attributes.
			bool	bActive	= ServiceLocalUtilities.GetLocalTestParamBool(typeof(CustomEventService), "Active");

			customEventData.Id = "1";
			customEventData.Active = bActive;
			customEventData.Type = PromotionType.BoosterCraftDiscount;
			customEventData.Dates = new List<DateRange>(1);
			customEventData.Dates.Add(new DateRange());
			customEventData.Dates[0].StartDate = 1503929600;// Aout 28 2017
			customEventData.Dates[0].EndDate = 1623929600;// June 17 2021
			customEventData.Data = new CustomEventDiscountData();
			customEventData.Data.DiscountTiers = new List<string>(4);
			customEventData.Data.DiscountTiers.AddRange(new string[4]{ "0", "10", "30", "50"});
			customEventData.Data.Discounts = new List<double>(4);
			customEventData.Data.Discounts.AddRange(new double[4]{ 0.05, 0.10, 0.15, 0.20});
			customEventData.Localization = new LocalizationData();
			customEventData.Localization.Name = "Shop_Crafting_HolidaySale";
			customEventData.Localization.Description = "Shop_Info_Crafting_Discount";

			Model.CustomEvent	customEvent = new Model.CustomEvent(customEventData);
			ApplicationContextProxy.UserProfile.CurrentCustomEvent	= customEvent;

			customEvents.Add(customEvent);

			// The online path wraps the single event, but the success result here is a list
			// holding one event.
			m_pStatus = ServiceRequestStatus.CreateSuccess(customEvents);
		}
	}
}
