/*
 * Loads bot parameter entities keyed by Id and picks a parameter set by player level. A level
 * matches a set when it lies in that set's range, minimum inclusive and maximum exclusive; when no
 * set matches, the last entity in dictionary order is used.
 */
using System.Collections;
using System.Collections.Generic;
using MTGPQ.Service;
using System;
using UnityEngine;
using MTGPQ;

namespace MTGPQ.Data
{
	public class BotParameterDatabase : MonoBehaviour, IBotParameterDatabase
	{
		private readonly Dictionary<String,Entity> _entity = new Dictionary<string, Entity>();

        #region IDatabase

        /// <summary>
        /// True when the database is ready to be used.
        /// </summary>
        public bool Initialized { get; private set; }

		/// <summary>
		/// Async loading and deserialization of the database segment.
		/// </summary>
		public IEnumerator<IServiceRequestStatus> Initialize()
		{
			// Deserialize database file
            var db = Lorrorio.Serialization.Export.SerializationFrontEnd.Accept<DB>(ResourcePaths.BotParameters);
			db.Init();

			// Add entities to table for quick access
			for (int i = 0; i < db.Entities.Count; ++i)
			{
				// Dictionary.Add throws on a duplicate Id, so each entity in the file needs a
				// distinct Id.
				_entity.Add(db.Entities[i].Id, db.Entities[i]);
			}

			Initialized = true;
			yield return ServiceRequestStatus.Success;
		}

		/// <summary>
		/// A new list is returned on each call, so callers can change it without touching the
		/// stored entities.
		/// </summary>
		public List<Entity> GetGameBotParameters()
		{		
			List<Entity> newList = new List<Entity>();

			foreach(KeyValuePair<string,Entity> pair in _entity)
			{
				newList.Add(pair.Value);
			}

			return newList;
		}

		public BotParameterData GetGameBotParameterByPlayerLevel(int playerLevel)
		{	
			List<Entity> newList = new List<Entity>();

			foreach(KeyValuePair<string,Entity> pair in _entity)
			{
				newList.Add(pair.Value);
			}

			foreach(Entity entity in newList)
			{
				BotParameterData botData = entity.GetComponent<BotParameterData>();
				// With ranges 1 to 10 and 10 to 20, level 10 fails the first test (10 < 10 is
				// false) and matches the second.
				if(playerLevel >= botData.PlayerMinLevel && playerLevel < botData.PlayerMaxLevel )
				{
					return botData;
				}
			}

			// When the database has no entities, newList is empty and index -1 throws
			// ArgumentOutOfRangeException.
			return newList[newList.Count - 1].GetComponent<BotParameterData>();

		}

        #endregion //IDatabase

        #region IBotParameterDatabase

        public void Reset()
        {
        }
        #endregion //IBotParameterDatabase

    }
}
