using UnityEngine;
using System.Linq;
using System.Collections;
using System.Collections.Generic;
using MTGPQ.Service;
using Lorrorio.Serialization.Export;

namespace MTGPQ.Data
{
	/// <summary>
	/// Database containing ActivityLogs.
	/// </summary>
	public class ActivityLogDatabase : MonoBehaviour, IActivityLogDatabase
	{
		/// <summary>
		/// Both tables are keyed by entity Id. Add throws if a file holds the same id twice.
		/// </summary>
		private readonly Dictionary<string, Entity> _entries = new Dictionary<string, Entity>();
		private readonly Dictionary<string, Entity> _activityLog = new Dictionary<string, Entity>();

        #region IDatabase

        public bool Initialized { get; private set; }

		/// <summary>
		/// Loads two files: the activity log entries and the activity log widgets.
		/// </summary>
		public IEnumerator<IServiceRequestStatus> Initialize()
		{
			// Deserialize database file
            var db = SerializationFrontEnd.Accept<DB>(ResourcePaths.ActivityLogEntries);
			db.Init();

			// Add entities to table for quick access
			for (int i = 0; i < db.Entities.Count; ++i)
			{
				_entries.Add(db.Entities[i].Id, db.Entities[i]);
			}

			// Deserialize database file
            var dbActivityLog = SerializationFrontEnd.Accept<DB>(ResourcePaths.ActivityLogWidgets);
			dbActivityLog.Init();

			// Add entities to table for quick access
			for (int i = 0; i < dbActivityLog.Entities.Count; ++i)
			{
				_activityLog.Add(dbActivityLog.Entities[i].Id, dbActivityLog.Entities[i]);
			}

			Initialized = true;
			yield return ServiceRequestStatus.Success;
		}

		/// <summary>
		/// Gets the ActivityLog.
		/// </summary>
		public List<Entity> GetActivityLogEntries()
		{
			return _entries.Values.ToList();
		}

		public Entity GetStaticActivityLog()
		{
			// Returns the first widget entity. First throws when the widgets file held no
			// entities.
			return _activityLog.First().Value;
		}
		/// <summary>
		/// Gets the ActivityLogEntry.
		/// </summary>	
		public Entity GetActivityLogEntry(string id)
		{
			// Unknown ids give null rather than throwing. A null id still throws from TryGetValue.
			Entity entity = null;

			if (!_entries.TryGetValue(id, out entity))
			{
				return null;
			}
			return entity;
		}
		#endregion //IDatabase

		public void Reset()
		{
		}

	}
}
