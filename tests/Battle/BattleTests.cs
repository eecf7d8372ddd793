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
using MTGPQ.Effects;
using MTGPQ.Mission;
using MTGPQ.Model;
using MTGPQ.Service;
using UnityEngine;
using Xunit;

namespace Tests.Battle
{
    public class BattleTests : FightFixture
    {
        public BattleTests()
        {
            // The test plays the opponent's turns itself
            _opponent.GetComponent<AIInputController>().Disable();
        }

        private void Settle()
        {
            EngineLoop.RunFrame();
            EngineLoop.RunUntil(() => _game.IsGameOver || (!_game.BoardController.Locked && !_game.GetCurrentPlayerController().Locked), 3000);
        }

        /// <summary>
        /// A board without matches where swapping (2,0) and (2,1) lines up three gems of the type given on row 0
        /// </summary>
        private void SetBoard(GemType eType)
        {
            Board board = _game.BoardController.Board;
            GemType[] filler = { GemType.White, GemType.Blue, GemType.Black, GemType.Green };
            for (int y = 0; y < board.Height; y++)
            {
                for (int x = 0; x < board.Width; x++)
                {
                    board.GetGem(x, y).Type = filler[(x + 2 * y) % filler.Length] == eType ? GemType.Planeswalker : filler[(x + 2 * y) % filler.Length];
                }
            }
            board.GetGem(0, 0).Type = eType;
            board.GetGem(1, 0).Type = eType;
            board.GetGem(2, 1).Type = eType;
            Assert.False(board.HasMatches());
        }

        private Card GiveFullMana(PlayerController player, string sCardId)
        {
            Card card = player.Player.Hand.FindCardByStaticID(sCardId) ?? player.Player.Library.FindCardByStaticID(sCardId) ?? CardFactory.CreateCard(sCardId, player);
            player.Player.MoveCardToHand(card);
            foreach (ManaColor color in card.Mana.Colors)
            {
                card.Mana.AddMana(color, card.Mana.ConvertedCastingCost);
            }
            return card;
        }

        private void EndTurn()
        {
            PlayerController current = _game.GetCurrentPlayerController();
            SetBoard(GemType.Black);
            current.Player.SwapsRemaining = 1;
            _game.Dispatcher.OnSwapGems.Invoke(new Vector2(2, 0), new Vector2(2, 1), false);
            Settle();
        }

        [Fact]
        public void TheFightStartsWithTheHandsDrawnAndThePlayerInItsMainPhase()
        {
            Assert.Same(_human, _game.GetCurrentPlayerController());
            Assert.Equal(Phase.Main, _human.Player.Phase);
            Assert.Equal(Constants.kMaxHandSize, _human.Player.Hand.Count);
            Assert.Equal(_human.Player.Planeswalker.MaxHp, _human.Player.Health);
        }

        [Fact]
        public void ASwapThatMatchesGivesManaOfTheGemsColourAndOneThatDoesNotIsRefused()
        {
            Card pup = GiveFullMana(_human, "card_cinder_pup");
            pup.Mana.Clear();
            SetBoard(GemType.Red);
            _human.Player.SwapsRemaining = 2;

            _game.Dispatcher.OnSwapGems.Invoke(new Vector2(4, 4), new Vector2(5, 4), false);
            Settle();
            Assert.Equal(2, _human.Player.SwapsRemaining);
            Assert.Equal(0, pup.Mana.ConvertedCastingCostAccumulated);

            _game.Dispatcher.OnSwapGems.Invoke(new Vector2(2, 0), new Vector2(2, 1), false);
            Settle();
            Assert.Equal(1, _human.Player.SwapsRemaining);
            Assert.True(Mana.GetManaAmount(pup.Mana.Accumulated, ManaColor.Red) >= 3);
        }

        [Fact]
        public void ACardWhosePriceIsPaidIsCastAndItsAbilityApplies()
        {
            int iHealth = _opponent.Player.Health;
            Card pup = GiveFullMana(_human, "card_cinder_pup");

            _game.Dispatcher.OnCastCard.Invoke(_human.Player.Id, pup.Id);
            Settle();

            Assert.Equal(LocationType.Battlefield, pup.Location);
            Assert.Equal(iHealth - 2, _opponent.Player.Health);
            Assert.Equal(1, CombatLog.Instance.CurrentGameStatByPlayer[_human.Player].XCreatureCast);
        }

        [Fact]
        public void AReadyCardCastsItselfInItsControllersMainPhaseUnlessThePlayerTurnedItOff()
        {
            Card pup = GiveFullMana(_human, "card_cinder_pup");
            Card boar = GiveFullMana(_human, "card_mossback_boar");
            _human.CardController.CardHandView.GetCardView(boar).OnAutoCastToggle();
            SetBoard(GemType.Black);
            _human.Player.SwapsRemaining = 2;

            _game.Dispatcher.OnSwapGems.Invoke(new Vector2(2, 0), new Vector2(2, 1), false);
            Settle();

            Assert.Equal(LocationType.Battlefield, pup.Location);
            Assert.Equal(LocationType.Hand, boar.Location);
        }

        [Fact]
        public void ACardWithoutItsPriceIsNotCast()
        {
            Card pup = GiveFullMana(_human, "card_cinder_pup");
            pup.Mana.Clear();

            _game.Dispatcher.OnCastCard.Invoke(_human.Player.Id, pup.Id);
            Settle();

            Assert.Equal(LocationType.Hand, pup.Location);
        }

        [Fact]
        public void AnUpkeepAbilityTriggersOnItsControllersUpkeepOnly()
        {
            Card totem = GiveFullMana(_human, "card_wildgrowth_totem");
            _game.Dispatcher.OnCastCard.Invoke(_human.Player.Id, totem.Id);
            Settle();
            int iHealth = _human.Player.Health;

            EndTurn();
            Assert.Equal(iHealth, _human.Player.Health);
            EndTurn();
            Assert.Equal(iHealth + 2, _human.Player.Health);
        }

        [Fact]
        public void AnUnblockedCreatureHitsTheDefenderAndAPlayerAtZeroLoses()
        {
            Card boar = GiveFullMana(_human, "card_mossback_boar");
            _game.Dispatcher.OnCastCard.Invoke(_human.Player.Id, boar.Id);
            Settle();
            EndTurn();
            EndTurn();

            int iHealth = _opponent.Player.Health;
            _opponent.Player.Health = 4;
            EndTurn();

            Assert.True(_game.IsGameOver);
            Assert.Same(_opponent, _game.Loser);
            Assert.True(iHealth > 4);
        }

        [Fact]
        public void ACreatureThatAssignsDamageFromToughnessHitsForItsToughness()
        {
            Card boar = GiveFullMana(_human, "card_mossback_boar");
            _game.Dispatcher.OnCastCard.Invoke(_human.Player.Id, boar.Id);
            Settle();
            EndTurn();
            EndTurn();

            boar.GetComponent<EffectController>().GetOrAddEffect<AssignDamageFromToughness>(_human, boar, this, DurationType.UntilEndOfTurn);
            int iHealth = _opponent.Player.Health;
            EndTurn();

            Assert.Equal(iHealth - 5, _opponent.Player.Health);
        }

        [Fact]
        public void FlyingLetsAnAttackerPassABlockerAndAnEffectUntilEndOfTurnIsGoneNextTurn()
        {
            Card boar = GiveFullMana(_human, "card_mossback_boar");
            _game.Dispatcher.OnCastCard.Invoke(_human.Player.Id, boar.Id);
            Settle();
            EndTurn();
            Card acolyte = GiveFullMana(_opponent, "card_lantern_acolyte");
            _game.Dispatcher.OnCastCard.Invoke(_opponent.Player.Id, acolyte.Id);
            Settle();
            EndTurn();

            boar.GetComponent<EffectController>().GetOrAddEffect<Flying>(_human, boar, this, DurationType.UntilEndOfTurn);
            int iHealth = _opponent.Player.Health;
            EndTurn();

            Assert.Equal(iHealth - 4, _opponent.Player.Health);
            Assert.False(acolyte.GetComponent<Creature>().IsDestroyed);
            Assert.False(boar.HasEffect<Flying>());
        }

        [Fact]
        public void RemovingOneEffectUntilEndOfTurnLeavesTheOthersTheirTurns()
        {
            Card boar = GiveFullMana(_human, "card_mossback_boar");
            _game.Dispatcher.OnCastCard.Invoke(_human.Player.Id, boar.Id);
            Settle();
            EffectController effects = boar.GetComponent<EffectController>();
            IEffect flying = effects.GetOrAddEffect<Flying>(_human, boar, this, DurationType.UntilEndOfTurn, 2);
            IEffect fromToughness = effects.GetOrAddEffect<AssignDamageFromToughness>(_human, boar, this, DurationType.UntilEndOfTurn, 2);

            Run(effects.RemoveEffect(fromToughness, false, false, DurationType.UntilEndOfTurn));

            Assert.Equal(1, fromToughness.NumTurnsDuration);
            Assert.Equal(2, flying.NumTurnsDuration);
        }

        [Fact]
        public void AMissionCountsTheSpellsCastAndReportsComplete()
        {
            ObjectiveCondition condition = new ObjectiveCondition
            {
                ObjectiveType = ObjectiveType.XSpellCast,
                Value = new ComparisonValue { ComparisonType = ComparisonType.GreaterEqual, Value = 1 },
            };
            GameStats stats = CombatLog.Instance.CurrentGameStatByPlayer[_human.Player];
            Assert.False(ApplicationContextProxy.Missions.IsComplete(stats, _human, ApplicationContextProxy.Encounter, condition));

            Card volley = GiveFullMana(_human, "card_ember_volley");
            _game.Dispatcher.OnCastCard.Invoke(_human.Player.Id, volley.Id);
            Settle();

            Assert.Equal(LocationType.Graveyard, volley.Location);
            Assert.True(ApplicationContextProxy.Missions.IsComplete(stats, _human, ApplicationContextProxy.Encounter, condition));
        }

        [Fact]
        public void ASingleTurnMissionCountsTheBestTurnNotTheFightsSum()
        {
            ObjectiveCondition condition = new ObjectiveCondition
            {
                ObjectiveType = ObjectiveType.XDestroyCardSingleTurn,
                Value = new ComparisonValue { ComparisonType = ComparisonType.GreaterEqual, Value = 2 },
            };
            GameStats stats = CombatLog.Instance.CurrentGameStatByPlayer[_human.Player];
            foreach (int iPups in new[] { 1, 1, 2 })
            {
                for (int i = 0; i < iPups; i++)
                {
                    Run(_opponent.CardController.DoCastCard(CardFactory.CreateCard("card_cinder_pup", _opponent)));
                }
                Card volley = GiveFullMana(_human, "card_ember_volley");
                _game.Dispatcher.OnCastCard.Invoke(_human.Player.Id, volley.Id);
                Settle();
                ApplicationContextProxy.Missions.GetProgress(stats, CombatLog.Instance.GetTurn(CombatLog.Instance.TurnsCount - 1), _human, ApplicationContextProxy.Encounter, condition);

                Assert.Equal(iPups == 2, ApplicationContextProxy.Missions.IsComplete(stats, _human, ApplicationContextProxy.Encounter, condition));
                EndTurn();
                EndTurn();
            }
        }

        [Fact]
        public void AFightLostAsATurnBeginsKeepsThePlayersAndTheBoardLocked()
        {
            Card totem = GiveFullMana(_human, "card_wildgrowth_totem");
            _game.Dispatcher.OnCastCard.Invoke(_human.Player.Id, totem.Id);
            Settle();
            EndTurn();
            // The card drawn as the player's turn begins ends the fight
            _human.Player.Hand.OnCardAdded.AddListener(card => { _human.Player.Health = 0; _game.CheckGameOver(); });

            EndTurn();
            EngineLoop.RunFrames(30);

            Assert.True(_game.IsGameOver);
            Assert.True(_human.Locked);
            Assert.True(_game.BoardController.Locked);
        }

        [Fact]
        public void TheCardTextGeneratorWritesTheTextOfAGameDataCardsAbility()
        {
            Card pup = GiveFullMana(_human, "card_cinder_pup");
            Assert.Equal("When Cinder Pup enters the battlefield, the opponent's planeswalker takes 2 damage.", DescriptionGenerator.GetDescription(pup));
        }
    }
}
