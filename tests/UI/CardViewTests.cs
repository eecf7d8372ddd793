using System.Reflection;
using MTGPQ.Data;
using MTGPQ.Model;
using MTGPQ.Utilities;
using MTGPQ.View;
using Tests.Battle;
using TMPro;
using UnityEngine;
using Xunit;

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

        private static void SetField(object target, string name, object value)
        {
            for (System.Type type = target.GetType(); type != null; type = type.BaseType)
            {
                FieldInfo field = type.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.DeclaredOnly);
                if (field != null)
                {
                    field.SetValue(target, value);
                    return;
                }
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
    }
}
