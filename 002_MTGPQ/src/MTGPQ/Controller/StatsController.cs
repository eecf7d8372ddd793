/*
 * Collects match statistics during simulation runs and shows them in an on-screen debug panel that
 * can export the report to a text file. Outside callers drive it: OnBeginTurn and OnBeginSwap
 * start a fresh per-turn or per-swap Sample, OnMatchResult and OnCascade add to that Sample and to
 * the running total, and OnEndTurn and OnEndSwap sum the finished Sample's gems into a running
 * maximum. For those maxima to be right, each begin call must come before its matches and the end
 * call after them. Print builds the report from the total Sample and the plain counters only.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using UnityEngine;
using MTGPQ.Data;
using MTGPQ.Model;

namespace MTGPQ.Controller
{
	public class StatsController : MonoBehaviour
	{
		/// <summary>
		/// Histograms for one span of play: MatchCounts is indexed by gems in a match, Cascades by
		/// cascade count, and GemTypes by the GemType value, holding gems matched of that type.
		/// </summary>
		private class Sample
		{
			/// <summary>
			/// One slot per grid cell, so the index is the match size; the last index also takes
			/// every larger match.
			/// </summary>
			public int[] MatchCounts = new int[Constants.kGridWidth * Constants.kGridHeight];
			public int[] Cascades = new int[30];
			/// <summary>
			/// Indexed by casting GemType to int, so this relies on the enum values running from
			/// zero without gaps.
			/// </summary>
			public int[] GemTypes = new int[Enum.GetValues(typeof(GemType)).Length];
		}

		/// <summary>
		/// Looks up the singleton on first access and caches it afterwards.
		/// </summary>
		public GameController GameController
		{
			get
			{
				if (null == _gameController)
				{
					_gameController = GameController.Instance;
				}
				return _gameController;
			}
		}
		public BoardController BoardController
		{
			get
			{
				if (null == _boardController)
				{
					_boardController = BoardController.Instance;
				}
				return _boardController;
			}
		}

		[SerializeField]
		private GUISkin _skin;
		private Vector2 _scroll = Vector2.zero;
		private GameController _gameController;
		private BoardController _boardController;
		
		private int _turns = 0;
		private int _swaps = 0;
		private int _reshuffles = 0;
		private int _bonusMatches = 0;
		private int _turnMaxTotalTypes = 0;
		private int _swapMaxTotalTypes = 0;
		
		/// <summary>
		/// _turn and _swap are replaced on each begin call, while _total keeps adding up for the
		/// life of the component.
		/// </summary>
		private Sample _turn = new Sample();
		private Sample _swap = new Sample();
		private Sample _total = new Sample();

		void Start()
		{
			if (_skin == null)
			{
				_skin = Resources.Load<GUISkin>("EllarioDebugger/guiskin_console");
			}
		}

		void OnGUI()
		{
			// The panel is drawn only in simulation mode, so the GUI does nothing otherwise.
			if (!Constants.kSimulation)
			{
				return;
			}

			if (null != _skin)
			{
				GUI.skin = _skin;
			}
			
			const int debugWindowWidth = 600;
			int debugWindowHeight = Screen.height;
			
			GUI.Box(new Rect(0f, 0f, debugWindowWidth, debugWindowHeight), string.Empty);
			
			GUI.color = Color.green;
			
			GUILayout.BeginArea(new Rect(10, 10, debugWindowWidth-20, debugWindowHeight - 40));
				_scroll = GUILayout.BeginScrollView(_scroll);
				GUILayout.Label(Print());
				if (GUILayout.Button("Export"))
				{
					// The Simulations folder under the data path must already exist, because
					// File.WriteAllText does not create directories; the current time in the name
					// keeps each export separate.
					string path = Path.Combine(
						Path.Combine(Application.dataPath, "Simulations"),
						"sim-" + string.Format("{0:yyyy-MM-dd_hh-mm-ss-tt}", DateTime.Now) + ".txt");
					File.WriteAllText(path, Print());
				}
				GUILayout.EndScrollView();
			GUILayout.EndArea();
		}

		private string Print()
		{
			StringBuilder sb = new StringBuilder();

			sb.AppendLine("[Conf]");
			sb.AppendLine(string.Format("  {0} {1}", "Width ".PadRight(20, '.'), BoardController.Board.Width));
			sb.AppendLine(string.Format("  {0} {1}", "Height ".PadRight(20, '.'), BoardController.Board.Height));
			sb.AppendLine(string.Format("  {0} {1}", "Gem Types ".PadRight(20, '.'), Constants.kGemTypes.Count));
			// Every listed color adds a trailing ", ", so the line ends with a comma when any
			// color is set.
			string colors = string.Empty;
			ManaData manaData = Constants.kSimulationColors;
			if (manaData.Red > 0) colors += "Red, ";
			if (manaData.Green > 0) colors += "Green, ";
			if (manaData.Blue > 0) colors += "Blue, ";
			if (manaData.Black > 0) colors += "Black, ";
			if (manaData.White > 0) colors += "White, ";
			sb.AppendLine(string.Format("  {0} {1}", "Colors ".PadRight(20, '.'), colors));
			sb.AppendLine(string.Empty);

			sb.AppendLine("[Stats]");
			sb.AppendLine(string.Format("  {0} {1}", "Turns ".PadRight(20, '.'), _turns));
			sb.AppendLine(string.Format("  {0} {1}", "Swaps ".PadRight(20, '.'), _swaps));
			sb.AppendLine(string.Format("  {0} {1}", "Reshuffles ".PadRight(20, '.'), _reshuffles));
			sb.AppendLine(string.Format("  {0} {1}", "Bonus Matches ".PadRight(20, '.'), _bonusMatches));
			sb.AppendLine(string.Empty);

			sb.AppendLine("[Matches]");
			int totalMatchSizes = 0;
			int totalMatches = 0;
			// Weighted average of match size: with MatchCounts[3]=4 and MatchCounts[4]=1, sizes
			// sum to 16 over 5 matches, giving 3.2.
			for (int i = 0; i < _total.MatchCounts.Length; ++i)
			{
				totalMatchSizes += i * _total.MatchCounts[i];
				totalMatches += _total.MatchCounts[i];
			}
			for (int i = 0; i < _total.MatchCounts.Length; ++i)
			{
				// Only non-empty rows are printed, so totalMatches is above zero whenever the
				// percentage is computed.
				if (_total.MatchCounts[i] > 0)
				{
					sb.AppendLine(string.Format(
						" {0} {1} [{2}%]",
						string.Format("Match {0}{1} ", 
						i, 
						i == _total.MatchCounts.Length - 1 ? "+" : string.Empty)
						.PadRight(20, '.'),
						_total.MatchCounts[i].ToString().PadRight(7),
						(((float)_total.MatchCounts[i] / totalMatches) * 100).ToString("0.00")));
				}
			}
			sb.AppendLine("------------");
			if (totalMatches > 0)
			{
				sb.AppendLine(string.Format("  {0} {1}", "Weighted Avg ".PadRight(20, '.'), ((float)totalMatchSizes / totalMatches).ToString()));
			}
			sb.AppendLine(string.Format("  {0} {1}", "Total ".PadRight(20, '.'), totalMatches.ToString()));
			sb.AppendLine(string.Empty);

			sb.AppendLine("[Types]");
			int totalTypes = 0;
			for (int i = 0; i < _total.GemTypes.Length; ++i)
			{
				totalTypes += _total.GemTypes[i];
			}
			for (int i = 0; i < _total.GemTypes.Length; ++i)
			{
				if (_total.GemTypes[i] > 0)
				{
					sb.AppendLine(string.Format(
						" {0} {1} [{2}%]",
						string.Format("{0} ", (GemType)i).PadRight(20, '.'),
						_total.GemTypes[i].ToString().PadRight(7),
						(((float)_total.GemTypes[i] / totalTypes) * 100).ToString("0.00")));
				}
			}
			sb.AppendLine("------------");
			sb.AppendLine(string.Format("  {0} {1}", "Total ".PadRight(20, '.'), totalTypes.ToString()));
			sb.AppendLine(string.Empty);

			sb.AppendLine("[Cascades]");
			int totalCascadeSizes = 0;
			int totalCascades = 0;
			for (int i = 0; i < _total.Cascades.Length; ++i)
			{
				totalCascadeSizes += i * _total.Cascades[i];
				totalCascades += _total.Cascades[i];
			}
			for (int i = 0; i < _total.Cascades.Length; ++i)
			{
				if (_total.Cascades[i] > 0)
				{
					sb.AppendLine(string.Format(
						" {0} {1} [{2}%]",
						string.Format("Cascade {0}{1} ", 
						i, 
						i == _total.Cascades.Length - 1 ? "+" : string.Empty)
						.PadRight(20, '.'),
						_total.Cascades[i].ToString().PadRight(7),
						(((float)_total.Cascades[i] / totalCascades) * 100).ToString("0.00")));
				}
			}
			sb.AppendLine("------------");
			if (totalCascades > 0)
			{
				sb.AppendLine(string.Format("  {0} {1}", "Weighted Avg ".PadRight(20, '.'), ((float)totalCascadeSizes / totalCascades).ToString()));
			}
			sb.AppendLine(string.Empty);

			sb.AppendLine("[Turn Stats]");
			sb.AppendLine(string.Format("  {0} {1}", "Max Gems Turn ".PadRight(20, '.'), _turnMaxTotalTypes.ToString()));
			if (_turns > 0)
			{
				// Uses the all-time gem count over turns, e.g. 60 gems over 12 turns gives 5.
				sb.AppendLine(string.Format("  {0} {1}", "Avg. Gems Per Turn ".PadRight(20, '.'), ((float)totalTypes / _turns).ToString()));
			}
			sb.AppendLine(string.Empty);

			sb.AppendLine("[Swap Stats]");
			sb.AppendLine(string.Format("  {0} {1}", "Max Gems Swap ".PadRight(20, '.'), _swapMaxTotalTypes.ToString()));
			if (_swaps > 0)
			{
				sb.AppendLine(string.Format("  {0} {1}", "Avg. Gems Per Swap ".PadRight(20, '.'), ((float)totalTypes / _swaps).ToString()));
			}

			return sb.ToString();
		}

		public void OnBeginTurn()
		{
			_turns++;
			_turn = new Sample();
		}
		
		/// <summary>
		/// Sums the current turn's gems over every type and keeps the largest such sum seen so far.
		/// </summary>
		public void OnEndTurn()
		{
			int totalTypes = 0;
			for (int i = 0; i < _turn.GemTypes.Length; ++i)
			{
				totalTypes += _turn.GemTypes[i];
			}
			if (totalTypes > _turnMaxTotalTypes)
			{
				_turnMaxTotalTypes = totalTypes;
			}
		}
		
		public void OnBeginSwap()
		{
			_swaps++;
			_swap = new Sample();
		}
		
		/// <summary>
		/// Same as OnEndTurn, but for the current swap's Sample.
		/// </summary>
		public void OnEndSwap()
		{
			int totalTypes = 0;
			for (int i = 0; i < _swap.GemTypes.Length; ++i)
			{
				totalTypes += _swap.GemTypes[i];
			}
			if (totalTypes > _swapMaxTotalTypes)
			{
				_swapMaxTotalTypes = totalTypes;
			}
		}
		
		public void OnReshuffle()
		{
			_reshuffles++;
		}

		/// <summary>
		/// Each match is counted once in the swap, turn and total Samples. The size is clamped to
		/// the last MatchCounts slot first, and GemTypes adds that clamped size.
		/// </summary>
		public void OnMatchResult(MatchResult matchResult)
		{
			for (int i = 0; i < matchResult.Matches.Count; ++i)
			{
				Match match = matchResult.Matches[i];
				int gemCount = match.Gems.Count;

				if (gemCount >= _total.MatchCounts.Length)
				{
					gemCount = _total.MatchCounts.Length - 1;
				}

				// The bonus threshold is compared against the clamped size.
				if (gemCount >= Constants.kBonusMatchCount)
				{
					_bonusMatches++;
				}
				
				_swap.MatchCounts[gemCount]++;
				_swap.GemTypes[(int)match.Type] += gemCount;
				
				_turn.MatchCounts[gemCount]++;
				_turn.GemTypes[(int)match.Type] += gemCount;
				
				_total.MatchCounts[gemCount]++;
				_total.GemTypes[(int)match.Type] += gemCount;
			}
		}
		
		/// <summary>
		/// Counts are clamped to the last slot, so with 30 slots a cascade of 35 lands in index 29.
		/// </summary>
		public void OnCascade(int count)
		{
			if (count >= _total.Cascades.Length)
			{
				count = _total.Cascades.Length - 1;
			}
			
			_swap.Cascades[count]++;
			_turn.Cascades[count]++;
			_total.Cascades[count]++;
		}
	}
}
