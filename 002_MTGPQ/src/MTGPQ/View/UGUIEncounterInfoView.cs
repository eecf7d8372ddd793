/*
 * Drives the encounter info panel. It shows the opponent's name, level and art, the lock, unlock
 * and reward groups, the objectives, and the player's planeswalker health, mana icons and potion
 * count. SetEncounter must run before SetLock or the click handlers, because they read the stored
 * encounter. If the encounter has a static-planeswalker rule, that planeswalker is shown at full
 * health, the heal buttons stay hidden and the play button keeps its full-health look. Update
 * compares the profile's potion count with a cached copy each frame and rewrites the heal button
 * labels when it changes. Play and planeswalker clicks either start the story fight or go to the
 * pre-fight menu, and heal clicks raise a regenerate event on the dispatcher that matches the
 * active scene.
 */
using MTGPQ.Data;
using MTGPQ.Events;
using MTGPQ.Model;
using MTGPQ.Service;
using MTGPQ.Utilities;
using Solmevio.UGUI;
using System;
using System.Collections.Generic;
using Lorrorio.Localization;
using Lorrorio.Tween;
using Lorrorio.UI;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace MTGPQ.View
{
    public class UGUIEncounterInfoView : MonoBehaviour
    {
        [SerializeField]
        private MainMenuEventDispatcher _mainMenuEventDispatcher;

        [SerializeField]
        private GameMenuEventDispatcher _gameMenuEventDispatcher;

        [SerializeField]
        private TextMeshProUGUI _encounterName;

        [SerializeField]
        private TextMeshProUGUI _encounterLevel;

        [SerializeField]
        private RawImage imageBackground;

        [SerializeField]
        private RectMask2D mask;

        [SerializeField]
        private UGUIEncounterObjectiveListView _objectivesView;

        [SerializeField]
        private GameObject _deckColorPrefab;

        [SerializeField]
        private RectTransform _opponentColorRoot;

        [SerializeField]
        private RectTransform _planeswalkerColorRoot;

        [SerializeField]
        private UIForwardScrollRectDrag _dragForwarding;

        [SerializeField]
        private GameObject _lockGroup;

        [SerializeField]
        private GameObject _unlockGroup;

        [SerializeField]
        private GameObject _rewardNodeGroup;

        [SerializeField]
        private Text _rewardTypeText;

        [SerializeField]
        private Text _rewardAmountText;

        [SerializeField]
        private GameObject _planeswalkerPanel;

        [SerializeField]
        private RawImage _planeswalkerImage;

        [SerializeField]
        private Text _planeswalkerName;

        [SerializeField]
        private TextMeshProUGUI _planeswalkerLevel;

        [SerializeField]
        private TextMeshProUGUI _planeswalkerHealth;

        [SerializeField]
        private Button _healButton;

        [SerializeField]
        private Button _healButtonSmall;

        [SerializeField]
        private Button _playButton;

        [SerializeField]
        private Button _playButtonMedium;

        [SerializeField]
        private Button _playButtonLow;

        /// <summary>
        /// Not serialized, so code must assign it before OnPlayClick runs, because that method
        /// invokes its story-node event.
        /// </summary>
        [NonSerialized]
        public IStoryModeEventDispatcher EventDispatcher;
        private Encounter _encounter;

        private Text _healButtonText;
        private Text _healButtonTextSmall;
        /// <summary>
        /// Cached potion count that Update compares against the profile to detect a change.
        /// </summary>
        private int _currentPotionCount;

        /// <summary>
        /// Set only when the current encounter has a StaticPlaneswalker special rule.
        /// </summary>
        private Planeswalker _staticPlaneswalker;

        public RawImage PlaneswalkerImage { get { return _planeswalkerImage; } }
        public Encounter Encounter { get { return _encounter; } }
        public GameObject UnlockGroup { get { return _unlockGroup; } }
        public bool HasStaticPlaneswalker { get { return _staticPlaneswalker != null; } }
        /// <summary>
        /// Caches the text labels of both heal buttons and the starting potion count.
        /// UpdatePotionCount depends on these labels.
        /// </summary>
        private void Awake()
        {
            _healButtonText = _healButton.GetComponentInChildren<Text>();
            _healButtonTextSmall = _healButtonSmall.GetComponentInChildren<Text>();
            _currentPotionCount = ApplicationContextProxy.UserProfile.PotionsRemaining;
        }

        /// <summary>
        /// The art request in progress, kept so it can be cancelled when the view is disabled or
        /// gets a new encounter.
        /// </summary>
        private ArtManager.Texture2DRequest _artRequest;

        void Update()
        {
            if (_currentPotionCount != ApplicationContextProxy.UserProfile.PotionsRemaining)
            {
                UpdatePotionCount();
            }
        }

        private void OnDisable()
        {
            if (_artRequest != null)
            {
                _artRequest.Cancel();
            }
        }

        public void Hide()
        {
        }

        public void Show()
        {
        }

        /// <summary>
        /// HP is shown as a colored current value over the max, for example "12/30". Buttons are
        /// only switched when their current state differs from the wanted one.
        /// </summary>
        public void SetPlaneswalkerInfo(string name, string level, int currentHP, int maxHP)
        {
            _planeswalkerName.text = name;
            _planeswalkerLevel.text = level;
            
            string hpText = TextUtil.Colorize(currentHP, ApplicationContextProxy.ApplicationContext.HealthColor.GetHealthColor(currentHP, maxHP));
            _planeswalkerHealth.text = string.Format("{0}/{1}", hpText, maxHP);

            if (_healButton.gameObject.activeSelf != (currentHP <= 0))
            {
                // The large heal button is for a planeswalker at 0 HP or less. It stays hidden
                // when a static planeswalker is in use.
                _healButton.gameObject.SetActive(currentHP <= 0 && _staticPlaneswalker == null);
            }

            // The small heal button is for a damaged planeswalker that is still alive (0 < HP <
            // max).
            if (_healButtonSmall.gameObject.activeSelf != (currentHP > 0 && currentHP < maxHP) || _staticPlaneswalker != null)
            {
                _healButtonSmall.gameObject.SetActive(currentHP > 0 && currentHP < maxHP && _staticPlaneswalker == null);
            }

            // Swapping the play button giving color depending on the HP
            if (currentHP >= (int)(0.5f * maxHP) || _staticPlaneswalker != null)
            {
                _playButton.gameObject.SetActive(true);
                _playButtonMedium.gameObject.SetActive(false);
                _playButtonLow.gameObject.SetActive(false);
            }
            else if (currentHP > (int)(0.1f * maxHP))
            {
                _playButton.gameObject.SetActive(false);
                _playButtonMedium.gameObject.SetActive(true);
                _playButtonLow.gameObject.SetActive(false);
            }
            else if (currentHP > 0)
            {
                _playButton.gameObject.SetActive(false);
                _playButtonMedium.gameObject.SetActive(false);
                _playButtonLow.gameObject.SetActive(true);
            }

            if (currentHP < maxHP)
            {
                UpdatePotionCount();
            }
        }

        public void SetPlaneswalkerMana(ManaData mana)
        {
            // The array includes the root itself and inactive children, so the root is skipped in
            // the loop.
            var pwManaIcons = _planeswalkerColorRoot.GetComponentsInChildren<Transform>(true);
            for (int i = 0; i < pwManaIcons.Length; i++)
            {
                if (pwManaIcons[i] != _planeswalkerColorRoot)
                {
                    // DestroyImmediate removes the old icons right away, before the new ones are
                    // added this frame.
                    DestroyImmediate(pwManaIcons[i].gameObject);
                }
            }

            // One icon is created per color returned for the mana data.
            var colors = ManaUtilities.GetCardColors(mana);

            foreach (var color in colors)
            {
                InstantiateMana(color, _planeswalkerColorRoot);
            }
        }

        private void InstantiateMana(Color manaColor, Transform colorContainer)
        {
            var deckColorGo = Instantiate(_deckColorPrefab);
            var deckColorView = deckColorGo.GetComponent<UGUIDeckColorView>();
            deckColorView.SetDeckColor(manaColor);

            // SetParent keeps the world position by default, so the scale is reset to one and the
            // anchored z set to 0 so the icon sits flat in the container.
            RectTransform safeTransform = deckColorGo.GetComponent<RectTransform>(); ;
            safeTransform.SetParent(colorContainer);
            safeTransform.localScale = Vector3.one;
            safeTransform.anchoredPosition3D = new Vector3(safeTransform.anchoredPosition3D.x, safeTransform.anchoredPosition3D.y, 0f);
        }

        /// <summary>
        /// Refreshes both heal labels to "x" plus the count, for example "x3", and updates the
        /// cache so Update stops seeing a change.
        /// </summary>
        public void UpdatePotionCount()
        {
            _currentPotionCount = ApplicationContextProxy.UserProfile.PotionsRemaining;
            _healButtonText.text = string.Format("x{0}", ApplicationContextProxy.UserProfile.PotionsRemaining);
            _healButtonTextSmall.text = string.Format("x{0}", ApplicationContextProxy.UserProfile.PotionsRemaining);
        }

        /// <summary>
        /// To be used when used as a button listener
        /// </summary>
        public void OnShowTweenCompleted()
        {
            _objectivesView.Show();
        }

        /// <summary>
        /// Locked shows only the lock group. Unlocked shows the reward group for reward nodes and
        /// the unlock group for other encounters.
        /// </summary>
        public void SetLock(bool unlocked)
        {
            _lockGroup.SetActive(!unlocked);
            _unlockGroup.SetActive(unlocked && !_encounter.IsRewardNode());
            _rewardNodeGroup.SetActive(unlocked && _encounter.IsRewardNode());
        }

        public void SetEncounter(Encounter encounter)
        {
            _encounter = encounter;
            _encounterName.text = encounter.OpponentPlaneswalker.LocalizedName;
            var controllerInfo = _encounter.Data.Planeswalker;
            // Static data for the opponent's planeswalker; its art is used for the background
            // image below.
            var pwData = ApplicationContextProxy.StaticDatabaseLocator.Get<IPlaneswalkerDatabase>().GetPlaneswalker(controllerInfo.StaticId).GetComponent<PlaneswalkerData>();

            // Cancels any earlier art request so a slow load for the previous encounter cannot
            // fill this view.
            if (_artRequest != null)
            {
                _artRequest.Cancel();
                _artRequest = null;
            }

            var staticPwData = _encounter.GetSpecialRuleByType(EncounterSpecialRulesType.StaticPlaneswalker);

            if(staticPwData != null)
            {
                _staticPlaneswalker = new Planeswalker(ApplicationContextProxy.StaticDatabaseLocator.Get<IPlaneswalkerDatabase>().GetPlaneswalker(staticPwData.Planeswalker.StaticId), staticPwData.Planeswalker, false);
                // A static planeswalker is shown with an empty level and full HP, so its heal
                // buttons stay hidden.
                SetPlaneswalkerInfo(this._staticPlaneswalker.Name, string.Empty, _staticPlaneswalker.MaxHp, _staticPlaneswalker.MaxHp);
                SetPlaneswalkerMana(_staticPlaneswalker.Data.Mana);

                if (!string.IsNullOrEmpty(_staticPlaneswalker.ArtMenu))
                {
                    _artRequest = ArtManager.RequestRawImageSprite(_staticPlaneswalker.ArtMenu, PlaneswalkerImage, ArtManager.GetPlaneswalkerArtPath(_staticPlaneswalker.Data.Series, _staticPlaneswalker.ArtMenu));
                }
            }

            // Without an ArtId the background request is skipped and only a log message is
            // written.
            if (pwData.Art.ArtId == null)
            {
                Debug.Log("Missing Art ID for Encounter image " + encounter.OpponentPlaneswalker.Name);
            }
            else
            {
                _artRequest = ArtManager.RequestRawImageTextureWithMask(pwData.Art, imageBackground, mask.rectTransform, new Vector2(488f, 318f), pwData.Art.PlaneswalkerStoryRect, ArtManager.GetPlaneswalkerArtPath(pwData.Series, pwData.Art.ArtId), null);
            }

        }
        
        public void SetOpponentLevel(int level)
        {
            // Levels of zero or less are shown as 1.
            if (level <= 0)
                level = 1;

            _encounterLevel.text = string.Format(Lorrorio.Localization.Localization.GetString(Constants.kLocGeneralLevelKey), level.ToString());
        }
        
        public void SetDeckColors(List<Color> colors)
        {
        }

        public void SetObjectives(List<EncounterObjective> objectives)
        {
            // Passes a new empty list as the third argument.
            _objectivesView.SetObjectives(this._encounter, objectives, new List<EncounterObjective>());
        }

        public void SetRewardNode(RewardsData rewardsData)
        {
            // Only the first reward is shown; the rewards list must have at least one entry.
            var firstReward = rewardsData.Rewards[0];

            _rewardTypeText.text = firstReward.RewardType.ToString();
            _rewardAmountText.text = firstReward.Amount.ToString();
        }

        public void AddDragForwardingEvents(UISnapScrollList snapList)
        {
            _dragForwarding.SetSnapList(snapList);
            _dragForwarding.SetScrollRect(snapList.GetComponent<ScrollRect>());
        }

        public void OnPlayClick()
        {
            // If the deck is missing or incomplete, or no planeswalker is selected, the click goes
            // to the pre-fight screen instead of starting the fight.
            if(_encounter.SelectedDeck == null || !_encounter.SelectedDeck.IsCompleted || _encounter.SelectedPlaneswalker == null)
            {
                OnPlaneswalkerClick();
                return;
            }

            // Stores the encounter data id and encounter id in PlayerPrefs and sets the global
            // encounter before the story-node event fires.
            PlayerPrefs.SetString("AIDeck", _encounter.Data.Id);
            PlayerPrefs.SetString("LastEncounterUnlock", _encounter.Id);
            ApplicationContextProxy.Encounter = _encounter;
            MixpanelManager.Instance.LastGameMode = MixpanelManager.GameMode.Story;
            EventDispatcher.OnSelectStoryNodeEvent.Invoke();
        }

        public void OnPlaneswalkerClick()
        {
            // With a static planeswalker there is no pre-fight selection, so the click does
            // nothing.
            if(_staticPlaneswalker == null)
            {
                _mainMenuEventDispatcher.Parameter = new PreFightStateParameters()
                {
                    Encounter = this._encounter,
                };
                _mainMenuEventDispatcher.TriggerEvent(MainMenuEvents.PreFight);
            }
        }

        public void OnClaimRewardClick()
        {
        }

        public void OnHealClick()
        {
            // In "scene_main" the regenerate event goes through the game menu dispatcher's
            // ParameterObject; in any other scene it goes through the main menu dispatcher.
            if (SceneManager.GetActiveScene().name == "scene_main")
            {
                _gameMenuEventDispatcher.ParameterObject = ApplicationContextProxy.UserProfile.CurrentPlaneswalker;
                _gameMenuEventDispatcher.TriggerEvent(GameMenuEvents.RegeneratePlaneswalker);
            }
            else
            {
                _mainMenuEventDispatcher.Parameter = ApplicationContextProxy.UserProfile.CurrentPlaneswalker;
                _mainMenuEventDispatcher.TriggerEvent(MainMenuEvents.RegeneratePlaneswalker);
            }
        }
    }
}
