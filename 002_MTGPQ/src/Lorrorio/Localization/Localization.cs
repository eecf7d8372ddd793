using System.Collections;
using System.Collections.Generic;
using Lorrorio.Localization.Data;
using Newtonsoft.Json;
using UnityEngine;

namespace Lorrorio.Localization {
	// The game's strings by key, for one locale at a time. Each locale's strings ship as a JSON
	// object of key/value pairs in Resources/Localization/<locale> (e.g. Localization/en-us.json).
	public static class Localization {
		private const string kDefaultLocale = "en-us";
		private const string kResourceFolder = "Localization/";

		private static LocalizationData _data;
		private static readonly Dictionary<string, string> _cache = new Dictionary<string, string>();
		private static readonly Dictionary<string, object[]> _dynamicParams = new Dictionary<string, object[]>();
		private static readonly List<DynamicTag> _dynamicTags = new List<DynamicTag>();

		public static LocalizationData Data {
			get { return _data; }
		}

		// The path named the downloaded localization file of the original; here the locale's
		// strings are read from the data file shipped in Resources.
		public static IEnumerator LoadAsync(string path, string locale) {
			Load(locale);
			yield break;
		}

		public static string GetLocale() {
			return GetData().Locale;
		}

		// A missing key answers the key itself.
		public static string GetString(string key) {
			if (string.IsNullOrEmpty(key)) {
				return key;
			}
			string value;
			if (_cache.TryGetValue(key, out value)) {
				return value;
			}
			if (!GetData().Strings.TryGetValue(key, out value)) {
				value = key;
			}
			object[] args;
			if (_dynamicParams.TryGetValue(key, out args)) {
				value = string.Format(value, args);
			}
			value = ProcessStringValue(value, true);
			_cache[key] = value;
			return value;
		}

		public static bool HasString(string key) {
			return GetData().Strings.ContainsKey(key);
		}

		public static List<string> GetKeysStartsWith(string start) {
			List<string> keys = new List<string>();
			foreach (string key in GetData().Strings.Keys) {
				if (key.StartsWith(start)) {
					keys.Add(key);
				}
			}
			return keys;
		}

		// The values a key's string is formatted with ({0}, {1}...) each time it is read.
		public static void AddDynamicParams(string key, params object[] args) {
			_dynamicParams[key] = args;
			_cache.Remove(key);
		}

		public static void AddDynamicTag(DynamicTag tag) {
			_dynamicTags.Add(tag);
		}

		public static void ClearDynamicTags() {
			_dynamicTags.Clear();
		}

		public static void ClearCache() {
			_cache.Clear();
		}

		// Replaces the dynamic tags in the value by what they resolve to; recursive: the
		// resolved text's own tags are replaced too.
		public static string ProcessStringValue(string value, bool recursive) {
			for (int i = 0; i < _dynamicTags.Count; i++) {
				value = _dynamicTags[i].Replace(value, recursive);
			}
			return value;
		}

		private static LocalizationData GetData() {
			if (_data == null) {
				Load(kDefaultLocale);
			}
			return _data;
		}

		private static void Load(string locale) {
			LocalizationData data = new LocalizationData();
			data.Locale = LocalizationDataUtils.FormatToFourCharsCode(locale);
			TextAsset asset = Resources.Load<TextAsset>(kResourceFolder + locale);
			if (asset != null) {
				data.Strings = JsonConvert.DeserializeObject<Dictionary<string, string>>(asset.text);
			}
			_data = data;
			_cache.Clear();
		}
	}
}
