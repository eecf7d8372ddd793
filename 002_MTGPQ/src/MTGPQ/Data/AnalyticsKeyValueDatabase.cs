/*
 * Loads the analytics key-value database file and keeps, in file order, only the entities that
 * carry an AnalyticsKeyValueData component. Initialize must run before GetAnalyticsKeyValues;
 * until then the list is null.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using MTGPQ.Service;
using Lorrorio.Serialization.Export;

namespace MTGPQ.Data
{
	/// <summary>
	/// Database containing AnalyticsKeyValue.
	/// </summary>
	public class AnalyticsKeyValueDatabase : MonoBehaviour, IAnalyticsKeyValueDatabase
	{
		private List<Entity> m_lDatas;

        #region IDatabase

        public bool Initialized { get; private set; }

		public IEnumerator<IServiceRequestStatus> Initialize()
		{
			// Deserialize database file
            var db = SerializationFrontEnd.Accept<DB>(ResourcePaths.AnalyticsKeyValue);
			db.Init();

			// Each call to Initialize builds a new list, so entities from an earlier load are
			// dropped rather than added twice.
			m_lDatas = new List<Entity>();

			// Add entities to table for quick access
			for (int i = 0; i < db.Entities.Count; ++i)
			{
				Entity entity = db.Entities[i];
				AnalyticsKeyValueData analyticsKeyValueData = entity.GetComponent<AnalyticsKeyValueData>();
				if (analyticsKeyValueData != null)
				{
					m_lDatas.Add(entity);
				}
			}

			Initialized = true;
			yield return ServiceRequestStatus.Success;
		}

		/// <summary>
		/// Gets the Analytics key values.
		/// </summary>
		public List<Entity> GetAnalyticsKeyValues()
		{
			// The internal list itself is returned, so a caller that changes it also changes what
			// later callers receive.
			return m_lDatas;
		}

		#endregion //IDatabase

		public void Reset()
		{
		}
	}
}
