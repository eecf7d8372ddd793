using System.Collections.Generic;
using MTGPQ.Data;
using MTGPQ.Model;

namespace MTGPQ.Controller
{
	// What a swap would do: the match results it makes (the AI scores swaps by them)
	public class GemSwapOutcome
	{
		private GemSwap _gemSwap;
		private List<MatchResult> _matchResults;

		public GemSwapOutcome(GemSwap gemSwap, List<MatchResult> matchResults)
		{
			_gemSwap = gemSwap;
			_matchResults = matchResults;
		}

		public GemSwap GemSwap
		{
			get { return _gemSwap; }
		}

		public List<MatchResult> MatchResults
		{
			get { return _matchResults; }
		}

		public int GetGemsCount()
		{
			int iCount = 0;
			for (int i = 0; i < _matchResults.Count; ++i)
			{
				iCount += _matchResults[i].GetGemsCount();
			}
			return iCount;
		}

		public int GetGemsCountForColor(ManaColor eColor)
		{
			GemType eType = Gem.ManaColorToGemType(eColor);
			int iCount = 0;
			for (int i = 0; i < _matchResults.Count; ++i)
			{
				iCount += _matchResults[i].GetGemsCount(eType);
			}
			return iCount;
		}

		public int GetLineBonusCount()
		{
			int iCount = 0;
			for (int i = 0; i < _matchResults.Count; ++i)
			{
				for (int j = 0; j < _matchResults[i].Matches.Count; ++j)
				{
					if (_matchResults[i].Matches[j].IsLineBonus)
					{
						++iCount;
					}
				}
			}
			return iCount;
		}

		public int GetShapeBonusCount()
		{
			int iCount = 0;
			for (int i = 0; i < _matchResults.Count; ++i)
			{
				for (int j = 0; j < _matchResults[i].Matches.Count; ++j)
				{
					if (_matchResults[i].Matches[j].IsShapeBonus)
					{
						++iCount;
					}
				}
			}
			return iCount;
		}
	}
}
