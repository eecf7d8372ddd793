/*
 * Drives one booster tutorial step in the main menu. BoosterTutorialStart logs a sub-step to the
 * Mixpanel manager, reads a booster category id from the game configuration database and has the
 * booster controller open it, then spawns a claim-reward popup and locks the main menu.
 * OnClaimedProduct finishes the step: it changes menu interactability, logs the next sub-step and
 * triggers the popup's approval. OnClaimedProduct needs BoosterTutorialStart to have run first,
 * because it uses the popup view stored there, and it needs the menu context that Start finds.
 */
using Lorrorio.Core;
using MTGPQ.Data;
using MTGPQ.Events;
using MTGPQ.Service;
using MTGPQ.View;
using UnityEngine;

namespace MTGPQ.Controller
{
    public class BoosterTutorial : MonoBehaviour
    {
        [SerializeField]
        private BoosterController _boosterController;

        [SerializeField]
        private GameObject _tutorialPopupClaimReward;
        private MainMenuContext _menuContext;

        [SerializeField]
        private string _tutorialMenu1Prefix = "MENU_T01";

        [SerializeField]
        private string _tutorialVaultLoaded = "Step_04";

        [SerializeField]
        private string _tutorialBoosterClicked = "Step_05";

        public MainMenuEventDispatcher MainMenuEventDispatcher { get; set; }
        public DeckEditEventDispatcher DeckEditEventDispatcher { get; set; }
        public IUpgradeVaultEventDispatcher EventDispatcher { get; set; }

        private UGUITutorialPopupGenericView _openCategoryPopupView;

        private UGUITutorialPopupGenericView _shopBoosterPopupView;

        private GameObject _goToPlaneswalkerPopup;

        private void Start()
        {
            // The menu context is looked up once here, and BoosterTutorialStart skips the menu
            // lock when none is found.
            _menuContext = FindObjectOfType<MainMenuContext>();
        }

        // Redirects the player to a specific booster product.
        public void BoosterTutorialStart()
        {
            SingletonBehaviour<MixpanelManager>.Instance.TrackTutorialSubStep(_tutorialMenu1Prefix, _tutorialVaultLoaded);

            var gameConfig = ApplicationContextProxy.StaticDatabaseLocator.Get<IGameConfigurationDatabase>();
            var boosterCategoryId = gameConfig.GetConfigurationValue<string>("tutorial_booster_category_id");

            _boosterController.OpenCategory(boosterCategoryId);

            // The popup is spawned at the world origin with no rotation and no parent, and its
            // view is kept so OnClaimedProduct can approve it later.
            var popup = Instantiate(_tutorialPopupClaimReward, Vector3.zero, Quaternion.identity);
            _shopBoosterPopupView = popup.GetComponentInChildren<UGUITutorialPopupGenericView>();
            if (_shopBoosterPopupView != null)
            {
                _shopBoosterPopupView.SetText("Tuto_Menu_ShopBoosters_Text", null);
            }

            //Disable Main Menu
            if (_menuContext != null)
            {
                _menuContext.SetMainMenuInteractable(false, "Tutorial");
            }
        }

        public void OnClaimedProduct()
        {
            // The menu is re-enabled for the "Tutorial" key and then disabled with a null key, so
            // keep this order.
            _menuContext.SetMainMenuInteractable(true,"Tutorial");
            _menuContext.SetMainMenuInteractable(false, null);
            SingletonBehaviour<MixpanelManager>.Instance.TrackTutorialSubStep(_tutorialMenu1Prefix, _tutorialBoosterClicked);
            _shopBoosterPopupView.OnApprovalClicked();
        }
    }
}
