using System.Collections.Generic;

namespace MTGPQ
{
	public class BattleLogPhase
	{
		public PhaseType Phase { get; private set; }
		public List<BattleLogEntry> Entries { get; } = new List<BattleLogEntry>();

		public BattleLogPhase(PhaseType ePhase)
		{
			Phase = ePhase;
		}
	}
}
