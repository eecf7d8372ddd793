/*
 * Wraps a serialized value that a runtime Override replaces while the Override is set; Set changes
 * only the stored value.
 */
using System;
using UnityEngine;

namespace GALROTEC.Flow
{
    [Serializable]
    public class Overridable<T> where T : struct
    {
        [SerializeField]
        private T _value;

        public T? Override { get; set; }

        public T Get()
        {
            if (Override.HasValue)
                return Override.Value;
            return _value;
        }

        public void Set(T data)
        {
            _value = data;
        }
    }
}
