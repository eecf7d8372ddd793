using System.Collections.Generic;
using System.Globalization;
using MTGPQ.Data;

namespace MTGPQ.Utilities
{
    public static class GameUtility
    {
        private static readonly Dictionary<string, string> m_dConfigurationValues = new Dictionary<string, string>();

        public static void Clear()
        {
            m_dConfigurationValues.Clear();
        }

        public static float GetConfigurationValueFloat(string sKey, float fDefault)
        {
            float fValue;
            string sValue = GetConfigurationValue(sKey);
            if (sValue == null || !float.TryParse(sValue, NumberStyles.Float, CultureInfo.InvariantCulture, out fValue))
            {
                return fDefault;
            }
            return fValue;
        }

        public static bool GetConfigurationValueBool(string sKey, bool bDefault = false)
        {
            bool bValue;
            string sValue = GetConfigurationValue(sKey);
            if (sValue == null || !bool.TryParse(sValue, out bValue))
            {
                return bDefault;
            }
            return bValue;
        }

        private static string GetConfigurationValue(string sKey)
        {
            string sValue;
            if (m_dConfigurationValues.TryGetValue(sKey, out sValue))
            {
                return sValue;
            }

            IGameConfigurationDatabase pDatabase = ApplicationContextProxy.StaticDatabaseLocator.Get<IGameConfigurationDatabase>();
            if (pDatabase == null || !pDatabase.Initialized || pDatabase.GetConfiguration(sKey) == null)
            {
                return null;
            }

            sValue = pDatabase.GetConfigurationValue(sKey);
            m_dConfigurationValues.Add(sKey, sValue);
            return sValue;
        }
    }
}
