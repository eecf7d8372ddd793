/*
 * Loads the profile customization items from a serialized DB resource and keeps only the entities
 * that carry a ProfileCustomizationItemData component. It exposes that filtered list to callers.
 * Initialize must run first, because the list field is only created there and
 * GetProfileCustomizations returns null before it.
 */
using Lorrorio.Serialization.Export;
using MTGPQ.Service;
using System.Collections.Generic;
using UnityEngine;
namespace MTGPQ.Data
{
    public class ProfileCustomizationDataBase : MonoBehaviour, IProfileCustomizationDatabase
    {
        private List<Entity> m_lProfileCustomizationItems;
        public bool Initialized { get; private set; }
        public IEnumerator<IServiceRequestStatus> Initialize()
        {
            DB database = SerializationFrontEnd.Accept<DB>(ResourcePaths.ProfileCustomizationItem);
            database.Init(false, true);
            m_lProfileCustomizationItems = new List<Entity>();

            for (int i = 0; i < database.Entities.Count; i++)
            {
                Entity customizationEntity = database.Entities[i];
                ProfileCustomizationItemData comp = customizationEntity.GetComponent<ProfileCustomizationItemData>();
                // Entities without the component are skipped, so after Initialize the list may be
                // empty but is never null.
                if (comp != null)
                {
                    m_lProfileCustomizationItems.Add(customizationEntity);
                }
            }

            Initialized = true;
            yield return ServiceRequestStatus.Success;
        }

        public List<Entity> GetProfileCustomizations()
        {
            // Returns the stored list itself rather than a copy, so a caller that changes it
            // changes what later callers see.
            return m_lProfileCustomizationItems;
        }

        public void Reset() { }
    }
}
