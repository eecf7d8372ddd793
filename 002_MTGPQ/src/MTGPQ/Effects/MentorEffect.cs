/*
 * Marks the component as Mentor evergreen during Awake, after base setup.
 */
using MTGPQ.Data;

namespace MTGPQ.Effects
{
	public class MentorEffect : EvergreenBase
	{
		// Use this for initialization
		protected override void Awake()
		{
			base.Awake();
			this.SetEvergreenType(EvergreenType.Mentor);
		}
	}
}
