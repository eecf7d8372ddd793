using System.Collections.Generic;
using MTGPQ.Service;
using UnityEngine;

namespace MTGPQ.Data
{
    public class EncounterDatabase : MonoBehaviour, IEncounterDatabase
    {
        public bool Initialized { get; private set; }

        private readonly Dictionary<string, Entity> _encounters = new Dictionary<string, Entity>();

        public IEnumerator<IServiceRequestStatus> Initialize()
        {
            EncounterDataDB db = EncounterSerializer.GetEncounterDbSplit();

            if (db != null)
            {
                for (int i = 0; i < db.Entities.Count; ++i)
                {
                    _encounters.Add(db.Entities[i].Id, db.Entities[i]);
                }
            }

            Initialized = true;
            yield return ServiceRequestStatus.Success;
        }

        public List<Entity> GetEncounterEntities(List<string> ids)
        {
            var entities = new List<Entity>();
            for (int i = 0; i < ids.Count; ++i)
            {
                Entity entity;
                if (_encounters.TryGetValue(ids[i], out entity))
                {
                    entities.Add(entity);
                }
            }

            return entities;
        }

        public List<EncounterData> GetEncounters(List<string> ids)
        {
            var encounters = new List<EncounterData>();
            List<Entity> entities = GetEncounterEntities(ids);
            for (int i = 0; i < entities.Count; ++i)
            {
                encounters.Add(entities[i].GetComponent<EncounterData>());
            }

            return encounters;
        }

        public ObjectiveData GetEncounterObjective(string objectiveRef)
        {
            return FindComponent<ObjectiveData>(objectiveRef);
        }

        public RewardsData GetEncounterObjectiveReward(string objectiveRef)
        {
            ObjectiveData objective = GetEncounterObjective(objectiveRef);
            if (objective == null)
            {
                return null;
            }

            return GetEncounterReward(objective.RewardRef);
        }

        public RewardsData GetEncounterReward(string rewardRef)
        {
            return FindComponent<RewardsData>(rewardRef);
        }

        public EncounterSpecialRuleData GetEncounterSpecialRule(string specialRuleRef)
        {
            return FindComponent<EncounterSpecialRuleData>(specialRuleRef);
        }

        public EncounterTutorialEventData GetEncounterTutorialEvent(string tutorialEventRef)
        {
            return FindComponent<EncounterTutorialEventData>(tutorialEventRef);
        }

        private static T FindComponent<T>(string componentId) where T : class, IComponent
        {
            if (string.IsNullOrEmpty(componentId))
            {
                return null;
            }

            return ComponentManager.Instance.GetComponent<T>(componentId);
        }

        public void Reset()
        {

        }
    }
}
