/*
 * Scans the salvage entities database for the entity carrying FrontendSalvageData and keeps just
 * that entity, so GetFrontendSalvageData can return its component once Initialize has run.
 */
using System.Collections.Generic;
using MTGPQ.Service;
using UnityEngine;

namespace MTGPQ.Data
{
	public class SalvageDatabase : MonoBehaviour, ISalvageDatabase, IDatabase
	{
		private Entity m_pFrontendSalvageEntity;

		public bool Initialized
		{
			get;
			private set;
		}

		public IEnumerator<IServiceRequestStatus> Initialize()
		{
			DB db = Lorrorio.Serialization.Export.SerializationFrontEnd.Accept<DB>(ResourcePaths.SalvageEntities);
			db.Init(false, true);
			for (int i = 0; i < db.Entities.Count; i++)
			{
				Entity entity = db.Entities[i];
				// If several entities carry the component, each match overwrites the field, so the
				// last one in list order wins.
				if (entity.GetComponent<FrontendSalvageData>() != null)
				{
					this.m_pFrontendSalvageEntity = entity;
				}
			}
			// Loading finishes before the single yield, so stepping the enumerator once leaves the
			// database ready.
			this.Initialized = true;
			yield return ServiceRequestStatus.Success;
			yield break;
		}

		public FrontendSalvageData GetFrontendSalvageData()
		{
			FrontendSalvageData component = this.m_pFrontendSalvageEntity.GetComponent<FrontendSalvageData>();
			return component;
		}

		public void Reset()
		{
		}
	}
}
