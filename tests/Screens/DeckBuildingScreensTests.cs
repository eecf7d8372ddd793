using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Reflection;
using Host;
using Lorrorio.Tween;
using Lorrorio.UI;
using MTGPQ.Controller;
using MTGPQ.Events;
using MTGPQ.Model;
using MTGPQ.View;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Tests.Frames;

namespace Tests.Screens
{
    // The deck building and planeswalker decks screens entered from the main menu's events, their scenes' contexts registered as
    // the scenes would, against the game server's stand-in (.ci/run starts it)
    public class DeckBuildingScreensTests : IDisposable
    {
        private readonly Boot _boot = Boot.Create(Path.Combine(AppContext.BaseDirectory, "states.json"));
        private readonly HttpClient _control;

        public DeckBuildingScreensTests()
        {
            string host = Lorrorio.Unity.BuildTools.BuildInfo.Datas["client.unity.network.GodfatherHostUrl"].ToString();
            _control = new HttpClient { BaseAddress = new Uri(host + "/control/") };
        }

        public void Dispose()
        {
            UnityEngine.Object.Destroy(_boot.Root);
            EngineLoop.RunFrame();
        }

        private static void Set(object target, string field, object value)
        {
            Type type = target.GetType();
            FieldInfo info = null;
            while (info == null)
            {
                info = type.GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
                type = type.BaseType;
            }
            info.SetValue(target, value);
        }

        // The scene's dispatcher: the one the boot's objects share, else its own
        private T Asset<T>() where T : ScriptableObject
        {
            return _boot.Asset<T>() ?? ScriptableObject.CreateInstance<T>();
        }

        private static T Child<T>(GameObject scene) where T : Component
        {
            var child = new GameObject(typeof(T).Name);
            child.transform.SetParent(scene.transform);
            return child.AddComponent<T>();
        }

        // The guest with Varro and his deck, in the screen the menu event opens
        private Planeswalker EnterFromTheMenu(MainMenuEvents menuEvent, string state)
        {
            DeckScreensTests.BootToTheMainMenu(_boot);
            Planeswalker varro = DeckScreensTests.GiveVarrosDeck(_control);
            ApplicationContextProxy.MainMenuEventDispatcher.Parameter = new DeckBuildingStateParameters();
            ApplicationContextProxy.MainMenuEventDispatcher.TriggerEvent(menuEvent);
            Assert.True(RunUntil(() => _boot.Presentations["Main"].Presentation.GetCurrentStateName() == state, 300));
            return varro;
        }

        // The planeswalker carousel: its list's items show the planeswalkers
        private static UGUIPlaneswalkerSelectionView Carousel(GameObject scene)
        {
            var carousel = Child<UGUIPlaneswalkerSelectionView>(scene);
            var list = Child<UISelectionList>(carousel.gameObject);
            var item = Child<UISelectionListItem>(list.gameObject);
            item.gameObject.AddComponent<UGUIPlaneswalkerSelectionItemView>();
            item.gameObject.SetActive(false);
            Set(list, "m_tSampleItem", item.transform);
            Set(carousel, "_selectionList", list);
            return carousel;
        }

        // What the planeswalker decks scene holds: its context and views, the screen's dispatchers
        private PlaneswalkerDeckContext LoadPlaneswalkerDecksScene()
        {
            var scene = new GameObject("PlaneswalkerDecks");
            scene.transform.SetParent(_boot.Root.transform);
            scene.SetActive(false);
            var context = scene.AddComponent<PlaneswalkerDeckContext>();
            Set(context, "_root", scene);
            Set(context, "_self", context);
            Set(context, "_mainMenuEventDispatcher", Asset<MainMenuEventDispatcher>());
            Set(context, "_genericStateEventDispatcher", Asset<GenericStateEventDispatcher>());
            Set(context, "_eventDispatcher", Asset<DeckBuildingEventDispatcher>());
            Set(context, "_deckEditEventDispatcher", Asset<DeckEditEventDispatcher>());
            Set(context, "_userProfileEventDispatcher", Asset<UserProfileEventDispatcher>());
            Set(context, "_progressionEventDispatcher", Asset<ProgressionEventDispatcher>());
            Set(context, "_mainCanvas", scene.AddComponent<Canvas>());
            Set(context, "_planeswalkerSelectionView", Carousel(scene));
            Set(context, "_deckBuildingView", Child<UGUIDeckBuildingView>(scene));
            Set(context, "_planeswalkerDetailView", Child<PlaneswalkerDetailView>(scene));
            Set(context, "_deckListView", Child<DeckListView>(scene));
            var tabs = Child<DeckAndPlaneswalkerListView>(scene);
            Set(tabs, "m_pMainMenuEventDispatcher", Asset<MainMenuEventDispatcher>());
            Set(tabs, "_show", Child<TweenGroup>(scene));
            Set(tabs, "_hide", Child<TweenGroup>(scene));
            Set(tabs, "_planeswalkers", Child<ScrollRect>(scene));
            Set(tabs, "_decks", Child<ScrollRect>(scene));
            Set(tabs, "_planeswalkersTab", Child<Toggle>(scene));
            Set(tabs, "_decksTab", Child<Toggle>(scene));
            Set(tabs, "m_pFavoriteDecksList", new GameObject("FavoriteDecks"));
            context._planeswalkerListView = tabs;
            var decks = Child<UGUIDeckListView>(scene);
            Set(decks, "_mainMenuEventDispatcher", Asset<MainMenuEventDispatcher>());
            Set(decks, "_deckBuildingEventDispatcher", Asset<DeckBuildingEventDispatcher>());
            Set(context, "_uguiDeckListView", decks);
            var filter = Child<PwDeckFilterController>(scene);
            filter.View = Child<UGUIPwDeckFilterView>(scene);
            filter.View.CollectionToggle = Child<Toggle>(scene);
            filter.View.CollectionToggle.isOn = true;
            Set(context, "_pwDeckFilterController", filter);
            Set(context, "_tutorial", Child<PlaneswalkerDeckTutorial>(scene));
            scene.SetActive(true);
            return context;
        }

        [Fact]
        public void ThePlaneswalkerChosenOnThePlaneswalkerDecksScreenIsShownWithItsDecksAndBecomesTheCurrentOneWhenOwned()
        {
            Planeswalker varro = EnterFromTheMenu(MainMenuEvents.QuickDeck, "PlaneswalkerDeckState");
            PlaneswalkerDeckContext context = LoadPlaneswalkerDecksScene();
            PlaneswalkerDeckController controller = null;
            Assert.True(RunUntil(() => (controller = context.PlaneswalkerDeckController) != null && controller.CurrentPlaneswalker != null, 100));

            // The screen starts on the player's first planeswalker (none chosen yet), who becomes the current one, with his deck
            Assert.Equal("pw_varro", controller.CurrentPlaneswalker.StaticId);
            Assert.Equal(varro.Id, ApplicationContextProxy.UserProfile.CurrentPlaneswalkerId);
            Assert.Equal("My deck", Assert.Single(controller.DeckListView.Decks).Info.Name);

            // Ilse, not owned, tapped in the carousel: shown, but the current planeswalker stays Varro
            UISelectionListItem ilse = Array.Find(controller.PlaneswalkerSelectionView.GetComponentsInChildren<UISelectionListItem>(), i => ((Planeswalker)i.data).StaticId == "pw_ilse");
            ilse.OnClick();
            Assert.Equal("pw_ilse", controller.CurrentPlaneswalker.StaticId);
            Assert.Same(controller.CurrentPlaneswalker, controller.PlaneswalkerDetailView.Planeswalker);
            Assert.Empty(controller.DeckListView.Decks);
            Assert.Equal(varro.Id, ApplicationContextProxy.UserProfile.CurrentPlaneswalkerId);
        }
    }
}
