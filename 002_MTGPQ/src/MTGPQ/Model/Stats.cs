using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Lorrorio.Core;
using MTGPQ.Data;
using MTGPQ.Effects;
namespace MTGPQ.Model
{
	public class Stats : CoreMonoBehaviour
	{
		private StatsData m_pData;
		private int m_iDamageTaken;
		private int m_iCounters;
		private int m_iSupportShield;
		private int m_iAbilityCharges;
		private int m_iCurrentChapter;
		private bool m_bDestroyed;

		public StatsData Data
		{
			get { return m_pData; }
			set
			{
				m_pData = value ?? new StatsData();
				m_iSupportShield = m_pData.Shield;
			}
		}

		public int BasePower { get { return m_pData != null ? m_pData.Power : 0; } }

		public int BaseToughness { get { return m_pData != null ? m_pData.Toughness : 0; } }

		public int CurrentPower
		{
			get
			{
				int iPower = BasePower + m_iCounters + GetReinforceCount();
				StatsModifier[] vModifiers = GetComponents<StatsModifier>();
				for (int i = 0; i < vModifiers.Length; i++)
				{
					iPower += vModifiers[i].Power;
				}
				return Mathf.Max(0, iPower);
			}
		}

		public int CurrentToughness
		{
			get
			{
				int iToughness = BaseToughness + m_iCounters + GetReinforceCount() - m_iDamageTaken;
				StatsModifier[] vModifiers = GetComponents<StatsModifier>();
				for (int i = 0; i < vModifiers.Length; i++)
				{
					iToughness += vModifiers[i].Toughness;
				}
				return iToughness;
			}
		}

		public int DamageTaken { get { return m_iDamageTaken; } }

		public bool IsDestroyed { get { return m_bDestroyed; } }

		public int Counters { get { return m_iCounters; } }

		public int SupportShield { get { return Mathf.Max(0, m_iSupportShield); } }

		public bool HasSupportShield { get { return m_iSupportShield > 0; } }

		public void AddDamage(int iAmount)
		{
			m_iDamageTaken += iAmount;
		}

		public void Heal()
		{
			m_iDamageTaken = 0;
			m_bDestroyed = false;
		}

		public void OnDestroyed()
		{
			m_bDestroyed = true;
		}

		public void CancelDestroyed()
		{
			m_bDestroyed = false;
		}

		public void AddCounters(int iCount)
		{
			m_iCounters = Mathf.Max(0, m_iCounters + iCount);
		}

		public void ResetCounters()
		{
			m_iCounters = 0;
		}

		public void AddSupportShield(int iAmount)
		{
			m_iSupportShield += iAmount;
		}

		public void LoseReinforceShield(int iAmount)
		{
			m_iSupportShield = Mathf.Max(0, m_iSupportShield - iAmount);
		}

		public void ResetSupportShield()
		{
			m_iSupportShield = m_pData != null ? m_pData.Shield : 0;
		}

		public int GetAbilityCharges()
		{
			return m_iAbilityCharges;
		}

		public void AddAbilityCharge(int iCount)
		{
			m_iAbilityCharges += iCount;
		}

		public void RemoveAbilityCharge(int iCount)
		{
			m_iAbilityCharges = Mathf.Max(0, m_iAbilityCharges - iCount);
		}

		public int GetCurrentChapter()
		{
			return m_iCurrentChapter;
		}

		public void AddCurrentChapter(int iCount, bool bRestartOnMaxChapter)
		{
			m_iCurrentChapter += iCount;
			int iMaxChapter = GetMaxChapter();
			if (iMaxChapter > 0 && m_iCurrentChapter > iMaxChapter)
			{
				m_iCurrentChapter = bRestartOnMaxChapter ? 1 : iMaxChapter;
			}
		}

		private int GetMaxChapter()
		{
			int iMax = 0;
			Ability[] vAbilities = GetComponents<Ability>();
			for (int i = 0; i < vAbilities.Length; i++)
			{
				if (vAbilities[i].Data.TriggerType == TriggerType.OnChapterRead)
				{
					iMax++;
				}
			}
			return iMax;
		}

		private int GetReinforceCount()
		{
			int iCount = 0;
			if (GetComponent<Creature>() == null)
			{
				return 0;
			}
			Reinforced[] vReinforced = GetComponents<Reinforced>();
			for (int i = 0; i < vReinforced.Length; i++)
			{
				iCount += vReinforced[i].ReinforceCount;
			}
			return iCount;
		}
	}
}
