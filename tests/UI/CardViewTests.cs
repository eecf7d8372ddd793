using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using MTGPQ.Events;
using MTGPQ.Data;
using MTGPQ.Model;
using MTGPQ.Utilities;
using MTGPQ.View;
using Tests.Battle;
using TMPro;
using UnityEngine;
using Xunit;
using static Tests.Frames;

namespace Tests.UI
{
    public class CardViewTests : GameDataFixture
    {
        private readonly Card _pup;
        private readonly UGUICardView _view;

        public CardViewTests()
        {
            Entity entity = ApplicationContextProxy.StaticDatabaseLocator.Get<ICardDatabase>().GetCard("card_cinder_pup");
            _pup = CardFactory.CreateCard(entity, false);
            _view = new GameObject("CardView").AddComponent<UGUICardView>();
            // The texts the card view's prefab gives it, each in its frame (the mana's gem...)
            foreach (string sField in new[] { "_textTitle", "_manaText", "_textPower", "_textToughness" })
            {
                GameObject frame = new GameObject(sField + "Frame");
                frame.transform.SetParent(_view.transform, false);
                TextMeshProUGUI text = new GameObject(sField).AddComponent<TextMeshProUGUI>();
                text.transform.SetParent(frame.transform, false);
                SetField(_view, sField, text);
            }
        }

        private TextMeshProUGUI Text(string name)
        {
            for (System.Type type = _view.GetType(); type != null; type = type.BaseType)
            {
                FieldInfo field = type.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.DeclaredOnly);
                if (field != null)
                {
                    return (TextMeshProUGUI)field.GetValue(_view);
                }
            }
            return null;
        }

        // As the hand and the open library fill a card's view
        private void Show()
        {
            _view.SetCard(_pup);
            _view.SetTitle(DescriptionGenerator.GetTitleLocalized(_pup));
            _view.SetMana(_pup.Mana.Accumulated, _pup.Mana.Cost, false, _pup.Mana.CostModifiedPositive);
            _view.SetPowerToughness(_pup.GetComponent<Stats>());
        }

        [Fact]
        public void ACardViewShowsAGameDataCardsTitleManaAndPowerToughness()
        {
            Show();

            Assert.Equal(DescriptionGenerator.GetTitleLocalized(_pup.Data), Text("_textTitle").text);
            Assert.Contains("Cinder", Text("_textTitle").text);
            Assert.Equal("5", Text("_manaText").text);
            Assert.Equal("2", Text("_textPower").text);
            Assert.Equal("2", Text("_textToughness").text);
            Assert.Equal(_pup.Id, _view.cardId);
        }

        [Fact]
        public void ACardViewShowsTheManaStillToPayAndARaisedCostInRed()
        {
            Mana.SetManaAmount(_pup.Mana.Accumulated, ManaColor.Red, 2);
            _pup.Mana.Cost.Colorless += 1;

            Show();

            Assert.Equal("4", Text("_manaText").text);
            Assert.Equal(ManaUtilities.Red, Text("_manaText").color);
        }

        private static CardFullscreenController FullscreenController(out FullscreenCardContainer container, out CardFullscreenStateEventDispatcher dispatcher)
        {
            // Inactive: no frame lays the carousel's items out (their prefab is not written)
            GameObject root = new GameObject("CardFullscreen");
            root.SetActive(false);
            container = root.AddComponent<FullscreenCardContainer>();
            dispatcher = ScriptableObject.CreateInstance<CardFullscreenStateEventDispatcher>();
            CardFullscreenController controller = root.AddComponent<CardFullscreenController>();
            SetField(controller, "_container", container);
            SetField(controller, "_eventDispatcher", dispatcher);
            return controller;
        }

        [Fact]
        public void TheFullscreenCardScreenShowsItsCardsFromTheFocusedOneAndItsCloseRaisesClose()
        {
            CardFullscreenController controller = FullscreenController(out FullscreenCardContainer container, out CardFullscreenStateEventDispatcher dispatcher);
            bool bClosed = false;
            dispatcher.AddListener(CardFullscreenStateEvents.Close, () => bClosed = true);

            controller.ShowCard(new CardFullscreenParameters { CardIDs = new List<string> { "card_cinder_pup", "card_mossback_boar" }, FocusedIndex = 1 });
            controller.OnClose();

            Assert.Equal(new[] { "card_cinder_pup", "card_mossback_boar" }, container.Data.Select(card => card.StaticId));
            Assert.Equal(1, container.GetCurrentIndex());
            Assert.True(bClosed);
        }

        [Fact]
        public void TheFullscreenCardScreenShowsACardOnceUnlessDuplicatesAreAllowed()
        {
            List<string> lIds = new List<string> { "card_cinder_pup", "card_cinder_pup" };
            CardFullscreenController once = FullscreenController(out FullscreenCardContainer onceContainer, out _);
            CardFullscreenController twice = FullscreenController(out FullscreenCardContainer twiceContainer, out _);

            once.ShowCard(new CardFullscreenParameters { CardIDs = lIds });
            twice.ShowCard(new CardFullscreenParameters { CardIDs = lIds, DuplicatesAllowed = true });

            Assert.Single(onceContainer.Data);
            Assert.Equal(2, twiceContainer.Data.Count);
        }
    }
}
