/*
 * Static lookups over game databases obtained from ApplicationContextProxy.StaticDatabaseLocator.
 * Two lookups go through lazily built caches: analytics key-values keyed by entity name, and card
 * families keyed by card id. Each cache is filled by the first lookup that needs it and stays in a
 * static field until Clear nulls it, after which the next lookup rebuilds it from its database.
 * Mastery points and the IAP loaded flag are read from their databases on every call, with no
 * caching.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

namespace MTGPQ.Utilities
{
    public class GameDatabaseUtils : Lorrorio.Core.SingletonBehaviour<GameDatabaseUtils>
    {
        /// <summary>
        /// Built once by InitAnalyticsKeyValue, keyed by each entity's Name.
        /// </summary>
        static Dictionary<string, MTGPQ.Data.AnalyticsKeyValueData> m_dAnalyticsKeyValue;
        /// <summary>
        /// Maps card ids to families; several ids share one CardFamily instance, and ids with no
        /// family end up holding null after their first lookup.
        /// </summary>
        protected static Dictionary<string, MTGPQ.Model.CardFamily> m_dCardFamily;

        /// <summary>
        /// Both caches are dropped together, so the next lookup of either kind rebuilds it from the
        /// current database contents.
        /// </summary>
        public static void Clear()
        {
            m_dCardFamily = null;
            m_dAnalyticsKeyValue = null;
        }

        public static int GetCardRarityMasteryPoints(MTGPQ.Data.Rarity cardRarity)
        {
            MTGPQ.Data.IGameConfigurationDatabase pDatabase = ApplicationContextProxy.StaticDatabaseLocator.Get<MTGPQ.Data.IGameConfigurationDatabase>();

            int iValue = 0;
            // Rarities without a case here leave iValue at 0, so they give no mastery points.
            switch (cardRarity)
            {
                case MTGPQ.Data.Rarity.Common:
                    iValue = pDatabase.GetConfigurationValue<int>("card_mastery_reward_common");
                    break;
                case MTGPQ.Data.Rarity.Uncommon:
                    iValue = pDatabase.GetConfigurationValue<int>("card_mastery_reward_uncommon");
                    break;
                case MTGPQ.Data.Rarity.Rare:
                    iValue = pDatabase.GetConfigurationValue<int>("card_mastery_reward_rare");
                    break;
                case MTGPQ.Data.Rarity.Mythic:
                    iValue = pDatabase.GetConfigurationValue<int>("card_mastery_reward_mythic");
                    break;
                case MTGPQ.Data.Rarity.Masterpiece:
                    iValue = pDatabase.GetConfigurationValue<int>("card_mastery_reward_masterpiece");
                    break;
            }

            return iValue;
        }

        // ANALYTICS MISCELLANEOUS

        static void InitAnalyticsKeyValue()
        {
            if (null == m_dAnalyticsKeyValue)
            {
                MTGPQ.Data.IAnalyticsKeyValueDatabase pMiscDatabase = ApplicationContextProxy.StaticDatabaseLocator.Get<MTGPQ.Data.IAnalyticsKeyValueDatabase>();
                List<MTGPQ.Data.Entity> lAnalyticsKeyValues = pMiscDatabase.GetAnalyticsKeyValues();
                // Sized to the entity count, since each entity adds exactly one entry.
                m_dAnalyticsKeyValue = new Dictionary<string, MTGPQ.Data.AnalyticsKeyValueData>(lAnalyticsKeyValues.Count);
                foreach (MTGPQ.Data.Entity pEntity in lAnalyticsKeyValues)
                {
                    MTGPQ.Data.AnalyticsKeyValueData pKeyValue = pEntity.GetComponent<MTGPQ.Data.AnalyticsKeyValueData>();
                    // Dictionary.Add throws on a repeated key, so two entities with the same Name
                    // stop the cache from being built.
                    m_dAnalyticsKeyValue.Add(pEntity.Name, pKeyValue);
                }
            }
        }

        public static string GetAnalyticsKeyValue(string sKey)
        {
            // Builds the cache on first use; later calls reuse it until Clear.
            InitAnalyticsKeyValue();

            MTGPQ.Data.AnalyticsKeyValueData pAnalyticsKeyValueData;
            if (m_dAnalyticsKeyValue.TryGetValue(sKey, out pAnalyticsKeyValueData))
            {
                //Do nothing
            }
            // A missing key, or an entry stored as null, yields the literal text "null" instead of
            // a null reference.
            return ((pAnalyticsKeyValueData != null) ? pAnalyticsKeyValueData.Value.ToString() : "null");
        }

        // IAP MISCELLANEOUS

        public static bool IsIapDatabaseLoaded()
        {
            MTGPQ.Data.IIAPDatabase pIapDatabase = ApplicationContextProxy.StaticDatabaseLocator.Get<MTGPQ.Data.IIAPDatabase>();
            // A null from the locator counts as not loaded.
            if (pIapDatabase != null)
            {
                return pIapDatabase.IsLoaded();
            }
            return false;
        }

        //////////////////////////////////////////////////////////////
        // Find CardFamily
        static void InitCardFamily()
        {
            if (null == m_dCardFamily)
            {
                MTGPQ.Data.ICardFamilyDatabase pCardEntityFamilyDatabase = ApplicationContextProxy.StaticDatabaseLocator.Get<MTGPQ.Data.ICardFamilyDatabase>();
                List<MTGPQ.Data.Entity> lCardFamilies = pCardEntityFamilyDatabase.GetCardFamilies();
                m_dCardFamily = new Dictionary<string, MTGPQ.Model.CardFamily>(lCardFamilies.Count);
                foreach (MTGPQ.Data.Entity pCardFamilyEntity in lCardFamilies)
                {
                    MTGPQ.Model.CardFamily pCardFamily = new MTGPQ.Model.CardFamily(pCardFamilyEntity);
                    // Each family is indexed under every card id it lists, so lookups by card id
                    // need no search through the families.
                    foreach (string sCardId in pCardFamily.GetCardsIds())
                    {
                        // The indexer overwrites, so a card id listed in more than one family ends
                        // up mapped to the family enumerated last.
                        m_dCardFamily[sCardId] = pCardFamily;
                    }
                }
            }
        }

        public static MTGPQ.Model.CardFamily GetCardFamily(MTGPQ.Model.Card pCard)
        {
            // Looks up by the card's StaticID; a null card throws here.
            return GetCardFamily(pCard.StaticID);
        }

        public static MTGPQ.Model.CardFamily GetCardFamily(string sCardEntityId)
        {
            InitCardFamily();
            MTGPQ.Model.CardFamily pCardFamily = null;
            // On a miss, null is stored under the id, so later lookups for it hit the cache and
            // return null without touching the database again.
            if (!m_dCardFamily.TryGetValue(sCardEntityId, out pCardFamily))
            {
                m_dCardFamily[sCardEntityId] = pCardFamily;
            }
            return pCardFamily;
        }


    }
}
