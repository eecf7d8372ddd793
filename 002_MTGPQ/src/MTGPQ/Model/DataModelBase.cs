/*
 * Component base holding a serialized data value; SetData stores the result of Clone, not the
 * argument itself.
 */
using Lorrorio.Core;

namespace MTGPQ.Model
{
    public class DataModelBase<T> : CoreMonoBehaviour
        where T : System.ICloneable
    {
        [UnityEngine.SerializeField]
        protected T _data;
        public T Data { get { return _data; } }
        public void SetData(T data)
        {
            _data = (T)data.Clone();
        }
    }
}
