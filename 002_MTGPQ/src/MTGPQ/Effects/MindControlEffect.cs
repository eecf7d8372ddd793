/*
 * Marks the component as MindControl evergreen during Awake, after base setup.
 */
using MTGPQ.Data;

namespace MTGPQ.Effects
{
	public class MindControlEffect : EvergreenBase
	{
		// Use this for initialization
		protected override void Awake()
		{			
			base.Awake();
			SetEvergreenType(EvergreenType.MindControl);
		}
	}
}
