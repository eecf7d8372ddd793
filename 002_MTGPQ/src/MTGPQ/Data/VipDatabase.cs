/*
 * Loads two entity databases in turn, keeping only entities with VipPlanData from the first and
 * only those with VipTierData from the second. The getters return these same list instances, not
 * copies, and return null until Initialize has run.
 */
using System.Collections.Generic;
using MTGPQ.Service;
using UnityEngine;

namespace MTGPQ.Data
{
	public class VipDatabase : MonoBehaviour, IVipDatabase, IDatabase
	{
		private List<Entity> m_lVipPlans;

		private List<Entity> m_lVipTiers;

		public bool Initialized
		{
			get;
			private set;
		}

		public IEnumerator<IServiceRequestStatus> Initialize()
		{
			DB db = Lorrorio.Serialization.Export.SerializationFrontEnd.Accept<DB>(ResourcePaths.VipPlans);
			db.Init(false, true);
			// Each Initialize call replaces the lists with fresh ones, so earlier references keep
			// the old contents.
			this.m_lVipPlans = new List<Entity>();
			for (int i = 0; i < db.Entities.Count; i++)
			{
				Entity entity = db.Entities[i];
				VipPlanData component = entity.GetComponent<VipPlanData>();
				if (component != null)
				{
					this.m_lVipPlans.Add(entity);
				}
			}
			db = Lorrorio.Serialization.Export.SerializationFrontEnd.Accept<DB>(ResourcePaths.VipTiers);
			db.Init(false, true);
			this.m_lVipTiers = new List<Entity>();
			for (int j = 0; j < db.Entities.Count; j++)
			{
				Entity entity2 = db.Entities[j];
				VipTierData component2 = entity2.GetComponent<VipTierData>();
				if (component2 != null)
				{
					this.m_lVipTiers.Add(entity2);
				}
			}
			this.Initialized = true;
			yield return ServiceRequestStatus.Success;
			yield break;
		}

		public List<Entity> GetVipPlans()
		{
			return this.m_lVipPlans;
		}

		public List<Entity> GetVipTiers()
		{
			return this.m_lVipTiers;
		}

		public void Reset()
		{
		}
	}
}
