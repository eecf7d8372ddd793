using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using Host;
using Lorrorio.IAP;
using MTGPQ.Data;
using MTGPQ.Events;
using MTGPQ.Model;
using MTGPQ.View;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Tests.Frames;

namespace Tests.Screens
{
    // The showcase popup of a product over the main menu, against the game server's stand-in (.ci/run starts it).
    public class OfferProfileScreensTests : IDisposable
    {
        private readonly Boot _boot = Boot.Create(Path.Combine(AppContext.BaseDirectory, "states.json"));
        private readonly List<GameObject> _objects = new List<GameObject>();

        public void Dispose()
        {
            typeof(PurchaseService).GetField("_instance", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, null);
            UnityEngine.Object.Destroy(_boot.Root);
            _objects.ForEach(UnityEngine.Object.Destroy);
            EngineLoop.RunFrame();
        }

        private GameObject New(string name)
        {
            var gameObject = new GameObject(name);
            _objects.Add(gameObject);
            return gameObject;
        }

        // The boot up to the main menu, the agreement answered through the generic popup's view, then the menu's context registered as its scene would
        private void BootToTheMainMenu()
        {
            AcceptTheAgreementToTheMainMenu(_boot);
            GameObject menu = New("MainMenu");
            SetField(menu.AddComponent<MainMenuContext>(), "_topBar", New("TopBar"));
            // The menu's scene watches the profile's VIP segment
            menu.AddComponent<MTGPQ.Service.ProfileSegmentService>();
            EngineLoop.RunFrames(10);
        }

        // The showcase popup's scene: its context holding the popup's view, and the view's parts as its prefab holds them
        private UGUIShowcasePopupView LoadShowcasePopupScene()
        {
            GameObject scene = New("ShowcasePopup");
            scene.SetActive(false);
            var view = scene.AddComponent<UGUIShowcasePopupView>();
            foreach (string text in new[] { "_title", "_timer", "_description", "_caption", "_cost", "_currencyValue" })
            {
                SetField(view, text, New(text).AddComponent<TextMeshProUGUI>());
            }
            foreach (string part in new[] { "_banner", "_alreadyOwnedWarning", "_iapPriceContent", "_notIapPriceContent", "_hardCurrency", "_eliteCurrency", "_softCurrency", "_prefabContentRow" })
            {
                SetField(view, part, New(part));
            }
            SetField(view, "_confirmButton", New("Confirm").AddComponent<Button>());
            SetField(view, "_contentRoot", New("Content").transform);
            SetField(view, "_header", New("Header").AddComponent<RawImage>());
            SetField(view, "_eventDispatcher", _boot.Asset<ShowcasePopupEventDispatcher>());
            var context = scene.AddComponent<ShowcasePopupContext>();
            SetField(context, "_popupView", view);
            SetField(context, "_root", scene);
            scene.SetActive(true);
            return view;
        }

        // The static data's booster product, sold through the app stores
        private static Product BasicBooster()
        {
            var locator = ApplicationContextProxy.StaticDatabaseLocator;
            return new Product(locator.Get<IIAPDatabase>(), locator.Get<IBoxDatabase>(), locator.Get<IBoosterDatabase>(), locator.Get<IProductDatabase>().GetProduct("product_basic_booster"));
        }

        private string _transaction;

        // The menu opens the showcase of a product as the vault does, buying it through a product transaction on confirm
        private Product OpenTheShowcase(out UGUIShowcasePopupView view)
        {
            Product product = BasicBooster();
            ApplicationContextProxy.ApplicationEventDispatcher.ParameterObject = new ShowcasePoupParameters
            {
                Product = product,
                OnPurchaseCallback = id => _transaction = ApplicationContextProxy.ProductTransactionRepo.CreateProductTransaction(id, 1, string.Empty)
            };
            ApplicationContextProxy.ApplicationEventDispatcher.TriggerEvent(ApplicationEvents.ShowProductShowcase);
            Assert.True(RunUntil(() => _boot.Presentations["Main"].Presentation.GetCurrentStateName() == "ShowcasePopupState", 100));
            view = LoadShowcasePopupScene();
            UGUIShowcasePopupView shown = view;
            Assert.True(RunUntil(() => !string.IsNullOrEmpty(GetText(shown, "_title")), 100));
            return product;
        }

        private static string GetText(UGUIShowcasePopupView view, string name)
        {
            return ((TextMeshProUGUI)typeof(UGUIShowcasePopupView).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(view)).text;
        }

        [Fact]
        public void TheShowcaseOfAProductShowsItsNameDescriptionAndAppStorePrice()
        {
            BootToTheMainMenu();

            OpenTheShowcase(out UGUIShowcasePopupView view);

            Assert.Equal("0.99$", GetText(view, "_cost"));
            Assert.Equal("product_basic_booster_desc", GetText(view, "_description"));
            Assert.Equal("product_basic_booster_caption", GetText(view, "_caption"));
        }

        [Fact]
        public void ConfirmingTheShowcaseBuysTheProductThroughTheAppStoreWhichGrantsNothing()
        {
            BootToTheMainMenu();
            // The app store of an Android device: Google Play's stand-in, which answers unpaid
            typeof(PurchaseService).GetField("_instance", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, new GooglePurchaseService());
            OpenTheShowcase(out UGUIShowcasePopupView view);
            int hard = ApplicationContextProxy.UserProfile.Currency.Hard;
            EngineLoop.RunFrames(5);

            ((Button)typeof(UGUIShowcasePopupView).GetField("_confirmButton", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(view)).onClick.Invoke();

            // The purchase's error is shown; the player cancels it
            var popup = _boot.Root.GetComponentInChildren<UGUIGenericPopupView>();
            Assert.True(RunUntil(() => _transaction != null && popup.Layout == "ErrorRetryCancel", 3000));
            popup.OnButtonClicked(0);
            ProductTransactionRepo repo = ApplicationContextProxy.ProductTransactionRepo;
            Assert.True(RunUntil(() => repo.IsProductTransactionCompleted(_transaction), 3000));
            Assert.False(repo.IsProductTransactionSuccessful(_transaction));
            Assert.Equal(hard, ApplicationContextProxy.UserProfile.Currency.Hard);
            // The purchase canceled is told; once answered, the menu is back
            Assert.True(RunUntil(() => popup.Layout == "InfoPopup", 100));
            popup.OnButtonClicked(0);
            Assert.True(RunUntil(() => _boot.Presentations["Main"].Presentation.GetCurrentStateName() == "MainMenuState", 100));
        }

        [Fact]
        public void ClosingTheShowcaseGoesBackWithoutBuying()
        {
            BootToTheMainMenu();
            OpenTheShowcase(out UGUIShowcasePopupView view);
            EngineLoop.RunFrames(5);

            view.ClosePopup();

            Assert.True(RunUntil(() => _boot.Presentations["Main"].Presentation.GetCurrentStateName() == "MainMenuState", 100));
            Assert.Null(_transaction);
        }

        // The server's segments of the player: one, ending in a second
        private static void SetSegmentEndingSoon(string segment)
        {
            ApplicationContextProxy.UserProfile.UpdateSetSegmentTag(new List<MTGPQ.Service.PlayerSegmentTagData>
            {
                new MTGPQ.Service.PlayerSegmentTagData { Segment = segment, Start_at = DateTime.UtcNow.AddDays(-1).ToString("o"), Expire_at = DateTime.UtcNow.AddSeconds(1).ToString("o") }
            });
        }

        [Fact]
        public void WhenTheVipSegmentEndsWhileTheVaultIsShownTheSegmentServiceAsksTheServerAgain()
        {
            BootToTheMainMenu();
            ApplicationContextProxy.MainMenuEventDispatcher.TriggerEvent(MainMenuEvents.UpgradeVault);
            Assert.True(RunUntil(() => _boot.Presentations["Main"].Presentation.GetCurrentStateName() == "UpgradeVaultState", 100));
            BackendServiceRequestRepo repo = ApplicationContextProxy.BackendServiceRequestRepo;

            SetSegmentEndingSoon("VIP");

            Assert.False(repo.HasPendingBackendServiceRequest());
            // The VIP periods asked again once the segment ended
            Assert.True(RunUntil(() => repo.HasPendingBackendServiceRequest(), 3000));
        }

        [Fact]
        public void AnotherSegmentEndingAsksNothing()
        {
            BootToTheMainMenu();
            ApplicationContextProxy.MainMenuEventDispatcher.TriggerEvent(MainMenuEvents.UpgradeVault);
            Assert.True(RunUntil(() => _boot.Presentations["Main"].Presentation.GetCurrentStateName() == "UpgradeVaultState", 100));

            SetSegmentEndingSoon("Whale");

            Assert.False(RunUntil(() => ApplicationContextProxy.BackendServiceRequestRepo.HasPendingBackendServiceRequest(), 1500));
        }
    }
}
