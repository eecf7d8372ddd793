using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using Host;
using Lorrorio.Core;
using MTGPQ;
using MTGPQ.BattleTest;
using MTGPQ.Context;
using MTGPQ.Controller;
using MTGPQ.Data;
using MTGPQ.Model;
using MTGPQ.Service;
using MTGPQ.View;
using UnityEngine;
using Xunit;

namespace Tests.Battle
{
    /// <summary>
    /// A fight's human inputs recorded by the player's GameInputRecorder, then played again by a UserInputRecordPlayerController in a new fight from the same seed
    /// </summary>
    public class ReplayTests : GameDataFixture
    {
        private const int kSeed = 4321;
        private const int kTurns = 16;

        private GameContext _context;

        public override void Dispose()
        {
            EndFight();
            base.Dispose();
        }

        /// <summary>
        /// The fight scene: its board view (whose swaps go to the game's dispatcher) and its context
        /// </summary>
        private GameController StartFight()
        {
            GameObject scene = new GameObject("GameScene");
            new GameObject("BoardView").AddComponent<BoardView>().transform.SetParent(scene.transform);
            _context = scene.AddComponent<GameContext>();
            _context.Seed = kSeed;
            Run(_context.SetupScene());
            return _context.GameController;
        }

        private void EndFight()
        {
            if (_context != null)
            {
                UnityEngine.Object.Destroy(_context.gameObject);
                EngineLoop.RunFrame();
                _context = null;
            }
        }

        /// <summary>
        /// Runs the fight for some turns; the AI plays the opponent; on the human player's turns (when given) it makes the last swap that matches
        /// </summary>
        private static void Play(GameController game, bool bPlayHuman)
        {
            PlayerController human = game.GetHumanPlayer();
            for (int iFrame = 0; iFrame < 20000 && !game.IsGameOver && game.Turn < kTurns; ++iFrame)
            {
                EngineLoop.RunFrame();
                if (bPlayHuman && game.GetCurrentPlayerController() == human && !human.Locked && !game.BoardController.Locked && human.Player.Phase == Phase.Main)
                {
                    List<GemSwapOutcome> outcomes = game.BoardController.GetGemSwapOutcomes();
                    GemSwap swap = outcomes[outcomes.Count - 1].GemSwap;
                    game.Dispatcher.OnSwapGems.Invoke(new Vector2(swap.A.X, swap.A.Y), new Vector2(swap.B.X, swap.B.Y), false);
                }
            }
        }

        [Fact]
        public void AFightWithCastsPlayedAgainFromItsRecordedInputsAndSeedEndsWithTheSameLifeTotalsAndBoard()
        {
            GameController game = StartFight();
            // The player keeps its first card from casting itself: its cards view records the toggle
            Card held = game.GetHumanPlayer().Player.Hand.GetCards()[0];
            game.GetHumanPlayer().CardController.CardHandView.GetCardView(held).OnAutoCastToggle();
            Play(game, true);
            EncounterInputData recorded = game.GetHumanPlayer().GetInputRecorder().GetRecordedData();
            string sBoard = Board(game);
            int iTurns = game.Turn;
            int iHumanHealth = game.GetHumanPlayer().Player.Health;
            int iOpponentHealth = game.GetAIPlayer().Player.Health;
            Assert.NotNull(recorded);
            Assert.True(iTurns > 4);
            Assert.Contains(recorded.m_lAllTurnInputs, input => input.InputType == InputType.SwapGem);
            Assert.Contains(recorded.m_lAllTurnInputs, input => input.InputType == InputType.ToggleDisableCard);
            Assert.Equal(LocationType.Hand, held.Location);
            Assert.True(CombatLog.Instance.CurrentGameStatByPlayer[game.GetHumanPlayer().Player].XCreatureCast > 0, "no card cast itself");
            Assert.True(iHumanHealth != game.GetHumanPlayer().Player.Planeswalker.MaxHp || iOpponentHealth != game.GetAIPlayer().Player.Planeswalker.MaxHp, "no life was lost nor gained");
            EndFight();

            game = StartFight();
            UserInputRecordPlayerController replay = game.GetHumanPlayer().gameObject.AddComponent<UserInputRecordPlayerController>();
            replay.SetInputData(recorded);
            Play(game, false);
            Assert.Equal(iTurns, game.Turn);
            Assert.Equal(iHumanHealth, game.GetHumanPlayer().Player.Health);
            Assert.Equal(iOpponentHealth, game.GetAIPlayer().Player.Health);
            Assert.Equal(sBoard, Board(game));
        }

        // The cards on both battlefields and in the human player's hand
        private static string Board(GameController game)
        {
            List<Card> cards = new List<Card>(game.GetHumanPlayer().Player.Battlefield.GetCards());
            cards.AddRange(game.GetAIPlayer().Player.Battlefield.GetCards());
            cards.AddRange(game.GetHumanPlayer().Player.Hand.GetCards());
            return string.Join(" ", cards.ConvertAll(c => c.Id + "@" + c.Location));
        }
    }
}
