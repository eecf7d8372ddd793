/*
 * Holds the damage amount before and after changes, using a static object pool to reuse instances.
 * CreateFromPool sets both amounts to the same value, and Release returns the instance to the pool
 * for later reuse.
 */
using UnityEngine;
using MTGPQ.Content;

namespace MTGPQ.Model
{
    public class DamageInstance : IPoolable
    {
        /// <summary>
        /// The pool is static, so every instance created through CreateFromPool comes from the same
        /// shared pool.
        /// </summary>
        private static ObjectPool<DamageInstance> _pool = new ObjectPool<DamageInstance>();
        private int _initialAmount;
        private int _finalAmount;

        public DamageInstance()
        {
        }

        public int InitialAmount
        {
            get { return _initialAmount; }
            set { _initialAmount = value; }
        }

        public int FinalAmount
        {
            get { return _finalAmount; }
            set { _finalAmount = value; }
        }

        public bool DidTakeDamage
        {
            // Only a positive final amount counts as damage taken, so a FinalAmount of 0 or less
            // returns false.
            get { return _finalAmount > 0; }
        }

        public static DamageInstance CreateFromPool(int amount = 0)
        {
            DamageInstance instance = _pool.Get();
            // Both amounts start equal: CreateFromPool(5) gives InitialAmount 5 and FinalAmount 5
            // until FinalAmount is changed.
            instance._initialAmount = amount;
            instance._finalAmount = amount;
            return instance;
        }

        public void Release()
        {
            // After Release, a later CreateFromPool can hand out this same object and overwrite
            // both amounts, so the caller should stop using it.
            _pool.Put(this);
        }
    }
}
