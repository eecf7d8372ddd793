/*
 * Loads components on request from a database into a ComponentManager and records, per type, which
 * Ids were requested, so repeated loads skip them and unloads can remove them again. Validity is
 * fixed once in the constructor; when invalid, both operations return at once. A loaded component
 * may pass through the overrider before registration. UnloadComponents trims each type's set to a
 * keep count, or empties it when the count is zero or less, removing the same Ids from the
 * ComponentManager.
 */
using System.Collections.Generic;
using System;
using Solmevio.Utils;
using UnityEngine;

namespace MTGPQ.Data 
{
	public class OnDemandComponentManager
	{
		/// <summary>
		/// An Id is recorded before the database fetch, so an Id the database returned null for is
		/// still counted as loaded and is not fetched again.
		/// </summary>
		private readonly Dictionary<System.Type, HashSet<string>> m_dLoadedComponents = new Dictionary<System.Type, HashSet<string>>();

		private ComponentManager m_pComponentManager;
		private IOnDemandComponentDatabase m_pComponentDatabase;

		private DatabaseOverrider m_pDatabaseOverrider;

		private bool m_bValid;

		public OnDemandComponentManager(
			ComponentManager pComponentManager, 
			IOnDemandComponentDatabase pComponentDatabase, 
			DatabaseOverrider pDatabaseOverrider
		)
		{
			m_pComponentManager = pComponentManager;
			m_pComponentDatabase = pComponentDatabase;

			m_pDatabaseOverrider = pDatabaseOverrider;

			// Checked only here; if the database becomes ready later, this instance stays invalid.
			m_bValid = false;
			if (pComponentManager != null && 
			    pComponentDatabase != null &&
			    pComponentDatabase.IsOnDemandReady()
			) {
				m_bValid = true;
			}
		}

		public bool IsValid()
		{
			return m_bValid;
		}

		public void LoadComponents(System.Type pType, string[] vComponents)
		{
			if (!IsValid()) {
				return;
			}

			var memoryProfiler = new RenrenorMemoryProfiler();

			HashSet<string> vLoaded;

			//Check if their sets already exist
			if (m_dLoadedComponents.TryGetValue(pType, out vLoaded)) {
			} else {
				vLoaded = new HashSet<string>();
				m_dLoadedComponents[pType] = vLoaded;
			}

			int loadedBeforeCount = vLoaded.Count;
			
			for (int i = 0; i < vComponents.Length; i++) {
				//Will return false if they exist in the hashmap, as they're the same component and they've been loaded.
				if (vLoaded.Add(vComponents[i])) {
					//Grab it from the database, then register it in the runtime database.
					var pComponent = m_pComponentDatabase.GetOnDemandComponent(pType, vComponents[i]);
					if (pComponent != null)
					{
						if (m_pDatabaseOverrider != null) {
							m_pDatabaseOverrider.ParseMissingComponent(pComponent);
						}

						// The non-generic overload keys the component by its runtime type.
						m_pComponentManager.RegisterComponent(pComponent);
					}
					
				}
			}
			
			// Counts newly recorded Ids, e.g. a request for 3 Ids with 1 already loaded logs 2.
			Debug.Log("Loaded component count: " + (vLoaded.Count - loadedBeforeCount));
		}

		public void UnloadComponents(int iKeepAmount)
		{
			if (!IsValid()) {
				return;
			}


			var memoryProfiler = new RenrenorMemoryProfiler();

			HashSet<string> vLoaded;
			
			int totalUnloaded = 0;
			foreach (KeyValuePair<Type, HashSet<string>> kvp in m_dLoadedComponents) {
				vLoaded = kvp.Value;

				if (iKeepAmount > 0) {
					var iterator = vLoaded.GetEnumerator();

					//Remove all components except a certain amount.
					var toRemove = new List<string>();
					// Example: 10 loaded with 4 kept removes 6 Ids. Which Ids survive follows the
					// set's enumeration order, not load order.
					while (vLoaded.Count - toRemove.Count > iKeepAmount) {
						var hasMore = iterator.MoveNext();
						if (hasMore) {
							m_pComponentManager.RemoveComponent(kvp.Key, iterator.Current);
							toRemove.Add(iterator.Current);
						} else {
							break;
						}
					}

					// Removal from the set waits until enumeration ends, because changing a
					// HashSet while enumerating it invalidates the enumerator.
					foreach (var v in toRemove)
						vLoaded.Remove(v);
						
					totalUnloaded += toRemove.Count;
				} else {
					// A keep amount of zero or less removes every recorded Id of this type.
					foreach (var guid in vLoaded) {
						m_pComponentManager.RemoveComponent(kvp.Key, guid);
					}

					totalUnloaded += vLoaded.Count;
					// Cleared only after the loop for the same enumeration reason.
					vLoaded.Clear();
				}
			}
			
			Debug.Log("Unloaded component count: " + totalUnloaded);
		}
	}
}
