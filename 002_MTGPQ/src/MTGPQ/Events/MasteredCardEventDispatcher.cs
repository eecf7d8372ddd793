/*
 * Binds the presentation EventDispatcher to MasteredCardEvent ids.
 */
using MTGPQ;
using MTGPQ.Events;

namespace MTGPQ.Events
{
	public class MasteredCardEventDispatcher : Lorrorio.Unity.PresentationManager.EventDispatcher<MasteredCardEvent>
	{
	}
}
