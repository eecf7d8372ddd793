/*
 * Loads profile progression rewards from a serialized DB resource and keeps only the entities that
 * carry a ProfileProgresssionRewardData component. It exposes them in their load order.
 * GetProfileProgress returns null until Initialize has run, since the list is created inside
 * Initialize.
 */
using System.Collections.Generic;
using Lorrorio.Serialization.Export;
using UnityEngine;
using MTGPQ.Service;

namespace MTGPQ.Data
{
    public class ProfileProgressDataBase : MonoBehaviour, IProfileProgressDatabase
    {
        private List<Entity> m_lProfileProgressItems;
        public bool Initialized { get; private set; }
        public IEnumerator<IServiceRequestStatus> Initialize()
        {
            DB database = SerializationFrontEnd.Accept<DB>(ResourcePaths.ProfileProgressRewards);
            database.Init(false, true);
            m_lProfileProgressItems = new List<Entity>();
            
            for (int i = 0; i < database.Entities.Count; i++)
            {
                Entity profileProgressEntity = database.Entities[i];
                ProfileProgresssionRewardData comp = profileProgressEntity.GetComponent<ProfileProgresssionRewardData>();
                // An entity lacking the reward component is dropped.
                if (comp != null)
                {
                    m_lProfileProgressItems.Add(profileProgressEntity);
                }
            }
            
            Initialized = true;
            // All loading happens before this single yield, so a caller's first MoveNext performs
            // the whole load and then receives Success.
            yield return ServiceRequestStatus.Success;
        }

        public List<Entity> GetProfileProgress()
        {
            // The same list instance is handed out on every call.
            return m_lProfileProgressItems;
        }

        public void Reset() { }
    }
}
