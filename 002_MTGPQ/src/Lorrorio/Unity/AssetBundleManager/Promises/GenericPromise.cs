using System;
using System.Collections.Generic;

namespace Lorrorio.Unity.AssetBundleManager.Promises
{
    public class GenericPromise<T, E>
    {
        private readonly List<Action<T>> _fulfilled = new List<Action<T>>();
        private readonly List<Action<E>> _failed = new List<Action<E>>();
        private bool _hasFailed;
        private E _reason;

        public bool IsDone { get; private set; }

        public T Payload { get; private set; }

        public void FulfilPromise(T payload)
        {
            Payload = payload;
            IsDone = true;
            foreach (Action<T> callback in _fulfilled)
            {
                callback(payload);
            }
            _fulfilled.Clear();
            _failed.Clear();
        }

        public void FailPromise(E reason)
        {
            _reason = reason;
            _hasFailed = true;
            IsDone = true;
            foreach (Action<E> callback in _failed)
            {
                callback(reason);
            }
            _fulfilled.Clear();
            _failed.Clear();
        }

        public void AddFulfilled(Action<T> callback)
        {
            if (!IsDone)
            {
                _fulfilled.Add(callback);
            }
            else if (!_hasFailed)
            {
                callback(Payload);
            }
        }

        public void AddFailed(Action<E> callback)
        {
            if (!IsDone)
            {
                _failed.Add(callback);
            }
            else if (_hasFailed)
            {
                callback(_reason);
            }
        }
    }

    public class GenericPromise<T> : GenericPromise<T, string>
    {
    }
}
