using System;
using System.Text.RegularExpressions;

namespace Lorrorio.Localization {
	// A tag in localized text (e.g. "<key=N>", N standing for the tag's parameter, or "</url>")
	// replaced by what its function answers for the parameter.
	public class DynamicTag {
		private readonly Regex _regex;
		private readonly Func<string, string> _getValue;

		public DynamicTag(string name, string pattern, Func<string, string> getValue) {
			int parameterIndex = pattern.IndexOf('N');
			string expression = parameterIndex < 0
				? Regex.Escape(pattern)
				: Regex.Escape(pattern.Substring(0, parameterIndex)) + "(.*?)" + Regex.Escape(pattern.Substring(parameterIndex + 1));
			_regex = new Regex(expression);
			_getValue = getValue;
		}

		public DynamicTag(string name, string pattern, Func<string> getValue)
			: this(name, pattern, parameter => getValue()) {
		}

		public string Replace(string value, bool recursive) {
			return _regex.Replace(value, match => {
				string result = _getValue(match.Groups.Count > 1 ? match.Groups[1].Value : string.Empty);
				return recursive ? Localization.ProcessStringValue(result, true) : result;
			});
		}
	}
}
