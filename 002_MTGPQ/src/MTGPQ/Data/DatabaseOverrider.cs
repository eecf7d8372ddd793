/*
 * Applies static-data overrides, read as JSON from InitializeDBService.GetSdChanges, to components
 * held by ComponentManager, and can undo them. UpdateRequestData reads the override version,
 * fetches the JSON when that version is positive, hands it to LoadOverrideData and then starts
 * CheckUpdates, which polls the version on an interval. LoadOverrideData first calls Reset, which
 * writes back byte snapshots of components overridden before. It then snapshots each TBase
 * component it is about to change and walks the JSON into that component's fields through the
 * recursive ParseOverrideData. Entries whose component is not registered yet are kept and applied
 * later through ParseMissingComponent.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;

using UnityEngine;
using Thrift.Protocol;

using MiniJSON;
using MTGPQ.Utilities;
using MTGPQ.Service;

using Object = UnityEngine.Object;

namespace MTGPQ.Data
{
    public class DatabaseOverrider : MonoBehaviour 
    {
        /// <summary>
        /// A component's serialized bytes, captured before an override so that Reset can write them
        /// back with FromByteArrayGeneric.
        /// </summary>
        private class RestoreData
        {
            public string m_sComponentId;
            public Type m_pType;
            public byte[] m_vBytes;

            public RestoreData(string sComponentId)
            {
                m_sComponentId = sComponentId;
            }

            public RestoreData(string sComponentId, Type pType)
            {
                m_sComponentId = sComponentId;
                m_pType = pType;
            }
        }

        /// <summary>
        /// The running CheckUpdates poller, kept so that StartUpdateCoroutine can stop it before
        /// starting another.
        /// </summary>
        protected Coroutine m_pUpdateCoroutine;

        protected string m_sLatestJson = null;
        /// <summary>
        /// Version of the override data last applied; -1 means none, so IsInitializeNeeded reports
        /// true until a load succeeds.
        /// </summary>
        protected int m_iLatestLoadedVersion = -1;

        /// <summary>
        /// Snapshots in the order the components were overridden; Reset empties the list after
        /// restoring them.
        /// </summary>
        private readonly List<RestoreData> m_lRestoreData = new List<RestoreData>();
        /// <summary>
        /// Raw JSON entries, including their id, whose component was not found during
        /// LoadOverrideData; only Reset clears them.
        /// </summary>
        private readonly List<Dictionary<string, object>> m_lMissingComponents = new List<Dictionary<string, object>>();

        /// <summary>
        /// A snapshot whose component no longer resolves to a TBase is dropped without restoring.
        /// Setting the version back to -1 makes the next IsInitializeNeeded call true.
        /// </summary>
        public void Reset()
        {
            m_sLatestJson = string.Empty;
            m_iLatestLoadedVersion = -1;

            foreach (var restoreData in m_lRestoreData)
            {
                var loc = ComponentManager.Instance.GetComponent(restoreData.m_sComponentId) as TBase;
                if (loc != null)
                {
                    loc.FromByteArrayGeneric(restoreData.m_vBytes);
                }
            }
            
            m_lRestoreData.Clear();
            m_lMissingComponents.Clear();
            GameUtility.Clear();
        }

        public int GetLoadedVersion()
        {
            return m_iLatestLoadedVersion;
        }

        public string GetLatestJson()
        {
            return m_sLatestJson;
        }

        public int GetCurrentVersion()
        {
            int iVersion = ApplicationContextProxy.VersionModel.OverridedDataVersion;
            
            return iVersion;
        }

        public bool IsInitializeNeeded()
        {
            bool bIsNeeded = false;

            int iVersion = GetCurrentVersion();
            // Example: loaded version 4 and current version 5 give true; after Reset, any current
            // version gives true because -1 is stored.
            if (m_iLatestLoadedVersion != iVersion)
            {
                bIsNeeded = true;
            }
            
            return bIsNeeded;
        }

        // Initialize the database. 
        public IEnumerator<IServiceRequestStatus> UpdateRequestData()
        {
            // Outcomes: a positive version fetches the JSON, and 0 loads with null JSON, which
            // still runs Reset and so reverts earlier overrides. A negative version, or a fetch
            // that does not end in Success, yields an error status, leaves the stored version
            // unchanged and starts no poller.
            int iVersion = GetCurrentVersion();
            bool bUseEditor = false;
            string sJsonToLoad = null;
     
            if( bUseEditor )
            {
                if (!string.IsNullOrEmpty(sJsonToLoad))
                {
                    Debug.Log("Using editor Static Data Override.");
                    LoadOverrideData(sJsonToLoad);
                }

                StartUpdateCoroutine();
                yield return ServiceRequestStatus.Success;
            }
            else
            {
                Debug.Log("requesting SDO reserver");
                bool bSuccess = false;
                if (iVersion > 0)
                {
                    InitializeDBService service = ApplicationContextProxy.ServiceLocator.Get<InitializeDBService>();
                    IEnumerator<IServiceRequestStatus> pTask = service.GetSdChanges(iVersion);
                    // StartCoroutine runs the task up to its first yield, so pTask.Current is set
                    // before the wait loop reads its State.
                    StartCoroutine(pTask);

                    // wait for request
                    while (pTask.Current.State == ServiceRequestStatusState.Active)
                        yield return ServiceRequestStatus.Active;

                    if (pTask.Current.State == ServiceRequestStatusState.Success)
                    {
                        ServiceRequestStatus pStatus = pTask.Current as ServiceRequestStatus;
                        ServiceResponseGetSdChanges pResponse = pStatus.Payload as ServiceResponseGetSdChanges;
                        bSuccess = true;
                        sJsonToLoad = pResponse.Json;
                    }
                }
                else if (iVersion == 0) // no overriden versions to load
				{
                    bSuccess = true;
                }

                if( bSuccess )
                {
                    // The version is recorded only after the data is applied. The poller starts
                    // afterwards, so its IsInitializeNeeded checks compare against the new
                    // version.
                    LoadOverrideData(sJsonToLoad);
                    m_iLatestLoadedVersion = iVersion;
                    StartUpdateCoroutine();
                    yield return ServiceRequestStatus.Success;
                }
                else
                {
                    yield return ServiceRequestStatus.CreateError("Failed to load DBs");
                }
            }
        }

        public void LoadOverrideData(string sJson)
        {
            // Resetting first means each snapshot below is taken from data without earlier
            // overrides, and components left out of the new JSON return to their original values.
            Reset();
            var pJson = sJson;

            var rootNode = Json.Deserialize(pJson);
            Dictionary<string, object> componentParentNode = rootNode as Dictionary<string, object>;
            object components = null;
            if (componentParentNode != null &&
                componentParentNode.TryGetValue("components", out components) && 
                components != null)
            {
                List<object> listComponents = components as List<object>;
                foreach (var componentNode in listComponents)
                {
                    Dictionary<string, object> dComponentData = (componentNode as Dictionary<string, object>);
                    // An entry must have an id and at least one more key; an entry with only an id
                    // is ignored.
                    if (dComponentData != null && dComponentData.Count > 1 && dComponentData.ContainsKey("id"))
                    {
                        string id = dComponentData["id"].ToString();

                        var component = ComponentManager.Instance.GetComponent(id);
                        if (component is TBase)
                        {
                            var priorData = new RestoreData(id);
                            // The snapshot is taken before ParseOverrideData touches the
                            // component, which is what allows Reset to revert it.
                            priorData.m_vBytes = (component as TBase).ToByteArray();
                            m_lRestoreData.Add(priorData);

                            ParseOverrideData(component, dComponentData);
                        }
                        else if (component == null)
                        {
                            m_lMissingComponents.Add(dComponentData);
                        }
                        else
                        {
                            // ParseOverrideData is not called on this branch, so a non-TBase
                            // component keeps its current data.
                            Debug.LogWarning("We are trying to override a Component that is not a TBase! Data will not be reverted for this component id: " + id);
                        }
                    }
                }
            }
            else
            {
                Debug.Log("Can't find \"components\" field in json!");
            }

            // Runs whether or not the JSON had a components list.
            ApplicationContextProxy.UserProfile.ResetPlayerSegmentTagsStringCached();
        }

        /// <summary>
        /// Applies the first kept entry whose id equals the given component's Id; no snapshot is
        /// recorded here. The entry stays in the list, so a later component with the same id is
        /// matched again.
        /// </summary>
        public void ParseMissingComponent(IComponent pComponent)
        {
            if (pComponent == null)
            {
                return;
            }
            
            string sComponentID = pComponent.Id;
            for (int iMissingComponent = 0; iMissingComponent < m_lMissingComponents.Count; ++iMissingComponent)
            {
                var dComponent = m_lMissingComponents[iMissingComponent];
                string sID = dComponent["id"].ToString();
                
                if (sID == sComponentID)
                {
                    ParseOverrideData(pComponent, m_lMissingComponents[iMissingComponent]);
                    break;
                }
            }
        }

        // For all keys that are not generated from thrift, we need to check for them adding a _ to the beginning of the field.
        private static string GetFieldInternalKey(string sKey)
        {
            // Example: "cardSets" becomes "_cardSets" and "Rarity" becomes "_rarity"; only the
            // first character is lowered.
            return "_" + sKey[0].ToString().ToLower() + sKey.Substring(1);
        }

        #region Parsing logic

        /// <summary>
        /// Applies every key except "id" to the component; a null component leaves it unchanged.
        /// </summary>
        public static void ParseOverrideData(IComponent pComponentToOverride, Dictionary<string, object> dComponent)
        {
            if (pComponentToOverride != null)
            {
                foreach (string sKey in dComponent.Keys)
                {
                    if (sKey != "id")
                    {
                        ParseOverrideData(pComponentToOverride, sKey, dComponent[sKey]);
                    }
                }
            }
        }

        /// <summary>
        /// Dispatch order: a null value is skipped. A JSON object descends into a field, a JSON
        /// list is merged into a list field, and a target that is itself a dictionary gets one
        /// entry set. Any other value is assigned as a property.
        /// </summary>
        private static void ParseOverrideData(object pObject, string sKey, object pValue)
        {
            if (pValue == null) { return; }

            if (pObject == null)
            {
                //can happen when we are trying to override items that do not exist in the client
                return;
            }

            Type pValueType = pValue.GetType();

            // Example: {"stats": {"power": 3}} looks up the field "_stats" on the component, then
            // calls this method on that object with key "power" and value 3, which ends in
            // SetPropertyInfo.
            if (pValue is IDictionary)
            {
                var pValueDict = pValue as Dictionary<string, object>;
                // if key is null we assume that this is already the object, and that sKey is just null because it was
                // not in the DIC
                object fieldValue;

                // A null key comes from list elements and from ParseObjectValue, where the object
                // being filled is already the target.
                if (sKey == null)
                {
                    fieldValue = pObject;
                }
                else
                {
                    string sField = GetFieldInternalKey(sKey);
                    fieldValue = pObject.GetFieldValue(sField, true);
                }
                
                
                foreach (var pair in pValueDict)
                {
                    ParseOverrideData(fieldValue, pair.Key, pair.Value);
                }
            }
            else if (pValue is IList)
            {
                IList pValueList = (pValue as IList);

                string sField = GetFieldInternalKey(sKey);
                IList valueListField = pObject.GetFieldValue(sField, true) as IList;
                
                if (valueListField != null)
                {
                    // The element type comes from the first generic argument; a list type with no
                    // generic arguments is left unchanged.
                    var genericArgions = valueListField.GetType().GetGenericArguments();

                    if (genericArgions.Length > 0)
                    {
                        var typeField = genericArgions[0];

                        for (int i = 0; i < pValueList.Count; i++)
                        {
                            // Example: an existing list of 5 and JSON of 3 overwrites indices 0 to
                            // 2 and then removes indices 4 and 3. An existing list of 2 and JSON
                            // of 4 overwrites 0 and 1 and appends two elements.
                            if (i < valueListField.Count) // we are overwriting the value
                            {
                                var objectValue = valueListField[i];
                                if (pValueList[i] is IDictionary)
                                {
                                    // A dictionary element edits the existing element in place, so
                                    // the object already in the list is kept and reassigned to the
                                    // same index.
                                    ParseOverrideData(objectValue, null, pValueList[i]);
                                }
                                else
                                {
                                    try
                                    {
                                        // If conversion throws, objectValue still holds the old
                                        // element, so that index keeps its previous value.
                                        objectValue = ParseObjectValue(pValueList[i], typeField);
                                    }
                                    catch
                                    {
                                        // if we are not able to parse a value, just skip it
                                    }
                                }
                                
                                valueListField[i] = objectValue;
                            }
                            else // we need to add it
                            {
                                try
                                {
                                    // A value that fails to convert is not added, so the list can
                                    // end shorter than the JSON list, and the trim loop below then
                                    // removes nothing.
                                    valueListField.Add(ParseObjectValue(pValueList[i], typeField));
                                }
                                catch
                                {
                                    // if we are not able to parse a value, just skip it
                                }
                            }
                        }
                    
                        // now we need to remove remaining elements. Crazy stuff
                        for (int i = valueListField.Count - 1; i >= pValueList.Count; --i)
                        {
                            valueListField.RemoveAt(i);
                        }
                    }

                    
                    
                }
                else
                {
                    Debug.LogErrorFormat( "Field \"{0}\" is not a list, and is being parsed as list!", sKey );
                }
            }
            else if (pObject is IDictionary)
            {
                // Reached when a JSON object descends into a dictionary field: each key of that
                // object arrives here with the dictionary as pObject.
                var genericArgions = pObject.GetType().GetGenericArguments();

                if (genericArgions.Length == 2)
                {
                    object key = null;
                    object value = null;

                    var keyType = genericArgions[0];
                    var valueType = genericArgions[1];

                    if (keyType.IsEnum)
                    {
                        // Enum keys are matched by name, ignoring case.
                        key = Enum.Parse(keyType, sKey, true);
                    }
                    else if (keyType == typeof(string))
                    {
                        key = sKey;
                    }
                    else
                    {
                        Debug.LogErrorFormat("Field \"{0}\" has a Key type of \"{1}\" that is not supported.", sKey, keyType.ToString());
                    }


                    if (key != null)
                    {
                        value = Convert.ChangeType(pValue, valueType);
                        var dict = pObject as IDictionary;
                        // Remove followed by Add replaces an existing entry or inserts a new one,
                        // with the value converted to the dictionary's value type.
                        dict.Remove(key);
                        dict.Add(key, value);
                    }
                }
                else
                {
                    Debug.LogErrorFormat("Field \"{0}\" is a dic that has {1} generic types, expected 2 (key, value)", sKey, genericArgions.Length);
                }
            }
            else
            {
                // A scalar is assigned under the key as written in the JSON, not the underscored
                // name used for object and list fields.
                pObject.SetPropertyInfo(sKey, pValue);
            }
        }
            
        /// <summary>
        /// Turns one JSON value into a list element: numbers become enum values through
        /// Enum.ToObject, objects become new instances filled recursively, and anything else goes
        /// through Convert.ChangeType, for example a long 3 into an int 3.
        /// </summary>
        private static object ParseObjectValue(object pValue, Type pType)
        {
            object value = null;

            if (pType.IsEnum)
            {
                value = Enum.ToObject(pType, pValue);
            }
            else if (pValue is IDictionary)
            {
                // The element type needs a parameterless constructor for Activator.CreateInstance.
                var valueObj = Activator.CreateInstance(pType);
                ParseOverrideData(valueObj, null, pValue);
                value = valueObj;
                
            }
            else
            {
                value = Convert.ChangeType(pValue, pType);
            }

            return value;
        }

        #endregion
        
        #region updates
        
        protected void StartUpdateCoroutine()
        {
            if (m_pUpdateCoroutine != null)
            {
                StopCoroutine(m_pUpdateCoroutine);
            }

            // Only one poller runs at a time, because the previous one is stopped above.
            m_pUpdateCoroutine = StartCoroutine(CheckUpdates());
        }

        protected IEnumerator CheckUpdates()
        {
            float fInterval = 60.0f;
            // 60 seconds is the default interval, replaced by the configuration value when one is
            // present.
            fInterval = GameUtility.GetConfigurationValueFloat("static_data_override_update_interval", fInterval);

            var pBackendServiceRequestRepo = ApplicationContextProxy.BackendServiceRequestRepo;

            while( true ) 
            {
                // Real-time wait, so a paused or scaled Time.timeScale does not stretch the
                // interval.
                yield return new WaitForSecondsRealtime(fInterval);
                var pServiceRequest = VersionService.UpdateOverrideDataVersion();
                // The version request is driven to completion here, waiting one frame per step.
                while( pServiceRequest.MoveNext() )
                {
                    yield return null;
                }

                if (pServiceRequest.Current.State == ServiceRequestStatusState.Success && IsInitializeNeeded() )
                {
                    // Polling stops once a successful refresh reports a version different from the
                    // one last loaded; the coroutine itself loads nothing.
                    break;
                }
            }
        }
        
        #endregion
    }
}
