/*
 * The two presentation state events that triggers can fire on: entering and exiting.
 */
namespace Lorrorio.Unity.PresentationManager
{
	public enum PresentationStateTriggerEvents
	{
		OnEnter,
		OnExit
	}
}
