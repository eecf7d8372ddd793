/*
 * Loads game configuration entities and indexes them by the Name stored in their
 * GameConfigurationData component. Callers read a value as a raw string or convert it to a type
 * with the invariant culture. Lookups go through GetConfiguration, which logs an error for unknown
 * keys. Missing entries come back as an empty string or the type's default.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Lorrorio.Serialization;
using Lorrorio.Serialization.Export;
using UnityEngine;
using MTGPQ.Service;

namespace MTGPQ.Data
{
    public class GameConfigurationDatabase : MonoBehaviour, IGameConfigurationDatabase
    {
        public bool Initialized { get; private set; }

        private readonly Dictionary<string, Entity> _configurations = new Dictionary<string, Entity>();

        public IEnumerator<IServiceRequestStatus> Initialize()
        {
            var db = SerializationFrontEnd.Accept<DB>(ResourcePaths.GameConfigurations);
            db.Init(makeImmutable: false, createReferencesByName: true);

            for (var i = 0; i < db.Entities.Count; ++i)
            {
                var entity = db.Entities[i];
                var configData = entity.GetComponent<GameConfigurationData>();

                // Entities without configuration data are skipped, so they can never be looked up.
                if (configData == null)
                    continue;

                // Keyed by the configuration name, not the entity Id; a repeated name makes Add
                // throw.
                _configurations.Add(configData.Name, entity);
            }

            Initialized = true;

            yield return ServiceRequestStatus.Success;
        }


        public string GetConfigurationValue(string key)
        {
            var configEntity = GetConfiguration(key);

            // The missing key has already been logged by GetConfiguration, so no second log is
            // needed here.
            if (configEntity == null)
                return string.Empty;

            var configData = configEntity.GetComponent<GameConfigurationData>();

            return configData != null ? configData.Value : string.Empty;
        }

        public T GetConfigurationValue<T>(string key)
        {
            var value = GetConfigurationValue(key);
            // An empty value asked for as int gives 0 and not a conversion error; asked for as
            // string, it is passed through as "".
            if (string.IsNullOrEmpty(value) && typeof(T) != typeof(string))
                return default(T);
            // The invariant culture makes "1.5" convert to 1.5 whatever the device locale; text
            // that does not parse throws from ChangeType.
            return (T)Convert.ChangeType(value, typeof(T), CultureInfo.InvariantCulture);
        }

        public Entity GetConfiguration(string key)
        {
            Entity entity = null;
            // Logs the miss but still returns null, so callers must check the result.
            if (!_configurations.TryGetValue(key, out entity))
            {
                Debug.LogError(string.Format("[GameConfigurationDatabase] Could not find value for key '{0}'", key));
            }
            return entity;
        }

        public string[] GetConfigurationKeys()
        {
            var incrementor = 0;
            // The array is sized to the dictionary count and filled in the dictionary's own order.
            var result = new string[_configurations.Count];

            foreach (var keyValuePair in _configurations)
                result[incrementor++] = keyValuePair.Key;

            return result;
        }

        public void Reset()
        {

        }
    }
}
