/*
 * Reads every serialized event file found in a GameData/Events folder on disk into one shared
 * dictionary keyed by entity Id. Nodes, chapters, objectives, rewards and teams all come from that
 * same dictionary. Each typed getter is just an Id lookup followed by reading a component.
 * Initialize must finish before any getter returns data.
 */
using System.Collections.Generic;
using System.IO;
using Lorrorio.Serialization;
using Lorrorio.Serialization.Export;
using MTGPQ.Service;
using UnityEngine;
using System.Linq;

namespace MTGPQ.Data
{
    public class GameEventDatabase : MonoBehaviour, IGameEventDatabase
    {
        public bool Initialized { get; private set; }

        private static string GameEventsResourcePath
        {
            // Resolves against Application.dataPath, so the folder sits one level above it and is
            // read straight from the file system, not through Resources.
            get { return Path.Combine(Application.dataPath, "../GameData/Events"); }
        }

        private readonly Dictionary<string, Entity> _entity = new Dictionary<string, Entity>();

        public IEnumerator<IServiceRequestStatus> Initialize()
        {
            // GetFiles lists only the top level of the folder, so files in subfolders are not
            // loaded.
            var files = Directory.GetFiles(GameEventsResourcePath);
            foreach (var bytesFile in files)
            {
                // A name such as "a.bytes.meta" contains ".bytes" too, so the ".meta" test is what
                // keeps those companion files out.
                if (bytesFile.Contains(".bytes") && !bytesFile.Contains(".meta"))
                {
                    var db = SerializationFrontEnd.Accept<DB>(bytesFile);

                    db.Init(makeImmutable: false, createReferencesByName: true);

                    for (int i = 0; i < db.Entities.Count; ++i)
                    {
                        // All files feed one dictionary, so an Id repeated across files makes Add
                        // throw.
                        _entity.Add(db.Entities[i].Id, db.Entities[i]);
                    }
                }
            }

            Initialized = true;

            yield return ServiceRequestStatus.Success;
        }
        
        /// <summary>
        /// Unknown ids are skipped silently. The result keeps the order of ids but may be shorter;
        /// for example, three ids with one unknown give two entities.
        /// </summary>
        public List<Entity> GetGameEventNodes(List<string> ids)
        {
            var entities = new List<Entity>();
            for (int i = 0; i < ids.Count; ++i)
            {
                Entity entity = null;
                if (!_entity.TryGetValue(ids[i], out entity))
                {
                    continue;
                }

                entities.Add(entity);
            }

            return entities;
        }

        /// <summary>
        /// Uses the same lookup as GetGameEventNodes and does not check that the entity is a
        /// chapter.
        /// </summary>
        public List<Entity> GetGameEventChapters(List<string> ids)
        {
            var entities = new List<Entity>();
            for (int i = 0; i < ids.Count; ++i)
            {
                Entity entity = null;
                if (!_entity.TryGetValue(ids[i], out entity))
                {
                    continue;
                }

                entities.Add(entity);
            }
            return entities;
        }

        public ObjectiveData GetGameEventObjective(string id)
        {
            Entity entity;
            if (_entity.TryGetValue(id, out entity))
            {
                // Null here can mean the entity exists but has no ObjectiveData component.
                return entity.GetComponent<ObjectiveData>();
            }
            return null;
        }

        public RewardsData GetGameEventReward(string id)
        {
            Entity entity;
            if (_entity.TryGetValue(id, out entity))
            {
                return entity.GetComponent<RewardsData>();
            }
            return null;
        }

        public List<Entity> GetGameEvents()
        {
            return _entity.Values.ToList();
        }

        public Entity GetGameEvent(string id)
        {
            Entity entity;
            if (!_entity.TryGetValue(id, out entity))
            {
                return null;
            }
            return entity;
        }

        /// <summary>
        /// Copies the values and then scans them in dictionary order, returning the first entity
        /// whose Tags contain the tag, or null if none does.
        /// </summary>
        public Entity GetGameEventByTag(string tag)
        {
            var entityList = _entity.Values.ToList();

            for (var i = 0; i < entityList.Count; ++i)
            {
                if (entityList[i].Tags.Contains(tag))
                {
                    return entityList[i];
                }
            }
            return null;
        }

        public TeamDisplayData GetGameEventTeam(string sTeamEntityId)
        {
            Entity straEntity;
            if (_entity.TryGetValue(sTeamEntityId, out straEntity))
            {
                // Returns null both for an unknown Id and for an entity without TeamDisplayData.
                return straEntity.GetComponent<TeamDisplayData>();
            }
            return null;
        }

        public void Reset()
        {

        }
    }
}
