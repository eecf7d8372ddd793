/*
 * Declares a class with only an empty parameterless constructor and no state.
 */
using System.Collections.Concurrent;

namespace Lorrorio.EntityComponentSystem {
	public class EntityManager {

		public EntityManager() {}
	}
}
