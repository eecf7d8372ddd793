using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Lorrorio.Core;
using MTGPQ.Abilities;
using MTGPQ.Data;
using MTGPQ.Model;

namespace MTGPQ.Controller
{
	// A player's mana: each match gives its colour's mana (gems matched + the planeswalker's match bonus) to every card in hand of that colour
	// (or to the mana pool with Constants.kUseManaPool), planeswalker gems give loyalty; also its devotion, experience and match counts.
	public class ManaController : CoreMonoBehaviour
	{
		private const int kAdamantMatchCount = 3;

		private PlayerController _playerController;
		private ManaData _pool = new ManaData();
		private Dictionary<ManaColor, int> _devotion = new Dictionary<ManaColor, int>();
		private Dictionary<ManaColor, int> _matches = new Dictionary<ManaColor, int>();
		private Dictionary<ManaColor, int> _swapMatches = new Dictionary<ManaColor, int>();
		private Dictionary<ManaColor, int> _turnMatches = new Dictionary<ManaColor, int>();
		private int _experience;
		private int _turn = -1;

		public PlayerController PlayerController
		{
			get
			{
				if (_playerController == null)
				{
					_playerController = GetComponent<PlayerController>();
				}
				return _playerController;
			}
		}

		public ManaData Pool
		{
			get { return _pool; }
		}

		////////////////////////////////////////////////////////////////////////////////////////////// Mana from matches

		public int GetManaFromMatch(Match pMatch)
		{
			int iBonus = 0;
			Planeswalker pPlaneswalker = PlayerController.Player.Planeswalker;
			if (pPlaneswalker != null && pPlaneswalker.MatchBonusPool != null)
			{
				iBonus = pPlaneswalker.MatchBonusPool.GetMatchBonus(pMatch.Type);
			}
			return Mathf.Max(0, pMatch.Gems.Count + iBonus);
		}

		public IEnumerator DoGainMana(MatchResult pMatchResult)
		{
			Player pPlayer = PlayerController.Player;
			List<Card> lGainers = new List<Card>();
			for (int i = 0; i < pMatchResult.Matches.Count; ++i)
			{
				Match pMatch = pMatchResult.Matches[i];
				int iMana = GetManaFromMatch(pMatch);
				CountMatch(pMatch);
				if (pMatch.Type == GemType.Planeswalker)
				{
					PlaneswalkerAbilityPool pLoyalty = PlayerController.PlaneswalkerAbilityController.PlaneswalkerAbilityPool;
					pLoyalty.AddMana(iMana);
					PlayerController.PlaneswalkerAbilityController.UpdateView(true);
					CombatLog.Instance.LogManaPlaneswalkerManaGain(pPlayer, iMana);
					continue;
				}
				ManaColor eColor = pMatch.Color;
				if (Constants.kUseManaPool)
				{
					Mana.SetManaAmount(_pool, eColor, Mana.GetManaAmount(_pool, eColor) + iMana);
					continue;
				}
				List<Card> lHand = pPlayer.Hand.GetCards();
				for (int j = 0; j < lHand.Count; ++j)
				{
					Mana pMana = lHand[j].Mana;
					if (pMana != null && pMana.AddMana(eColor, iMana) > 0 && !lGainers.Contains(lHand[j]))
					{
						lGainers.Add(lHand[j]);
					}
				}
			}
			for (int i = 0; i < lGainers.Count; ++i)
			{
				AbilityEventData pEventData = new AbilityEventData();
				pEventData.TriggerController = PlayerController;
				pEventData.TriggerCard = lGainers[i];
				pEventData.MatchResult = pMatchResult;
				CoreTask pTask = CoreTask.Wrap(GameController.Instance.DoTriggeredAbilities(pEventData, TriggerType.OnCardGainMana, true));
				if (pTask.Prime())
				{
					yield return StartCoroutine(pTask);
				}
			}
		}

		// Whether the matches would fill the cost of a card in hand that is not full yet
		public bool WillMatchResultFillAnyCard(MatchResult pMatchResult)
		{
			List<Card> lHand = PlayerController.Player.Hand.GetCards();
			for (int i = 0; i < lHand.Count; ++i)
			{
				Mana pMana = lHand[i].Mana;
				if (pMana == null || pMana.IsConvertedCastingCostFull())
				{
					continue;
				}
				int iGain = 0;
				for (int j = 0; j < pMatchResult.Matches.Count; ++j)
				{
					Match pMatch = pMatchResult.Matches[j];
					if (pMatch.Type != GemType.Planeswalker && pMana.AcceptsColor(pMatch.Color))
					{
						iGain += GetManaFromMatch(pMatch);
					}
				}
				if (iGain > 0 && iGain >= pMana.ConvertedCastingCostRemaining)
				{
					return true;
				}
			}
			return false;
		}

		// The pool pays each coloured cost, then the colourless cost from what is left
		public bool CanAfford(ManaData pCost)
		{
			if (pCost == null)
			{
				return true;
			}
			int iLeft = 0;
			for (int i = 0; i < Mana.BasicColors.Length; ++i)
			{
				int iHave = Mana.GetManaAmount(_pool, Mana.BasicColors[i]);
				int iNeed = Mana.GetManaAmount(pCost, Mana.BasicColors[i]);
				if (iHave < iNeed)
				{
					return false;
				}
				iLeft += iHave - iNeed;
			}
			return iLeft + _pool.Colorless >= pCost.Colorless;
		}

		////////////////////////////////////////////////////////////////////////////////////////////// Match counts

		private void CountMatch(Match pMatch)
		{
			ManaColor eColor = pMatch.Color;
			int iTurn = CombatLog.Instance != null ? CombatLog.Instance.TurnsCount : 0;
			if (iTurn != _turn)
			{
				_turn = iTurn;
				_turnMatches.Clear();
			}
			Increment(_matches, eColor);
			Increment(_turnMatches, eColor);
			if (pMatch.FromSwap)
			{
				Increment(_swapMatches, eColor);
			}
		}

		// Matches of the colour this fight, cascades and gem effects included
		public int GetMatchesFromColor(ManaColor eColor)
		{
			return Get(_matches, eColor);
		}

		// Matches of the colour that the player's own swaps made
		public int GetMatchedMadeByPlayerFromColor(ManaColor eColor)
		{
			return Get(_swapMatches, eColor);
		}

		// Adamant: three matches or more of the colour this turn
		public bool HasAdamant(ManaColor eColor)
		{
			int iTurn = CombatLog.Instance != null ? CombatLog.Instance.TurnsCount : 0;
			return iTurn == _turn && Get(_turnMatches, eColor) >= kAdamantMatchCount;
		}

		////////////////////////////////////////////////////////////////////////////////////////////// Devotion and experience

		public void AddDevotion(ManaColor eColor)
		{
			Increment(_devotion, eColor);
		}

		public int GetDevotion(ManaColor eColor)
		{
			return Get(_devotion, eColor);
		}

		public void AddExperience(int iAmount)
		{
			_experience += iAmount;
		}

		public int GetExperienceCounter()
		{
			return _experience;
		}

		private static void Increment(Dictionary<ManaColor, int> dCounts, ManaColor eColor)
		{
			dCounts[eColor] = Get(dCounts, eColor) + 1;
		}

		private static int Get(Dictionary<ManaColor, int> dCounts, ManaColor eColor)
		{
			int iCount;
			return dCounts.TryGetValue(eColor, out iCount) ? iCount : 0;
		}
	}
}
