/*
 * Indexes the tiers entity database by Id and resolves a tier either by an explicit id or by the
 * id stored in the Current_TiersData configuration value.
 */
using System.Collections.Generic;
using MTGPQ.Service;
using UnityEngine;

namespace MTGPQ.Data
{
	public class TiersDatabase : MonoBehaviour, ITiersDatabase, IDatabase
	{
		private readonly Dictionary<string, Entity> _tiers = new Dictionary<string, Entity>();

		public bool Initialized
		{
			get;
			private set;
		}

		public IEnumerator<IServiceRequestStatus> Initialize()
		{
			DB db = Lorrorio.Serialization.Export.SerializationFrontEnd.Accept<DB>(ResourcePaths.Tiers);
			db.Init(false, true);
			for (int i = 0; i < db.Entities.Count; i++)
			{
				this._tiers.Add(db.Entities[i].Id, db.Entities[i]);
			}
			this.Initialized = true;
			yield return ServiceRequestStatus.Success;
			yield break;
		}

		/// <summary>
		/// Explicit interface members, callable only through ITiersDatabase; the indexer throws
		/// KeyNotFoundException for an unknown id, unlike the null returned by the other lookups
		/// here.
		/// </summary>
		Entity ITiersDatabase.GetTiers(string id)
		{
			return this._tiers[id];
		}

		Entity ITiersDatabase.GetCurrentTiers()
		{
			string configurationValue = ApplicationContextProxy.StaticDatabaseLocator.Get<IGameConfigurationDatabase>().GetConfigurationValue<string>("Current_TiersData");
			return this._tiers[configurationValue];
		}

		public void Reset()
		{
		}
	}
}
