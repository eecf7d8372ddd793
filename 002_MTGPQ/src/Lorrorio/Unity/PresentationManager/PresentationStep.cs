namespace Lorrorio.Unity.PresentationManager
{
	/// <summary>
	/// Defines the individual steps in the presentation stack
	/// </summary>
	public enum PresentationStep
	{
		Invalid	=	-1,
		Cache,
		Preload,
		Resolve,
		CheckTransition,
		Exit,
		GainFocus,
		LoseFocus,

		/// <summary>
		/// Count is 7, the number of steps from Cache (0) to LoseFocus (6).
		/// </summary>
		Count
	}
}
