using System.Collections.Generic;
using System.Linq;
using Lorrorio.Serialization.Export;
using MTGPQ.Service;
using UnityEngine;

namespace MTGPQ.Data
{
    public class CardConversionDatabase : MonoBehaviour, ICardConversionDatabase
    {
        public bool Initialized { get; private set; }

        private readonly Dictionary<string, Entity> _conversions = new Dictionary<string, Entity>();

        public IEnumerator<IServiceRequestStatus> Initialize()
        {
            var db = SerializationFrontEnd.Accept<DB>(ResourcePaths.CardConversions);
            db.Init(false, true);

            for (int i = 0; i < db.Entities.Count; ++i)
            {
                _conversions.Add(db.Entities[i].Id, db.Entities[i]);
            }

            Initialized = true;
            yield return ServiceRequestStatus.Success;
        }

        public List<Entity> GetCardConversions()
        {
            return _conversions.Values.ToList();
        }

        public Entity GetCardConversionByRarity(Rarity rarity)
        {
            string name = rarity.ToString();
            foreach (Entity conversion in _conversions.Values)
            {
                if (conversion.Name == name)
                {
                    return conversion;
                }
            }

            return null;
        }

        public void Reset()
        {

        }
    }
}
