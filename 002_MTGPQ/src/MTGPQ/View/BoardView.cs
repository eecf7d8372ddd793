/*
 * Draws a match-3 board as a grid of GemView objects under a generated root and plays coroutine
 * animations for swaps, matches, collapses, refills, ability and support markers, countdowns and
 * gem conversions. Callers set width and height before SetGems or DoAnimateConvertGemAction,
 * because those create the view grid on first use through BoardViewFactory. Gem lists from the
 * model are row-major (index y * width + x), while _gemViews is indexed [x, y]. Most animation
 * methods collect GemView coroutines in a CoreTaskGroup and yield until all finish; swap and
 * collapse also exchange _gemViews entries so the array keeps mirroring the model. Input flows
 * back through the two Dispatch methods, which find a view's grid coordinates and forward them to
 * BoardEventDispatcher only while interactable.
 */
using Lorrorio.Tween;
using MTGPQ.Controller;
using MTGPQ.Data;
using MTGPQ.Events;
using MTGPQ.Model;
using MTGPQ.Utilities;
using Torvavo.Drawing;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Lorrorio.Core;

namespace MTGPQ.View
{
	public class BoardView : CoreMonoBehaviour
	{
        /// <summary>
        /// Distance from the board camera at which match, row and column particles spawn. A
        /// position is converted to viewport space, its z replaced with this value, then converted
        /// back, so the particle keeps its screen spot at a fixed depth.
        /// </summary>
        private const float kDefaultParticlesDepth = 25f;

        [SerializeField]
	  	private Camera _boardCamera;

		[ShowName]
		[SerializeField]
		private TweenGroup _onOpponentTurnTween = null;

		[ShowName]
		[SerializeField]
		private TweenGroup _onPlayerTurnTween = null;

        [SerializeField]
        private MeshRenderer _background;

        [SerializeField]
        private Transform _particlesPivot;
		
		/// <summary>
		/// Size of one cell in board local units; GridPointToLocalPosition multiplies grid
		/// coordinates by this and by _elementHeight.
		/// </summary>
		[SerializeField]
		private float _elementWidth = 100;

		[SerializeField]
		private float _elementHeight = 100;

		[SerializeField]
		private float _delayBetweenManaTrail = 0.1f;

        public SwapGemsEvent _onSwapGems = new SwapGemsEvent();

		/// <summary>
		/// Grid size used by CreateGemView and by every loop over the views; zero makes those loops
		/// do nothing. Both must be set before the first SetGems.
		/// </summary>
		private int _width = 0;
		private int _height = 0;

		/// <summary>
		/// Created once by InitRoot; gem views are parented here when the grid is first built.
		/// </summary>
		private GameObject _boardRoot = null;
		/// <summary>
		/// Indexed [column, row], the transpose of the row-major gem lists. Null until SetGems or
		/// DoAnimateConvertGemAction first runs.
		/// </summary>
		private GemView[,] _gemViews = null;

		private bool _interactable = false;

		/// <summary>
		/// Swaps drawn as debug lines every frame; null or empty draws nothing.
		/// </summary>
		private List<GemSwapOutcome> _gemSwapOutcome = new List<GemSwapOutcome>();

        /// <summary>
        /// Views whose type changed in the latest DoAnimateConvertGemAction. Cleared at the start
        /// of each call and handed out by reference, so a caller keeping the list sees the next
        /// clear.
        /// </summary>
        private List<GemView> m_lLatestConvertedGems = new List<GemView>();

        public MeshRenderer Background { get { return _background; } }

        public GemView[,] GemViews { get { return _gemViews; } }

        public float DelayBetweenManaTrail { get { return _delayBetweenManaTrail; } }

        public Camera BoardCamera { get { return _boardCamera; } }

        public IBoardEventDispatcher BoardEventDispatcher { get; set; }

        public void CreateParticles(GameObject particlesPrefab)
        {
            // Parented with worldPositionStays false, so the prefab's own local offset becomes
            // relative to _particlesPivot.
            GameObject particles = Instantiate(particlesPrefab);
            particles.transform.SetParent(_particlesPivot, false);
        }

		public void SetWidth(int width)
		{
			_width = width;
		}

		public void SetHeight(int height)
		{
			_height = height;
		}

		private void InitRoot()
		{
			// Later calls are no-ops. Zero position and unit scale keep gem local positions equal
			// to the values from GridPointToLocalPosition.
			if (_boardRoot == null)
			{
				_boardRoot = new GameObject("_root");
				_boardRoot.transform.parent = transform;
				_boardRoot.transform.localPosition = Vector3.zero;
				_boardRoot.transform.localScale = Vector3.one;
			}
		}

		public IEnumerator DoHighlight()
		{
			// Yields once per frame until the tween group stops; with no group assigned the
			// coroutine ends at once. DoDarken does the same with the opponent tween.
			if (_onPlayerTurnTween != null)
			{
				_onPlayerTurnTween.PlayGroup();
				while (_onPlayerTurnTween.IsPlaying)
				{
					yield return null;
				}
			}
		}
		
		public IEnumerator DoDarken()
		{
			if (_onOpponentTurnTween != null)
			{
				_onOpponentTurnTween.PlayGroup();
				while (_onOpponentTurnTween.IsPlaying)
				{
					yield return null;
				}
			}
		}

		/// <summary>
		/// Pushes the whole model into the views: gems[i * _width + j] goes to _gemViews[j, i], so
		/// with width 7, gems[9] lands in view [2, 1]. The list needs at least width * height
		/// entries. Every view is first snapped back to its grid position, which clears offsets
		/// left by earlier animations.
		/// </summary>
		public void SetGems(List<Gem> gems)
		{
			InitRoot();

			if (null == _gemViews)
			{
				_gemViews = Lorrorio.Core.SingletonBehaviour<BoardViewFactory>.Instance.CreateGemView(_width, _height);
				UpdateBoardTransforms(true);
				UpdateGemTransforms(true);
			}
			else
			{
				UpdateBoardTransforms();
				UpdateGemTransforms();
			}

			for (int i = 0; i < _height; ++i)
			{
				for (int j = 0; j < _width; ++j)
				{
					Gem gem = gems[i * _width + j];
					GemView gemView = _gemViews[j, i];
					// A null gem leaves an empty cell, so the view is hidden but kept for reuse by
					// later refills.
					if (gem == null)
					{
						gemView.SetHidden(true);
						continue;
					}

					gemView.SetHidden(false);
					gemView.SetGemType(gem.Type);
					gemView.ResetGemAbilities(gem.ActivatedAbility, gem.Support, gem.Energized, gem.IsGraveyardGem, gem.CardHelpView);
				}
			}
		}

		public void SetInteractable(bool flag)
		{
			_interactable = flag;
		}

		public void ShowGemSwapOutcomes(List<GemSwapOutcome> gemSwapOutcomes)
		{
			// Keeps the caller's list itself; later changes to it show up in the debug lines.
			_gemSwapOutcome = gemSwapOutcomes;
		}

		public void HideGemSwapOutcomes()
		{
			_gemSwapOutcome = null;
		}

		protected void Start()
		{

		}

		protected void Update()
		{
			if (_gemSwapOutcome != null && _gemSwapOutcome.Count > 0)
			{
				for (int i = 0; i < _gemSwapOutcome.Count; ++i)
				{
					// One magenta line from the world centre of cell A to cell B for each outcome.
					GemSwap swap = _gemSwapOutcome[i].GemSwap;
					Drawing.DrawLine(GridPointToWorldPosition(swap.A), GridPointToWorldPosition(swap.B), Color.magenta);
				}
			}
		}

        /// <summary>
        /// Plays both cells' hint animations in parallel and waits only if the task group reports
        /// something to wait for.
        /// </summary>
        public IEnumerator DoAnimateHint(Vector2 a, Vector2 b)
        {
            GemView bView = _gemViews[(int)b.x, (int)b.y];
            CoreTaskGroup taskGroup = new CoreTaskGroup();
            taskGroup.AddTask(bView.DoAnimateHint());

            GemView aView = _gemViews[(int)a.x, (int)a.y];
            taskGroup.AddTask(aView.DoAnimateHint());

            if (taskGroup.ShouldWait())
            {
                yield return StartCoroutine(taskGroup.Wait());
            }
        }

		/// <summary>
		/// Tweens each view to the other's cell at the same time, waits, then exchanges the array
		/// entries. Without the exchange, later lookups at a or b would find the view that has
		/// moved away.
		/// </summary>
		public IEnumerator DoAnimateSwap(Vector2 a, Vector2 b)
		{
			Lorrorio.Core.SingletonBehaviour<GameSFXFactory>.Instance.PlaySwap();

			GemView bView = _gemViews[(int)b.x, (int)b.y];
			CoreTaskGroup taskGroup = new CoreTaskGroup();
			taskGroup.AddTask(bView.DoAnimateMove(GridPointToLocalPosition((int)a.x, (int)a.y), GemTweenType.Swap));

			GemView aView = _gemViews[(int)a.x, (int)a.y];
			taskGroup.AddTask(aView.DoAnimateMove(GridPointToLocalPosition((int)b.x, (int)b.y), GemTweenType.Swap));

			if (taskGroup.ShouldWait())
			{
				yield return StartCoroutine(taskGroup.Wait());
			}

			_gemViews[(int)a.x, (int)a.y] = bView;
			_gemViews[(int)b.x, (int)b.y] = aView;
		}

		/// <summary>
		/// Fires all effects in one step and never waits: one sound per match (the match-4 sound
		/// when rows or columns are cleared), a particle and explosion per matched gem, and one
		/// particle per cleared row or column. Cleared views are only hidden, staying in the array
		/// for collapse and refill to reuse.
		/// </summary>
		public IEnumerator DoAnimateMatches(List<Match> matches)
		{
			if (matches.Count <= 0)
			{
				yield break;
			}

			for (int i = 0; i < matches.Count; ++i)
			{

				if (matches[i].DestroyedRows.Count > 0 || matches[i].DestroyedColumns.Count > 0)
				{
					Lorrorio.Core.SingletonBehaviour<GameSFXFactory>.Instance.PlayMatch4();
				}
				else
				{
					Lorrorio.Core.SingletonBehaviour<GameSFXFactory>.Instance.PlayMatch();
				}

				for (int j = 0; j < matches[i].Gems.Count; ++j)
				{
					GemView gemView = _gemViews[matches[i].Gems[j].X, matches[i].Gems[j].Y];
                    Vector3 position = GridPointToWorldPosition(matches[i].Gems[j]);
                    Vector3 vPosition = _boardCamera.WorldToViewportPoint(position);
                    vPosition.z = kDefaultParticlesDepth;
                    position = _boardCamera.ViewportToWorldPoint(vPosition);
                    Lorrorio.Core.SingletonBehaviour<BoardViewFactory>.Instance.CreateMatchParticleAtPosition(position, matches[i].Type);
                    gemView.ShowExplosion(matches[i].Gems[j].X, matches[i].Gems[j].Y, matches[i].Gems, true);
                    gemView.SetHidden(true);
				}

				for (int j = 0; j < matches[i].DestroyedRows.Count; ++j)
				{
                    // Centre of the row: x = kGridWidth * 0.5 - 0.5, so with a grid width of 8 it
                    // is 3.5, halfway between columns 3 and 4.
                    Vector3 targetPos = GridPointToWorldPosition((Constants.kGridWidth * 0.5f) - 0.5f, matches[i].DestroyedRows[j]);
                    Vector3 vTargetPos = _boardCamera.WorldToViewportPoint(targetPos);
                    vTargetPos.z = kDefaultParticlesDepth;
                    targetPos = _boardCamera.ViewportToWorldPoint(vTargetPos);
                    Lorrorio.Core.SingletonBehaviour<BoardViewFactory>.Instance.CreateRowParticleAtPosition(targetPos);

					// Hides the full row even if some of its gems were already hidden by the match
					// loop above.
					for (int k = 0; k < _width; ++k)
					{
						_gemViews[k, matches[i].DestroyedRows[j]].SetHidden(true);
					}
				}

				for (int j = 0; j < matches[i].DestroyedColumns.Count; ++j)
				{
                    // Same centring as for rows, along y using kGridHeight.
                    Vector3 targetPos = GridPointToWorldPosition(matches[i].DestroyedColumns[j], (Constants.kGridHeight * 0.5f) - 0.5f);
                    Vector3 vTargetPos = _boardCamera.WorldToViewportPoint(targetPos);
                    vTargetPos.z = kDefaultParticlesDepth;
                    targetPos = _boardCamera.ViewportToWorldPoint(vTargetPos);
                    Lorrorio.Core.SingletonBehaviour<BoardViewFactory>.Instance.CreateColumnParticleAtPosition(targetPos);

                    for (int k = 0; k < _height; ++k)
					{
						_gemViews[matches[i].DestroyedColumns[j], k].SetHidden(true);
					}
				}
			}
		}

		/// <summary>
		/// For each move the view at From tweens to To, the view previously at To jumps instantly
		/// to From, and the array entries are exchanged. Moves are applied in list order, so a
		/// later move whose From equals an earlier To picks up the moved view. Example: move (2,3)
		/// to (2,5) sends view [2,3] sliding to row 5 and places the former [2,5] view at row 3.
		/// The cascade sound plays once per move.
		/// </summary>
		public IEnumerator DoAnimateCollapse(CollapseResult collapse)
		{
			CoreTaskGroup taskGroup = new CoreTaskGroup();

			if (null != collapse.Moves)
			{
				List<Move> moves = collapse.Moves;
				for (int i = 0; i < moves.Count; ++i)
				{
					Lorrorio.Core.SingletonBehaviour<GameSFXFactory>.Instance.PlayCascade();

					GemView fromView = _gemViews[moves[i].From.X, moves[i].From.Y];
					GemView toView = _gemViews[moves[i].To.X, moves[i].To.Y];

					taskGroup.AddTask(fromView.DoAnimateMove(GridPointToLocalPosition(moves[i].To), GemTweenType.Collapse));
					toView.transform.localPosition = GridPointToLocalPosition(moves[i].From);

					_gemViews[moves[i].From.X, moves[i].From.Y] = toView;
					_gemViews[moves[i].To.X, moves[i].To.Y] = fromView;
				}
			}

			if (taskGroup.ShouldWait())
			{
				yield return StartCoroutine(taskGroup.Wait());
			}
		}

		/// <summary>
		/// Pairs gems[i] with Spawns[i] by index, so Spawns needs at least as many entries as Gems.
		/// Only Spawns is null-checked. The view already at each To cell is reused: retyped, placed
		/// at From, then tweened down to To. A null gem hides that cell without animating.
		/// </summary>
		public IEnumerator DoAnimateRefill(RefillResult refillResult)
		{
			CoreTaskGroup taskGroup = new CoreTaskGroup();

			if (null != refillResult.Spawns)
			{
				List<Gem> gems = refillResult.Gems;
				List<Move> moves = refillResult.Spawns;
				for (int i = 0; i < gems.Count; ++i)
				{
					GemView gemView = _gemViews[moves[i].To.X, moves[i].To.Y];

					if (gems[i] == null)
					{
						gemView.SetHidden(true);
						continue;
					}

					gemView.SetHidden(false);
					gemView.SetGemType(gems[i].Type);
					gemView.transform.localPosition = GridPointToLocalPosition(moves[i].From);
					taskGroup.AddTask(gemView.DoAnimateMove(GridPointToLocalPosition(moves[i].To), GemTweenType.Refill));
				}
			}

			if (taskGroup.ShouldWait())
			{
				yield return StartCoroutine(taskGroup.Wait());
			}
		}

		/// <summary>
		/// The first result alone decides a single card-level effect: a shine on the support gem
		/// for a support card, or the activated-ability effect for a non-spell card on the
		/// battlefield. Then each result spawns its gem animation in parallel with the rest.
		/// </summary>
		public IEnumerator DoAnimateSpawnActivatedAbilities(List<ActivatedAbilityResult> activatedAbilityResults, UGUICardView cardView = null)
		{
			CoreTaskGroup taskGroup = new CoreTaskGroup();
			VFXFactory factory = VFXFactory.Instance;

			if (activatedAbilityResults.Count > 0)
			{
				ActivatedAbility activatedAbility = activatedAbilityResults[0].ActivatedAbility;

				if (null != activatedAbility.Ability.Card)
				{
					if (activatedAbility.Ability.Card.IsSupport)
					{
						Card card = activatedAbility.Ability.Card;
						GemView view = card.Controller.BoardController.GetSupportGemView(card);
						factory.CreateSupportShineAction(view.transform);
					}
					else if (!activatedAbility.Ability.Card.IsSpell && (activatedAbility.Ability.Card.Location == LocationType.Battlefield))
					{
						factory.CreateActivatedAbility(activatedAbility.Ability.Card);
					}
				}
			}

			for (int i = 0; i < activatedAbilityResults.Count; ++i)
			{
				ActivatedAbilityResult activatedAbilityResult = activatedAbilityResults[i];
				GemView view = _gemViews[activatedAbilityResult.Position.X, activatedAbilityResult.Position.Y];

				UGUICardView viewClone = cardView;
				// Shown effects play unless the ability is trapped and its controller is not the
				// human player; a hidden trap gets only the generic trap effect.
				if (!activatedAbilityResult.ActivatedAbility.IsTrapped || 
					(activatedAbilityResult.ActivatedAbility.IsTrapped && 
						activatedAbilityResult.ActivatedAbility.Ability.Controller == activatedAbilityResult.ActivatedAbility.Ability.Controller.GameController.GetHumanPlayer()))
				{
					if (null != activatedAbilityResult.ActivatedAbility.Ability.Card)
					{
						// Trail starts at the card, or at the controller's planeswalker when the
						// ability has no card, and is coloured with that source's mana data.
						factory.CreateColoredTrail(activatedAbilityResult.ActivatedAbility.Ability.Card, 
							view.transform.position, 
							activatedAbilityResult.ActivatedAbility.Ability.Card.GetComponent<Mana>().Data);
					}
					else
					{
						factory.CreateColoredTrail(VFXFactory.GetPlaneswalkerPosition(activatedAbilityResult.ActivatedAbility.Ability.Controller),
							view.transform.position,
							activatedAbilityResult.ActivatedAbility.Ability.Controller.Player.Mana.Data);
					}

					// Every result after the first gets its own clone of cardView under the same
					// parent, so no two gems share one card view; the first uses cardView itself.
					if (i > 0 && cardView != null)
					{
						viewClone = cardView.CloneView(false);
						viewClone.transform.SetParent(cardView.transform.parent, false);
						if (activatedAbilityResult.ActivatedAbility.IsTrapped)
						{
							// Trapped clones are pushed 1500 units along their local negative z.
							viewClone.transform.Translate(new Vector3(0, 0, -1500));
						}
					}
				}
				else
				{
					factory.CreateOnCastHiddenTrapGemEffect();
				}

				Card card = activatedAbilityResult.ActivatedAbility.Ability.Card;
				if (card != null)
				{
					// A graveyard card with no view borrows a clone from its controller's hand
					// view.
					if (viewClone == null && card.Location == LocationType.Graveyard)
					{
						viewClone = card.Controller.CardController.CardHandView.GetCardViewClone(card);
					}

					// Writes into the model's row-major gem list using that board's Width, not
					// _width.
					card.Controller.BoardController.Board.Gems[activatedAbilityResult.Position.Y * card.Controller.BoardController.Board.Width + activatedAbilityResult.Position.X].CardHelpView = viewClone;
				}

				taskGroup.AddTask(view.DoAnimateSpawnActivatedAbility(activatedAbilityResult.ActivatedAbility, viewClone, true));
			}

			if (taskGroup.ShouldWait())
			{
				yield return StartCoroutine(taskGroup.Wait());
			}
		}

		/// <summary>
		/// Despawns all listed ability markers in parallel and waits for them together.
		/// </summary>
		public IEnumerator DoAnimateDespawnActivatedAbilities(List<ActivatedAbilityResult> activatedAbilityResults)
		{
			CoreTaskGroup taskGroup = new CoreTaskGroup();

			for (int i = 0; i < activatedAbilityResults.Count; ++i)
			{
				ActivatedAbilityResult activatedAbilityResult = activatedAbilityResults[i];
				GemView view = _gemViews[activatedAbilityResult.Position.X, activatedAbilityResult.Position.Y];
				taskGroup.AddTask(view.DoAnimateDespawnActivatedAbility(activatedAbilityResult.ActivatedAbility));
			}

			if (taskGroup.ShouldWait())
			{
				yield return StartCoroutine(taskGroup.Wait());
			}
        }

        /// <summary>
        /// Runs a single spawn animation; an empty cell ends the coroutine at once, and the wrapped
        /// task is started only when Prime returns true. DoAnimateDespawnSupport works the same
        /// way.
        /// </summary>
        public IEnumerator DoAnimateSpawnSupport(SupportResult supportResult)
        {
            GemView view = _gemViews[supportResult.Position.X, supportResult.Position.Y];

            if (null == view)
            {
                yield break;
            }

            CoreTask task = CoreTask.Wrap(view.DoAnimateSpawnSupport(supportResult.Support, true));

            if (task.Prime())
            {
                yield return StartCoroutine(task);
            }
        }

        public IEnumerator DoAnimateDespawnSupport(SupportResult supportResult)
        {
            GemView view = _gemViews[supportResult.Position.X, supportResult.Position.Y];
            if (null == view)
            {
                yield break;
            }

            CoreTask task = CoreTask.Wrap(view.DoAnimateDespawnSupport(supportResult.Support));

            if (task.Prime())
            {
                yield return StartCoroutine(task);
            }
        }

        /// <summary>
        /// Parallel energized-marker spawns, one per listed cell; the despawn method below mirrors
        /// it.
        /// </summary>
        public IEnumerator DoAnimateSpawnEnergized(List<Point> results)
		{
			CoreTaskGroup taskGroup = new CoreTaskGroup();

			for (int i = 0; i < results.Count; ++i)
			{
				Point containerPosition = results[i];
				GemView view = _gemViews[containerPosition.X, containerPosition.Y];
				taskGroup.AddTask(view.DoAnimateSpawnEnergized(true));
			}

			if (taskGroup.ShouldWait())
			{
				yield return StartCoroutine(taskGroup.Wait());
			}
		}

		public IEnumerator DoAnimateDespawnEnergized(List<Point> results)
		{
			CoreTaskGroup taskGroup = new CoreTaskGroup();

			for (int i = 0; i < results.Count; ++i)
			{
				Point containerPosition = results[i];
				GemView view = _gemViews[containerPosition.X, containerPosition.Y];
				taskGroup.AddTask(view.DoAnimateDespawnEnergized());
			}

			if (taskGroup.ShouldWait())
			{
				yield return StartCoroutine(taskGroup.Wait());
			}
		}

		/// <summary>
		/// The player controller is passed through to each graveyard-gem spawn animation.
		/// </summary>
		public IEnumerator DoAnimateSpawnGraveyardGem(List<Point> results, PlayerController playerController)
		{
			CoreTaskGroup taskGroup = new CoreTaskGroup();

			for (int i = 0; i < results.Count; ++i)
			{
				Point containerPosition = results[i];
				GemView view = _gemViews[containerPosition.X, containerPosition.Y];
				taskGroup.AddTask(view.DoAnimateSpawnGraveyardGem(playerController, true));
			}

			if (taskGroup.ShouldWait())
			{
				yield return StartCoroutine(taskGroup.Wait());
			}
		}

		/// <summary>
		/// Completes in one step. Null and basic gems are skipped; an ability countdown takes
		/// precedence, and a support countdown is shown only when the gem has no counting ability.
		/// </summary>
		public IEnumerator DoAnimateGemCountdown(List<Gem> gems)
		{
			for (int i = 0; i < _height; ++i)
			{
				for (int j = 0; j < _width; ++j)
				{
					Gem gem = gems[i * _width + j];
					GemView gemView = _gemViews[j, i];
					if (gem == null || gem.IsBasic)
					{
						continue;
					}

					if (gem.ActivatedAbility != null && gem.ActivatedAbility.HasCountdown)
					{
						Lorrorio.Core.SingletonBehaviour<BoardViewFactory>.Instance.CreateCounterActivatedAbilityEffect(gemView.transform, gem.Type);
						gemView.UpdateCountdown(gem.ActivatedAbility.Countdown);
					}
					else if (gem.Support != null && gem.Support.HasCountdown)
					{
						Lorrorio.Core.SingletonBehaviour<BoardViewFactory>.Instance.CreateCounterActivatedAbilityEffect(gemView.transform, gem.Type);
						gemView.UpdateCountdown(gem.Support.Countdown);
					}
				}
			}

			yield break;
		}

		/// <summary>
		/// Refreshes a support gem's shield and reinforcement numbers from the model, with a
		/// counter effect coloured by the view's own gem type.
		/// </summary>
		public IEnumerator DoAnimateSupportShieldCountdown(SupportResult supportResult)
		{
			GemView view = _gemViews[supportResult.Position.X, supportResult.Position.Y];

			if (view != null)
			{
				Lorrorio.Core.SingletonBehaviour<BoardViewFactory>.Instance.CreateCounterSupportEffect(view.transform, view.Type);
				view.UpdateShield(supportResult.Support.Stats.SupportShield);
				int numReinforce = GameUtility.GetNumberOfReinforcements(supportResult.Support.Card);
				view.UpdateReinforce(numReinforce);
			}

            yield break;
        }

        /// <summary>
        /// Finds the view through the card's controller board rather than a grid position. Losing a
        /// reinforcement colours the effect with GemType.Void instead of the view's type.
        /// </summary>
        public IEnumerator DoAnimateSupportShieldReinforced(Support support, bool bLoseReinforce = false)
        {
            GemView view = support.Card.Controller.BoardController.GetSupportGemView(support.Card);

            if (view != null)
            {
                if (bLoseReinforce)
                {
                    Lorrorio.Core.SingletonBehaviour<BoardViewFactory>.Instance.CreateCounterSupportEffect(view.transform, GemType.Void);
                }
                else
                {
                    Lorrorio.Core.SingletonBehaviour<BoardViewFactory>.Instance.CreateCounterSupportEffect(view.transform, view.Type);
                }                
                view.UpdateShield(support.Stats.SupportShield);
                int numReinforce = GameUtility.GetNumberOfReinforcements(support.Card);
                view.UpdateReinforce(numReinforce);
            }

            yield break;
        }

        /// <summary>
        /// Builds or resets the grid like SetGems, then animates only cells whose type changed.
        /// Example: previous Red, now Blue gets retyped and animated; previous None is never
        /// compared, and an unchanged gem's view is left as it was. All changes animate in
        /// parallel.
        /// </summary>
        public IEnumerator DoAnimateConvertGemAction(List<Gem> gems, List<GemType> previousTypes)
        {
            InitRoot();
            m_lLatestConvertedGems.Clear();

            if (null == _gemViews)
            {
                _gemViews = Lorrorio.Core.SingletonBehaviour<BoardViewFactory>.Instance.CreateGemView(_width, _height);
                UpdateBoardTransforms(true);
                UpdateGemTransforms(true);
            }
            else
            {
                UpdateBoardTransforms();
                UpdateGemTransforms();
            }

            CoreTaskGroup taskGroup = new CoreTaskGroup();

            for (int i = 0; i < _height; ++i)
            {
                for (int j = 0; j < _width; ++j)
                {
                    Gem gem = gems[i * _width + j];
                    GemType prevType = previousTypes[i * _width + j];
                    GemView gemView = _gemViews[j, i];
                    if (gem == null)
                    {
                        gemView.SetHidden(true);
                        continue;
                    }

                    if (prevType != GemType.None && gem.Type != prevType)
                    {
                        gemView.SetHidden(false);
                        gemView.SetGemType(gem.Type);
                        taskGroup.AddTask(gemView.DoAnimateConvertGem());
                        m_lLatestConvertedGems.Add(gemView);
                    }
                }
            }

            if (taskGroup.ShouldWait())
            {
                yield return StartCoroutine(taskGroup.Wait());
            }
        }

        /// <summary>
        /// Does nothing while not interactable. Scans the whole grid; if several cells hold the
        /// view the last one wins, and if none does the source stays (0, 0). The target is source
        /// plus direction with no bounds check here.
        /// </summary>
        public void DispatchSwapGemsEvent(GemView view, Vector2 direction)
		{
			if (!_interactable) 
			{
				return;
			}
		
			Vector2 p0 = Vector2.zero;
			for (int i = 0; i < _height; ++i)
			{
				for (int j = 0; j < _width; ++j)
				{
					if (_gemViews[j, i] == view)
					{
						p0.x = j;
						p0.y = i;
					}
				}
			}

			if (BoardEventDispatcher != null)
			{
				BoardEventDispatcher.OnSwapGems.Invoke(p0, new Vector2(p0.x + direction.x, p0.y + direction.y), false);
			}
		}

		/// <summary>
		/// The break exits only the inner loop, so the scan continues through the remaining rows.
		/// </summary>
		public void DispatchShowHelpEvent(GemView view)
		{
			if (!_interactable) 
			{
				return;
			}
		
			if (BoardEventDispatcher != null)
			{
				for (int i = 0; i < _height; ++i)
				{
					for (int j = 0; j < _width; ++j)
					{
						if (_gemViews[j, i] == view)
                        {
							BoardEventDispatcher.OnShowHelp.Invoke(j, i);
							break;
						}
					}
				}
			}
		}

        public List<GemView> GetLatestConvertedGems()
        {
            return m_lLatestConvertedGems;
        }

		/// <summary>
		/// Reparenting uses worldPositionStays false, after which every view is snapped to its
		/// cell's local position.
		/// </summary>
		private void UpdateGemTransforms(bool reparent = false)
		{
			for (int i = 0; i < _height; ++i)
			{
				for (int j = 0; j < _width; ++j)
				{
					if (reparent)
					{
						_gemViews[j, i].transform.SetParent(_boardRoot.transform, false);
					}
					
					_gemViews[j, i].transform.localPosition = GridPointToLocalPosition(j, i);
				}
			}
		}

		private void UpdateBoardTransforms(bool reparent = false)
		{
		}

        /// <summary>
        /// Clears the explosion state on every view, passing no match list.
        /// </summary>
        public void ResetGemExplosionView()
        {
            for (int i = 0; i < _height; ++i)
            {
                for (int j = 0; j < _width; ++j)
                {
                    _gemViews[j, i].ShowExplosion(j, i, null, false);
                }
            }
        }
		
		private Vector3 GridPointToLocalPosition(MTGPQ.Model.Point point)
		{
			return GridPointToLocalPosition(point.X, point.Y);
		}
		
		/// <summary>
		/// Cell centre relative to the board centre, with grid y growing downward and local y
		/// upward. Centring uses Constants.kGridWidth and kGridHeight, not _width and _height.
		/// Example: element width 100 and grid width 7 gives x = 0 -&gt; 50 - 350 = -300, and x = 3
		/// -&gt; 0.
		/// </summary>
		private Vector3 GridPointToLocalPosition(float x, float y)
		{
			float xPos = x * _elementWidth + _elementWidth * 0.5f - _elementWidth * Constants.kGridWidth * 0.5f;
			float yPos = -y * _elementHeight - _elementHeight * 0.5f + _elementHeight * Constants.kGridHeight * 0.5f;
			return new Vector3(xPos, yPos, 0);
		}
		
		public Vector3 GridPointToWorldPosition(MTGPQ.Model.Point point)
		{
			return GridPointToWorldPosition(point.X, point.Y);
		}
		
		/// <summary>
		/// Converts through this component's transform, not _boardRoot's.
		/// </summary>
		private Vector3 GridPointToWorldPosition(float x, float y)
		{
			return transform.TransformPoint(GridPointToLocalPosition(x, y));
		}
	}
}
