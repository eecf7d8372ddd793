using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Lorrorio.Core;
using MTGPQ.Data;
namespace MTGPQ.Model
{
	public class Mana : CoreMonoBehaviour
	{
		public static readonly ManaColor[] BasicColors = { ManaColor.White, ManaColor.Blue, ManaColor.Black, ManaColor.Red, ManaColor.Green };

		private ManaData m_pData;
		private ManaData m_pCost;
		private ManaData m_pAccumulated = new ManaData();

		public ManaData Data
		{
			get { return m_pData; }
			set
			{
				m_pData = value ?? new ManaData();
				m_pCost = Copy(m_pData);
			}
		}

		public ManaData Cost { get { return m_pCost; } }

		public ManaData Accumulated { get { return m_pAccumulated; } }

		// How the cost was modified, as the card view shows it: 1 raised, 0 lowered, -1 not modified
		public int CostModifiedPositive
		{
			get
			{
				if (m_pCost == null || m_pData == null || m_pCost.GetConvertedCastingCost() == m_pData.GetConvertedCastingCost())
				{
					return -1;
				}
				return m_pCost.GetConvertedCastingCost() > m_pData.GetConvertedCastingCost() ? 1 : 0;
			}
		}

		public int ConvertedCastingCost { get { return m_pCost != null ? m_pCost.GetConvertedCastingCost() : 0; } }

		public int ConvertedCastingCostAccumulated { get { return m_pAccumulated.GetConvertedCastingCost(); } }

		public int ConvertedCastingCostRemaining { get { return Mathf.Max(0, ConvertedCastingCost - ConvertedCastingCostAccumulated); } }

		public bool IsConvertedCastingCostFull()
		{
			return ConvertedCastingCostAccumulated >= ConvertedCastingCost;
		}

		public List<ManaColor> Colors
		{
			get
			{
				List<ManaColor> lColors = new List<ManaColor>();
				for (int i = 0; i < BasicColors.Length; i++)
				{
					if (m_pData != null && GetManaAmount(m_pData, BasicColors[i]) > 0)
					{
						lColors.Add(BasicColors[i]);
					}
				}
				if (lColors.Count == 0)
				{
					lColors.Add(ManaColor.Colorless);
				}
				return lColors;
			}
		}

		public bool ContainsAnyColor(List<ManaColor> lColors, BooleanOperator eOperator)
		{
			if (lColors == null || lColors.Count == 0)
			{
				return true;
			}
			List<ManaColor> lMine = Colors;
			int iFound = 0;
			for (int i = 0; i < lColors.Count; i++)
			{
				if (lMine.Contains(lColors[i]) || (lColors[i] == ManaColor.Multicolor && lMine.Count > 1))
				{
					iFound++;
				}
			}
			switch (eOperator)
			{
			case BooleanOperator.And:
				return iFound == lColors.Count;
			case BooleanOperator.Non:
				return iFound == 0;
			}
			return iFound > 0;
		}

		public bool AcceptsColor(ManaColor eColor)
		{
			return m_pCost != null && (GetManaAmount(m_pCost, eColor) > 0 || m_pCost.Colorless > 0);
		}

		public int AddMana(ManaColor eColor, int iAmount)
		{
			if (!AcceptsColor(eColor) || iAmount <= 0)
			{
				return 0;
			}
			int iAdded = Mathf.Min(iAmount, ConvertedCastingCostRemaining);
			SetManaAmount(m_pAccumulated, eColor, GetManaAmount(m_pAccumulated, eColor) + iAdded);
			return iAdded;
		}

		public void Clear(bool bClearStoredMana = false)
		{
			int iStored = m_pAccumulated.StoredMana;
			int iAwaken = m_pAccumulated.Awaken;
			m_pAccumulated = new ManaData();
			if (!bClearStoredMana)
			{
				m_pAccumulated.StoredMana = iStored;
				m_pAccumulated.Awaken = iAwaken;
			}
		}

		public static int GetManaAmount(ManaData pMana, ManaColor eColor)
		{
			if (pMana == null)
			{
				return 0;
			}
			switch (eColor)
			{
			case ManaColor.Colorless:
				return pMana.Colorless;
			case ManaColor.White:
				return pMana.White;
			case ManaColor.Blue:
				return pMana.Blue;
			case ManaColor.Black:
				return pMana.Black;
			case ManaColor.Red:
				return pMana.Red;
			case ManaColor.Green:
				return pMana.Green;
			}
			return 0;
		}

		public static void SetManaAmount(ManaData pMana, ManaColor eColor, int iAmount)
		{
			switch (eColor)
			{
			case ManaColor.Colorless:
				pMana.Colorless = iAmount;
				break;
			case ManaColor.White:
				pMana.White = iAmount;
				break;
			case ManaColor.Blue:
				pMana.Blue = iAmount;
				break;
			case ManaColor.Black:
				pMana.Black = iAmount;
				break;
			case ManaColor.Red:
				pMana.Red = iAmount;
				break;
			case ManaColor.Green:
				pMana.Green = iAmount;
				break;
			}
		}

		private static ManaData Copy(ManaData pSource)
		{
			return new ManaData
			{
				Colorless = pSource.Colorless,
				White = pSource.White,
				Blue = pSource.Blue,
				Black = pSource.Black,
				Red = pSource.Red,
				Green = pSource.Green,
			};
		}
	}
}
