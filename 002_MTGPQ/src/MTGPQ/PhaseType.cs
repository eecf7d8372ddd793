namespace MTGPQ
{
	public enum PhaseType
	{
		Untap,
		Beginning,
		Main,
		Match,
		Combat,
		Ending,
	}
}
