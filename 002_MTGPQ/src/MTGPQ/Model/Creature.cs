using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Lorrorio.Core;
using MTGPQ.Abilities;
using MTGPQ.Data;
using MTGPQ.Controller;
using MTGPQ.Effects;
using MTGPQ.Selectors;
namespace MTGPQ.Model
{
	[RequireComponent(typeof(Card))]
	public class Creature : CoreMonoBehaviour, ISortableTarget
	{
		private Card m_pCard;
		private Stats m_pStats;
		private int m_iTurnEntered = -1;
		private PlayerController m_pLastDamageSourceController;
		private Card m_pLastDamageSourceCard;

		private void Awake()
		{
			m_pCard = GetComponent<Card>();
			m_pStats = GetComponent<Stats>();
		}

		public Card Card { get { return m_pCard; } }

		public Stats Stats
		{
			get
			{
				if (m_pStats == null)
				{
					m_pStats = GetComponent<Stats>();
				}
				return m_pStats;
			}
		}

		public string Id { get { return m_pCard.Id; } }

		public int CurrentPower { get { return Stats.CurrentPower; } }

		public int CurrentToughness { get { return Stats.CurrentToughness; } }

		public int DamageTaken { get { return Stats.DamageTaken; } }

		public bool IsDestroyed
		{
			get
			{
				if (!Stats.IsDestroyed && CurrentToughness > 0)
				{
					return false;
				}
				return !m_pCard.HasEvergreen(EvergreenType.Indestructible) && !m_pCard.HasCantBeDestroyed;
			}
		}

		public PlayerController LastDamageSourceController { get { return m_pLastDamageSourceController; } }

		public Card LastDamageSourceCard { get { return m_pLastDamageSourceCard; } }

		public bool IsToken { get { return m_pCard.IsToken; } }

		public bool IsDisabled { get { return m_pCard.IsDisabled; } }

		public bool HasCharmed { get { return m_pCard.HasEvergreen(EvergreenType.Charmed); } }

		public bool HasCantAttack { get { return m_pCard.HasEvergreen(EvergreenType.CantAttack); } }

		public bool HasCantBlock { get { return m_pCard.HasEvergreen(EvergreenType.CantBlock); } }

		public bool IsPreventDamageActive { get { return m_pCard.HasEvergreen(EvergreenType.PreventDamage); } }

		public bool IsSummoningSick
		{
			get { return m_iTurnEntered >= GameController.Instance.Turn && !m_pCard.HasEvergreen(EvergreenType.Haste); }
		}

		public void OnEnterBattlefield()
		{
			m_iTurnEntered = GameController.Instance.Turn;
			Stats.Heal();
		}

		public bool CanAttack()
		{
			return !IsDestroyed && !IsDisabled && !HasCantAttack && !IsSummoningSick && !m_pCard.HasEvergreen(EvergreenType.Defender);
		}

		public bool CanBlock(Creature pAttacker)
		{
			if (IsDestroyed || IsDisabled || HasCantBlock)
			{
				return false;
			}
			if (pAttacker.Card.HasEvergreen(EvergreenType.Unblockable))
			{
				return false;
			}
			if (pAttacker.Card.HasEvergreen(EvergreenType.Flying))
			{
				return m_pCard.HasEvergreen(EvergreenType.Flying) || m_pCard.HasEvergreen(EvergreenType.Reach);
			}
			return true;
		}

		public IEnumerator DoTakeDamage(DamageInstance pDamage, PlayerController pSourceController, Card pSourceCard, bool bForced = false, bool bIgnoreTriggers = false, bool bFromPlaneswalkerAbility = false, bool bCombatDamage = false, bool bTrample = false, bool bHideDamage = false)
		{
			int iAmount = pDamage.InitialAmount;
			ModifyDamage[] vModifiers = GetComponents<ModifyDamage>();
			for (int i = 0; i < vModifiers.Length; i++)
			{
				iAmount = vModifiers[i].Modify(iAmount);
			}
			if (!bForced && (IsPreventDamageActive || IsProtectedFrom(pSourceCard)))
			{
				iAmount = 0;
			}
			pDamage.FinalAmount = iAmount;
			if (iAmount <= 0)
			{
				if (!bForced)
				{
					Stats.CancelDestroyed();
				}
				yield break;
			}

			Stats.AddDamage(iAmount);
			m_pLastDamageSourceController = pSourceController;
			m_pLastDamageSourceCard = pSourceCard;
			if (pSourceCard != null)
			{
				if (pSourceCard.HasEvergreen(EvergreenType.Deathtouch))
				{
					Stats.OnDestroyed();
				}
				if (pSourceCard.HasEvergreen(EvergreenType.Lifelink) && pSourceCard.Controller != null)
				{
					pSourceCard.Controller.Heal(iAmount);
				}
			}
			UpdateView();

			if (!bIgnoreTriggers)
			{
				AbilityEventData pEventData = new AbilityEventData();
				pEventData.SourceCard = m_pCard;
				pEventData.SourceController = m_pCard.Controller;
				pEventData.TriggerCard = m_pCard;
				pEventData.TriggerController = m_pCard.Controller;
				pEventData.ContextCard = pSourceCard;
				pEventData.ContextController = pSourceController;
				pEventData.DamageDealt = iAmount;
				CoreTask pTask = CoreTask.Wrap(GameController.Instance.DoTriggeredAbilities(pEventData, TriggerType.OnTakeDamage, true));
				if (pTask.Prime())
				{
					yield return StartCoroutine(pTask);
				}
			}
		}

		private bool IsProtectedFrom(Card pSourceCard)
		{
			if (pSourceCard == null || pSourceCard.Mana == null)
			{
				return false;
			}
			ProtectionFromBase[] vProtections = GetComponents<ProtectionFromBase>();
			for (int i = 0; i < vProtections.Length; i++)
			{
				if (pSourceCard.Mana.Colors.Contains(vProtections[i].Color))
				{
					return true;
				}
			}
			return false;
		}

		public void Heal()
		{
			Stats.Heal();
			UpdateView();
		}

		public void HealKeepAlive()
		{
			int iExcess = 1 - CurrentToughness;
			if (iExcess > 0)
			{
				Stats.AddDamage(-Mathf.Min(iExcess, DamageTaken));
			}
			UpdateView();
		}

		public void UpdateView()
		{
		}

		public int GetVariableValue(VariableCountType eVariableCountType, bool bUseBaseStats)
		{
			switch (eVariableCountType)
			{
			case VariableCountType.Power:
				return bUseBaseStats ? Stats.BasePower : CurrentPower;
			case VariableCountType.Toughness:
				return bUseBaseStats ? Stats.BaseToughness : CurrentToughness;
			case VariableCountType.DamageTaken:
				return DamageTaken;
			case VariableCountType.ToughnessMinusPower:
				return bUseBaseStats ? Stats.BaseToughness - Stats.BasePower : CurrentToughness - CurrentPower;
			case VariableCountType.ConvertedCost:
				return bUseBaseStats ? m_pCard.Mana.Data.GetConvertedCastingCost() : m_pCard.Mana.ConvertedCastingCost;
			}
			Debug.LogWarning("Creature does not support sort by: " + eVariableCountType);
			return 0;
		}
	}
}
