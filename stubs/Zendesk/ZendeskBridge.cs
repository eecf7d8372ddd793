// Plain stand-in of the Zendesk support SDK for Unity: no help center here; its calls do nothing.
using System.Collections;
using UnityEngine;

namespace ZendeskSDK
{
    public static class ZendeskBridge
    {
        public static void Initialize(GameObject pListener, string sName, string sEmail, string sExternalId)
        {
        }

        public static void OpenHelpCenter()
        {
        }
    }

    public static class ZDKConfig
    {
        public static void SetCustomFields(Hashtable pFields)
        {
        }
    }
}
