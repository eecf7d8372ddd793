/*
 * Loads the future-release entities from a serialized resource and keeps them keyed by Id, so
 * callers can fetch them all as a list. Initialize must run before GetFutureReleases is useful.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using MTGPQ.Service;
using Lorrorio.Serialization;
using Lorrorio.Serialization.Export;

namespace MTGPQ.Data
{
    public class FutureReleaseDatabase : MonoBehaviour, IFutureReleaseDatabase
    {
        private DB _db = null;

        private readonly Dictionary<string, Entity> _futureReleases = new Dictionary<string, Entity>();

        public IEnumerator<IServiceRequestStatus> Initialize()
        {
            _db = SerializationFrontEnd.Accept<DB>(ResourcePaths.FutureReleases);
            // Initialized already reports true from here, because it only checks that _db has been
            // read.
            _db.Init(makeImmutable: false, createReferencesByName: true);

            for (int i = 0; i < _db.Entities.Count; ++i)
            {
                // Dictionary.Add throws on a repeated Id, so each entity Id in the resource must
                // be unique.
                _futureReleases.Add(_db.Entities[i].Id, _db.Entities[i]);
            }

            yield return ServiceRequestStatus.Success;
        }

        public bool Initialized
        {
            get { return _db != null; }
        }

        public List<Entity> GetFutureReleases()
        {
            // Builds a new list on each call, so callers can change it without touching the
            // dictionary.
            return _futureReleases.Values.ToList();
        }
        public void Reset()
        {

        }
    }
}
