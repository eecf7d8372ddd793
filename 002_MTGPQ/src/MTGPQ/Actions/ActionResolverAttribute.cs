/*
 * Attribute holding one ActionType, set once by its constructor and exposed read-only through
 * type.
 */
using MTGPQ.Data;
using System;

namespace MTGPQ.Actions {
	public class ActionResolverAttribute : Attribute {
		private ActionType _type;

		public ActionResolverAttribute(ActionType type) {
			_type = type;
		}

		public ActionType type {
			get { return _type; }
		}
	}
}
