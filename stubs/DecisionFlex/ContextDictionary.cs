// TenPN DecisionFlex replacement: a context holding named values in a dictionary.
using System.Collections.Generic;

namespace TenPN.DecisionFlex
{
    public class ContextDictionary : IContext
    {
        private readonly Dictionary<string, object> m_values = new Dictionary<string, object>();

        public void SetContext(string key, object value)
        {
            m_values[key] = value;
        }

        public T GetContext<T>(string key)
        {
            return (T)m_values[key];
        }

        public bool HasContext<T>(string key)
        {
            object value;
            return m_values.TryGetValue(key, out value) && value is T;
        }
    }
}
