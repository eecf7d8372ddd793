using System.Collections.Generic;
using MTGPQ.Data;
using MTGPQ.Model;

namespace MTGPQ.Controller
{
	// One line (or joined lines: L, T, X) of three or more gems of a type. In MTGPQ.Controller, so that MTGPQ.Model's regex 'Match' keeps its meaning.
	public class Match
	{
		private List<Point> _gems = new List<Point>();
		private List<int> _destroyedRows = new List<int>();
		private List<int> _destroyedColumns = new List<int>();

		public GemType Type { get; set; }

		public MatchShape Shape { get; set; }

		public bool FromSwap { get; set; }

		public List<Point> Gems
		{
			get { return _gems; }
			set { _gems = value; }
		}

		public List<int> DestroyedRows
		{
			get { return _destroyedRows; }
		}

		public List<int> DestroyedColumns
		{
			get { return _destroyedColumns; }
		}

		public ManaColor Color
		{
			get { return Gem.GemTypeToManaColor(Type); }
		}

		public bool IsLineBonus
		{
			get { return Shape == MatchShape.Line && _gems.Count >= Constants.kBonusMatchCount; }
		}

		public bool IsShapeBonus
		{
			get { return Shape == MatchShape.LShape || Shape == MatchShape.TShape || Shape == MatchShape.XShape; }
		}

		public bool Contains(int x, int y)
		{
			for (int i = 0; i < _gems.Count; ++i)
			{
				if (_gems[i].X == x && _gems[i].Y == y)
				{
					return true;
				}
			}
			return false;
		}
	}
}
