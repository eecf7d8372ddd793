namespace Lorrorio.Unity.PresentationManager
{
	/// <summary>
	/// Defines the individual steps in the presentation stack
	/// </summary>
	public enum PresentationTransitionStep
	{
		Invalid	=	-1,
		Init,
		StateResolved,
		Done,

		/// <summary>
		/// Count is 3: Init is 0, StateResolved is 1 and Done is 2.
		/// </summary>
		Count
	}
}
