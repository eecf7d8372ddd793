/*
 * Builds and drives an event rewards screen: a popup listing every tier, and a tabbed reward view
 * for one event and tier. Setup resolves the databases, then either opens the tier popup or shows
 * the rewards of the event's current tier. ShowReward, or a tier click, rebuilds the scroll lists
 * from the event's objectives and their reward records, then RefreshTabs picks one tab from the
 * toggle states. SelectTab shows only that tab's panel, brings the toggles in line with it, and
 * starts a backend leaderboard fetch for leaderboard tabs. Most steps read _selectedEvent, so it
 * must be set before reward or tab code runs.
 */
using MTGPQ.Data;
using MTGPQ.Guilds;
using MTGPQ.Model;
using MTGPQ.Service;
using System;
using System.Collections;
using System.Collections.Generic;
using Lorrorio.Core;
using Lorrorio.Localization;
using UnityEngine;
using UnityEngine.UI;

namespace MTGPQ.Controller
{
    public class EventRewardController : MonoBehaviour
    {
        [SerializeField]
        private AllTierSelectedTierInfoView _selectedTierInfoView;
        [SerializeField]
        private AllTierPopupView _allTierPopup;
        [SerializeField]
        private EventRewardView _rewardView;
        [SerializeField]
        private EventRewardTopView _rewardTopView;

        // Used to Dispatch Event for Back Button.
        [SerializeField]
        private Events.GenericStateEventDispatcher _eventRewardsDispatcher;

        /// <summary>
        /// The event whose rewards are shown; set by OpenAllTier and ShowReward, and read by tab,
        /// leaderboard and top-bar code, which would fail while it is still null.
        /// </summary>
        private MTGPQ.Model.GameEvent _selectedEvent = null;
        /// <summary>
        /// Set by SetRefreshTabs and cleared at the start of RefreshTabs, so any number of requests
        /// within one frame cause a single refresh in LateUpdate.
        /// </summary>
        private bool _refreshTabs = false;

        /// <summary>
        /// Database handles resolved in Setup. Reward building looks up reward records through
        /// m_pGameEventDB, so Setup has to run before any reward view is built.
        /// </summary>
        private IGameEventDatabase m_pGameEventDB;
        private ICardDatabase m_pCardDB;
        private IProductDatabase m_pProductDB;
        private IBoxDatabase m_pBoxProductDB;
        private IBoosterDatabase m_pBoosterProductDB;


        /// <summary>
        /// Both panels start hidden so nothing shows until Setup or OpenAllTier picks one. The
        /// tier-info back button is wired once here rather than each time a tier is shown, so its
        /// handler is never added twice.
        /// </summary>
        private void Awake()
        {
            _rewardView.gameObject.SetActive(false);
            _allTierPopup.gameObject.SetActive(false);
            _rewardView.ProgressionToggle.Select();

            _selectedTierInfoView.BackButton.onClick.AddListener(OnSpecificBackButtonClick);
        }

        /// <summary>
        /// _selectedEvent is stored before Load so that later tab and back-button logic works on
        /// the event whose tiers are listed.
        /// </summary>
        public void OpenAllTier(MTGPQ.Model.GameEvent gameEvent)
        {
            _selectedEvent = gameEvent;
            Load(_selectedEvent);

            _allTierPopup.gameObject.SetActive(true);
            _allTierPopup.Title.text = Localization.GetString(gameEvent.Name);
            // The popup timer counts down for the event passed in; the last argument is the same
            // false used by the other SetTimer call in this class.
            TimerUI.SetTimer(gameEvent, _allTierPopup.Timer, false);
        }

        /// <summary>
        /// All three must hold: the player belongs to a guild, an event is selected, and at least
        /// one of its objectives has a guild leaderboard-rank condition. The null check on
        /// _selectedEvent comes first so HasGuildObjectives never reads a null event.
        /// </summary>
        public bool ShouldShowGuild()
        {
            return ApplicationContextProxy.UserProfile.PlayerGuild != null &&
                   _selectedEvent != null &&
                   HasGuildObjectives(_selectedEvent.Objectives);
        }

        /// <summary>
        /// Scans every condition of every objective and stops at the first
        /// GuildEventLeaderboardRank one. An empty list, or objectives with no conditions, give
        /// false.
        /// </summary>
        public bool HasGuildObjectives(List<EncounterObjective> objectives)
        {
            for (int i = 0; i < objectives.Count; ++i)
            {
                for (int j = 0; j < objectives[i].Conditions.Count; j++)
                {
                    if (objectives[i].Conditions[j].ObjectiveType == ObjectiveType.GuildEventLeaderboardRank)
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// A coroutine that does all its work synchronously on its first step and then ends with
        /// yield break. The database handles are fetched before either branch because ShowReward
        /// leads to CreateRewardView and LoadDuelDecksRewards, which read m_pGameEventDB.
        /// </summary>
        public IEnumerator Setup(EventRewardsParameters parameters)
        {
            m_pGameEventDB = ApplicationContextProxy.StaticDatabaseLocator.Get<IGameEventDatabase>();
            m_pCardDB = ApplicationContextProxy.StaticDatabaseLocator.Get<ICardDatabase>();
            m_pBoxProductDB = ApplicationContextProxy.StaticDatabaseLocator.Get<IBoxDatabase>();
            m_pProductDB = ApplicationContextProxy.StaticDatabaseLocator.Get<IProductDatabase>();
            m_pBoosterProductDB = ApplicationContextProxy.StaticDatabaseLocator.Get<IBoosterDatabase>();

            // ShowAllTier opens the tier list popup; otherwise the reward view opens straight on
            // the current tier, with the requested tab selected before ShowReward builds the lists
            // and runs RefreshTabs.
            if (parameters.ShowAllTier)
            {
                _rewardView.gameObject.SetActive(false);
                _allTierPopup.gameObject.SetActive(true);
                OpenAllTier(parameters.GameEvent);
            }
            else
            {
                _rewardView.gameObject.SetActive(true);

                _allTierPopup.gameObject.SetActive(false);
                SelectTab(parameters.SelectedTab);
                ShowReward(parameters.GameEvent);
            }

            yield break;
        }

        /// <summary>
        /// Only raises the flag; the refresh itself happens in LateUpdate, after the frame's other
        /// updates have changed the toggles.
        /// </summary>
        public void SetRefreshTabs()
        {
            _refreshTabs = true;
        }

        /// <summary>
        /// Duel-deck events (PVE_PVP) use their own PVE and PVP lists and have no guild category;
        /// every other event type gets tier-based progression, competition and guild lists for its
        /// current tier.
        /// </summary>
        private void ShowReward(MTGPQ.Model.GameEvent gameEvent)
        {
            _selectedEvent = gameEvent;

            if (gameEvent.EventType != GameEventType.PVE_PVP)
            {
                _selectedTierInfoView.gameObject.SetActive(true);
                InitCategoryButton(gameEvent);
                // The event's current tier decides which objectives are listed; showProgress true
                // lets completed objectives show their overlay.
                var curTier = gameEvent.GetTier();

                _selectedTierInfoView.Title.text = Localization.GetString(gameEvent.Name);
                LoadReward(curTier, _selectedEvent, true);
            }
            else
            {
                if (_rewardView.CoalitionToggle != null)
                {
                    _rewardView.CoalitionToggle.gameObject.SetActive(false);
                }

                // When neither duel-deck toggle is on, the PVE toggle is switched on, so
                // RefreshTabs later resolves to the PVE list instead of falling back to player
                // progression.
                if (!_rewardView.DuelDecksPVEToggle.isOn && !_rewardView.DuelDecksPVPToggle.isOn)
                {
                    _rewardView.DuelDecksPVEToggle.isOn = true;
                }
                LoadDuelDecksRewards(gameEvent, true);
            }
            Show(true);
            RefreshTabs();
        }

        /// <summary>
        /// Called from a tier row in the popup. It reuses _selectedEvent and passes showProgress
        /// false, so progression rows for this tier never show the completed overlay.
        /// </summary>
        private void ShowRewardForSpecificTier(TierData tier)
        {
            InitCategoryButton(_selectedEvent);
            _rewardView.LeaderboardToggle.gameObject.SetActive(false);

            LoadReward(tier, _selectedEvent, false);
            RefreshTabs();

            Show(true);

        }

        /// <summary>
        /// Each call makes a closure over its own tier argument, so every row in the popup opens
        /// the rewards of the tier it was built for.
        /// </summary>
        private void AddListener(AllTierElementView view, TierData tier)
        {
            view.Button.onClick.AddListener(() =>
            {
                ShowRewardForSpecificTier(tier);
            });
        }

        /// <summary>
        /// With the tier popup open, back only hides the tier details and the reward view, which
        /// returns the player to the popup. With no popup open, it closes the popup object and
        /// dispatches Close through the state dispatcher.
        /// </summary>
        private void OnSpecificBackButtonClick()
        {
            if (_allTierPopup.gameObject.activeSelf)
            {
                _selectedTierInfoView.gameObject.SetActive(false);
                Show(false);
            }
            else
            {
                _allTierPopup.gameObject.SetActive(false);
                _eventRewardsDispatcher.TriggerEvent(Events.GenericStateEvents.Close);
            }
        }

        private void Show(bool show)
        {
            _rewardView.gameObject.SetActive(show);
        }

        /// <summary>
        /// Fills one line of the reward list under the main icon. An Amount of 0 counts as 1.
        /// Example: a booster with Amount 3 reads "3x " followed by its localized name and hides
        /// the icon; a soft currency with Amount 250 reads "250" beside the soft-currency icon.
        /// </summary>
        private void InitRewardView(ActivityLogWidgetCustomPackRewardEntry view, RewardData rewardData)
        {
            view.Text.text = string.Empty;
            // Adds to whatever the entry already holds; entries come fresh from the factory in
            // CreateRewards.
            view.Amount += rewardData.Amount;

            if (rewardData.Amount == 0)
            {
                view.Amount += 1;
            }

            switch (rewardData.RewardType)
            {
                case RewardType.CurrencySoft:
                    view.Text.text = view.Amount.ToString();
                    view.Icon.sprite = IconFactory.Instance.GetCurrencyIcon(CurrencyType.Soft);
                    break;
                case RewardType.CurrencyHard:
                    view.Text.text = view.Amount.ToString();
                    view.Icon.sprite = IconFactory.Instance.GetCurrencyIcon(CurrencyType.Hard);
                    break;
                case RewardType.CurrencyElite:
                    view.Text.text = view.Amount.ToString();
                    view.Icon.sprite = IconFactory.Instance.GetCurrencyIcon(CurrencyType.Elite);
                    break;
                default:
                    Reward reward = new Reward(rewardData);
                    // The "Nx " prefix appears only for amounts above 1, so a single item shows
                    // just its name.
                    if (view.Amount > 1)
                    {
                        view.Text.text = view.Amount.ToString() + "x ";
                    }
                    view.Text.text += Localization.GetString(reward.Name);

                    view.Icon.gameObject.SetActive(false);
                    break;
            }
        }

        /// <summary>
        /// Creates one reward card for an objective and fills it from the objective's reward
        /// record. isProgress selects the progression list; otherwise isGuild chooses between the
        /// player and guild competition lists, which share the same card prefab.
        /// </summary>
        private void CreateRewardView(EncounterObjective objective, bool isProgress, bool showProgress, bool isGuild = false)
        {
            GameObject rewardViewReady;
            EventRewardViewBase eventRewardView;

            if (isProgress)
            {
                rewardViewReady = SingletonBehaviour<EventUIFactory>.Instance.CreateProgressionRewardView();
                rewardViewReady.transform.SetParent(_rewardView.ProgressionRewardScrollRect.content, false);

                EventProgressionRewardView progressionRewardViewReady = rewardViewReady.GetComponent<EventProgressionRewardView>();
                // The objective is expected to carry an EventScore condition; its value becomes
                // the score shown in the card title.
                int progressionValue = objective.Conditions.Find(obj => obj.ObjectiveType == ObjectiveType.EventScore).Value.Value;
                progressionRewardViewReady.Title.text = string.Format(Localization.GetString("Event_ProgressionReward_Title"), progressionValue);

                // Checking for the type (PVE or PVP) and does not show the progress
                if (!showProgress)
                {
                    progressionRewardViewReady.CompletedOverlay.SetActive(false);
                }
                else
                {
                    progressionRewardViewReady.CompletedOverlay.SetActive(objective.Completed); 
                }
                
                eventRewardView = progressionRewardViewReady;
            }
            else if (!isGuild)
            {
                rewardViewReady = SingletonBehaviour<EventUIFactory>.Instance.CreateCompetitionRewardView();
                rewardViewReady.transform.SetParent(_rewardView.CompetitionRewardScrollRect.content, false);

                EventRewardViewBase competitionRewardViewReady = rewardViewReady.GetComponent<EventRewardViewBase>();
                eventRewardView = competitionRewardViewReady;
                int rankMin = objective.Conditions.Find(obj => obj.ObjectiveType == ObjectiveType.LeaderboardRank).Value.Value;
                int rankMax = objective.Conditions.Find(obj => obj.ObjectiveType == ObjectiveType.LeaderboardRank).Value.Max;
                // Shows a 1-based rank range. Example: a LeaderboardRank condition with Value 0
                // and Max 10 gives the title "1 - 10"; Value 10 and Max 50 gives "11 - 50".
                competitionRewardViewReady.Title.text = string.Format("{0} - {1}", rankMin + 1, rankMax);
            }
            else
            {
                rewardViewReady = SingletonBehaviour<EventUIFactory>.Instance.CreateCompetitionRewardView();
                rewardViewReady.transform.SetParent(_rewardView.GuildCompetitionRewardScrollRect.content, false);

                EventRewardViewBase competitionRewardViewReady = rewardViewReady.GetComponent<EventRewardViewBase>();
                eventRewardView = competitionRewardViewReady;
                // Same range rule as the player list, read from the guild leaderboard-rank
                // condition.
                int rankMin = objective.Conditions.Find(obj => obj.ObjectiveType == ObjectiveType.GuildEventLeaderboardRank).Value.Value;
                int rankMax = objective.Conditions.Find(obj => obj.ObjectiveType == ObjectiveType.GuildEventLeaderboardRank).Value.Max;
                competitionRewardViewReady.Title.text = string.Format("{0} - {1}", rankMin + 1, rankMax);
            }

            // Both booster overlay icons start hidden; SetReward turns them back on only for a
            // claimable product with booster art.
            eventRewardView.BoosterIconTop.gameObject.SetActive(false);
            eventRewardView.BoosterIconMiddle.gameObject.SetActive(false);

            RewardsData rewardData = m_pGameEventDB.GetGameEventReward(objective.RewardRef);

            CreateRewards(rewardData.Rewards, eventRewardView);
        }

        /// <summary>
        /// Sets the large icon of a reward card from one reward. Currency and deck-slot rewards use
        /// an atlas icon plus an amount, claimable products use booster or banner art, box products
        /// use the art of their first booster, unique cards show card art. Every other type only
        /// clears the amount. Static because it uses only its arguments and locator lookups, not
        /// the instance fields.
        /// </summary>
        public static void SetReward(EventRewardViewBase pEventRewardView, RewardType eType, int iAmount, string sProductId)
        {
            switch (eType)
            {
                case RewardType.CurrencySoft:
                case RewardType.CurrencyHard:
                case RewardType.CurrencyElite:
                case RewardType.FavoriteDeckSlot:
                    Rect uvRect;
                    // The icon factory returns the texture and the uv rectangle of the icon inside
                    // it; both must be applied or the wrong part of the texture would show.
                    pEventRewardView.Icon.texture = IconFactory.Instance.GetRawRewardIcon(eType, out uvRect);
                    pEventRewardView.Icon.uvRect = uvRect;
                    // An amount of 0 or less leaves the label empty instead of printing "0".
                    if (iAmount > 0)
                    {
                        pEventRewardView.Amount.text = iAmount.ToString();
                    }
                    else
                    {
                        pEventRewardView.Amount.text = string.Empty;
                    }

                    break;
                case RewardType.ClaimableReward:
                    var pProductDB = ApplicationContextProxy.StaticDatabaseLocator.Get<IProductDatabase>();
                    var pProduct = pProductDB.GetProduct(sProductId);
                    var productData = pProduct.GetComponent<ProductStoreData>();


                    // A product with booster background art gets a layered booster picture: the
                    // background, an optional top icon and an optional middle icon tinted with the
                    // colour for its vault type. Products without it show their banner image from
                    // the background path.
                    if (!string.IsNullOrEmpty(productData.BoosterBackground))
                    {
                        ArtManager.RequestRawImageSprite(productData.BoosterBackground,
                            pEventRewardView.Icon,
                            Constants.kBoosterIngredientsSubPath + productData.BoosterBackground);

                        if (!string.IsNullOrEmpty(productData.IconTop))
                        {
                            ArtManager.RequestRawImageSprite(productData.IconTop,
                                pEventRewardView.BoosterIconTop,
                                Constants.kBoosterIngredientsSubPath + productData.IconTop);

                            pEventRewardView.BoosterIconTop.gameObject.SetActive(true);
                        }

                        if (!string.IsNullOrEmpty(productData.IconMiddle))
                        {
                            pEventRewardView.BoosterIconMiddle.gameObject.SetActive(true);
                            ArtManager.RequestRawImageSprite(productData.IconMiddle,
                                pEventRewardView.BoosterIconMiddle,
                                Constants.kBoosterIngredientsSubPath + productData.IconMiddle,
                                IconFactory.Instance.GetBoosterColor(productData.VaultType));
                        }
                        else
                        {
                            // Turned off explicitly as well, so a middle icon left visible on the
                            // card earlier does not stay on top of a booster that has none.
                            pEventRewardView.BoosterIconMiddle.gameObject.SetActive(false);
                        }
                    }
                    else
                    {
                        ArtManager.RequestRawImageSprite(productData.ProductBanner,
                            pEventRewardView.Icon,
                            Constants.kBackgroundSubPath + productData.ProductBanner);
                    }

                    pEventRewardView.Amount.text = string.Empty;
                    break;
                case RewardType.BoxProduct:

                    var boxDB = ApplicationContextProxy.StaticDatabaseLocator.Get<IBoxDatabase>();
                    var box = boxDB.GetBox(sProductId);

                    // Each lookup step is null-checked; if the box, its product data, its booster
                    // list or the first booster is missing, the icon and amount are left as they
                    // were.
                    if (box != null)
                    {
                        var boxProduct = box.GetComponent<BoxProductData>();
                        if (boxProduct != null)
                        {
                            if (boxProduct.Boosters.Count > 0 && boxProduct.Boosters[0] != null)
                            {
                                var boosterDB = ApplicationContextProxy.StaticDatabaseLocator.Get<IBoosterDatabase>();
                                var booster = boosterDB.GetBooster(boxProduct.Boosters[0]);

                                if (booster != null)
                                {
                                    var boosterProduct = booster.GetComponent<BoosterProductData>();

                                    ArtManager.RequestRawImageSprite(boosterProduct.Background,
                                            pEventRewardView.Icon,
                                            Constants.kBackgroundSubPath + boosterProduct.Background);

                                    pEventRewardView.Amount.text = string.Empty;
                                }
                            }
                        }

                    }

                    break;

                //Render Sample card for unique cards
                case RewardType.UniqueCard:

                    // The card's art is loaded into the separate RawImage, and the plain Icon is
                    // hidden so the two pictures do not overlap.
                    var cardDB = ApplicationContextProxy.StaticDatabaseLocator.Get<ICardDatabase>();
                    var card = cardDB.GetCard(sProductId);

                    var artData = card.GetComponent<CardArtData>();
                    var cardData = card.GetComponent<CardData>();

                    var cardArtPath = ArtManager.GetCardArtPath(cardData, artData);
                    string cardArt = artData.ArtId;

                    ArtManager.RequestRawImageSprite(cardArt, pEventRewardView.RawImage, cardArtPath);

                    pEventRewardView.RawImage.gameObject.SetActive(true);
                    pEventRewardView.Icon.gameObject.SetActive(false);

                    break;

                default:
                    pEventRewardView.Amount.text = string.Empty;
                    break;
            }
        }

        /// <summary>
        /// Nothing is drawn for a null view or a null or empty reward list. The first reward sets
        /// the card's large icon; every reward, including the first, also gets a line under
        /// RewardRoot.
        /// </summary>
        private void CreateRewards(List<RewardData> lRewardData, EventRewardViewBase pEventRewardView)
        {
            if (pEventRewardView != null && lRewardData != null && lRewardData.Count > 0)
            {
                // The full uv rectangle is restored first because SetReward only sets a uv
                // rectangle for currency and deck-slot icons; other art would otherwise keep
                // whatever region the card held before.
                pEventRewardView.Icon.uvRect = new Rect(0.0f, 0.0f, 1.0f, 1.0f);

                RewardData data = lRewardData[0];
                SetReward(pEventRewardView, data.RewardType, data.Amount, data.ProductId);

                for (int i = 0; i < lRewardData.Count; i++)
                {
                    GameObject rewardEntry = SingletonBehaviour<EventUIFactory>.Instance.CreateRewardEntry();
                    rewardEntry.transform.SetParent(pEventRewardView.RewardRoot, false);

                    ActivityLogWidgetCustomPackRewardEntry rewardEntryView = rewardEntry.GetComponent<ActivityLogWidgetCustomPackRewardEntry>();

                    // When the first reward is a currency, its amount is already on the large
                    // icon, so its line only names the currency and hides the small icon. First
                    // rewards of other types and all later rewards go through InitRewardView.
                    if (i == 0 && lRewardData[i].RewardType == RewardType.CurrencyHard)
                    {
                        rewardEntryView.Icon.gameObject.SetActive(false);
                        rewardEntryView.Text.text = Localization.GetString("General_HardCurrency");
                    }
                    else if (i == 0 && lRewardData[i].RewardType == RewardType.CurrencySoft)
                    {
                        rewardEntryView.Icon.gameObject.SetActive(false);
                        rewardEntryView.Text.text = Localization.GetString("General_SoftCurrency");
                    }
                    else if (i == 0 && lRewardData[i].RewardType == RewardType.CurrencyElite)
                    {
                        rewardEntryView.Icon.gameObject.SetActive(false);
						rewardEntryView.Text.text = Localization.GetString("General_EliteCurrency");
					}
                    else
                    {
                        InitRewardView(rewardEntryView, lRewardData[i]);
                    }
                }
            }
        }

        /// <summary>
        /// Finds the team of the encounter's opponent by matching team numbers across the event's
        /// team ids; if several match, the last one is kept. Empty ids are skipped, and any
        /// exception while reading the data is logged and leaves no team, in which case the
        /// overload below creates nothing.
        /// </summary>
        private void CreateTeamEntryView(GameEventData pGameEventData, Encounter pEncounter, bool bIsPVE)
        {
            TeamDisplayData oTeamToDisplay = null;
            try
            {
                List<string> lTeams = pGameEventData.Teams;
                int iTeamNumber = pEncounter.OpponentData.Team;

                for (int i = 0; i < lTeams.Count; ++i)
                {
                    string sTeam = lTeams[i];
                    if (!string.IsNullOrEmpty(sTeam))
                    {
                        TeamDisplayData team = m_pGameEventDB.GetGameEventTeam(sTeam);
                        if (team != null && team.TeamNumber == iTeamNumber)
                        {
                            oTeamToDisplay = team;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                oTeamToDisplay = null;
                Debug.LogError("Error while creating Team Entry View: " + e.StackTrace);
            }

            CreateTeamEntryView(oTeamToDisplay, bIsPVE);
        }

        /// <summary>
        /// Adds a team header to the PVE or PVP list; called before the rows of that team so the
        /// header sits above them, since children are shown in the order they are added.
        /// </summary>
        private void CreateTeamEntryView(TeamDisplayData pTeamToDisplay, bool bIsPve)
        {
            if (pTeamToDisplay != null)
            {
                TeamDisplayView oView = SingletonBehaviour<EventUIFactory>.Instance.CreateTeamEntryView();

                if (bIsPve)
                {
                    oView.transform.SetParent(_rewardView.DuelDecksPVEScrollRect.content, false);
                }
                else
                {
                    oView.transform.SetParent(_rewardView.DuelDecksPVPScrollRect.content, false);
                }
                oView.SetData(pTeamToDisplay);
            }
        }

        /// <summary>
        /// Adds one duel-deck reward row to the PVE or PVP list. The title is written only when a
        /// points value is given; otherwise the prefab's own title text stays.
        /// </summary>
        private void CreateDuelDecksRewardView(List<RewardData> lRewardData, bool bIsComplete, bool bIsPVE, int? iPointsValue = null)
        {
            GameObject viewReady = null;
            if (bIsPVE)
            {
                viewReady = SingletonBehaviour<EventUIFactory>.Instance.CreatePVEEntryView();
                viewReady.transform.SetParent(_rewardView.DuelDecksPVEScrollRect.content, false);
            }
            else
            {
                viewReady = SingletonBehaviour<EventUIFactory>.Instance.CreatePVPEntryView();
                viewReady.transform.SetParent(_rewardView.DuelDecksPVPScrollRect.content, false);
            }


            EventProgressionRewardView progressionRewardViewReady = viewReady.GetComponent<EventProgressionRewardView>();
            if (iPointsValue != null)
            {
                progressionRewardViewReady.Title.text = string.Format(Localization.GetString("Event_ProgressionReward_Title"), iPointsValue.Value);
            }
            progressionRewardViewReady.CompletedOverlay.SetActive(bIsComplete);

            // Booster overlays start hidden for the same reason as in CreateRewardView; SetReward
            // shows them again only for booster art.
            progressionRewardViewReady.BoosterIconTop.gameObject.SetActive(false);
            progressionRewardViewReady.BoosterIconMiddle.gameObject.SetActive(false);
            

            CreateRewards(lRewardData, progressionRewardViewReady);
        }

        /// <summary>
        /// Clears the lists that LoadReward and LoadDuelDecksRewards fill so a reload does not
        /// append to the old rows. Destroy takes effect at the end of the frame, which is why
        /// children can be destroyed while their parent is being enumerated.
        /// </summary>
        private void DestroyPreviousRewardViews()
        {
            foreach (Transform child in _rewardView.ProgressionRewardScrollRect.content)
            {
                Destroy(child.gameObject);
            }

            foreach (Transform child in _rewardView.CompetitionRewardScrollRect.content)
            {
                Destroy(child.gameObject);
            }

            foreach (Transform child in _rewardView.GuildCompetitionRewardScrollRect.content)
            {
                Destroy(child.gameObject);
            }

            foreach (Transform child in _rewardView.DuelDecksPVEScrollRect.content)
            {
                Destroy(child.gameObject);
            }

            foreach (Transform child in _rewardView.DuelDecksPVPScrollRect.content)
            {
                Destroy(child.gameObject);
            }
        }

        /// <summary>
        /// Rebuilds the reward lists for one tier: header title and tier colour first, then
        /// progression, player competition and guild competition cards. Progression and player
        /// competition objectives must be exactly in the tier (IsInExactTier); guild competition
        /// objectives are filtered with IsInTier.
        /// </summary>
        private void LoadReward(TierData tier, MTGPQ.Model.GameEvent gameEvent, bool showProgress)
        {
            _selectedTierInfoView.Title.text = Localization.GetString(gameEvent.Name);
            _selectedTierInfoView.Background.color = ApplicationContextProxy.ApplicationContext.TierColor.GetTierColor(tier);

            _selectedTierInfoView.gameObject.SetActive(true);

            DestroyPreviousRewardViews();

            List<EncounterObjective> progressionObjectives = gameEvent.GetProgressionObjectives(false);
            List<EncounterObjective> compeObjectives = gameEvent.GetCompetitionObjectives(false);
            List<EncounterObjective> guildCompeObjectives = gameEvent.GetGuildCompetitionObjectives(false);
            for (int i = 0; i < progressionObjectives.Count; ++i)
            {

                if (progressionObjectives[i].IsInExactTier(tier))
                {
                    CreateRewardView(progressionObjectives[i], true, showProgress, false); 
                }
            }

            for (int i = 0; i < compeObjectives.Count; ++i)
            {
                if (compeObjectives[i].IsInExactTier(tier))
                {
                    CreateRewardView(compeObjectives[i], false, showProgress, false);
                }
            }

            for (int i = 0; i < guildCompeObjectives.Count; ++i)
            {
                if (guildCompeObjectives[i].IsInTier(tier))
                {
                    CreateRewardView(guildCompeObjectives[i], false, showProgress, true);
                }
            }
        }

        /// <summary>
        /// Rebuilds both duel-deck lists. The PVE list shows, for each collected encounter, its
        /// opponent team header followed by one row per objective that has something visible to
        /// award. The PVP list shows each event team with a winner block and a loser block of
        /// objective rows.
        /// </summary>
        private void LoadDuelDecksRewards(MTGPQ.Model.GameEvent pGameEvent, bool bShowProgress)
        {
            DestroyPreviousRewardViews();

            // Every encounter that is not a matchmaking opponent and has a non-null objective list
            // is collected here, in encounter order.
            List<Encounter> lPVEEncounters = new List<Encounter>();
            for(int i = 0; i < pGameEvent.Encounters.Count; ++i)
            {
                Encounter oEncounter = pGameEvent.Encounters[i];
                if(oEncounter.IsMatchmakingOpponent())
                {
                    continue;
                }

                List<EncounterObjective> lObjectives = oEncounter.GetObjectives();
                if(lObjectives == null)
                {
                    continue;
                }

                bool bUnlockFound = false;
                foreach (EncounterObjective encounterObjective in lObjectives)
                {
                    RewardsData oRewards = m_pGameEventDB.GetGameEventReward(encounterObjective.RewardRef);
                    if(oRewards.Rewards == null)
                    {
                        continue;
                    }

                    foreach(RewardData rewardData in oRewards.Rewards)
                    {
                        if(rewardData.RewardType == RewardType.UnlockStar)
                        {
                            //encounter is a PvP unlock encounter
                            bUnlockFound = true;
                            break;
                        }
                    }

                    if (bUnlockFound)
                    {
                        break;
                    }
                }

                lPVEEncounters.Add(oEncounter);
            }

            // Only the visible-reward filter below decides whether a row is drawn; reward records
            // that are null or have no reward list are skipped.
            int iPointsValue = 0;
            for (int j = 0; j < lPVEEncounters.Count; ++j)
            {
                Encounter oEncounter = lPVEEncounters[j];
                CreateTeamEntryView(pGameEvent.Data, oEncounter, true);
                List<EncounterObjective> lObjectives = oEncounter.GetObjectives();
                for(int i = 0; i < lObjectives.Count; ++i)
                {
                    List<RewardData> lAllRewardsData = new List<RewardData>();
                    RewardsData oRewards = m_pGameEventDB.GetGameEventReward(lObjectives[i].RewardRef);

                    if (oRewards == null || oRewards.Rewards == null)
                    {
                        continue;
                    }

                    for (int k = 0; k < oRewards.Rewards.Count; ++k)
                    {
                        RewardData rewardData = oRewards.Rewards[k];
                        if(rewardData.RewardType != RewardType.UnlockStar && !Constants.InvisibleRewards.Contains(rewardData.RewardType))
                        {
                            //add the rewards being distributed on this objective
                            lAllRewardsData.Add(rewardData);
                        }
                    }

                    //do not display this reward if there isn't anything to display
                    if(lAllRewardsData.Count > 0)
                    {
                        bool bObjectiveComplete = bShowProgress && lObjectives[i].Completed;
                        // i counts all objectives of the encounter, including skipped ones.
                        // Example: if objective 0 has only an UnlockStar reward and objective 1
                        // has a booster, the single row drawn is titled with 2.
                        iPointsValue = i + 1; //hack because score is not being displayed correctly
                        CreateDuelDecksRewardView(lAllRewardsData, bObjectiveComplete, true, iPointsValue);
                    }
                }
            }

            //cycle all the teams and display if the team has missions attached to it
            if(m_pGameEventDB != null)
            {
                for (int i = 0; i < pGameEvent.Data.Teams.Count; ++i)
                {
                    string sTeam = pGameEvent.Data.Teams[i];
                    TeamDisplayData teamDisData = m_pGameEventDB.GetGameEventTeam(sTeam);
                    if (teamDisData != null)
                    {
                        CreateTeamEntryView(teamDisData, false);
                        List<EncounterObjective> lWinningTeamObjectives = pGameEvent.GetDuelDecksWinObjectives(teamDisData.TeamNumber);
                        if (lWinningTeamObjectives != null && lWinningTeamObjectives.Count > 0)
                        {
                            // The winner header is added only when the team has win objectives,
                            // right before their rows, so it heads them in the list; the loser
                            // block that follows works the same way.
                            GameObject pvpWinner = SingletonBehaviour<EventUIFactory>.Instance.CreatePVPWinnerView();
                            pvpWinner.transform.SetParent(_rewardView.DuelDecksPVPScrollRect.content, false);
                            DisplayPVPObjectives(lWinningTeamObjectives, bShowProgress);
                        }

                        List<EncounterObjective> lLosingTeamObjectives = pGameEvent.GetDuelDecksLoseObjectives(teamDisData.TeamNumber);
                        if (lLosingTeamObjectives != null && lLosingTeamObjectives.Count > 0)
                        {
                            GameObject pvpLoser = SingletonBehaviour<EventUIFactory>.Instance.CreatePVPLoserView();
                            pvpLoser.transform.SetParent(_rewardView.DuelDecksPVPScrollRect.content, false);
                            DisplayPVPObjectives(lLosingTeamObjectives, bShowProgress);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Adds one PVP row per objective whose rewards, after dropping UnlockStar and the
        /// invisible types, are not empty. The row's points come from the objective's EventScore
        /// condition; if several have a value the last one wins, and with none the row keeps the
        /// prefab title.
        /// </summary>
        private void DisplayPVPObjectives(List<EncounterObjective> lObjectives, bool bShowProgress)
        {
            if(lObjectives != null)
            {
                for(int i = 0; i < lObjectives.Count; ++i)
                {
                    EncounterObjective oObjective = lObjectives[i];
                    List<RewardData> lAllReward = new List<RewardData>();
                    RewardsData oRewards = m_pGameEventDB.GetGameEventReward(oObjective.RewardRef);
                    if (oRewards == null || oRewards.Rewards == null)
                    {
                        continue;
                    }

                    for (int k = 0; k < oRewards.Rewards.Count; ++k)
                    {
                        RewardData rewardData = oRewards.Rewards[k];
                        if (rewardData.RewardType != RewardType.UnlockStar && !Constants.InvisibleRewards.Contains(rewardData.RewardType))
                        {
                            //add the rewards being distributed on this objective
                            lAllReward.Add(rewardData);
                        }
                    }
                    bool bObjectiveComplete = bShowProgress && oObjective.Completed;

                    int? iCondition = null;
                    if (oObjective.Conditions != null)
                    {
                        for (int j = 0; j < oObjective.Conditions.Count; ++j)
                        {
                            ObjectiveCondition oCondition = oObjective.Conditions[j];
                            if (oCondition.ObjectiveType == ObjectiveType.EventScore && oCondition.Value != null)
                            {
                                iCondition = oCondition.Value.Value;
                            }
                        }
                    }

                    if (lAllReward.Count > 0)
                    {
                        CreateDuelDecksRewardView(lAllReward, bObjectiveComplete, false, iCondition);
                    }
                    
                }
            }
            
        }

        /// <summary>
        /// Shows the player category toggle only when the event has player progression or
        /// competition objectives, and the coalition toggle only for guild ones. A hidden toggle is
        /// also switched off so RefreshTabs never lands on a category the player cannot see.
        /// </summary>
        private void InitCategoryButton(MTGPQ.Model.GameEvent gameEvent)
        {            
            bool hasProgressionObjectives = gameEvent.GetProgressionObjectives(false).Count > 0 ||
                                            gameEvent.GetCompetitionObjectives(false).Count > 0;
            _rewardView.PlayerToggle.gameObject.SetActive(hasProgressionObjectives);

            if (!hasProgressionObjectives)
            {
                _rewardView.PlayerToggle.isOn = false;
            }

            bool hasGuildProgressionObjectives = gameEvent.GetGuildProgressionObjectives(false).Count > 0 ||
                                                gameEvent.GetGuildCompetitionObjectives(false).Count > 0;

            _rewardView.CoalitionToggle.gameObject.SetActive(hasGuildProgressionObjectives);
            
            if (!hasGuildProgressionObjectives)
            {
                _rewardView.CoalitionToggle.isOn = false;
            }
        }

        /// <summary>
        /// Runs the refresh requested through SetRefreshTabs once, after the frame's toggle changes
        /// are done.
        /// </summary>
        private void LateUpdate()
        {
            if (_refreshTabs)
            {
                RefreshTabs();
            }
        }

        /// <summary>
        /// Fills the top bar: the player or guild icon follows PlayerToggle. Rank and score rows
        /// appear only for a joined, ongoing event; otherwise both are hidden and the not-joined
        /// notice and a timer are shown.
        /// </summary>
        private void InitTopRewardView()
        {
            _rewardTopView.PlayerIcon.SetActive(_rewardView.PlayerToggle.isOn);
            _rewardTopView.GuildIcon.SetActive(!_rewardView.PlayerToggle.isOn);

            if (ApplicationContextProxy.UserProfile.JoinedEvents.Contains(_selectedEvent) &&
                _selectedEvent.IsOnGoing())
            {
                _rewardTopView.NotJoinedEvent.SetActive(false);

                if (_rewardView.PlayerToggle.isOn)
                {
                    // The rank row needs competition objectives, while the score row also appears
                    // for progression objectives, since progression is measured by score.
                    bool bShowCompetitionRank = _selectedEvent.GetCompetitionObjectives(false).Count > 0;
                    _rewardTopView.Rank.transform.parent.gameObject.SetActive(bShowCompetitionRank);
                    _rewardTopView.Rank.text = string.Format(Localization.GetString("Event_Reward_Rank"), _selectedEvent.Rank);

                    bool bShowRank = _selectedEvent.GetProgressionObjectives(false).Count > 0 || bShowCompetitionRank;
                    _rewardTopView.Score.transform.parent.gameObject.SetActive(bShowRank);
                    _rewardTopView.Score.text = string.Format(Localization.GetString("Event_Reward_Score"), _selectedEvent.Score);
                }
                else
                {
                    bool bShowCompetitionRank = _selectedEvent.GetGuildCompetitionObjectives(false).Count > 0;
                    _rewardTopView.Rank.transform.parent.gameObject.SetActive(bShowCompetitionRank);

                    // Without a guild there is no guild rank, so a plain localized label replaces
                    // the formatted rank.
                    if (ApplicationContextProxy.UserProfile.PlayerGuild == null)
                    {
                        _rewardTopView.Rank.text = Localization.GetString("Leaderboard_List_Rank");
                    }
                    else
                    {
                        _rewardTopView.Rank.text = string.Format(Localization.GetString("Event_Reward_Rank"), _selectedEvent.GuildRank);
                    }

                    bool bShowRank = _selectedEvent.GetGuildProgressionObjectives(false).Count > 0 || bShowCompetitionRank;
                    _rewardTopView.Score.transform.parent.gameObject.SetActive(bShowRank);
                    _rewardTopView.Score.text = string.Format(Localization.GetString("Event_Reward_Score"), _selectedEvent.GuildScore);
                }
            }
            else
            {
                _rewardTopView.Rank.transform.parent.gameObject.SetActive(false);
                _rewardTopView.Score.transform.parent.gameObject.SetActive(false);
                _rewardTopView.NotJoinedEvent.SetActive(true);    

                TimerUI.SetTimer(_selectedEvent, _rewardTopView.Timer, false);         
            }

            // Re-activates the reward view, so a refresh always leaves it visible.
            _rewardView.gameObject.SetActive(true);
        }

        /// <summary>
        /// Works out which tab to show from the current toggles and the objectives the event has,
        /// corrects toggles that point at empty categories, then hands the result to SelectTab,
        /// which brings every toggle in line. If neither the player nor the coalition toggle is on,
        /// the default PlayerProgression stands.
        /// </summary>
        private void RefreshTabs()
        {
            _refreshTabs = false;
            InitTopRewardView();

            bool bHasPlayerProgressionRewards = _selectedEvent.GetProgressionObjectives(false).Count > 0;
            bool bHasGuildProgressionRewards = _selectedEvent.GetGuildProgressionObjectives(false).Count > 0;
            bool bHasPlayerExclusiveRewards = _selectedEvent.GetCompetitionObjectives(false).Count > 0;
            bool bHasGuildExclusiveRewards = _selectedEvent.GetGuildCompetitionObjectives(false).Count > 0;

            bool bPVEPVPEvent = _selectedEvent.EventType == GameEventType.PVE_PVP;

            var eTargetTab = RewardTab.PlayerProgression;

            // Duel-deck events hide the progression, competition and leaderboard toggles and
            // choose between the PVE and PVP lists; with neither toggle on, the default
            // PlayerProgression stays.
            if (bPVEPVPEvent)
            {
                _rewardView.ProgressionToggle.gameObject.SetActive(false);
                _rewardView.LeaderboardToggle.gameObject.SetActive(false);
                _rewardView.CompetitionToggle.gameObject.SetActive(false);

                _rewardView.DuelDecksPVEToggle.gameObject.SetActive(true);
                _rewardView.DuelDecksPVPToggle.gameObject.SetActive(true);

                if (_rewardView.DuelDecksPVEToggle.isOn)
                {
                    eTargetTab = RewardTab.DuelDecksPVEProgression;
                }
                else if (_rewardView.DuelDecksPVPToggle.isOn)
                {
                    eTargetTab = RewardTab.DuelDecksPVPProgression;
                }
            }
            else
            {
                _rewardView.DuelDecksPVEToggle.gameObject.SetActive(false);
                _rewardView.DuelDecksPVPToggle.gameObject.SetActive(false);

                // Example: with no player progression and no player competition objectives,
                // progression is first switched off and competition on, then competition off and
                // progression on, so the result is PlayerProgression. With only competition
                // objectives and the leaderboard off, the result is PlayerCompetition.
                if (_rewardView.PlayerToggle.isOn)
                {
                    _rewardView.ProgressionToggle.gameObject.SetActive(bHasPlayerProgressionRewards);
                    if (!bHasPlayerProgressionRewards)
                    {
                        _rewardView.ProgressionToggle.isOn = false;

                        if (!_rewardView.LeaderboardToggle.isOn)
                        {
                            _rewardView.CompetitionToggle.isOn = true;
                        }
                    }

                    _rewardView.CompetitionToggle.gameObject.SetActive(bHasPlayerExclusiveRewards);
                    _rewardView.LeaderboardToggle.gameObject.SetActive(bHasPlayerExclusiveRewards);
                    if (!bHasPlayerExclusiveRewards)
                    {
                        _rewardView.LeaderboardToggle.isOn = false;

                        _rewardView.CompetitionToggle.isOn = false;
                        _rewardView.ProgressionToggle.isOn = true;
                    }

                    if (_rewardView.ProgressionToggle.isOn)
                    {
                        eTargetTab = RewardTab.PlayerProgression;
                    }
                    else if (_rewardView.CompetitionToggle.isOn)
                    {
                        eTargetTab = RewardTab.PlayerCompetition;
                    }
                    else if (_rewardView.LeaderboardToggle.isOn)
                    {
                        // If neither leaderboard sub-toggle is on, the tab keeps its default
                        // PlayerProgression.
                        if (_rewardView.AroundLeaderboardSelected.isOn)
                        {
                            eTargetTab = RewardTab.LeaderboardPlayerAround;
                        }
                        else if (_rewardView.TopLeaderboardSelected.isOn)
                        {
                            eTargetTab = RewardTab.LeaderboardPlayerTop;
                        }
                    }
                    else if (_rewardView.DuelDecksPVEToggle.isOn)
                    {
                        eTargetTab = RewardTab.DuelDecksPVEProgression;
                    }
                    else if(_rewardView.DuelDecksPVPToggle.isOn)
                    {
                        eTargetTab = RewardTab.DuelDecksPVPProgression;
                    }
                }
                else if (_rewardView.CoalitionToggle.isOn)
                {
                    // Same correction rules as the player branch, applied to the guild objective
                    // lists, giving the coalition tabs.
                    _rewardView.ProgressionToggle.gameObject.SetActive(bHasGuildProgressionRewards);
                    if (!bHasGuildProgressionRewards)
                    {
                        _rewardView.ProgressionToggle.isOn = false;

                        if (!_rewardView.LeaderboardToggle.isOn)
                        {
                            _rewardView.CompetitionToggle.isOn = true;
                        }
                    }

                    _rewardView.CompetitionToggle.gameObject.SetActive(bHasGuildExclusiveRewards);
                    _rewardView.LeaderboardToggle.gameObject.SetActive(bHasGuildExclusiveRewards);
                    if (!bHasGuildExclusiveRewards)
                    {
                        _rewardView.ProgressionToggle.isOn = true;
                        _rewardView.CompetitionToggle.isOn = false;
                        _rewardView.LeaderboardToggle.isOn = false;
                    }

                    if (_rewardView.ProgressionToggle.isOn)
                    {
                        eTargetTab = RewardTab.CoalitionProgression;
                    }
                    else if (_rewardView.CompetitionToggle.isOn)
                    {
                        eTargetTab = RewardTab.CoalitionCompetition;

                    }
                    else if (_rewardView.LeaderboardToggle.isOn)
                    {
                        if (_rewardView.AroundLeaderboardSelected.isOn)
                        {
                            eTargetTab = RewardTab.LeaderboardCoalitionAround;
                        }
                        else if (_rewardView.TopLeaderboardSelected.isOn)
                        {
                            eTargetTab = RewardTab.LeaderboardCoalitionTop;
                        }
                    }
                }
            }

            SelectTab(eTargetTab);
        }

        /// <summary>
        /// Shows only the panel that belongs to selectedTab and hides every other, then sets each
        /// category toggle to match the tab. Each toggle is compared first so isOn is assigned only
        /// when it actually changes.
        /// </summary>
        public void SelectTab(RewardTab selectedTab)
        {
            _rewardView.ProgressionRewardScrollRect.gameObject.SetActive(selectedTab == RewardTab.PlayerProgression);
            _rewardView.CompetitionRewardScrollRect.gameObject.SetActive(selectedTab == RewardTab.PlayerCompetition);

            _rewardView.GuildProgressionRewardScrollRect.gameObject.SetActive(selectedTab == RewardTab.CoalitionProgression);
            _rewardView.GuildCompetitionRewardScrollRect.gameObject.SetActive(selectedTab == RewardTab.CoalitionCompetition);

            _rewardView.LeaderboardPlayerRect.gameObject.SetActive(selectedTab == RewardTab.LeaderboardPlayerAround);
            _rewardView.LeaderboardRankRect.gameObject.SetActive(selectedTab == RewardTab.LeaderboardPlayerTop);

            _rewardView.GuildLeaderboardPlayerRect.gameObject.SetActive(selectedTab == RewardTab.LeaderboardCoalitionAround);
            _rewardView.GuildLeaderboardRankRect.gameObject.SetActive(selectedTab == RewardTab.LeaderboardCoalitionTop);

            _rewardView.DuelDecksPVEScrollRect.gameObject.SetActive(selectedTab == RewardTab.DuelDecksPVEProgression);
            _rewardView.DuelDecksPVPScrollRect.gameObject.SetActive(selectedTab == RewardTab.DuelDecksPVPProgression);

            bool bLeaderboardSelected = selectedTab == RewardTab.LeaderboardPlayerAround || selectedTab == RewardTab.LeaderboardPlayerTop ||
                                          selectedTab == RewardTab.LeaderboardCoalitionAround || selectedTab == RewardTab.LeaderboardCoalitionTop;

            if (_rewardView.LeaderboardToggle.isOn != bLeaderboardSelected)
            {
                _rewardView.LeaderboardToggle.isOn = bLeaderboardSelected;
            }

            _rewardView.LeaderboardTab.SetActive(bLeaderboardSelected);

            // A leaderboard tab shows a notice when the event is not joined or no longer ongoing,
            // and starts a fresh fetch of the player or guild leaderboard each time it is
            // selected.
            if(bLeaderboardSelected)
            {
                _rewardView.NoLeaderboardMessage.SetActive(!ApplicationContextProxy.UserProfile.JoinedEvents.Contains(_selectedEvent) || !_selectedEvent.IsOnGoing());
                if(selectedTab == RewardTab.LeaderboardPlayerAround || selectedTab == RewardTab.LeaderboardPlayerTop)
                {
                    StartCoroutine(RefreshLeaderboard());
                }
                else if(selectedTab == RewardTab.LeaderboardCoalitionAround || selectedTab == RewardTab.LeaderboardCoalitionTop)
                {
                    StartCoroutine(RefreshGuildLeaderboard());
                }
            }

            bool bPlayerSelected = (selectedTab == RewardTab.PlayerProgression || selectedTab == RewardTab.PlayerCompetition ||
                                   selectedTab == RewardTab.LeaderboardPlayerAround || selectedTab == RewardTab.LeaderboardPlayerTop);

            if (_rewardView.PlayerToggle.isOn != bPlayerSelected)
            {
                _rewardView.PlayerToggle.isOn = bPlayerSelected;
            }

            bool bCoalitionSelected = (selectedTab == RewardTab.CoalitionCompetition || selectedTab == RewardTab.CoalitionProgression ||
                                        selectedTab == RewardTab.LeaderboardCoalitionAround || selectedTab == RewardTab.LeaderboardCoalitionTop);

            if (_rewardView.CoalitionToggle.isOn != bCoalitionSelected)
            {
                _rewardView.CoalitionToggle.isOn = bCoalitionSelected;
            }

            bool bCompetitionSelected = (selectedTab == RewardTab.PlayerCompetition || selectedTab == RewardTab.CoalitionCompetition);

            if (_rewardView.CompetitionToggle.isOn != bCompetitionSelected)
            {
                _rewardView.CompetitionToggle.isOn = bCompetitionSelected;
            }

            bool bProgressionSelected = (selectedTab == RewardTab.PlayerProgression || selectedTab == RewardTab.CoalitionProgression);

            if (_rewardView.ProgressionToggle.isOn != bProgressionSelected)
            {
                _rewardView.ProgressionToggle.isOn = bProgressionSelected;
            }

            bool bDuelDecksPVPSelected = (selectedTab == RewardTab.DuelDecksPVPProgression);
            if(_rewardView.DuelDecksPVPToggle.isOn != bDuelDecksPVPSelected)
            {
                _rewardView.DuelDecksPVPToggle.isOn = bDuelDecksPVPSelected;
            }

            bool bDuelDecksPVESelected = (selectedTab == RewardTab.DuelDecksPVEProgression);
            if(_rewardView.DuelDecksPVEToggle.isOn != bDuelDecksPVESelected)
            {
                _rewardView.DuelDecksPVEToggle.isOn = bDuelDecksPVESelected;
            }
        }

        /// <summary>
        /// The row counts as the local player's when the entry's account id, as a string, equals
        /// the profile id, and the factory then builds the highlighted row variant.
        /// </summary>
        private void InitEntryView(ServerLeaderboardItem entry, Transform parent)
        {
            bool bIsLocalPlayer = entry.AccountId.ToString() == ApplicationContextProxy.UserProfile.ProfileId;

            GameObject entryView = SingletonBehaviour<Controller.EventUIFactory>.Instance.CreateLeaderboardEntryView(bIsLocalPlayer);
            entryView.transform.SetParent(parent, false);

            EventLeaderboardEntryView leaderboardEntryView = entryView.GetComponent<EventLeaderboardEntryView>();
            leaderboardEntryView.Rank.text = entry.Rank.ToString();
            leaderboardEntryView.Score.text = entry.Score.ToString();
            leaderboardEntryView.PlayerName.text = entry.Name;
        }

        /// <summary>
        /// Guild rows are matched by name against the player's guild; with no guild no row is
        /// highlighted.
        /// </summary>
        private void InitEntryViewGuild(ServerLeaderboardItem entry, Transform parent)
        {
            Guild playerGuild = ApplicationContextProxy.UserProfile.PlayerGuild;
            bool bIsLocalPlayer = playerGuild != null ? entry.Name == playerGuild.Name : false;

            GameObject entryView = SingletonBehaviour<Controller.EventUIFactory>.Instance.CreateGuildLeaderboardEntryView(bIsLocalPlayer);
            entryView.transform.SetParent(parent, false);

            EventLeaderboardEntryView leaderboardEntryView = entryView.GetComponent<EventLeaderboardEntryView>();
            leaderboardEntryView.Rank.text = entry.Rank.ToString();
            leaderboardEntryView.Score.text = entry.Score.ToString();
            leaderboardEntryView.PlayerName.text = entry.Name;
        }

        /// <summary>
        /// Clears both player leaderboard lists, then, for a joined and started event, queues a
        /// backend request for the user's event and waits a frame at a time until it completes. On
        /// failure the lists stay empty.
        /// </summary>
        private IEnumerator RefreshLeaderboard()
        {
            foreach(Transform transformEntry in _rewardView.LeaderboardPlayerRect.content)
            {
                Destroy(transformEntry.gameObject);
            }

            foreach(Transform transformEntry in _rewardView.LeaderboardRankRect.content)
            {
                Destroy(transformEntry.gameObject);
            }

            if(ApplicationContextProxy.UserProfile.JoinedEvents.Contains(_selectedEvent) && _selectedEvent.IsStarted())
            {
                BackendServiceRequestRepo requestRepo = ApplicationContextProxy.BackendServiceRequestRepo;
                IServiceRequestFactory eventLeaderboardFactory =
                    ServiceRequestFactory.CreateFactory(() => EventService.GetUserEvent(_selectedEvent.Id));
                int leaderboardRequestId = requestRepo.QueueBackendServiceRequest("Service_Leaderboard_GetLeaderboard", eventLeaderboardFactory,
                    new BackendServiceRequestSettings(true, false, -1, null, false, false)
                    {
                        AllowCancelOnError = true,
                        ShowWaitingPopup = true
                    });

                while (!requestRepo.IsBackendServiceRequestCompleted(leaderboardRequestId))
                {
                    yield return null;
                }

                bool bRequestSuccessful = requestRepo.IsBackendServiceRequestSuccessful(leaderboardRequestId);
                if(bRequestSuccessful)
                {
                    // Cleared again after the wait because another refresh started by SelectTab
                    // meanwhile may have filled the lists; without this the rows would appear
                    // twice.
                    foreach(Transform transformEntry in _rewardView.LeaderboardPlayerRect.content)
                    {
                        Destroy(transformEntry.gameObject);
                    }
                    foreach(Transform transformEntry in _rewardView.LeaderboardRankRect.content)
                    {
                        Destroy(transformEntry.gameObject);
                    }
                    ServerExtendedUserEvent extendedEvent = requestRepo.GetBackendServiceRequestPayload<ServerExtendedUserEvent>(leaderboardRequestId);
                    ServerUserLeaderboard leaderboard = extendedEvent.Leaderboard;

                    // The cached rank and score are replaced only when the server entry exists and
                    // its rank differs from the cached rank.
                    if(leaderboard.Entry != null && leaderboard.Entry.Rank != _selectedEvent.Rank)
                    {
                        _selectedEvent.Rank = leaderboard.Entry.Rank;
                        _selectedEvent.Score = leaderboard.Entry.Score;
                    }

                    // Around-user entries go to the around list and top entries to the top list,
                    // in the order the server returns them.
                    for(int i = 0; i < leaderboard.AroundUser.Count; ++i)
                    {
                        InitEntryView(leaderboard.AroundUser[i], _rewardView.LeaderboardPlayerRect.content);
                    }

                    for(int i = 0; i < leaderboard.Top.Count; ++i)
                    {
                        InitEntryView(leaderboard.Top[i], _rewardView.LeaderboardRankRect.content);
                    }
                }
            }
        }

        /// <summary>
        /// Same flow as RefreshLeaderboard for guilds: lists are cleared, nothing is fetched
        /// without a guild, and the fetch needs only that the event was joined. The payload here is
        /// the leaderboard itself, not an event wrapping it.
        /// </summary>
        private IEnumerator RefreshGuildLeaderboard()
        {
            foreach (Transform transformEntry in _rewardView.GuildLeaderboardPlayerRect.content)
            {
                Destroy(transformEntry.gameObject);
            }

            foreach (Transform transformEntry in _rewardView.GuildLeaderboardRankRect.content)
            {
                Destroy(transformEntry.gameObject);
            }

            if (ApplicationContextProxy.UserProfile.PlayerGuild == null)
            {
                yield break;
            }

            if (ApplicationContextProxy.UserProfile.JoinedEvents.Contains(_selectedEvent))
            {
                BackendServiceRequestRepo requestRepo = ApplicationContextProxy.BackendServiceRequestRepo;
                // The event id is parsed as an int, so it must be a numeric string or int.Parse
                // throws.
                IServiceRequestFactory eventLeaderboardFactory =
                    ServiceRequestFactory.CreateFactory(() => GuildService.GetGuildEventLeaderboard(int.Parse(_selectedEvent.Id)));
                int leaderboardRequestId = requestRepo.QueueBackendServiceRequest("Service_Leaderboard_GetLeaderboard", eventLeaderboardFactory,
                    new BackendServiceRequestSettings(true, false, -1, null, false, false)
                    {
                        AllowCancelOnError = true,
                        ShowWaitingPopup = true
                    });

                while (!requestRepo.IsBackendServiceRequestCompleted(leaderboardRequestId))
                {
                    yield return null;
                }

                bool bRequestSuccessful = requestRepo.IsBackendServiceRequestSuccessful(leaderboardRequestId);
                if (bRequestSuccessful)
                {
                    foreach (Transform transformEntry in _rewardView.GuildLeaderboardPlayerRect.content)
                    {
                        Destroy(transformEntry.gameObject);
                    }
                    foreach (Transform transformEntry in _rewardView.GuildLeaderboardRankRect.content)
                    {
                        Destroy(transformEntry.gameObject);
                    }
                    ServerUserLeaderboard leaderboard = requestRepo.GetBackendServiceRequestPayload<ServerUserLeaderboard>(leaderboardRequestId);

                    // Unlike the player leaderboard, the guild rank and score are overwritten
                    // whenever the server returns an entry.
                    if (leaderboard.Entry != null)
                    {
                        _selectedEvent.GuildRank = leaderboard.Entry.Rank;
                        _selectedEvent.GuildScore = leaderboard.Entry.Score;
                    }

                    for (int i = 0; i < leaderboard.AroundUser.Count; ++i)
                    {
                        InitEntryViewGuild(leaderboard.AroundUser[i], _rewardView.GuildLeaderboardPlayerRect.content);
                    }

                    for (int i = 0; i < leaderboard.Top.Count; ++i)
                    {
                        InitEntryViewGuild(leaderboard.Top[i], _rewardView.GuildLeaderboardRankRect.content);
                    }
                }
            }
        }

        /// <summary>
        /// Rebuilds the tier popup: old rows are destroyed, then one row per tier of the current
        /// tier set is created with its name, colour and icon. Each row's click opens that tier's
        /// rewards, and only the row at the event's own tier index is highlighted.
        /// </summary>
        public void Load(MTGPQ.Model.GameEvent gameEvent)
        {
            foreach (Transform child in _allTierPopup.Root)
                Destroy(child.gameObject);

            var database = ApplicationContextProxy.StaticDatabaseLocator.Get<ITiersDatabase>();

            TiersData tiersData = database.GetCurrentTiers().GetComponent<TiersData>();

            for (int i = 0; i < tiersData.Tiers.Count; ++i)
            {
                TierData tier = tiersData.Tiers[i];

                GameObject go = Instantiate<GameObject>(_allTierPopup.TierElementPrefab);
                go.transform.SetParent(_allTierPopup.Root, false);

                AllTierElementView item = go.GetComponent<AllTierElementView>();

                item.Title.text = Localization.GetString(tier.Name);
                item.BgImage.color = ApplicationContextProxy.ApplicationContext.TierColor.GetTierColor(tier);
                ArtManager.RequestRawImageSprite(tier.Icon, item.Icon, Constants.kIconsSubPath + tier.Icon);

                AddListener(item, tier);

                item.Highlight.SetActive(i == gameEvent.GetTierIndex());
            }
        }
    }
}
