using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using Host;
using Lorrorio.Core;
using MTGPQ;
using MTGPQ.Context;
using MTGPQ.Controller;
using MTGPQ.Data;
using MTGPQ.Model;
using MTGPQ.Selectors;
using MTGPQ.Service;
using UnityEngine;
using Tests.Battle;
using Xunit;

namespace Tests.AI
{
    /// <summary>
    /// The opponent played by the AI, as PlayerController.Create gives it to the non-human player
    /// </summary>
    public class AITests : FightFixture
    {
        private readonly AIInputController _ai;

        public AITests()
        {
            _ai = _opponent.GetComponent<AIInputController>();
            _ai.Disable();
            EndHumanTurn();
        }

        // The AI of the non-human player, as PlayerController.Create gives it, for another player
        private static AIInputController AddAI(PlayerController player)
        {
            AIInputSelector selector = player.gameObject.AddComponent<AIInputSelector>();
            selector.PlayerController = player;
            player.Selector = selector;
            return player.gameObject.AddComponent<AIInputController>();
        }

        /// <summary>
        /// A board without matches whose only swaps line up three reds on row 0 (swapping (2,0) and (2,1)), found first, or three whites on row 6
        /// (swapping (6,5) and (6,6)): no other gem is of the opponent's colours (white, blue)
        /// </summary>
        private void SetBoard()
        {
            Board board = _game.BoardController.Board;
            GemType[] filler = { GemType.Black, GemType.Red, GemType.Green, GemType.Planeswalker };
            for (int y = 0; y < board.Height; y++)
            {
                for (int x = 0; x < board.Width; x++)
                {
                    board.GetGem(x, y).Type = filler[(x + 2 * y) % filler.Length];
                }
            }
            board.GetGem(0, 0).Type = GemType.Red;
            board.GetGem(1, 0).Type = GemType.Red;
            board.GetGem(2, 1).Type = GemType.Red;
            board.GetGem(4, 6).Type = GemType.White;
            board.GetGem(5, 6).Type = GemType.White;
            board.GetGem(6, 5).Type = GemType.White;
            Assert.False(board.HasMatches());
        }

        // The human's one swap ends its turn; the opponent's turn begins with its AI still off
        private void EndHumanTurn()
        {
            SetBoard();
            _human.Player.SwapsRemaining = 1;
            _game.Dispatcher.OnSwapGems.Invoke(new Vector2(2, 0), new Vector2(2, 1), false);
            EngineLoop.RunUntil(() => !_game.BoardController.Locked && !_opponent.Locked, 3000);
            Assert.Same(_opponent, _game.GetCurrentPlayerController());
        }

        private void PlayOpponentTurn(Func<bool> until)
        {
            _ai.Enable();
            Assert.True(EngineLoop.RunUntil(() => until() || _game.IsGameOver, 20000), "the AI did not act");
        }

        [Fact]
        public void TheAISwapsTheGemsOfItsColoursAndItsTurnEnds()
        {
            SetBoard();
            foreach (Card card in _opponent.Player.Hand.GetCards())
            {
                card.Mana.Clear();
            }

            PlayOpponentTurn(() => _game.GetCurrentPlayerController() == _human);

            Assert.Equal(1, _opponent.ManaController.GetMatchedMadeByPlayerFromColor(ManaColor.White));
            Assert.Equal(0, _opponent.Player.SwapsRemaining);
            foreach (ManaColor color in new[] { ManaColor.Black, ManaColor.Red, ManaColor.Green })
            {
                Assert.Equal(0, _opponent.ManaController.GetMatchedMadeByPlayerFromColor(color));
            }
        }

        [Fact]
        public void TheAICastsACardWhosePriceIsPaid()
        {
            Card acolyte = _opponent.Player.Hand.FindCardByStaticID("card_lantern_acolyte") ?? _opponent.Player.Library.FindCardByStaticID("card_lantern_acolyte");
            _opponent.Player.MoveCardToHand(acolyte);
            acolyte.Mana.AddMana(ManaColor.White, acolyte.Mana.ConvertedCastingCost);
            int iHealth = _opponent.Player.Health;

            PlayOpponentTurn(() => acolyte.Location == LocationType.Battlefield);

            Assert.Equal(iHealth + 3, _opponent.Player.Health);
        }

        [Fact]
        public void TheAIUsesTheDearestPlaneswalkerAbilityItsLoyaltyPays()
        {
            PlaneswalkerAbilityPool loyalty = _opponent.PlaneswalkerAbilityController.PlaneswalkerAbilityPool;
            loyalty.AddMana(9 - loyalty.Accumulated);
            int iHand = _opponent.Player.Hand.Count;

            PlayOpponentTurn(() => loyalty.Accumulated == 0);

            Assert.Equal(iHand + 2, _opponent.Player.Hand.Count);
        }

        [Fact]
        public void TwoAIsPlayAFightToItsEnd()
        {
            AddAI(_human);

            PlayOpponentTurn(() => false);

            Assert.True(_game.IsGameOver);
            Assert.True(_game.Loser.Player.Health <= 0);
            Assert.True(_game.Turn > 2);
        }
    }
}
