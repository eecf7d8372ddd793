using System.Collections.Generic;
using MTGPQ.Controller;

namespace MTGPQ.Model
{
	// The matches of one step of a match phase (the swap's, then each cascade's), and the supports and activated abilities whose gems they took
	public class MatchResult
	{
		private List<Match> _matches = new List<Match>();
		private List<SupportResult> _supportResults = new List<SupportResult>();
		private List<ActivatedAbilityResult> _activatedAbilityResults = new List<ActivatedAbilityResult>();

		public List<Match> Matches
		{
			get { return _matches; }
			set { _matches = value; }
		}

		public List<SupportResult> SupportResults
		{
			get { return _supportResults; }
		}

		public List<ActivatedAbilityResult> ActivatedAbilityResults
		{
			get { return _activatedAbilityResults; }
		}

		// A line of 4 or more, or an L, T or X shape, grants an extra swap
		public bool HasExtraSwap
		{
			get
			{
				for (int i = 0; i < _matches.Count; ++i)
				{
					if (_matches[i].IsLineBonus || _matches[i].IsShapeBonus)
					{
						return true;
					}
				}
				return false;
			}
		}

		public int GetGemsCount()
		{
			int iCount = 0;
			for (int i = 0; i < _matches.Count; ++i)
			{
				iCount += _matches[i].Gems.Count;
			}
			return iCount;
		}

		public int GetGemsCount(GemType eType)
		{
			int iCount = 0;
			for (int i = 0; i < _matches.Count; ++i)
			{
				if (_matches[i].Type == eType)
				{
					iCount += _matches[i].Gems.Count;
				}
			}
			return iCount;
		}
	}
}
