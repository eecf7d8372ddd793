/*
 * Builds per-group lookups of card sets from two tables: the card sets, keyed by id, and the
 * groups, each listing card set ids. For each group, Initialize makes a map from series to one
 * card set and a map from format to all of that group's card sets. Every getter chooses the group
 * by the index from GameUtility.GetSalvageScheduleIndex(), so that index must lie between 0 and
 * the group count minus 1, or the list lookup throws.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using MTGPQ.Service;
using MTGPQ.Utilities;

namespace MTGPQ.Data
{
    public class CardSetDatabase : MonoBehaviour, ICardSetDatabase
    {
        public bool Initialized { get; private set; }
        
        private DB _db;
        private DB _dbGroup;

        /// <summary>
        /// Index i holds the maps for the i-th group entity; both lists are filled together, so an
        /// index is valid in both.
        /// </summary>
        private readonly List<Dictionary<SeriesType, CardSetData>> m_lGroupSeriesMap = new List<Dictionary<SeriesType, CardSetData>>();
        private readonly List<Dictionary<FormatType, List<CardSetData>>> m_lGroupFormatMap = new List<Dictionary<FormatType, List<CardSetData>>>();

		public CardSetDatabase()
		{
		}

		public IEnumerator<IServiceRequestStatus> Initialize()
		{
            _db = Lorrorio.Serialization.Export.SerializationFrontEnd.Accept<DB>(ResourcePaths.CardSets);
            _db.Init(false, true);
            _dbGroup = Lorrorio.Serialization.Export.SerializationFrontEnd.Accept<DB>(ResourcePaths.CardSetGroups);
            _dbGroup.Init(false, true);

            Dictionary<string, CardSetData> dCardSets = new Dictionary<string, CardSetData>();
            foreach (var entity in _db.Entities)
            {
                // Entities without a CardSetData component are stored as null and are skipped by
                // the null check below.
                dCardSets[entity.Id] = entity.GetComponent<CardSetData>();
            }

            foreach (var entity in _dbGroup.Entities)
            {
                CardSetGroupData cardSetGroupData = entity.GetComponent<CardSetGroupData>();
                Dictionary<SeriesType, CardSetData> dSeriesMap = new Dictionary<SeriesType, CardSetData>();
                Dictionary<FormatType, List<CardSetData>> dFormatMap = new Dictionary<FormatType, List<CardSetData>>();

                // A group entity without CardSetGroupData still adds two empty maps, which keeps
                // later group indices aligned with entity order.
                if (cardSetGroupData != null)
                {
                    foreach (var cardSetRef in cardSetGroupData.CardSetsRefs)
                    {
                        // Every listed id must be a key of dCardSets; an unknown id makes the
                        // indexer throw KeyNotFoundException.
                        var cardSet = dCardSets[cardSetRef];
                        if (cardSet != null)
                        {
                            // When several sets share a series, the last listed wins. For example,
                            // refs A(series S1, format F), B(S1, F), C(S2, G) give S1→B and S2→C
                            // for series, but F→[A, B] and G→[C] for format.
                            dSeriesMap[cardSet.Series] = cardSet;

                            List<CardSetData> lFormat;
                            if (!dFormatMap.TryGetValue(cardSet.Format, out lFormat))
                            {
                                dFormatMap.Add(cardSet.Format, new List<CardSetData> { cardSet });
                            }
                            else
                            {
                                lFormat.Add(cardSet);
                            }
                        }
                    }
                }

                m_lGroupSeriesMap.Add(dSeriesMap);
                m_lGroupFormatMap.Add(dFormatMap);
            }

            Initialized = true;

            yield return ServiceRequestStatus.Success;
        }
		
		public void Reset()
		{
		}

        public List<CardSetData> GetAllCardSets()
        {
            int iGroupIndex = GameUtility.GetSalvageScheduleIndex();

            // Returns a new list of at most one set per series, so in the example above it holds B
            // and C but not A.
            return new List<CardSetData>(m_lGroupSeriesMap[iGroupIndex].Values);
        }

        public CardSetData GetCardSetBySeries(SeriesType series)
        {
            int iGroupIndex = GameUtility.GetSalvageScheduleIndex();

            CardSetData cardSetData;
            m_lGroupSeriesMap[iGroupIndex].TryGetValue(series, out cardSetData);

            return cardSetData;
        }

        public List<CardSetData> GetCardSetsByFormat(FormatType format)
        {
            List<CardSetData> lCardSetData;
            int iGroupIndex = GameUtility.GetSalvageScheduleIndex();
            m_lGroupFormatMap[iGroupIndex].TryGetValue(format, out lCardSetData);

            // A missing format gives an empty list, and a found one is copied, so callers never
            // get null or the stored list.
            if (lCardSetData == null)
            {
                lCardSetData = new List<CardSetData>();
            }
            else
            {
                lCardSetData = new List<CardSetData>(lCardSetData);
            }

            return lCardSetData;
        }
    }
}
