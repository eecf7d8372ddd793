/*
 * Loads level progression tables keyed by entity Id and answers experience questions against a
 * named table. Each query resolves the table by name and falls back to the first loaded table when
 * the name is not found. Levels are 1-based, and Levels[i] holds the thresholds for level i + 1.
 */
using System.Collections.Generic;
using Lorrorio.Serialization;
using Lorrorio.Serialization.Export;
using MTGPQ.Service;
using UnityEngine;
using System.Linq;

namespace MTGPQ.Data
{
    public class LevelProgressionDatabase : MonoBehaviour, ILevelProgressionDatabase
    {
        public bool Initialized { get; private set; }
        private readonly Dictionary<string, Entity> _entity = new Dictionary<string, Entity>();

        public IEnumerator<IServiceRequestStatus> Initialize()
        {
            var db = SerializationFrontEnd.Accept<DB>(ResourcePaths.LevelProgression);
            db.Init(makeImmutable: false, createReferencesByName: true);

            for (int i = 0; i < db.Entities.Count; ++i)
            {
                _entity.Add(db.Entities[i].Id, db.Entities[i]);
            }

            Initialized = true;
            yield return ServiceRequestStatus.Success;
        }

        public List<Entity> GetGameLevelProgression()
        {
            var entities = _entity.Values.ToList();
            return entities;
        }

        /// <summary>
        /// Matches the name against entity Ids by linear scan, even though the dictionary is keyed
        /// by Id.
        /// </summary>
        public LevelProgressionData GetGameLevelProgressionByName(string levelProgressionName)
        {
            var entities = _entity.Values.ToList();
            foreach (var entity in entities)
            {
                if (entity.Id == levelProgressionName)
                {
                    var data = entity.GetComponent<LevelProgressionData>();
                    return data;
                }
            }

            // An unknown name falls back to the first entity in dictionary order; null comes back
            // only when nothing was loaded.
            if (entities.Count > 0)
            {
                return entities[0].GetComponent<LevelProgressionData>();
            }
            return null;
        }

        public int GetTotalExperienceForLevel(string levelProgressionName, int level)
        {
            var data = GetGameLevelProgressionByName(levelProgressionName);
            // Level 1 reads Levels[0]; a level above the table size returns 0.
            if (data != null && level <= data.Levels.Count)
            {
                return data.Levels[level - 1].TotalExp;
            }
            return 0;
        }

        public int GetAdditionalExperienceForLevel(string levelProgressionName, int level)
        {
            var data = GetGameLevelProgressionByName(levelProgressionName);
            if (data != null && level <= data.Levels.Count)
            {
                return data.Levels[level - 1].AdditionalExp;
            }
            return 0;
        }

        /// <summary>
        /// Returns the index of the first level whose TotalExp is greater than the experience. With
        /// thresholds 0, 100 and 250, 150 experience stops at index 2 and gives level 2. With 300
        /// experience no threshold is greater, so MaxLevel is returned.
        /// </summary>
        public int GetLevelByTotalExperience(string levelProgressionName, int experience)
        {
            var data = GetGameLevelProgressionByName(levelProgressionName);
            if (data != null)
            {
                for (int i = 0; i < data.Levels.Count; ++i)
                {
                    if (data.Levels[i].TotalExp > experience)
                    {
                        int level = i;
                        return level;
                    }
                }
                return data.MaxLevel;
            }
            // With no table loaded at all, every player counts as level 1.
            return 1;
        }

        public void Reset()
        {

        }
    }
}
