using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Lorrorio.Core;
using MTGPQ.Data;
using MTGPQ.Controller;
namespace MTGPQ.Model
{
	public class Ability : CoreMonoBehaviour
	{
		private AbilityData m_pData;
		private Card m_pOriginalCard;
		private int m_iExecutionsThisTurn;
		private int m_iExecutionTurn = -1;

		public AbilityData Data { get { return m_pData; } set { m_pData = value; } }

		public Card OriginalCard { get { return m_pOriginalCard; } set { m_pOriginalCard = value; } }

		public int? MaxRepeatedExecutions { get; set; }

		public Card Card
		{
			get { return GetComponent<Card>(); }
		}

		public PlayerController Controller
		{
			get { return Card != null ? Card.Controller : null; }
		}

		public AbilityTagType Tags
		{
			get
			{
				AbilityTagType eTags = AbilityTagType.None;
				if (m_pData.TriggerType == TriggerType.OnEnterBattlefield)
				{
					eTags |= AbilityTagType.EnterBattlefieldTrigger;
				}
				if (m_pData.TriggerType == TriggerType.Activated)
				{
					eTags |= AbilityTagType.ActivateEffect;
				}
				for (int i = 0; m_pData.Actions != null && i < m_pData.Actions.Count; i++)
				{
					ActionData pAction = m_pData.Actions[i];
					if (pAction.ActionType == ActionType.GainEvergreen)
					{
						eTags |= AbilityTagType.GiveBasicEvergreen;
					}
					else if (pAction.ActionType == ActionType.GainReplacementTrigger)
					{
						eTags |= AbilityTagType.ReplaceFetchEffect;
					}
					else if (pAction.ActionType == ActionType.SpawnToken)
					{
						eTags |= AbilityTagType.SpawnHumanEffect;
					}
				}
				return eTags == AbilityTagType.None ? AbilityTagType.NoType : eTags;
			}
		}

		public bool IsOptionalForCasting()
		{
			return m_pData.OptionalForCasting;
		}

		public bool IsLimitReached()
		{
			if (m_pData.PerTurnActivateLimit <= 0)
			{
				return false;
			}
			return m_iExecutionTurn == GameController.Instance.Turn && m_iExecutionsThisTurn >= m_pData.PerTurnActivateLimit;
		}

		public void OnExecuted()
		{
			int iTurn = GameController.Instance.Turn;
			if (m_iExecutionTurn != iTurn)
			{
				m_iExecutionTurn = iTurn;
				m_iExecutionsThisTurn = 0;
			}
			m_iExecutionsThisTurn++;
		}
	}
}
