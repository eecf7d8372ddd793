using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Text.Json;
using Host;
using MTGPQ.Events;
using MTGPQ.View;
using MTGPQ.Data;
using MTGPQ.Model;
using MTGPQ.Service;
using MTGPQ.Utilities;
using UnityEngine;
using Xunit;
using static Tests.Frames;

namespace Tests.Screens
{
    // Deck building, boosters and salvage through the game's model and services, against the game server's stand-in
    // (the address of Resources/BuildInfo.json; .ci/run starts it): a guest logs in, the test puts items in its inventory
    // through the server's controls, and the profile loads them.
    public class DeckScreensTests : IDisposable
    {
        private readonly Boot _boot = Boot.Create(Path.Combine(AppContext.BaseDirectory, "states.json"));
        private readonly HttpClient _control;
        private readonly Runner _runner;

        public DeckScreensTests()
        {
            string host = Lorrorio.Unity.BuildTools.BuildInfo.Datas["client.unity.network.GodfatherHostUrl"].ToString();
            _control = new HttpClient { BaseAddress = new Uri(host + "/control/") };
            _runner = _boot.Root.AddComponent<Runner>();
        }

        public void Dispose()
        {
            UnityEngine.Object.Destroy(_boot.Root);
            EngineLoop.RunFrame();
        }

        private class Runner : MonoBehaviour
        {
        }

        private void RunCoroutine(System.Collections.IEnumerator routine)
        {
            bool done = false;
            _runner.StartCoroutine(Wrap(routine, () => done = true));
            Assert.True(RunUntil(() => done, 3000));
        }

        private static System.Collections.IEnumerator Wrap(System.Collections.IEnumerator routine, Action done)
        {
            yield return routine;
            done();
        }

        // A new guest logged in by the boot (which waits at the agreement, the static data loaded), with these items in its
        // inventory (answered with their ids), and its profile loaded
        private List<JsonElement> LoginWith(params object[] items)
        {
            PlayerPrefs.DeleteAll();
            var agreement = _boot.Presentations["AcceptAgreement"].Presentation;
            Assert.True(RunUntil(() => agreement.GetCurrentStateName() == "AcceptAgreementState", 3000));
            List<JsonElement> created = AddItems(_control, items);
            Assert.Equal(ServiceRequestStatusState.Success, Run(ProfileService.LoadProfile()).State);
            return created;
        }

        internal static List<JsonElement> AddItems(HttpClient control, params object[] items)
        {
            string token = Uri.EscapeDataString(ApplicationContextProxy.UserProfile.Token);
            HttpResponseMessage answer = control.PostAsync("items?token=" + token, new StringContent(JsonSerializer.Serialize(items), Encoding.UTF8)).Result;
            Assert.True(answer.IsSuccessStatusCode);
            return JsonSerializer.Deserialize<List<JsonElement>>(answer.Content.ReadAsStringAsync().Result);
        }

        internal static object CardItem(string staticId, int quantity)
        {
            return new { static_id = staticId, type = "card", properties = JsonSerializer.Serialize(new { quantity = quantity, xp = 0, boosterPackIds = new object[0] }) };
        }

        private static CollectionCard Card(string staticId)
        {
            return ApplicationContextProxy.UserProfile.Collection.GetCardByStaticId(staticId);
        }

        // Varro owning his four cards, with a custom deck of three of them
        private Planeswalker LoginWithVarrosDeck()
        {
            LoginWith();
            return GiveVarrosDeck(_control);
        }

        // Varro's cards, deck and Varro put in the logged in guest's inventory, and its profile loaded again
        internal static Planeswalker GiveVarrosDeck(HttpClient control)
        {
            List<JsonElement> deck = AddItems(control,
                CardItem("card_cinder_pup", 1), CardItem("card_mossback_boar", 1), CardItem("card_ember_volley", 1), CardItem("card_wildgrowth_totem", 1), CardItem("card_tidal_insight", 1),
                new { static_id = string.Empty, type = "deck", properties = JsonSerializer.Serialize(new { planeswalkerId = "pw_varro", name = "My deck", cards = new[] { "card_cinder_pup", "card_mossback_boar", "card_ember_volley" } }) });
            AddItems(control, new { static_id = "pw_varro", type = "planeswalker", properties = JsonSerializer.Serialize(new { xp = 0, customDecks = new[] { deck[deck.Count - 1].GetProperty("id").GetInt32() } }) });
            Assert.Equal(ServiceRequestStatusState.Success, Run(ProfileService.LoadProfile()).State);
            return ApplicationContextProxy.UserProfile.Collection.GetPlaneswalkerByStaticId("pw_varro", true, true);
        }

        private static List<CollectionCard> DeckCards(Planeswalker planeswalker)
        {
            return planeswalker.GetAllDecks(true)[0].Cards.ConvertAll(Card);
        }

        [Fact]
        public void ADeckEditedAndSavedComesBackFromTheProfileAsSaved()
        {
            Planeswalker varro = LoginWithVarrosDeck();
            var added = new List<CollectionCard>();
            var saved = new List<bool>();
            DeckManager.Instance.OnCardAddedToDeck.AddListener(added.Add);
            DeckManager.Instance.OnDeckSaved.AddListener(saved.Add);
            try
            {
                RunCoroutine(DeckManager.Instance.DoAddCardToDeck(DeckCards(varro), varro, Card("card_wildgrowth_totem"), true, true, true));
                RunCoroutine(DeckManager.Instance.DoRemoveCardFromDeck(varro, Card("card_ember_volley"), true));
                RunCoroutine(DeckManager.Instance.DoSaveDeck(DeckCards(varro), varro));
            }
            finally
            {
                DeckManager.Instance.OnCardAddedToDeck.RemoveListener(added.Add);
                DeckManager.Instance.OnDeckSaved.RemoveListener(saved.Add);
            }
            Assert.Equal("card_wildgrowth_totem", Assert.Single(added).StaticId);
            Assert.Equal(new[] { true }, saved);

            // The profile loaded again holds the deck as saved
            Assert.Equal(ServiceRequestStatusState.Success, Run(ProfileService.LoadProfile()).State);
            varro = ApplicationContextProxy.UserProfile.Collection.GetPlaneswalkerByStaticId("pw_varro", true, true);
            Assert.Equal(new[] { "card_cinder_pup", "card_mossback_boar", "card_wildgrowth_totem" }, varro.GetAllDecks(true)[0].Cards);
        }

        [Fact]
        public void ACardAlreadyInTheDeckIsNotAddedAgain()
        {
            Planeswalker varro = LoginWithVarrosDeck();
            Assert.Equal(DeckManager.CardValidity.CopiesAtMax, DeckManager.Instance.GetCardValidity(Card("card_cinder_pup"), DeckCards(varro), varro));

            RunCoroutine(DeckManager.Instance.DoAddCardToDeck(DeckCards(varro), varro, Card("card_cinder_pup"), true, true, true));
            Assert.Equal(3, varro.GetAllDecks(true)[0].Cards.Count);
        }

        [Fact]
        public void AnInvalidDeckIsRefusedWithItsDeckValidityAndTheServerKeepsTheSavedOne()
        {
            Planeswalker varro = LoginWithVarrosDeck();
            var saved = new List<bool>();
            DeckManager.Instance.OnDeckSaved.AddListener(saved.Add);
            try
            {
                // A blue card in Varro's deck
                RunCoroutine(DeckManager.Instance.DoAddCardToDeck(DeckCards(varro), varro, Card("card_tidal_insight"), true, true, true));
                Assert.Equal(DeckManager.DeckValidity.InvalidColor, DeckManager.GetDeckValidity(DeckCards(varro), varro));
                RunCoroutine(DeckManager.Instance.DoSaveDeck(DeckCards(varro), varro));
            }
            finally
            {
                DeckManager.Instance.OnDeckSaved.RemoveListener(saved.Add);
            }
            Assert.Equal(new[] { false }, saved);

            Assert.Equal(ServiceRequestStatusState.Success, Run(ProfileService.LoadProfile()).State);
            varro = ApplicationContextProxy.UserProfile.Collection.GetPlaneswalkerByStaticId("pw_varro", true, true);
            Assert.Equal(new[] { "card_cinder_pup", "card_mossback_boar", "card_ember_volley" }, varro.GetAllDecks(true)[0].Cards);
        }
        private static int Currency(CurrencyType currency)
        {
            return ApplicationContextProxy.UserProfile.Currency.GetCurrency(currency);
        }

        private static SalvageConversionData Configuration(string name)
        {
            return ApplicationContextProxy.StaticDatabaseLocator.Get<IGameConfigurationDatabase>().GetConfiguration(name).GetComponent<SalvageConversionData>();
        }

        [Fact]
        public void ACraftedBoosterAddsItsCardToTheCollectionAndTakesItsPriceInTheFormatsCurrency()
        {
            LoginWith();
            CurrencyType currency = GameUtility.GetFormatCurrency(FormatType.Standard);
            Assert.Equal(ServiceRequestStatusState.Success, Run(ProfileService.AddCurrency(1000, currency)).State);
            Assert.Equal(ServiceRequestStatusState.Success, Run(ProfileService.LoadProfile()).State);
            // The price the salvage screen shows, from the crafting cost it reads at its set-up
            typeof(SalvageController).GetField("_baseSalvageCostData", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static)
                .SetValue(null, Configuration("crafting_base_cost"));
            int price = SalvageController.GetBoosterCost(FormatType.Standard, ManaColor.Red, Rarity.Common, true);
            Assert.True(price > 0);

            IServiceRequestStatus status = Run(NetworkPurchaseService.PurchaseBooster(FormatType.Standard, ManaColor.Red, Rarity.Common, true));

            Assert.Equal(ServiceRequestStatusState.Success, status.State);
            CardInfo crafted = Assert.Single(((PurchaseResult)((ServiceRequestStatus)status).Payload).Items.Cards);
            CollectionCard card = Card(crafted.StaticId);
            Assert.True(card.Owned);
            Assert.Equal(Rarity.Common, card.Data.Rarity);
            Assert.True(Mana.GetManaAmount(card.ManaData, ManaColor.Red) > 0);
            Assert.Equal(1000 - price, Currency(currency));
        }

        [Fact]
        public void ABoosterIsNotCraftedWithTooLittleCurrency()
        {
            LoginWith();
            CurrencyType currency = GameUtility.GetFormatCurrency(FormatType.Standard);

            IServiceRequestStatus status = Run(NetworkPurchaseService.PurchaseBooster(FormatType.Standard, ManaColor.Red, Rarity.Common, true));

            Assert.Equal(ServiceRequestStatusState.Error, status.State);
            Assert.Equal(0, Currency(currency));
            Assert.DoesNotContain(ApplicationContextProxy.UserProfile.Collection.AllCards, c => c.Owned);
        }

        [Fact]
        public void SalvageTurnsTheDuplicatesIntoTheSalvageCurrencyTheCodeComputes()
        {
            LoginWith(CardItem("card_cinder_pup", 3), CardItem("card_wildgrowth_totem", 2), CardItem("card_reef_scout", 1));
            ApplicationContextProxy.UserProfile.Collection.UpdateCardsCardSet();
            SalvageConversionData value = Configuration("salvage_base_cost");
            CurrencyType currency = Card("card_cinder_pup").CardSet.SalvagingCurrency;
            int expected = value.GetValueForCard(Card("card_cinder_pup")) * 2 + value.GetValueForCard(Card("card_wildgrowth_totem"));
            Assert.True(expected > 0);

            Assert.Equal(ServiceRequestStatusState.Success, Run(ProfileService.ConvertDuplicatedCards()).State);

            Assert.Equal(expected, Currency(currency));
            Assert.All(new[] { "card_cinder_pup", "card_wildgrowth_totem", "card_reef_scout" }, id => Assert.Equal(1, Card(id).Quantity));
        }
        // The boot through the agreement (answered through the generic popup's view) to the main menu, and the menu's context
        // registered as its scene would
        internal static void BootToTheMainMenu(Boot boot)
        {
            AcceptTheAgreementToTheMainMenu(boot);
            GameObject menuScene = new GameObject("MainMenu");
            menuScene.transform.SetParent(boot.Root.transform);
            menuScene.SetActive(false);
            var context = menuScene.AddComponent<MainMenuContext>();
            typeof(MainMenuContext).GetField("_topBar", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(context, new GameObject("TopBar"));
            menuScene.SetActive(true);
            EngineLoop.RunFrames(10);
        }

        [Fact]
        public void TheDeckEditEventOpensTheDeckEditWithItsParametersAndLeavingItCallsTheirOnExit()
        {
            BootToTheMainMenu(_boot);
            var main = _boot.Presentations["Main"].Presentation;
            bool exited = false;

            ApplicationContextProxy.MainMenuEventDispatcher.Parameter = new DeckEditStateParameters { OnExit = () => exited = true };
            ApplicationContextProxy.MainMenuEventDispatcher.TriggerEvent(MainMenuEvents.DeckEdit);
            Assert.True(RunUntil(() => main.GetCurrentStateName() == "DeckEditState", 100));
            // What the deck edit's scene holds: its context
            new GameObject("DeckEdit").AddComponent<DeckEditContext>().transform.SetParent(_boot.Root.transform);
            EngineLoop.RunFrames(10);

            _boot.Asset<GenericStateEventDispatcher>().TriggerEvent(GenericStateEvents.Back);
            Assert.True(RunUntil(() => main.GetCurrentStateName() == "MainMenuState", 100));
            Assert.True(exited);
        }
    }
}
