/*
 * Keeps a process-wide registry, reached through the static Instance, that maps a type to a map
 * from string Id to component. Registering creates the per-type map on first use, assigns a new
 * GUID when the Id is null or empty, and keeps the first component stored for an Id. Lookups and
 * removals go through the same type key, while GetComponent(string) scans every type map. Each
 * register, get and remove method locks on the outer dictionary, and _map is a scratch field
 * overwritten by each call.
 */
using System;
using System.Collections.Generic;

namespace MTGPQ.Data {
	public class ComponentManager {
		public static readonly ComponentManager Instance = new ComponentManager();
		private Dictionary<Type, Dictionary<string, IComponent>> _components = new Dictionary<Type, Dictionary<string, IComponent>>();
		private Dictionary<string, IComponent> _map;
		
		public ComponentManager(){}

		public void Clear() {
			_components.Clear();
			if (_map != null) {
				_map.Clear();
			}
		}

		public void Dump() {
			foreach(var kvp in _components){
				var t = kvp.Key;
				var dCompMap = kvp.Value;
			}
		}
		
		public void Init() {
			_components = new Dictionary<Type, Dictionary<string, IComponent>>();
		}

		public void Init(List<string> lTypes, List<int> lCounts){
			// Pre-sizes per-type maps from names paired by index with expected counts.
			// Type.GetType returns null for a name it cannot resolve, and a null dictionary key
			// throws.
			_components = new Dictionary<Type, Dictionary<string, IComponent>>(lTypes.Count);
			for(var i=0;i<lTypes.Count;i++) {
				var type = lTypes[i];
				var tType = Type.GetType(type);
				var ccount = lCounts[i];
				// Example: an expected count of 50 gives an initial capacity of 60.
				_components[tType] = new Dictionary<string, IComponent>(ccount + 10);
			}

		}
		
		public T RegisterComponent<T>(T component) where T : IComponent {
			lock (_components) {
				// The key is the static type argument T, so a component registered as a base type
				// is found only by asking for that base type.
				if (!_components.TryGetValue(typeof(T), out _map)) { //Type key not created, initialize it.
					_map = new Dictionary<string, IComponent>();
					_components.Add(typeof(T), _map);
				}

				var id = component.Id;
				// The generated GUID is written back onto the component so callers can look it up
				// later.
				if (String.IsNullOrEmpty(id)) {
					id = Guid.NewGuid().ToString();
					component.Id = id;
				}

				// For a duplicate Id the stored component is kept and the new one is not stored,
				// yet it is still returned, so the caller cannot tell the two cases apart.
				if (_map.ContainsKey(id)) {
					return component;
				}
				_map.Add(id, component);
				return component;
			}
		}
		
		public IComponent RegisterComponent(IComponent component) {
			lock (_components) {
				// Unlike the generic overload, this keys by the component's runtime type.
				var ctype = component.GetType();
				if (!_components.TryGetValue(ctype, out _map)) { //Type key not created, initialize it.
					_map = new Dictionary<string, IComponent>();
					_components.Add(ctype, _map);
				}

				var id = component.Id;
				if (String.IsNullOrEmpty(id)) {
					id = Guid.NewGuid().ToString();
					component.Id = id;
				}

				if (_map.ContainsKey(id)) {
					return component;
				}

				_map.Add(id, component);
				return component;
			}
		}

		public T GetComponent<T>(string id) where T : IComponent {
			lock (_components) {
				if (!_components.TryGetValue(typeof(T), out _map)) {
					return default(T);
				}
				
				IComponent c;
				if (!_map.TryGetValue(id, out c)) {
					return default(T);
				}

				return (T) c;
			}

		}
		
		public bool TryGetComponent<T>(string id, out T t) where T : IComponent {
			lock (_components) {
				t = default(T);
				if (!_components.TryGetValue(typeof(T), out _map)) {
					return false;
				}
				
				IComponent c;
				if (!_map.TryGetValue(id, out c)) {
					return false;
				}

				t = (T) c;
				return true;
			}
		}

		public IComponent GetComponent(Type type, string id) {
			lock (_components) {
				if (!_components.TryGetValue(type, out _map)) {
					return null;
				}
				
				IComponent c;
				if (!_map.TryGetValue(id, out c)) {
					return null;
				}

				return (IComponent) c;
			}
		}

		public IComponent GetComponent(string id) {
			lock (_components) {
				// If the same Id exists under several types, the first map in dictionary order
				// wins.
				foreach (var kvp in _components) {
					IComponent c;
					if (kvp.Value.TryGetValue(id, out c)) {
						return c;
					}
				}

				return null;
			}
		}

		/// <summary>
		/// Returns false when either the type or the Id is absent.
		/// </summary>
		public bool RemoveComponent<T>(string id) where T : IComponent {
			lock (_components) {
				if (!_components.TryGetValue(typeof(T), out _map)) {
					return false;
				}
				
				if (!_map.Remove(id)) {
					return false;
				}

				return true;
			}
		}

		public bool RemoveComponent(Type type, string id) {
			lock (_components) {
				if (!_components.TryGetValue(type, out _map)) {
					return false;
				}
				
				if (!_map.Remove(id)) {
					return false;
				}

				return true;
			}
			
		}
	}
}
