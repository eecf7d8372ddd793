using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Reflection;
using Host;
using Lorrorio.IAP;
using MTGPQ.Data;
using MTGPQ.Events;
using MTGPQ.Model;
using MTGPQ.Service;
using MTGPQ.View;
using UnityEngine;
using Xunit;
using static Tests.Frames;

namespace Tests.Screens
{
    // The store, potions and settings against the game server's stand-in (.ci/run starts it): the boot logs in as a
    // guest and waits at the agreement; the tests publish the store's catalog and set the profile as the backoffice would.
    public class StoreScreensTests : IDisposable
    {
        private static readonly HttpClient Control = new HttpClient
        {
            BaseAddress = new Uri(Lorrorio.Unity.BuildTools.BuildInfo.Datas["service.LorrorioGameGateway.app.RootUrl"] + "/control/")
        };
        private readonly Boot _boot = Boot.Create(Path.Combine(AppContext.BaseDirectory, "states.json"));

        public void Dispose()
        {
            typeof(PurchaseService).GetField("_instance", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, null);
            UnityEngine.Object.Destroy(_boot.Root);
            _scenes.ForEach(UnityEngine.Object.Destroy);
            EngineLoop.RunFrame();
        }

        private static void Post(string route)
        {
            Assert.True(Control.PostAsync(route, new StringContent("")).Result.IsSuccessStatusCode);
        }

        // The boot up to the agreement: a guest logged in; then what the server keeps for it, and its profile loaded
        private UserProfile LogIn(string profileSettings)
        {
            PlayerPrefs.DeleteAll();
            var agreement = _boot.Presentations["AcceptAgreement"].Presentation;
            Assert.True(RunUntil(() => agreement.GetCurrentStateName() == "AcceptAgreementState", 3000));
            Post("profile?token=" + ApplicationContextProxy.UserProfile.Token + "&" + profileSettings);
            Assert.Equal(ServiceRequestStatusState.Success, Run(ProfileService.LoadProfile()).State);
            return ApplicationContextProxy.UserProfile;
        }

        // A product of the store as the static data gives it: an app store SKU or none (paid with the game's currency)
        private static Product NewProduct(string id, string sku)
        {
            var entity = new Entity { Id = id, Name = id, Tags = new List<string>(), Components = new List<string>() };
            if (sku != null)
            {
                entity.AddComponent(new ProductIAPCostData { Id = id + ".iap", Sku = sku, Revenue = 0.99 }, true);
            }
            return new Product(null, null, null, entity);
        }

        [Fact]
        public void BuyingAProductWithTheGameCurrencyGrantsItsItemsAndTakesItsPrice()
        {
            Post("product?id=product_test_pups&currency=soft&price=100&rewards=card:card_cinder_pup:2,hard::5");
            UserProfile profile = LogIn("soft=150");
            Assert.Equal(150, profile.Currency.Soft);

            IServiceRequestStatus status = Run(NetworkPurchaseService.PurchaseProduct(NewProduct("product_test_pups", null), "transaction_1"));

            Assert.Equal(ServiceRequestStatusState.Success, status.State);
            Assert.Equal(50, profile.Currency.Soft);
            Assert.Equal(5, profile.Currency.Hard);
            Assert.Equal(2, profile.Collection.GetCardByStaticId("card_cinder_pup").Quantity);
        }

        [Fact]
        public void APurchaseWithoutTheCurrencyIsRefusedAndGrantsNothing()
        {
            Post("product?id=product_test_dear_pups&currency=soft&price=100&rewards=card:card_cinder_pup:2");
            UserProfile profile = LogIn("soft=60");

            IServiceRequestStatus status = Run(NetworkPurchaseService.PurchaseProduct(NewProduct("product_test_dear_pups", null), "transaction_2"));

            Assert.Equal(ServiceRequestStatusState.Error, status.State);
            Assert.Equal(60, profile.Currency.Soft);
            Assert.Equal(0, profile.Collection.GetCardByStaticId("card_cinder_pup").Quantity);
        }

        [Fact]
        public void ARealMoneyPurchaseThroughTheAppStoreGrantsNothing()
        {
            UserProfile profile = LogIn("hard=0");
            // The app store of an Android device: Google Play's stand-in, which answers unpaid
            typeof(PurchaseService).GetField("_instance", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, new GooglePurchaseService());

            IServiceRequestStatus status = Run(NetworkPurchaseService.PurchaseProduct(NewProduct("product_test_gems", "example.mtgpq.gems"), "transaction_3"));

            Assert.Equal(ServiceRequestStatusState.Error, status.State);
            Assert.Equal(0, profile.Currency.Hard);
        }

        [Fact]
        public void APotionHealsThePlaneswalkerAndIsUsedUp()
        {
            UserProfile profile = LogIn("planeswalker=pw_varro&damagesTaken=10");
            Planeswalker planeswalker = profile.Collection.GetPlaneswalkers(false, false, false, true).Find(p => p.StaticId == "pw_varro");
            Assert.Equal(planeswalker.MaxHp - 10, planeswalker.CurrentHp);
            int potions = profile.PotionsRemaining;
            Assert.True(potions > 0);

            Assert.Equal(ServiceRequestStatusState.Success, Run(ProfileService.RegeneratePlaneswalker(planeswalker.Id)).State);

            planeswalker = profile.Collection.GetPlaneswalkers(false, false, false, true).Find(p => p.StaticId == "pw_varro");
            Assert.Equal(planeswalker.MaxHp, planeswalker.CurrentHp);
            Assert.Equal(potions - 1, profile.PotionsRemaining);
        }

        // The boot up to the main menu, the agreement answered through the generic popup's view, then the menu's context registered as its scene would
        private void BootToTheMainMenu()
        {
            AcceptTheAgreementToTheMainMenu(_boot);
            var scene = new GameObject("MainMenu");
            scene.AddComponent<MainMenuContext>();
            _scenes.Add(scene);
            EngineLoop.RunFrames(10);
        }

        // The scenes the tests load as the game's scenes would
        private readonly List<GameObject> _scenes = new List<GameObject>();

        // The confirmation popup's scene: its context holding the popup's view
        private UGUIConfirmationPopupView LoadConfirmationPopupScene()
        {
            var scene = new GameObject("ConfirmationPopup");
            _scenes.Add(scene);
            scene.SetActive(false);
            var view = scene.AddComponent<UGUIConfirmationPopupView>();
            typeof(UGUIConfirmationPopupView).GetField("_eventDispatcher", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(view, _boot.Asset<ConfirmationPopupEventDispatcher>());
            var context = scene.AddComponent<ConfirmationPopupContext>();
            typeof(ConfirmationPopupContext).GetField("_popupView", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(context, view);
            scene.SetActive(true);
            return view;
        }

        [Fact]
        public void AProductTransactionOfTheMenuBuysTheProduct()
        {
            BootToTheMainMenu();
            Post("product?id=product_test_menu&currency=soft&price=100&rewards=hard::5");
            Post("profile?token=" + ApplicationContextProxy.UserProfile.Token + "&soft=150");
            Assert.Equal(ServiceRequestStatusState.Success, Run(ProfileService.LoadProfile()).State);
            ProductTransactionRepo repo = ApplicationContextProxy.ProductTransactionRepo;

            string transaction = repo.CreateProductTransaction(NewProduct("product_test_menu", null), 1, string.Empty);

            Assert.True(RunUntil(() => repo.IsProductTransactionCompleted(transaction), 3000));
            Assert.True(repo.IsProductTransactionSuccessful(transaction));
            Assert.Equal(50, ApplicationContextProxy.UserProfile.Currency.Soft);
            Assert.Equal(5, ApplicationContextProxy.UserProfile.Currency.Hard);
            Assert.True(RunUntil(() => _boot.Presentations["Main"].Presentation.GetCurrentStateName() == "MainMenuState", 600));
        }

        private class Caller : MonoBehaviour
        {
            public Lorrorio.Unity.PresentationManager.Target Result;

            public System.Collections.IEnumerator Confirm(Lorrorio.Unity.PresentationManager.PresentationHostComponent host)
            {
                IEnumerator<Lorrorio.Unity.PresentationManager.Target> run = Lorrorio.Unity.PresentationManager.RunSubPresentation.Create(host)
                    .AddParameter("Title", "Confirm").AddParameter("Desc", "Buy it?").AddParameter("Cost", 100).AddParameter("Currency", CurrencyType.Hard)
                    .Run("ConfirmationPopupState");
                yield return run;
                Result = run.Current;
            }
        }

        [Fact]
        public void TheConfirmationPopupShowsThePriceAndAnswersTheButtonPressed()
        {
            var caller = _boot.Root.AddComponent<Caller>();
            caller.StartCoroutine(caller.Confirm(_boot.Presentations["ConfirmationPopup"]));
            var confirmation = _boot.Presentations["ConfirmationPopup"].Presentation;
            Assert.True(RunUntil(() => confirmation.GetCurrentStateName() == "ConfirmationPopupState", 100));
            UGUIConfirmationPopupView view = LoadConfirmationPopupScene();
            Assert.True(RunUntil(() => view.Title != null, 100));
            Assert.Equal(100, view.Cost);
            Assert.Equal(CurrencyType.Hard, view.Currency);
            EngineLoop.RunFrames(5);

            view.ClosePopup();

            Assert.True(RunUntil(() => caller.Result != null, 100));
            Assert.Equal("Close", confirmation.ActiveTargetName);
        }

        [Fact]
        public void TheMenuOpensTheSettingsAndTheSettingsGoBack()
        {
            BootToTheMainMenu();
            var main = _boot.Presentations["Main"].Presentation;

            ApplicationContextProxy.MainMenuEventDispatcher.TriggerEvent(MainMenuEvents.Settings);
            Assert.True(RunUntil(() => main.GetCurrentStateName() == "SettingsState", 100));
            var settingsScene = new GameObject("Settings");
            settingsScene.AddComponent<SettingsContext>();
            _scenes.Add(settingsScene);
            EngineLoop.RunFrames(10);

            _boot.Asset<GenericStateEventDispatcher>().TriggerEvent(GenericStateEvents.Back);
            Assert.True(RunUntil(() => main.GetCurrentStateName() == "MainMenuState", 100));
        }

        [Fact]
        public void TheSettingsAutoCastToggleIsKeptInTheProfile()
        {
            PlayerPrefs.DeleteAll();
            var settings = new GameObject("Settings");
            var view = settings.AddComponent<UGUISettingsAutoCastView>();

            view.ToggleCreatures(false);

            Assert.False(ApplicationContextProxy.UserProfile.AutoCastCreature);
            Assert.True(ApplicationContextProxy.UserProfile.AutoCastSpells);
            // The next settings screen shows it from the device's profile settings
            var next = new GameObject("NextSettings");
            var toggle = new GameObject("Creatures").AddComponent<UnityEngine.UI.Toggle>();
            toggle.isOn = true;
            next.AddComponent<UGUISettingsAutoCastView>().toggleCreatures = toggle;
            EngineLoop.RunFrame();
            Assert.False(toggle.isOn);
            UnityEngine.Object.Destroy(settings);
            UnityEngine.Object.Destroy(next);
        }
    }
}
