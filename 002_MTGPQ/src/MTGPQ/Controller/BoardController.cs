using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Lorrorio.Core;
using Solmevio.Utils;
using MTGPQ.Abilities;
using MTGPQ.Data;
using MTGPQ.Model;
using MTGPQ.View;

namespace MTGPQ.Controller
{
	// The one board of the fight: swaps, matches, collapse and refill (from the battle's seeded random), and the gems that hold supports, activated abilities and graveyard gems
	public class BoardController : CoreMonoBehaviour
	{
		private Board _board;
		private bool _locked;
		private bool _highlighted;
		private int _reshuffles;
		private List<Point> _latestConvertedGems = new List<Point>();
		private BoardView _boardView;

		public static BoardController Instance { get; private set; }

		public Board Board
		{
			get { return _board; }
		}

		public bool Locked
		{
			get { return _locked; }
		}

		public bool Highlighted
		{
			get { return _highlighted; }
		}

		public int Reshuffles
		{
			get { return _reshuffles; }
		}

		/// <summary>
		/// The views of the gems converted last: no board view draws the gems here, so there are none
		/// </summary>
		public List<GemView> GetLatestConvertedGems()
		{
			return new List<GemView>();
		}

		public List<Point> LatestConvertedGems
		{
			get { return _latestConvertedGems; }
		}

		// The board's view in the scene; none when no scene shows the board
		public BoardView BoardView
		{
			get
			{
				if (_boardView == null)
				{
					_boardView = FindObjectOfType<BoardView>();
				}
				return _boardView;
			}
		}

		protected void Awake()
		{
			Instance = this;
		}

		protected void OnDestroy()
		{
			if (Instance == this)
			{
				Instance = null;
			}
		}

		public void Lock()
		{
			_locked = true;
		}

		public void Unlock()
		{
			_locked = false;
		}

		private RenrenorRandomScope Random
		{
			get { return GameController.Instance.GetRandomScopeBattle(); }
		}

		////////////////////////////////////////////////////////////////////////////////////////////// Set-up and turns

		// A full board without any match that has at least one swap making a match
		public IEnumerator DoInitialize()
		{
			_board = new Board(Constants.kGridWidth, Constants.kGridHeight);
			Reshuffle();
			yield break;
		}

		public IEnumerator DoBeginTurn(bool bHighlight)
		{
			_highlighted = bHighlight;
			if (!HasValidSwap())
			{
				Reshuffle();
			}
			yield break;
		}

		// New colours for the basic gems until no match is on the board and a swap can make one
		public void Reshuffle()
		{
			do
			{
				for (int y = 0; y < _board.Height; ++y)
				{
					for (int x = 0; x < _board.Width; ++x)
					{
						Gem pGem = _board.GetGem(x, y);
						if (pGem == null)
						{
							_board.SetGem(x, y, new Gem(GetRandomGemType()));
						}
						else if (pGem.IsBasic)
						{
							pGem.Type = GetRandomGemType();
						}
						int iTries = 0;
						while (_board.GetGem(x, y).IsBasic && _board.IsMatchAt(x, y) && iTries++ < 20)
						{
							_board.GetGem(x, y).Type = GetRandomGemType();
						}
					}
				}
				++_reshuffles;
			}
			while (_board.HasMatches() || !HasValidSwap());
		}

		public GemType GetRandomGemType()
		{
			return Constants.kGemTypes[Random.Range(0, Constants.kGemTypes.Count)];
		}

		// The board has no view here: the gems are the board's model
		public void UpdateView()
		{
		}

		public Point IndexToPoint(int iIndex)
		{
			return _board.IndexToPoint(iIndex);
		}

		////////////////////////////////////////////////////////////////////////////////////////////// Swaps and matches

		// Two neighbouring gems on the board that both can be matched, and whose swap makes a line of 3 or more
		public bool ValidateSwap(Vector2 a, Vector2 b)
		{
			return ValidateSwap(_board, ToPoint(a), ToPoint(b));
		}

		private static bool ValidateSwap(Board pBoard, Point a, Point b)
		{
			if (!pBoard.IsInside(a.X, a.Y) || !pBoard.IsInside(b.X, b.Y) || Mathf.Abs(a.X - b.X) + Mathf.Abs(a.Y - b.Y) != 1)
			{
				return false;
			}
			Gem pA = pBoard.GetGem(a.X, a.Y);
			Gem pB = pBoard.GetGem(b.X, b.Y);
			if (pA == null || pB == null || !pA.IsMatchable || !pB.IsMatchable || pA.Type == pB.Type)
			{
				return false;
			}
			pBoard.Swap(a, b);
			bool bMatch = pBoard.IsMatchAt(a.X, a.Y) || pBoard.IsMatchAt(b.X, b.Y);
			pBoard.Swap(a, b);
			return bMatch;
		}

		public bool HasValidSwap()
		{
			return GetValidSwaps(_board).Count > 0;
		}

		private static List<GemSwap> GetValidSwaps(Board pBoard)
		{
			List<GemSwap> lSwaps = new List<GemSwap>();
			for (int y = 0; y < pBoard.Height; ++y)
			{
				for (int x = 0; x < pBoard.Width; ++x)
				{
					Point pFrom = new Point(x, y);
					Point pRight = new Point(x + 1, y);
					Point pDown = new Point(x, y + 1);
					if (ValidateSwap(pBoard, pFrom, pRight))
					{
						lSwaps.Add(new GemSwap(pFrom, pRight));
					}
					if (ValidateSwap(pBoard, pFrom, pDown))
					{
						lSwaps.Add(new GemSwap(pFrom, pDown));
					}
				}
			}
			return lSwaps;
		}

		// Every valid swap with the matches it would make right away (the AI weighs them)
		public List<GemSwapOutcome> GetGemSwapOutcomes()
		{
			List<GemSwapOutcome> lOutcomes = new List<GemSwapOutcome>();
			List<GemSwap> lSwaps = GetValidSwaps(_board);
			for (int i = 0; i < lSwaps.Count; ++i)
			{
				Board pBoard = _board.Clone();
				pBoard.Swap(lSwaps[i].A, lSwaps[i].B);
				MatchResult pResult = FindMatches(pBoard, lSwaps[i]);
				lOutcomes.Add(new GemSwapOutcome(lSwaps[i], new List<MatchResult> { pResult }));
			}
			return lOutcomes;
		}

		// Swaps the gems; the swap stays only when it makes a match: its matches are returned, else null
		public MatchResult Swap(Vector2 a, Vector2 b)
		{
			if (!ValidateSwap(a, b))
			{
				return null;
			}
			GemSwap pSwap = new GemSwap(ToPoint(a), ToPoint(b));
			_board.Swap(pSwap.A, pSwap.B);
			return FindMatches(_board, pSwap);
		}

		public MatchResult FindMatches()
		{
			return FindMatches(_board, null);
		}

		private static MatchResult FindMatches(Board pBoard, GemSwap pSwap)
		{
			MatchResult pResult = new MatchResult();
			pResult.Matches = pBoard.FindMatches();
			// Support gems stay on the board: a line made of supports only would match again and again
			pResult.Matches.RemoveAll(delegate(Match pMatch) { return pMatch.Gems.TrueForAll(delegate(Point p) { return pBoard.GetGem(p.X, p.Y).Support != null; }); });
			for (int i = 0; i < pResult.Matches.Count; ++i)
			{
				Match pMatch = pResult.Matches[i];
				pMatch.FromSwap = pSwap != null && (pMatch.Contains(pSwap.A.X, pSwap.A.Y) || pMatch.Contains(pSwap.B.X, pSwap.B.Y));
				for (int j = 0; j < pMatch.Gems.Count; ++j)
				{
					Point pPoint = pMatch.Gems[j];
					Gem pGem = pBoard.GetGem(pPoint.X, pPoint.Y);
					if (pGem.Support != null)
					{
						pResult.SupportResults.Add(new SupportResult(pPoint, pGem.Support));
					}
					if (pGem.ActivatedAbility != null)
					{
						pResult.ActivatedAbilityResults.Add(new ActivatedAbilityResult(pPoint, pGem.ActivatedAbility));
					}
				}
			}
			return pResult;
		}

		// The matched gems leave the board (a support's gem stays where it is), the gems above fall and new gems come from the top
		public IEnumerator DoCollapseAndRefill(MatchResult pMatchResult)
		{
			for (int i = 0; i < pMatchResult.Matches.Count; ++i)
			{
				List<Point> lGems = pMatchResult.Matches[i].Gems;
				for (int j = 0; j < lGems.Count; ++j)
				{
					Gem pGem = _board.GetGem(lGems[j].X, lGems[j].Y);
					if (pGem != null && pGem.Support == null)
					{
						_board.SetGem(lGems[j].X, lGems[j].Y, null);
					}
				}
			}
			CollapseAndRefill();
			yield break;
		}

		// A board left without a match nor a valid swap is reshuffled
		private void CollapseAndRefill()
		{
			Collapse();
			Refill();
			if (!_board.HasMatches() && !HasValidSwap())
			{
				Reshuffle();
			}
		}

		public CollapseResult Collapse()
		{
			CollapseResult pResult = new CollapseResult();
			pResult.Moves = new List<Move>();
			for (int x = 0; x < _board.Width; ++x)
			{
				int iTarget = _board.Height - 1;
				for (int y = _board.Height - 1; y >= 0; --y)
				{
					Gem pGem = _board.GetGem(x, y);
					if (pGem == null)
					{
						continue;
					}
					if (y != iTarget)
					{
						_board.SetGem(x, iTarget, pGem);
						_board.SetGem(x, y, null);
						Move pMove = new Move();
						pMove.From = new Point(x, y);
						pMove.To = new Point(x, iTarget);
						pResult.Moves.Add(pMove);
					}
					--iTarget;
				}
			}
			return pResult;
		}

		public RefillResult Refill()
		{
			RefillResult pResult = new RefillResult();
			pResult.Spawns = new List<Move>();
			pResult.Gems = new List<Gem>();
			for (int x = 0; x < _board.Width; ++x)
			{
				int iEmpty = 0;
				while (iEmpty < _board.Height && _board.GetGem(x, iEmpty) == null)
				{
					++iEmpty;
				}
				for (int y = 0; y < iEmpty; ++y)
				{
					Gem pGem = new Gem(GetRandomGemType());
					_board.SetGem(x, y, pGem);
					Move pMove = new Move();
					pMove.From = new Point(x, y - iEmpty);
					pMove.To = new Point(x, y);
					pResult.Spawns.Add(pMove);
					pResult.Gems.Add(pGem);
				}
			}
			return pResult;
		}

		////////////////////////////////////////////////////////////////////////////////////////////// Supports

		public IEnumerator DoSpawnSupport(Support pSupport)
		{
			if (_board.FindSupport(pSupport) != null)
			{
				yield break;
			}
			List<Point> lCandidates = GetGems(delegate(Gem pGem) { return pGem.IsBasic; });
			if (lCandidates.Count > 0)
			{
				Point pPoint = Random.GetRandomValue(lCandidates);
				_board.GetGem(pPoint.X, pPoint.Y).Support = pSupport;
			}
		}

		public IEnumerator DoDespawnSupport(Support pSupport)
		{
			Point pPoint = _board.FindSupport(pSupport);
			if (pPoint != null)
			{
				_board.GetGem(pPoint.X, pPoint.Y).Support = null;
			}
			yield break;
		}

		public Point GetSupportPoint(Card pCard)
		{
			Support pSupport = pCard != null ? pCard.GetComponent<Support>() : null;
			return pSupport != null ? _board.FindSupport(pSupport) : null;
		}

		// The view of the gem that holds the support card; null when no board view shows the gems
		public GemView GetSupportGemView(Card pCard)
		{
			Point pPoint = GetSupportPoint(pCard);
			BoardView pBoardView = BoardView;
			if (pPoint == null || pBoardView == null || pBoardView.GemViews == null)
			{
				return null;
			}
			return pBoardView.GemViews[pPoint.X, pPoint.Y];
		}

		////////////////////////////////////////////////////////////////////////////////////////////// Activated abilities

		// The activated abilities of the player's permanents and of its planeswalker
		public List<ActivatedAbility> GetActivatedAbilities(PlayerController pPlayerController)
		{
			List<ActivatedAbility> lAbilities = new List<ActivatedAbility>(pPlayerController.GetComponents<ActivatedAbility>());
			List<Card> lCards = pPlayerController.Player.Battlefield.GetCards();
			for (int i = 0; i < lCards.Count; ++i)
			{
				lAbilities.AddRange(lCards[i].GetComponents<ActivatedAbility>());
			}
			return lAbilities;
		}

		// Each ability not yet on the board goes on as many basic gems of its colours as its amount (on other basic gems when none of its colours is left)
		public IEnumerator DoSpawnActivatedAbilities(List<ActivatedAbility> lActivatedAbilities, object pCardView)
		{
			List<ActivatedAbilityResult> lResults = new List<ActivatedAbilityResult>();
			for (int i = 0; i < lActivatedAbilities.Count; ++i)
			{
				ActivatedAbility pAbility = lActivatedAbilities[i];
				if (_board.FindActivatedAbility(pAbility).Count > 0)
				{
					continue;
				}
				List<GemType> lTypes = pAbility.GemTypes;
				List<Point> lCandidates = GetGems(delegate(Gem pGem) { return pGem.IsBasic && lTypes.Contains(pGem.Type); });
				if (lCandidates.Count == 0)
				{
					lCandidates = GetGems(delegate(Gem pGem) { return pGem.IsBasic && pGem.Type != GemType.Planeswalker; });
				}
				for (int j = 0; j < pAbility.Amount && lCandidates.Count > 0; ++j)
				{
					Point pPoint = Random.GetRandomValue(lCandidates);
					lCandidates.Remove(pPoint);
					_board.GetGem(pPoint.X, pPoint.Y).ActivatedAbility = pAbility;
					lResults.Add(new ActivatedAbilityResult(pPoint, pAbility));
				}
			}
			yield break;
		}

		public IEnumerator DoDespawnActivatedAbilities(List<ActivatedAbility> lActivatedAbilities)
		{
			for (int i = 0; i < lActivatedAbilities.Count; ++i)
			{
				List<Point> lPoints = _board.FindActivatedAbility(lActivatedAbilities[i]);
				for (int j = 0; j < lPoints.Count; ++j)
				{
					_board.GetGem(lPoints[j].X, lPoints[j].Y).ActivatedAbility = null;
				}
			}
			yield break;
		}

		////////////////////////////////////////////////////////////////////////////////////////////// Gem actions

		// Converts up to iCount gems of the target colours (Non: of the other colours) into the convert colours, one after the other;
		// with bCompleteWithOtherColor, gems of other colours make up for missing ones. The new types go to lConvertResult.
		public IEnumerator DoConvertGemsToTypes(List<GemType> lTargetColors, List<GemType> lConvertToColors, int iCount, BooleanOperator eOperator,
			bool bCompleteWithOtherColor, List<Gem> lCandidateGems, List<GemType> lConvertResult)
		{
			_latestConvertedGems.Clear();
			if (lConvertToColors == null || lConvertToColors.Count == 0)
			{
				yield break;
			}
			List<Point> lCandidates;
			if (lCandidateGems != null)
			{
				lCandidates = GetGems(delegate(Gem pGem) { return lCandidateGems.Contains(pGem); });
			}
			else
			{
				lCandidates = GetGems(delegate(Gem pGem)
				{
					bool bTarget = lTargetColors.Contains(pGem.Type);
					return pGem.Support == null && pGem.IsMatchable && (eOperator == BooleanOperator.Non ? !bTarget : bTarget) && !IsOnlyConvertColor(pGem, lConvertToColors);
				});
				if (bCompleteWithOtherColor && lCandidates.Count < iCount)
				{
					List<Point> lOthers = GetGems(delegate(Gem pGem) { return pGem.Support == null && pGem.IsMatchable && !IsOnlyConvertColor(pGem, lConvertToColors); });
					lOthers.RemoveAll(lCandidates.Contains);
					Random.Shuffle(lOthers);
					lCandidates.AddRange(lOthers.GetRange(0, Mathf.Min(lOthers.Count, iCount - lCandidates.Count)));
				}
			}
			for (int i = 0; i < iCount && lCandidates.Count > 0; ++i)
			{
				Point pPoint = Random.GetRandomValue(lCandidates);
				lCandidates.Remove(pPoint);
				Gem pGem = _board.GetGem(pPoint.X, pPoint.Y);
				List<GemType> lChoices = new List<GemType>(lConvertToColors);
				if (lChoices.Count > 1)
				{
					lChoices.Remove(pGem.Type);
				}
				pGem.Type = lChoices[i % lChoices.Count];
				lConvertResult.Add(pGem.Type);
				_latestConvertedGems.Add(pPoint);
			}
		}

		private static bool IsOnlyConvertColor(Gem pGem, List<GemType> lConvertToColors)
		{
			return lConvertToColors.Count == 1 && lConvertToColors[0] == pGem.Type;
		}

		// Destroys gems of the colours and gem kinds (one gem, or a 3x3 or 5x5 square around one) as many times as the action's count.
		// The destroyed gems give their mana to the source's controller and trigger OnGemIsDestroyed; the board is collapsed by DoProcessBoardImmediate.
		public IEnumerator DoDestroyGemsAction(List<GemType> lGemColors, BooleanOperator eColorOperator, List<GemAbilityType> lGemAbilityTypes,
			BooleanOperator eAbilityOperator, GemDestroyPattern eDestroyPattern, ActionData pActionData, Card pSourceCard, PlayerController pSourceController)
		{
			int iRadius = eDestroyPattern == GemDestroyPattern.FiveByFive ? 2 : (eDestroyPattern == GemDestroyPattern.ThreeByThree ? 1 : 0);
			int iCount = Mathf.Max(1, pActionData.Count);
			Dictionary<GemType, Match> dDestroyed = new Dictionary<GemType, Match>();
			for (int i = 0; i < iCount; ++i)
			{
				List<Point> lCandidates = GetGems(delegate(Gem pGem)
				{
					return SatisfiesColors(pGem, lGemColors, eColorOperator) && SatisfiesAbilityTypes(pGem, lGemAbilityTypes, eAbilityOperator);
				});
				if (lCandidates.Count == 0)
				{
					break;
				}
				Point pCenter = Random.GetRandomValue(lCandidates);
				for (int y = pCenter.Y - iRadius; y <= pCenter.Y + iRadius; ++y)
				{
					for (int x = pCenter.X - iRadius; x <= pCenter.X + iRadius; ++x)
					{
						Gem pGem = _board.GetGem(x, y);
						if (pGem == null || pGem.Support != null || !pGem.IsMatchable)
						{
							continue;
						}
						Match pMatch;
						if (!dDestroyed.TryGetValue(pGem.Type, out pMatch))
						{
							pMatch = new Match();
							pMatch.Type = pGem.Type;
							pMatch.Shape = MatchShape.Unknown;
							dDestroyed.Add(pGem.Type, pMatch);
						}
						pMatch.Gems.Add(new Point(x, y));
						_board.SetGem(x, y, null);
					}
				}
			}
			if (dDestroyed.Count == 0)
			{
				yield break;
			}
			MatchResult pResult = new MatchResult();
			pResult.Matches.AddRange(dDestroyed.Values);
			if (pSourceController != null)
			{
				CoreTask pTask = CoreTask.Wrap(pSourceController.ManaController.DoGainMana(pResult));
				if (pTask.Prime())
				{
					yield return StartCoroutine(pTask);
				}
			}
			foreach (Match pMatch in pResult.Matches)
			{
				for (int i = 0; i < pMatch.Gems.Count; ++i)
				{
					AbilityEventData pEventData = new AbilityEventData();
					pEventData.TriggerController = pSourceController;
					pEventData.TriggerCard = pSourceCard;
					pEventData.Colors.Add(pMatch.Color);
					CoreTask pTask = CoreTask.Wrap(GameController.Instance.DoTriggeredAbilities(pEventData, TriggerType.OnGemIsDestroyed));
					if (pTask.Prime())
					{
						yield return StartCoroutine(pTask);
					}
				}
			}
			CollapseAndRefill();
		}

		private static bool SatisfiesColors(Gem pGem, List<GemType> lColors, BooleanOperator eOperator)
		{
			if (!pGem.IsMatchable || pGem.Support != null)
			{
				return false;
			}
			if (lColors == null || lColors.Count == 0)
			{
				return true;
			}
			bool bContains = lColors.Contains(pGem.Type);
			return eOperator == BooleanOperator.Non ? !bContains : bContains;
		}

		private static bool SatisfiesAbilityTypes(Gem pGem, List<GemAbilityType> lTypes, BooleanOperator eOperator)
		{
			if (lTypes == null || lTypes.Count == 0)
			{
				return true;
			}
			int iFound = 0;
			for (int i = 0; i < lTypes.Count; ++i)
			{
				if (HasAbilityType(pGem, lTypes[i]))
				{
					++iFound;
				}
			}
			switch (eOperator)
			{
			case BooleanOperator.And:
				return iFound == lTypes.Count;
			case BooleanOperator.Non:
				return iFound == 0;
			}
			return iFound > 0;
		}

		private static bool HasAbilityType(Gem pGem, GemAbilityType eType)
		{
			switch (eType)
			{
			case GemAbilityType.Basic:
				return pGem.IsBasic;
			case GemAbilityType.Support:
				return pGem.Support != null;
			case GemAbilityType.Activate:
				return pGem.ActivatedAbility != null;
			case GemAbilityType.Shield:
				return pGem.ActivatedAbility != null && pGem.ActivatedAbility.Shield > 0;
			case GemAbilityType.Energized:
				return pGem.Energized;
			case GemAbilityType.Adapted:
				return pGem.ActivatedAbility != null && pGem.ActivatedAbility.IsAdapted;
			case GemAbilityType.GraveyardGem:
				return pGem.IsGraveyardGem;
			}
			return false;
		}

		// Marks iCount basic gems as graveyard gems of sOwnerId, never more than iMaxCount of them on the board when a maximum is given
		public IEnumerator DoSpawnGraveyardGem(PlayerController pPlayerController, int iCount, string sOwnerId, int iMaxCount)
		{
			if (iMaxCount > 0)
			{
				int iExisting = GetGems(delegate(Gem pGem) { return pGem.IsGraveyardGem && pGem.GraveyardOwnerId == sOwnerId; }).Count;
				iCount = Mathf.Min(iCount, iMaxCount - iExisting);
			}
			List<Point> lCandidates = GetGems(delegate(Gem pGem) { return pGem.IsBasic && pGem.Type != GemType.Planeswalker; });
			for (int i = 0; i < iCount && lCandidates.Count > 0; ++i)
			{
				Point pPoint = Random.GetRandomValue(lCandidates);
				lCandidates.Remove(pPoint);
				Gem pGem = _board.GetGem(pPoint.X, pPoint.Y);
				pGem.IsGraveyardGem = true;
				pGem.GraveyardOwnerId = sOwnerId;
			}
			yield break;
		}

		////////////////////////////////////////////////////////////////////////////////////////////// Helpers

		private List<Point> GetGems(System.Predicate<Gem> funcMatch)
		{
			List<Point> lPoints = new List<Point>();
			for (int i = 0; i < _board.Gems.Count; ++i)
			{
				if (_board.Gems[i] != null && funcMatch(_board.Gems[i]))
				{
					lPoints.Add(_board.IndexToPoint(i));
				}
			}
			return lPoints;
		}

		private static Point ToPoint(Vector2 v)
		{
			return new Point(Mathf.RoundToInt(v.x), Mathf.RoundToInt(v.y));
		}
	}
}
