using System.Collections;
using System.Collections.Generic;
using MTGPQ.Controller;
using MTGPQ.Data;
using MTGPQ.Model;
using UnityEngine;

namespace MTGPQ.Actions
{
	public static class ModifyCostAction
	{
		public static IEnumerator DoModifyCost(Card pCard, int iAmount, PlayerController pSourceController, Card pSourceCard, ActionData pActionData, bool bIncrease, DurationType eDuration, int iNumTurnsDuration, bool bStaticTrigger, bool bSetCost)
		{
			if (pCard == null || pCard.Mana == null || pCard.Mana.Cost == null)
				yield break;
			if (eDuration != DurationType.Permanent)
			{
				Debug.LogWarning(string.Format("[ModifyCostAction] Only permanent cost changes are kept, '{0}' is not.", eDuration));
				yield break;
			}

			ManaData pCost = pCard.Mana.Cost;
			if (bSetCost)
			{
				SetCost(pCard.Mana.Data, pCost, iAmount);
			}
			else if (bIncrease)
			{
				pCost.Colorless += iAmount;
			}
			else
			{
				List<ManaColor> lColors = (pActionData != null && pActionData.ActionFilter != null && pActionData.ActionFilter.ManaColorFilter != null) ? pActionData.ActionFilter.ManaColorFilter.ManaColors : null;
				ReduceCost(pCost, iAmount, lColors);
			}
		}

		private static void SetCost(ManaData pBase, ManaData pCost, int iAmount)
		{
			int iColored = 0;
			foreach (ManaColor eColor in Mana.BasicColors)
			{
				int iValue = (pBase != null) ? Mana.GetManaAmount(pBase, eColor) : 0;
				Mana.SetManaAmount(pCost, eColor, iValue);
				iColored += iValue;
			}
			pCost.Colorless = Mathf.Max(0, iAmount - iColored);
			if (iColored > iAmount)
				ReduceCost(pCost, iColored - iAmount, null);
		}

		private static void ReduceCost(ManaData pCost, int iAmount, List<ManaColor> lColors)
		{
			int iFromColorless = Mathf.Min(iAmount, pCost.Colorless);
			pCost.Colorless -= iFromColorless;
			iAmount -= iFromColorless;
			for (int i = Mana.BasicColors.Length - 1; i >= 0 && iAmount > 0; i--)
			{
				ManaColor eColor = Mana.BasicColors[i];
				if (lColors != null && lColors.Count > 0 && !lColors.Contains(eColor))
					continue;
				int iValue = Mana.GetManaAmount(pCost, eColor);
				int iReduced = Mathf.Min(iAmount, iValue);
				Mana.SetManaAmount(pCost, eColor, iValue - iReduced);
				iAmount -= iReduced;
			}
		}
	}
}
