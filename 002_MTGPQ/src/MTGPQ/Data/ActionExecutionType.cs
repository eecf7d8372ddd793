/*
 * How grouped actions run: in sequence, in parallel, in forced variants of either, or in a
 * sequence that stops on success.
 */
namespace MTGPQ.Data
{
	public enum ActionExecutionType
	{
		Sequence = 0,
		Parallel = 1,
		ForceSequence = 2,
		ForceParallel = 3,
		SequenceStopsOnSucess = 4,
	}
}
