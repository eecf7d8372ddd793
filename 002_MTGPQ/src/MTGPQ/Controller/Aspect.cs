namespace MTGPQ.Controller
{
	// Summary|
	// Determines the display aspect; portrait to standard, landscape to wide
	public enum Aspect
	{
		/// <summary>
		/// None is zero, the default before an aspect is chosen.
		/// </summary>
		None,
		Landscape,
		Portrait,
	}
}
