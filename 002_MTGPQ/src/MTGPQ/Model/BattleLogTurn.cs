using System.Collections.Generic;
using MTGPQ.Model;

namespace MTGPQ
{
	public class BattleLogTurn
	{
		public int Turn { get; private set; }
		public Player Player { get; set; }
		public List<BattleLogPhase> Phases { get; } = new List<BattleLogPhase>();

		public BattleLogTurn(int iTurn, Player pPlayer)
		{
			Turn = iTurn;
			Player = pPlayer;
		}

		public BattleLogPhase GetPhase(PhaseType ePhase)
		{
			BattleLogPhase pLast = Phases.Count > 0 ? Phases[Phases.Count - 1] : null;
			if (pLast == null || pLast.Phase != ePhase)
			{
				pLast = new BattleLogPhase(ePhase);
				Phases.Add(pLast);
			}
			return pLast;
		}
	}
}
