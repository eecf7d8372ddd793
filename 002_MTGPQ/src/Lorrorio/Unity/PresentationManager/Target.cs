using System.Collections.Generic;

namespace Lorrorio.Unity.PresentationManager
{
	/// <summary>
	/// Where a presentation goes next: a path of state names, a name and data for the states it leads to
	/// </summary>
	public class Target
	{
		protected readonly Dictionary<string, object> _data = new Dictionary<string, object>();

		public string Name { get; protected set; }

		public string StatesGuid { get; protected set; }

		public bool IsAbsolute { get; protected set; }

		public string[] Path { get; protected set; }

		public T GetData<T>(string key)
		{
			T value;
			TryGetData(key, out value);
			return value;
		}

		public bool TryGetData<T>(string key, out T value)
		{
			object data;
			if (_data.TryGetValue(key, out data) && data is T)
			{
				value = (T)data;
				return true;
			}
			value = default(T);
			return false;
		}

		public bool HasData(string key)
		{
			return _data.ContainsKey(key);
		}
	}

	public class RelativeTarget : Target
	{
		public bool IsSet
		{
			get { return Path != null; }
		}

		// The callers name the parameters random, startGuid and path (the first says whether the path is absolute)
		public RelativeTarget SetPath(bool random, string startGuid, params string[] path)
		{
			IsAbsolute = random;
			StatesGuid = startGuid;
			Path = path;
			return this;
		}

		public RelativeTarget SetName(string name)
		{
			Name = name;
			return this;
		}

		public RelativeTarget AddData<T>(string key, T value)
		{
			_data[key] = value;
			return this;
		}

		public void Reset()
		{
			Name = null;
			StatesGuid = null;
			IsAbsolute = false;
			Path = null;
			_data.Clear();
		}
	}
}
