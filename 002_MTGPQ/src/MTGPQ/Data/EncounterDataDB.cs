using System.Collections.Generic;

namespace MTGPQ.Data
{
    public class EncounterDataDB : DB
    {
        public void AddEntities(List<Entity> entities)
        {
            for (int i = 0; i < entities.Count; ++i)
            {
                AddEntity(entities[i]);
            }
        }
    }
}
