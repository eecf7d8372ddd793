/*
 * Loads the gift rewards entity database into a dictionary keyed by entity Id and answers lookups
 * from it, so Initialize must run before either getter.
 */
using System.Collections.Generic;
using System.Linq;
using MTGPQ.Service;
using UnityEngine;

namespace MTGPQ.Data
{
	public class RewardsDatabase : MonoBehaviour, IRewardsDatabase, IDatabase
	{
		private readonly Dictionary<string, Entity> _entity = new Dictionary<string, Entity>();

		public bool Initialized
		{
			get;
			private set;
		}

		public IEnumerator<IServiceRequestStatus> Initialize()
		{
			DB db = Lorrorio.Serialization.Export.SerializationFrontEnd.Accept<DB>(ResourcePaths.GiftRewards);
			db.Init(false, true);
			for (int i = 0; i < db.Entities.Count; i++)
			{
				// Add throws on an Id already present, so ids in the source must be unique and
				// Initialize must run only once per instance, since Reset leaves the dictionary
				// filled.
				this._entity.Add(db.Entities[i].Id, db.Entities[i]);
			}
			this.Initialized = true;
			yield return ServiceRequestStatus.Success;
			yield break;
		}

		public List<Entity> GetRewards()
		{
			return this._entity.Values.ToList<Entity>();
		}

		public Entity GetReward(string id)
		{
			Entity result = null;
			if (!this._entity.TryGetValue(id, out result))
			{
				return null;
			}
			return result;
		}

		public void Reset()
		{
		}
	}
}
