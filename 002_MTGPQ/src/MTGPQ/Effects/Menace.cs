using MTGPQ.Data;

namespace MTGPQ.Effects
{
	public class Menace : EvergreenBase
	{
		// Use this for initialization
		protected override void Awake()
		{
			base.Awake();
			// Tags this component as Menace once the base Awake has run.
			this.SetEvergreenType(EvergreenType.Menace);
		}
	}
}
