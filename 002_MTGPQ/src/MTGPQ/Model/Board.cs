using System.Collections.Generic;
using MTGPQ.Controller;

namespace MTGPQ.Model
{
	// The grid of gems, row by row: Gems[y * Width + x], y = 0 is the top row (gems fall towards higher y)
	public class Board
	{
		public const int kMinMatchLength = 3;

		private int _width;
		private int _height;
		private List<Gem> _gems;

		private class Run
		{
			public GemType Type;
			public bool Horizontal;
			public List<Point> Points = new List<Point>();
		}

		public Board(int width, int height)
		{
			_width = width;
			_height = height;
			_gems = new List<Gem>(width * height);
			for (int i = 0; i < width * height; ++i)
			{
				_gems.Add(null);
			}
		}

		public int Width
		{
			get { return _width; }
		}

		public int Height
		{
			get { return _height; }
		}

		public List<Gem> Gems
		{
			get { return _gems; }
		}

		public bool IsInside(int x, int y)
		{
			return x >= 0 && y >= 0 && x < _width && y < _height;
		}

		public Gem GetGem(int x, int y)
		{
			return IsInside(x, y) ? _gems[y * _width + x] : null;
		}

		public void SetGem(int x, int y, Gem gem)
		{
			_gems[y * _width + x] = gem;
		}

		public Point IndexToPoint(int index)
		{
			return new Point(index % _width, index / _width);
		}

		public void Swap(Point a, Point b)
		{
			Gem pGem = GetGem(a.X, a.Y);
			SetGem(a.X, a.Y, GetGem(b.X, b.Y));
			SetGem(b.X, b.Y, pGem);
		}

		public Board Clone()
		{
			Board pBoard = new Board(_width, _height);
			for (int i = 0; i < _gems.Count; ++i)
			{
				pBoard._gems[i] = _gems[i] != null ? _gems[i].Clone() : null;
			}
			return pBoard;
		}

		public Point FindSupport(Support support)
		{
			for (int i = 0; i < _gems.Count; ++i)
			{
				if (_gems[i] != null && _gems[i].Support == support)
				{
					return IndexToPoint(i);
				}
			}
			return null;
		}

		public List<Point> FindActivatedAbility(ActivatedAbility activatedAbility)
		{
			List<Point> lPoints = new List<Point>();
			for (int i = 0; i < _gems.Count; ++i)
			{
				if (_gems[i] != null && _gems[i].ActivatedAbility == activatedAbility)
				{
					lPoints.Add(IndexToPoint(i));
				}
			}
			return lPoints;
		}

		public bool HasMatches()
		{
			return FindMatches().Count > 0;
		}

		public bool IsMatchAt(int x, int y)
		{
			Gem pGem = GetGem(x, y);
			if (pGem == null || !pGem.IsMatchable)
			{
				return false;
			}
			return RunLength(x, y, 1, 0) + RunLength(x, y, -1, 0) + 1 >= kMinMatchLength
				|| RunLength(x, y, 0, 1) + RunLength(x, y, 0, -1) + 1 >= kMinMatchLength;
		}

		// Same-type gems next to (x, y) going in the direction (dx, dy)
		private int RunLength(int x, int y, int dx, int dy)
		{
			GemType eType = GetGem(x, y).Type;
			int iLength = 0;
			Gem pNext = GetGem(x + dx, y + dy);
			while (pNext != null && pNext.IsMatchable && pNext.Type == eType)
			{
				++iLength;
				x += dx;
				y += dy;
				pNext = GetGem(x + dx, y + dy);
			}
			return iLength;
		}

		// Every line of three or more gems of a type; lines of one type that share a gem are one match (L, T or X shape)
		public List<Match> FindMatches()
		{
			List<Run> lRuns = new List<Run>();
			FindRuns(lRuns, true);
			FindRuns(lRuns, false);

			int[] vGroup = new int[lRuns.Count];
			for (int i = 0; i < lRuns.Count; ++i)
			{
				vGroup[i] = i;
			}
			for (int i = 0; i < lRuns.Count; ++i)
			{
				for (int j = i + 1; j < lRuns.Count; ++j)
				{
					if (lRuns[i].Type == lRuns[j].Type && lRuns[i].Horizontal != lRuns[j].Horizontal && Intersection(lRuns[i], lRuns[j]) != null)
					{
						int iFrom = vGroup[j];
						int iTo = vGroup[i];
						for (int k = 0; k < lRuns.Count; ++k)
						{
							if (vGroup[k] == iFrom)
							{
								vGroup[k] = iTo;
							}
						}
					}
				}
			}

			List<Match> lMatches = new List<Match>();
			for (int i = 0; i < lRuns.Count; ++i)
			{
				if (vGroup[i] != i)
				{
					continue;
				}
				List<Run> lGroup = new List<Run>();
				for (int j = 0; j < lRuns.Count; ++j)
				{
					if (vGroup[j] == i)
					{
						lGroup.Add(lRuns[j]);
					}
				}
				Match pMatch = new Match();
				pMatch.Type = lRuns[i].Type;
				pMatch.Shape = GetShape(lGroup);
				for (int j = 0; j < lGroup.Count; ++j)
				{
					for (int k = 0; k < lGroup[j].Points.Count; ++k)
					{
						if (!pMatch.Gems.Contains(lGroup[j].Points[k]))
						{
							pMatch.Gems.Add(lGroup[j].Points[k]);
						}
					}
				}
				lMatches.Add(pMatch);
			}
			return lMatches;
		}

		private void FindRuns(List<Run> lRuns, bool bHorizontal)
		{
			int iLines = bHorizontal ? _height : _width;
			int iLength = bHorizontal ? _width : _height;
			for (int iLine = 0; iLine < iLines; ++iLine)
			{
				int iStart = 0;
				while (iStart < iLength)
				{
					Gem pFirst = bHorizontal ? GetGem(iStart, iLine) : GetGem(iLine, iStart);
					int iEnd = iStart + 1;
					if (pFirst != null && pFirst.IsMatchable)
					{
						while (iEnd < iLength)
						{
							Gem pNext = bHorizontal ? GetGem(iEnd, iLine) : GetGem(iLine, iEnd);
							if (pNext == null || !pNext.IsMatchable || pNext.Type != pFirst.Type)
							{
								break;
							}
							++iEnd;
						}
						if (iEnd - iStart >= kMinMatchLength)
						{
							Run pRun = new Run();
							pRun.Type = pFirst.Type;
							pRun.Horizontal = bHorizontal;
							for (int i = iStart; i < iEnd; ++i)
							{
								pRun.Points.Add(bHorizontal ? new Point(i, iLine) : new Point(iLine, i));
							}
							lRuns.Add(pRun);
						}
					}
					iStart = iEnd;
				}
			}
		}

		private static Point Intersection(Run a, Run b)
		{
			for (int i = 0; i < a.Points.Count; ++i)
			{
				if (b.Points.Contains(a.Points[i]))
				{
					return a.Points[i];
				}
			}
			return null;
		}

		private static MatchShape GetShape(List<Run> lGroup)
		{
			if (lGroup.Count == 1)
			{
				return MatchShape.Line;
			}
			for (int i = 0; i < lGroup.Count; ++i)
			{
				for (int j = i + 1; j < lGroup.Count; ++j)
				{
					Point pCross = lGroup[i].Horizontal != lGroup[j].Horizontal ? Intersection(lGroup[i], lGroup[j]) : null;
					if (pCross == null)
					{
						continue;
					}
					bool bEndI = IsEnd(lGroup[i], pCross);
					bool bEndJ = IsEnd(lGroup[j], pCross);
					if (bEndI && bEndJ)
					{
						return MatchShape.LShape;
					}
					if (bEndI || bEndJ)
					{
						return MatchShape.TShape;
					}
					return MatchShape.XShape;
				}
			}
			return MatchShape.Unknown;
		}

		private static bool IsEnd(Run pRun, Point pPoint)
		{
			return pRun.Points[0].Equals(pPoint) || pRun.Points[pRun.Points.Count - 1].Equals(pPoint);
		}
	}
}
