/*
 * Events raised around recorded inputs during a battle play test.
 */
namespace MTGPQ.BattleTest
{
	public enum BattlePlayTestEvents
	{
		OnRecordedInput,
		OnFinishRecordedInputs,
		OnInputExecuted,
	}
}
