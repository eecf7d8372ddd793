/*
 * Declares a parameterless UnityEvent subclass for booster-pack opening listeners.
 */
namespace MTGPQ.Events
{
	using UnityEngine.Events;

	public class OpenBoosterPackEvent : UnityEvent
	{
	}
}
