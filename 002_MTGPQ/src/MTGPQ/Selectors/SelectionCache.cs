/*
 * A singleton store that the selectors share for the results of recent selections. Four slots hold
 * the last chosen and remaining sets for pick-one and select-one requests. Each slot is
 * overwritten by the next request of its kind and read by later ones, such as a TargetType.Another
 * selection. A separate dictionary maps any object key to a request.
 */
using Lorrorio.Core;
using System.Collections.Generic;

namespace MTGPQ.Selectors
{
    public class SelectionCache : SingletonBehaviour<SelectionCache>
    {
        private SelectionRequest _lastPickOneTargetSelection;
        private SelectionRequest _lastPickOneRestSelection;
        private SelectionRequest _lastSelectOneTargetSelection;
        private SelectionRequest _lastSelectOneRestSelection;

        private Dictionary<object, SelectionRequest> _cache = new Dictionary<object, SelectionRequest>();

        public SelectionRequest LastPickOneTargetSelection
        {
            get 
            {
                return _lastPickOneTargetSelection; 
            }
            set
            {
                _lastPickOneTargetSelection = value;
            }
        }

        public SelectionRequest LastPickOneRestSelection
        {
            get
            {
                return _lastPickOneRestSelection;
            }
            set
            {
                _lastPickOneRestSelection = value;
            }
        }

        public SelectionRequest LastSelectOneTargetSelection
        {
            get
            {
                return _lastSelectOneTargetSelection;
            }
            set
            {
                _lastSelectOneTargetSelection = value;
            }
        }

        public SelectionRequest LastSelectOneRestSelection
        {
            get
            {
                return _lastSelectOneRestSelection;
            }
            set
            {
                _lastSelectOneRestSelection = value;
            }
        }

        /// <summary>
        /// Adding under an existing key replaces its request, so each key holds at most one
        /// request.
        /// </summary>
        public void Add(object obj, SelectionRequest request)
        {
            if (_cache.ContainsKey(obj))
            {
                _cache[obj] = request;
            }
            else
            {
                _cache.Add(obj, request);
            }
        }

        public void Remove(object obj)
        {
            _cache.Remove(obj);
        }

        /// <summary>
        /// Returns null for a key that was never added or has been removed, because TryGetValue
        /// leaves the out value at its default.
        /// </summary>
        public SelectionRequest Get(object obj)
        {
            SelectionRequest request;
            _cache.TryGetValue(obj, out request);
            return request;
        }

        /// <summary>
        /// Empties only the keyed dictionary; the four last-selection slots keep their values.
        /// </summary>
        public void Clear()
        {
            _cache.Clear();
        }
    }
}
