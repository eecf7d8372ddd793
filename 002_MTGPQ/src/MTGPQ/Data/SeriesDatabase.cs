/*
 * Indexes the series entity database by entity Id during Initialize, then answers whole-list and
 * single-id queries from that dictionary.
 */
using System.Collections.Generic;
using System.Linq;
using MTGPQ.Service;
using UnityEngine;

namespace MTGPQ.Data
{
	public class SeriesDatabase : MonoBehaviour, ISeriesDatabase, IDatabase
	{
		private readonly Dictionary<string, Entity> _series = new Dictionary<string, Entity>();

		public bool Initialized
		{
			get;
			private set;
		}

		public IEnumerator<IServiceRequestStatus> Initialize()
		{
			DB db = Lorrorio.Serialization.Export.SerializationFrontEnd.Accept<DB>(ResourcePaths.Series);
			db.Init(false, true);
			for (int i = 0; i < db.Entities.Count; i++)
			{
				this._series.Add(db.Entities[i].Id, db.Entities[i]);
			}
			this.Initialized = true;
			yield return ServiceRequestStatus.Success;
			yield break;
		}

		public List<Entity> GetSeries()
		{
			// Builds a new list on each call, so changing it does not touch the dictionary.
			return this._series.Values.ToList<Entity>();
		}

		/// <summary>
		/// Returns null for an unknown id instead of throwing, but a null id still makes
		/// TryGetValue throw.
		/// </summary>
		public Entity GetSerie(string id)
		{
			Entity result = null;
			if (!this._series.TryGetValue(id, out result))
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
