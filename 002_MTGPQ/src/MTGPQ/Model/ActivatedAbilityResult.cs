namespace MTGPQ.Model
{
	// An activated ability placed on (or taken from) the gem at Position
	public class ActivatedAbilityResult
	{
		public ActivatedAbilityResult(Point position, ActivatedAbility activatedAbility)
		{
			Position = position;
			ActivatedAbility = activatedAbility;
		}

		public Point Position { get; private set; }

		public ActivatedAbility ActivatedAbility { get; private set; }
	}
}
