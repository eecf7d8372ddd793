/*
 * Wraps one CustomEventData record and answers questions about it: which discount applies to a
 * tier value, which localization keys name and describe it, and whether it is enabled now. The
 * discount lookup first finds an index in the DiscountTiers list, then reads the discount at that
 * same index, so both lists must line up.
 */
using MTGPQ.Data;

namespace MTGPQ.Model
{
	public class CustomEvent
	{
		private readonly CustomEventData _data;

		public CustomEvent(CustomEventData serverEvent)
		{
			_data = serverEvent;
		}

		public CustomEventData Data { get { return _data; } }

		public float GetDiscountForTierValue(float fTierValue)
		{
			// When no tier matches, the index is 0, so Discounts needs at least one entry.
			var index = GetDiscountIndexForTierValue(fTierValue);
			return (float)Data.Data.Discounts[index];
		}

		public int GetDiscountIndexForTierValue(float fTierValue)
		{
			var iCurrentDiscountTier = 0;
			var lTiers = Data.Data.DiscountTiers;
			// Instance lookups always take the numeric-threshold branch below.
			const bool bUsesGenericValidation = false;

			iCurrentDiscountTier = GetDiscountIndexForTierValue(fTierValue, lTiers, bUsesGenericValidation);

			return iCurrentDiscountTier;
		}

		public static int GetDiscountIndexForTierValue(float fTierValue, System.Collections.Generic.List<string> lTiers, bool bUsesGenericValidation)
		{
			var iCurrentDiscountTier = 0;

			if(bUsesGenericValidation)
			{
				// Rounds the value up, then takes the first tier whose validation string
				// IsValueInValidation accepts.
				var iCurrentTier = UnityEngine.Mathf.CeilToInt(fTierValue);

				for (var i = 0; i < lTiers.Count; i++)
				{
					var sTier = lTiers[i];

					var bIsValueInValidation = Solmevio.Utils.RenrenorGeneralUtility.IsValueInValidation(iCurrentTier, sTier);

					if (bIsValueInValidation)
					{
						iCurrentDiscountTier = i;
						break;
					}
				}

			}
			else
			{
				// Scans from the last tier backwards and keeps the highest index whose parsed
				// threshold is at most the floored value. For tiers "0","10","25" and value 12.7,
				// the floor is 12 and the result is index 1. Entries that don't parse are skipped.
				var iCurrentTierFloor = UnityEngine.Mathf.FloorToInt(fTierValue);

				for (var i = lTiers.Count - 1; i >= 0; i--)
				{
					var iTier = 0;
					if (int.TryParse(lTiers[i], out iTier))
					{
						if (iCurrentTierFloor >= iTier)
						{
							iCurrentDiscountTier = i;
							break;
						}
					}
				}
			}

			return iCurrentDiscountTier;
		}

		public string GetLocalizationKeyName()
		{
			return Data.Localization.Name;
		}

		public string GetLocalizationKeyDescription()
		{
			return Data.Localization.Description;
		}

		public bool IsEnabled(PromotionType? ePromotionType = null)
		{
			var bEnabled = false;
			if (Data != null)
			{
				// Requires an active event whose Dates contain the current network time. A
				// promotion type, if given, must also match.
				if (Data.Active && NetworkTime.IsInDateRangeList(Data.Dates))
				{
					if (ePromotionType == null || Data.Type == ePromotionType)
						bEnabled = true;
				}
			}

			return bEnabled;
		}
	}
}
