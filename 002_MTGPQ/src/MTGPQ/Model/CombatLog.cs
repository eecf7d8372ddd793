using System;
using System.Collections.Generic;
using MTGPQ.Data;
using MTGPQ.Model;
using MTGPQ.Service;

namespace MTGPQ
{
	public class CombatLog
	{
		public static CombatLog Instance { get; private set; }

		public event Action<string> LogCallback;

		public Dictionary<Player, GameStats> CurrentGameStatByPlayer { get; } = new Dictionary<Player, GameStats>();

		private readonly List<BattleLogTurn> m_lTurns = new List<BattleLogTurn>();

		public int TurnsCount { get { return m_lTurns.Count; } }

		public static CombatLog Create()
		{
			Instance = new CombatLog();
			return Instance;
		}

		public static void Clear()
		{
			Instance = null;
		}

		private CombatLog()
		{
			m_lTurns.Add(new BattleLogTurn(1, null));
		}

		public BattleLogTurn GetTurn(int iIndex)
		{
			return iIndex >= 0 && iIndex < m_lTurns.Count ? m_lTurns[iIndex] : null;
		}

		private GameStats GetGameStats(Player pPlayer)
		{
			GameStats pStats;
			if (!CurrentGameStatByPlayer.TryGetValue(pPlayer, out pStats))
			{
				pStats = new GameStats();
				pStats.XEvergreen = new Dictionary<EvergreenType, int>();
				pStats.XSubTypeCast = new Dictionary<CardSubType, int>();
				pStats.XSupportSubtypeCast = new Dictionary<CardSubType, int>();
				CurrentGameStatByPlayer.Add(pPlayer, pStats);
			}
			return pStats;
		}

		#region Turns

		public void LogStartGame(Player pFirstPlayer, Player pSecondPlayer)
		{
			GetGameStats(pFirstPlayer);
			GetGameStats(pSecondPlayer);
			Emit("Game started: " + pFirstPlayer.Name + " vs " + pSecondPlayer.Name);
		}

		public void LogNextTurn(Player pPlayer)
		{
			BattleLogTurn pTurn = m_lTurns[m_lTurns.Count - 1];
			if (pTurn.Player == null)
			{
				pTurn.Player = pPlayer;
			}
			else
			{
				m_lTurns.Add(new BattleLogTurn(pTurn.Turn + 1, pPlayer));
			}
			GetGameStats(pPlayer).XRound++;
			Add(new BattleLogEntry(BattleLogEntryType.BeginTurn) { SourcePlayer = pPlayer });
		}

		public void LogWinGame(Player pWinner)
		{
			Add(new BattleLogEntry(BattleLogEntryType.WinGame) { TargetPlayer = pWinner });
		}

		#endregion

		#region Cards

		public void LogCardDrawn(Player pPlayer, Card pCard)
		{
			Add(new BattleLogEntry(BattleLogEntryType.CardDrawn) { SourcePlayer = pPlayer, SourceCard = pCard });
		}

		public void LogCardCast(Player pPlayer, Card pCard)
		{
			GameStats pStats = GetGameStats(pPlayer);
			bool bSupport = pCard.GetComponent<Support>() != null;
			if (pCard.GetComponent<Creature>() != null)
			{
				pStats.XCreatureCast++;
			}
			else if (bSupport)
			{
				pStats.XSupportCast++;
			}
			else
			{
				pStats.XSpellCast++;
			}
			if (pCard.Data != null && pCard.Data.SubTypes != null)
			{
				foreach (CardSubType eSubType in pCard.Data.SubTypes)
				{
					Increment(pStats.XSubTypeCast, eSubType);
					if (bSupport)
					{
						Increment(pStats.XSupportSubtypeCast, eSubType);
					}
				}
			}
			Add(new BattleLogEntry(BattleLogEntryType.CardCast) { SourcePlayer = pPlayer, SourceCard = pCard });
		}

		public void LogCardSummon(Player pPlayer, Card pCard)
		{
			Add(new BattleLogEntry(BattleLogEntryType.CardSummon) { SourcePlayer = pPlayer, SourceCard = pCard });
		}

		public void LogSpawnToken(Player pPlayer, Card pToken)
		{
			Add(new BattleLogEntry(BattleLogEntryType.SpawnToken) { SourcePlayer = pPlayer, SourceCard = pToken });
		}

		public void LogTrigger(Card pCard)
		{
			Add(new BattleLogEntry(BattleLogEntryType.CardTriggered) { SourceCard = pCard, SourcePlayer = PlayerOf(pCard) });
		}

		public void LogAbilityUse(Player pPlayer, Card pCard)
		{
			Add(new BattleLogEntry(BattleLogEntryType.AbilityUse) { SourcePlayer = pPlayer, SourceCard = pCard });
		}

		public void LogMoveCard(Card pCard, Player pSourcePlayer, LocationType eSourceLocation, LocationType eDestinationLocation)
		{
			Add(new BattleLogEntry(BattleLogEntryType.MoveCard) { SourceCard = pCard, SourcePlayer = pSourcePlayer, SourceLocation = eSourceLocation, DestinationLocation = eDestinationLocation });
		}

		public void LogCardGainReinforcement(Player pPlayer, Card pCard, int iAmount)
		{
			Add(new BattleLogEntry(BattleLogEntryType.CardGainReinforce) { SourcePlayer = pPlayer, TargetCard = pCard, Stack = iAmount });
		}

		public void LogCardLoseReinforcement(Player pPlayer, Card pCard)
		{
			Add(new BattleLogEntry(BattleLogEntryType.CardLoseReinforce) { SourcePlayer = pPlayer, TargetCard = pCard });
		}

		public void LogCreatureDestroyed(Player pOwner, Creature pCreature, Player pSourcePlayer, Card pSourceCard)
		{
			GetGameStats(pOwner).XCreatureDead++;
			if (pSourcePlayer != null && pSourcePlayer != pOwner)
			{
				GetGameStats(pSourcePlayer).XCreatureKilled++;
			}
			LogDestroyed(pCreature.Card, pSourcePlayer, pSourceCard);
		}

		public void LogSupportDestroyed(Player pOwner, Support pSupport, Player pSourcePlayer, Card pSourceCard)
		{
			LogDestroyed(pSupport.Card, pSourcePlayer, pSourceCard);
		}

		private void LogDestroyed(Card pCard, Player pSourcePlayer, Card pSourceCard)
		{
			Add(new BattleLogEntry(BattleLogEntryType.CardDestroyed) { TargetCard = pCard, SourcePlayer = pSourcePlayer, SourceCard = pSourceCard, IsFromPlaneswalker = pSourceCard == null && pSourcePlayer != null });
		}

		public void LogCardCycled(Player pPlayer)
		{
			GetGameStats(pPlayer).XCardsCycled++;
		}

		public void LogEvergreenGained(Player pPlayer, EvergreenType eEvergreen)
		{
			Increment(GetGameStats(pPlayer).XEvergreen, eEvergreen);
		}

		#endregion

		#region Damage, life, mana, gems

		public void LogDealAbilityDamage(Card pSource, Card pTarget, int iDamage)
		{
			Add(new BattleLogEntry(BattleLogEntryType.DealDamage) { SourceCard = pSource, SourcePlayer = PlayerOf(pSource), TargetCard = pTarget, TargetDamage = iDamage });
		}

		public void LogDealAbilityDamage(Player pSource, Card pTarget, int iDamage)
		{
			Add(new BattleLogEntry(BattleLogEntryType.DealDamage) { SourcePlayer = pSource, IsFromPlaneswalker = true, TargetCard = pTarget, TargetDamage = iDamage });
		}

		public void LogDealAbilityDamage(Card pSource, Player pTarget, int iDamage)
		{
			LogPlayerDamage(new BattleLogEntry(BattleLogEntryType.DealDamage) { SourceCard = pSource, SourcePlayer = PlayerOf(pSource) }, pTarget, iDamage);
		}

		public void LogDealAbilityDamage(Player pSource, Player pTarget, int iDamage)
		{
			LogPlayerDamage(new BattleLogEntry(BattleLogEntryType.DealDamage) { SourcePlayer = pSource, IsFromPlaneswalker = true }, pTarget, iDamage);
		}

		public void LogCombat(Creature pAttacker, Creature pBlocker, Player pDefender)
		{
			BattleLogEntry pEntry = new BattleLogEntry(BattleLogEntryType.Combat)
			{
				SourceCard = pAttacker.Card, SourcePlayer = PlayerOf(pAttacker.Card),
				AttackerPower = pAttacker.CurrentPower, AttackerToughness = pAttacker.CurrentToughness,
			};
			if (pBlocker != null)
			{
				pEntry.TargetCard = pBlocker.Card;
				pEntry.BlockerPower = pBlocker.CurrentPower;
				pEntry.BlockerToughness = pBlocker.CurrentToughness;
				pEntry.AttackerDamage = pBlocker.CurrentPower;
				pEntry.BlockerDamage = pAttacker.CurrentPower;
				Add(pEntry);
			}
			else
			{
				LogPlayerDamage(pEntry, pDefender, pAttacker.CurrentPower);
			}
		}

		private void LogPlayerDamage(BattleLogEntry pEntry, Player pTarget, int iDamage)
		{
			pEntry.TargetPlayer = pTarget;
			pEntry.TargetDamage = iDamage;
			pEntry.AttackedPlaneswalkerHealth = pTarget.Health;
			GetGameStats(pTarget).DamagesTaken += iDamage;
			Add(pEntry);
		}

		public void LogLifeGained(Player pPlayer, int iAmount)
		{
			Add(new BattleLogEntry(BattleLogEntryType.LifeGained) { SourcePlayer = pPlayer, TargetPlayer = pPlayer, TargetHealed = iAmount });
		}

		public void LogManaPlaneswalkerManaGain(Player pPlayer, int iMana)
		{
			Add(new BattleLogEntry(BattleLogEntryType.ManaGain) { SourcePlayer = pPlayer, PlaneswalkerManaGain = iMana });
		}

		public void LogGemConvert(Player pPlayer, int iCount)
		{
			Add(new BattleLogEntry(BattleLogEntryType.GemConvert) { SourcePlayer = pPlayer, Stack = iCount });
		}

		public void LogEnergizedGems(Player pPlayer, int iCount)
		{
			GetGameStats(pPlayer).XEnergizedGems += iCount;
		}

		#endregion

		private void Add(BattleLogEntry pEntry)
		{
			BattleLogTurn pTurn = m_lTurns[m_lTurns.Count - 1];
			pTurn.GetPhase(CurrentPhase(pTurn)).Entries.Add(pEntry);
			Emit(pEntry.ToString());
		}

		private PhaseType CurrentPhase(BattleLogTurn pTurn)
		{
			BattleLogPhase pLast = pTurn.Phases.Count > 0 ? pTurn.Phases[pTurn.Phases.Count - 1] : null;
			if (pTurn.Player == null)
			{
				return PhaseType.Untap;
			}
			switch (pTurn.Player.Phase)
			{
				case Phase.Beginning: return PhaseType.Beginning;
				case Phase.Main: return PhaseType.Main;
				case Phase.Match: return PhaseType.Match;
				case Phase.Combat: return PhaseType.Combat;
				case Phase.Ending: return PhaseType.Ending;
				default: return pLast != null ? pLast.Phase : PhaseType.Beginning;
			}
		}

		private void Emit(string sMessage)
		{
			if (LogCallback != null)
			{
				LogCallback(sMessage);
			}
		}

		private static Player PlayerOf(Card pCard)
		{
			return pCard != null && pCard.Controller != null ? pCard.Controller.Player : null;
		}

		private static void Increment<T>(Dictionary<T, int> dCounts, T eKey)
		{
			int iValue;
			dCounts.TryGetValue(eKey, out iValue);
			dCounts[eKey] = iValue + 1;
		}
	}
}
