/*
 * Keeps every daily-reward entity from ResourcePaths.DailyRewards keyed by id, and answers lookups
 * either by id or by year and month. The month lookup scans all entities and reads each one's
 * DailyRewardsData.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using MTGPQ.Service;

namespace MTGPQ.Data
{
    public class DailyRewardsDatabase : MonoBehaviour, IDailyRewardsDatabase
    {
        public bool Initialized { get; private set; }

        private readonly Dictionary<string, Entity> _entity = new Dictionary<string, Entity>();

        public DailyRewardsDatabase()
        {
        }

        public IEnumerator<IServiceRequestStatus> Initialize()
        {
            DB db = Lorrorio.Serialization.Export.SerializationFrontEnd.Accept<DB>(ResourcePaths.DailyRewards);
            db.Init(false, true);

            for (int iCount = 0; iCount < db.Entities.Count; ++iCount)
            {
                // A duplicate entity id makes Dictionary.Add throw and stops Initialize before
                // Initialized is set.
                _entity.Add(db.Entities[iCount].Id, db.Entities[iCount]);
            }

            Initialized = true;

            yield return ServiceRequestStatus.Success;
        }

        public List<Entity> GetDailyRewards(int year, int month)
        {
            List<Entity> enitities = new List<Entity>();

            foreach (var pair in _entity)
            {
                // Every stored entity must carry DailyRewardsData, because the result is read
                // without a null check.
                DailyRewardsData entityResult = pair.Value.GetComponent<DailyRewardsData>();

                if (entityResult.Year == year && entityResult.Month == month)
                {
                    // The result order follows the dictionary's enumeration, and no matching
                    // entity gives an empty list.
                    enitities.Add(pair.Value);
                }
            }

            return enitities;
        }

        public Entity GetDailyRewards(string id)
        {
            Entity entity;

            // An unknown id returns null without logging.
            if (!_entity.TryGetValue(id, out entity))
            {
                return null;
            }

            return entity;
        }

        public void Reset()
        {
        }

    }
}
