using System.Collections.Generic;
using Lorrorio.Core;
using MTGPQ.Abilities;
using MTGPQ.Actions;
using MTGPQ.Controller;
using MTGPQ.Data;
using MTGPQ.Effects;
using MTGPQ.Model;
using Xunit;

namespace Tests.Battle
{
    /// <summary>
    /// A card of the game data for each rule family that came in last: a trigger, an action, a condition
    /// </summary>
    public class RuleTests : FightFixture
    {
        public RuleTests()
        {
            _opponent.GetComponent<AIInputController>().Disable();
        }

        private Card Cast(PlayerController player, string sCardId)
        {
            Card card = CardFactory.CreateCard(sCardId, player);
            player.Player.MoveCardToHand(card);
            Run(player.CardController.DoCastCard(card));
            return card;
        }

        [Fact]
        public void ACardPutIntoAGraveyardTriggersItsAbility()
        {
            Card mourner = Cast(_human, "card_ashen_mourner");
            int iHealth = _human.Player.Health;

            Run(_human.CardController.DoMoveCardToGraveyard(mourner, StackPosition.Last));

            Assert.Equal(LocationType.Graveyard, mourner.Location);
            Assert.Equal(iHealth + 2, _human.Player.Health);
        }

        [Fact]
        public void ASpellGivesItsCastersCreaturesProtectionFromItsColour()
        {
            Card mourner = Cast(_human, "card_ashen_mourner");
            Card enemy = Cast(_opponent, "card_ashen_mourner");

            Cast(_human, "card_warding_light");

            Assert.True(mourner.HasEffect<ProtectionFromRed>());
            Assert.False(enemy.HasEffect<ProtectionFromRed>());
        }

        [Fact]
        public void TheCompanionConditionHoldsForTheDeckWithABeastOnly()
        {
            int iHumanHealth = _human.Player.Health;
            int iOpponentHealth = _opponent.Player.Health;

            Cast(_human, "card_pack_call");
            Cast(_opponent, "card_pack_call");
            Cast(_human, "card_pack_call");

            Assert.Equal(iHumanHealth + 6, _human.Player.Health);
            Assert.Equal(iOpponentHealth, _opponent.Player.Health);
        }

        [Fact]
        public void AnAbilityOnItsControllersEventsIgnoresTheOpponentsConversionsCastsAndPlaneswalkerAbilities()
        {
            Card source = Cast(_human, "card_ashen_mourner");
            FilterData filter = new FilterData
            {
                ControlType = ControlType.Control,
                ManaColorFilter = new ManaColorFilterData { ManaColors = new List<ManaColor> { ManaColor.Red } },
                Count = new ComparisonValue { ComparisonType = ComparisonType.GreaterEqual, Value = 1 },
            };
            AbilityData ability = new AbilityData { SourceType = SourceType.Any, Filter = filter, Conditions = new List<ConditionData>() };
            var triggers = new TriggerBase[] { new OnGemConvertedTrigger(), new OnPostCastCardTrigger(), new OnPlaneswalkerUseAbilityTrigger() };
            foreach (PlayerController player in new[] { _human, _opponent })
            {
                AbilityEventData data = new AbilityEventData
                {
                    SourceCard = source, SourceController = _human,
                    TriggerCard = CardFactory.CreateCard("card_cinder_pup", player), TriggerController = player,
                    MatchResult = new MatchResult { Matches = new List<Match> { new Match { Type = GemType.Red } } },
                };
                foreach (TriggerBase trigger in triggers)
                {
                    Assert.True(trigger.Check(data, ability) == (player == _human), trigger.GetType().Name);
                }
            }
        }

        [Fact]
        public void AnAnyTriggerWithoutAFilterIsDescribedAsAnyPlayers()
        {
            CardData card = CardFactory.CreateCard("card_ashen_mourner", _human).Data;
            AbilityData ability = new AbilityData { SourceType = SourceType.Any };

            Assert.Equal("Whenever a card is casted,", new OnCastCardTrigger().GetDescription(card, ability));
            Assert.Equal("Whenever a player gains life,", new OnGainLifeTrigger().GetDescription(card, ability));
            Assert.Equal("Whenever any aura is casted or enchantment enter battlefield", new OnConstellationTrigger().GetDescription(card, ability));
        }

        [Fact]
        public void ACardPutOnTopOfTheLibraryItIsInMovesToItsTop()
        {
            CardStack library = _human.Player.Library;
            Card last = library.GetLast();
            int iCount = library.Count;

            _human.Player.MoveCardToLibrary(last, StackPosition.First);

            Assert.Same(last, library.GetFirst());
            Assert.Equal(iCount, library.Count);
        }

        [Fact]
        public void TheDiscardPriorityChoosesWhichCardOfTheHandGoes()
        {
            CardStack hand = _human.Player.Hand;
            foreach (TargetPriority ePriority in new[] { TargetPriority.LastToFirst, TargetPriority.FirstToLast })
            {
                Card first = hand.GetFirst();
                TargetGroup targets = new TargetGroup();
                targets.Cards.AddRange(hand.GetCards());
                AbilityEventData data = new AbilityEventData { SourceController = _human, SourceCard = first };

                Run(new DiscardCardAction().DoResolve(data, new ActionData { Count = 1, TargetPriority = ePriority }, targets, null));

                Assert.Equal(ePriority == TargetPriority.LastToFirst, first.Location == LocationType.Graveyard);
                Assert.Equal(1, _human.Player.Graveyard.Count);
                _human.Player.MoveCardToHand(_human.Player.Graveyard.GetFirst());
            }
        }
    }
}
