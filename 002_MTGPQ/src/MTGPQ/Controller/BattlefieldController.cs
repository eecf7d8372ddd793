using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Lorrorio.Core;
using MTGPQ.Data;
using MTGPQ.Model;
using MTGPQ.View;
namespace MTGPQ.Controller
{
	public class BattlefieldController : CoreMonoBehaviour
	{
		private Player m_pPlayer;
		private int m_iRaidsConsumedTurn = -1;
		private int m_iRaidsConsumed;

		public Player Player
		{
			get
			{
				if (m_pPlayer == null)
				{
					m_pPlayer = GetComponent<Player>();
				}
				return m_pPlayer;
			}
		}

		public Battlefield Battlefield { get { return Player.Battlefield; } }

		public BattlefieldView BattlefieldView { get; set; }

		public List<Creature> GetCreatures()
		{
			return Battlefield.GetCreatures();
		}

		public List<Support> GetSupports()
		{
			return Battlefield.Supports.GetChildComponents<Support>();
		}

		public Creature GetCreatureByStaticID(string sStaticId)
		{
			Card pCard = Battlefield.Creatures.FindCardByStaticID(sStaticId);
			return pCard != null ? pCard.GetComponent<Creature>() : null;
		}

		public Support GetSupportByStaticID(string sStaticId)
		{
			Card pCard = Battlefield.Supports.FindCardByStaticID(sStaticId);
			return pCard != null ? pCard.GetComponent<Support>() : null;
		}

		public IEnumerator DoRemoveActivatedAbilitiesForCard(Card pCard)
		{
			List<ActivatedAbility> lAbilities = new List<ActivatedAbility>(pCard.GetComponents<ActivatedAbility>());
			CoreTask pTask = CoreTask.Wrap(GameController.Instance.BoardController.DoDespawnActivatedAbilities(lAbilities));
			if (pTask.Prime())
			{
				yield return StartCoroutine(pTask);
			}
			for (int i = 0; i < lAbilities.Count; i++)
			{
				Destroy(lAbilities[i]);
			}
		}

		public int GetRaidsCurrentTurn()
		{
			int iTurn = GetOwnTurnIndex(0);
			return iTurn == CombatLog.Instance.TurnsCount - 1 ? CountAttacks(iTurn) : 0;
		}

		public int GetRaidsPreviousTurn()
		{
			int iTurn = GetOwnTurnIndex(GetRaidsCurrentTurnIsOwn() ? 1 : 0);
			int iRaids = CountAttacks(iTurn);
			if (iTurn == m_iRaidsConsumedTurn)
			{
				iRaids -= m_iRaidsConsumed;
			}
			return Mathf.Max(0, iRaids);
		}

		public bool IsRaidReadyCurrentTurn()
		{
			return GetRaidsPreviousTurn() > 0;
		}

		public void ConsumeRaidPreviousTurn(int iCount)
		{
			int iTurn = GetOwnTurnIndex(GetRaidsCurrentTurnIsOwn() ? 1 : 0);
			if (iTurn != m_iRaidsConsumedTurn)
			{
				m_iRaidsConsumedTurn = iTurn;
				m_iRaidsConsumed = 0;
			}
			m_iRaidsConsumed += iCount;
		}

		private bool GetRaidsCurrentTurnIsOwn()
		{
			BattleLogTurn pTurn = CombatLog.Instance.GetTurn(CombatLog.Instance.TurnsCount - 1);
			return pTurn != null && pTurn.Player == Player;
		}

		private int GetOwnTurnIndex(int iSkip)
		{
			for (int i = CombatLog.Instance.TurnsCount - 1; i >= 0; i--)
			{
				BattleLogTurn pTurn = CombatLog.Instance.GetTurn(i);
				if (pTurn.Player == Player && iSkip-- == 0)
				{
					return i;
				}
			}
			return -1;
		}

		private int CountAttacks(int iTurn)
		{
			BattleLogTurn pTurn = CombatLog.Instance.GetTurn(iTurn);
			if (pTurn == null)
			{
				return 0;
			}
			int iCount = 0;
			for (int i = 0; i < pTurn.Phases.Count; i++)
			{
				List<BattleLogEntry> lEntries = pTurn.Phases[i].Entries;
				for (int j = 0; j < lEntries.Count; j++)
				{
					if (lEntries[j].EntryType == BattleLogEntryType.Combat && lEntries[j].SourcePlayer == Player)
					{
						iCount++;
					}
				}
			}
			return iCount;
		}

		public IEnumerator DoReorderCreatures()
		{
			yield break;
		}

		public void UpdateView(bool bAnimate = false)
		{
		}
	}
}
