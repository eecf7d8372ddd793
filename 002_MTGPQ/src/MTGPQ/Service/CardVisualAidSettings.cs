/*
 * Resolves which card visual aid type applies and keeps the player's choice in PlayerPrefs. A
 * runtime override takes precedence over the stored value. When nothing is stored yet, the
 * configured default is written first, so later reads return that same value. A separate flag key
 * records whether the player has explicitly changed the setting.
 */
using System;
using UnityEngine;
using Lorrorio.Core.Extensions;

namespace MTGPQ.Service
{
	public class CardVisualAidSettings : MonoBehaviour, IService
	{
		private const string										CARD_VISUAL_AID_KEY				= "Card_Visual_Aid";
		private const string										CARD_VISUAL_AID_KEY_CHANGED		= "Card_Visual_Aid_Changed";

		/// <summary>
		/// When non-null, GetCardVisualAidType returns this value and ignores PlayerPrefs; passing
		/// null to SetOverrideVisualAidType clears it.
		/// </summary>
		private CardVisualAidType?									m_eOverrideType;


		public	CardVisualAidType	GetCardVisualAidType()
		{
			CardVisualAidType	eCardVisualAidType;

			if (m_eOverrideType != null)
			{
				return(m_eOverrideType.Value);
			}

			// Seeds the key with the configured default on the first read, so later changes to the
			// configuration no longer affect this player.
			if (false == PlayerPrefs.HasKey(CARD_VISUAL_AID_KEY))
			{
				CardVisualAidType	eDefaultCardVisualAidType	= GetDefaultCardVisualAidType();

				PlayerPrefs.SetString(CARD_VISUAL_AID_KEY, eDefaultCardVisualAidType.ToString());
			}

			string	sCardVisualAidTypeValue	= PlayerPrefs.GetString(CARD_VISUAL_AID_KEY);

			// A stored string that no longer names an enum member falls back to the default, but
			// the stored value is not rewritten.
			if (false == sCardVisualAidTypeValue.TryParse<CardVisualAidType>(out eCardVisualAidType))
			{
				eCardVisualAidType = GetDefaultCardVisualAidType();
			}

			return eCardVisualAidType;
		}

		public void SaveCardVisualAidType(CardVisualAidType eCardVisualAidType, bool bChangedVisualAid = true)
		{
			PlayerPrefs.SetString(CARD_VISUAL_AID_KEY, eCardVisualAidType.ToString());

			// Passing false stores the type without marking it as a player change, and it never
			// clears a flag that was set earlier.
			if (bChangedVisualAid)
			{
				PlayerPrefs.SetInt(CARD_VISUAL_AID_KEY_CHANGED, 1);
			}
		}

		public bool		HasCardVisualAidChanged()
		{
			if (false == PlayerPrefs.HasKey(CARD_VISUAL_AID_KEY_CHANGED))
			{
				return (false);
			}

			return (PlayerPrefs.GetInt(CARD_VISUAL_AID_KEY_CHANGED) == 1);
		}

		public CardVisualAidType	GetDefaultCardVisualAidType()
		{
			CardVisualAidType	eCardVisualAidType	= CardVisualAidType.Auto;
			int					iDefaultTypeValue	= Utilities.GameUtility.GetConfigurationValueInt("default_card_visual_aid_type", 0);

			// A configured number that is not a defined member leaves the result at Auto, and so
			// does a missing key (0 is passed as the fallback) when 0 is not defined.
			if (Enum.IsDefined(typeof(CardVisualAidType), iDefaultTypeValue))
			{
				eCardVisualAidType = (CardVisualAidType) iDefaultTypeValue;
			}

			return (eCardVisualAidType);
		}

		public CardVisualAidType	GetNewPlayersCardVisualAidType()
		{
			CardVisualAidType	eCardVisualAidType	= CardVisualAidType.Auto;
			int					iDefaultTypeValue	= Utilities.GameUtility.GetConfigurationValueInt("default_card_visual_aid_type_new_players", 0);

			if (Enum.IsDefined(typeof(CardVisualAidType), iDefaultTypeValue))
			{
				eCardVisualAidType = (CardVisualAidType) iDefaultTypeValue;
			}

			return (eCardVisualAidType);
		}

		public void SetOverrideVisualAidType(CardVisualAidType? eCardVisualAidType)
		{
			m_eOverrideType = eCardVisualAidType;
		}
	}
}
