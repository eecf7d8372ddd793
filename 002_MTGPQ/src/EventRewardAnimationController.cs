/*
 * Shows end-of-event and objective-completion reward popups in the main menu as coroutines. Update
 * polls EndEventList and starts ShowEndEventRewards. For each ended event found in the user's
 * joined events, it shows the event-over popup, then the non-guild objective rewards, then the
 * guild leaderboard-rank rewards. Each popup sets _isShowingReward and yields every frame until a
 * button listener or the RewardEvent.Exit callback clears it, with main menu input disabled in the
 * meantime. Nested coroutines are stepped by hand with MoveNext, so the whole chain runs inside
 * the one coroutine that Update started.
 */
using MTGPQ.Data;
using MTGPQ.Events;
using MTGPQ.Model;
using MTGPQ.Service;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Lorrorio.Localization;
using MTGPQ.Utilities;

public class EventRewardAnimationController : MonoBehaviour 
{
    /// <summary>
    /// Its Exit event ends the wait in DoShowObjectiveCompleted through OnRewardViewClosed.
    /// </summary>
    [SerializeField] private RewardEventDispatcher _eventDispatcher;
    [SerializeField] private ObjectiveCompleteView _objectiveView;
    [SerializeField] private EventOverView _eventOverView;
    [SerializeField] private GameObject _popupRoot;
    /// <summary>
    /// Passed to GameUtility.CheckDuplicates once every queued end event has been processed.
    /// </summary>
    [SerializeField] UGUIConvertDuplicatesView m_pConvertDuplicatesView;

    /// <summary>
    /// Found in Awake; used to block main menu input while any popup waits, and to restore it
    /// afterwards.
    /// </summary>
    MainMenuContext _menuContext = null;
    
    /// <summary>
    /// Queue of ended events filled from outside; Update starts processing it as soon as it holds
    /// at least one entry.
    /// </summary>
    public List<ServiceResponseEndEvent> EndEventList { get; set; }
    public bool IsShowingEndEventRewards { get; set; }

    /// <summary>
    /// Shared wait flag for both popup coroutines; the wait loops spin until the Exit callback or a
    /// popup button sets it back to false.
    /// </summary>
    private bool _isShowingReward = false;

    void Awake()
    {
        _menuContext = FindObjectOfType<MainMenuContext>();
    }

    void Update()
    {
        // StartCoroutine runs ShowEndEventRewards up to its first yield at once, which sets
        // IsShowingEndEventRewards, so later frames do not start a second run.
        if (!IsShowingEndEventRewards && EndEventList != null && EndEventList.Count > 0)
        {
            StartCoroutine(ShowEndEventRewards());
        }
    }

    private void OnRewardViewClosed()
    {
        _isShowingReward = false;
    }


    /// <summary>
    /// Fills the objective view, loads the rewards into RewardController.CurrentRewards, then
    /// blocks until the reward view raises Exit.
    /// </summary>
    public IEnumerator DoShowObjectiveCompleted(EncounterObjective objectif, List<RewardLog> rewards, GameEvent gameEvent)
    {
        _menuContext.SetMainMenuInteractable(false);
        bool isCompetition = objectif.IsCompetition();
        bool isGuildCompetition = objectif.IsGuildCompetition();
        // The rank label is shown for either competition kind; if both apply, the guild rank
        // overwrites the player rank because it is written second.
        _objectiveView.Rank.gameObject.SetActive(isCompetition || isGuildCompetition);
        if (isCompetition)
        {
            _objectiveView.Rank.text = string.Format(Localization.GetString("Event_Reward_Rank"), gameEvent.Rank);
        }

        if (isGuildCompetition)
        {
            _objectiveView.Rank.text = string.Format(Localization.GetString("Event_Reward_Rank"), gameEvent.GuildRank);
        }
        _objectiveView.Score.gameObject.SetActive(objectif.IsProgression());
        // The score text is set every time, but it is visible only for progression objectives.
        _objectiveView.Score.text = string.Format(Localization.GetString("Event_Reward_Score"), gameEvent.Score);
        _objectiveView.gameObject.SetActive(true);


        _popupRoot.gameObject.SetActive(true);
        // Cleared first so that only this objective's rewards are shown.
        RewardController.CurrentRewards.Clear();

        for (int k = 0; k < rewards.Count; ++k)
        {
            RewardLog pReward = rewards[k];
            // A box is expanded into one UniqueCard entry per item id with amount 1; for example,
            // ItemIds [a, b, c] gives three entries. CardXP logs are dropped, and every other type
            // is copied as is.
            if (pReward.RewardType == RewardType.BoxProduct)
            {
                for (int j = 0; j < pReward.ItemIds.Count; ++j)
                {
                    string itemId = pReward.ItemIds[j];
                    RewardData rd = new RewardData();
                    rd.Id = pReward.RewardId;
                    rd.Amount = 1;
                    rd.ProductId = itemId;
                    rd.RewardType = RewardType.UniqueCard;
                    RewardController.CurrentRewards.Add(rd);
                }
            }
            else if(pReward.RewardType != RewardType.CardXP)
            {
                RewardData rd = new RewardData();
                rd.Id = pReward.RewardId;
                rd.Amount = pReward.Amount;
                rd.ProductId = pReward.ItemId;
                rd.RewardType = pReward.RewardType;
                RewardController.CurrentRewards.Add(rd);
            }
        }
        MixpanelManager.Instance.RewardSource = "Event";
        MixpanelManager.Instance.RewardSourceEvent = gameEvent.MixpanelTracker;

        _isShowingReward = true;
        // Registered before the claim event is triggered, so the Exit raised by the reward view
        // can end the wait below.
        _eventDispatcher.AddListener (RewardEvent.Exit, OnRewardViewClosed);

        ApplicationContextProxy.ApplicationContext.ApplicationDispatcher.TriggerEvent (ApplicationEvents.OnClaimRewardNoBackground);
        while (_isShowingReward)
        {
            yield return null;
        }
        // Cleared once the view has closed, so later rewards are not credited to this event.
        MixpanelManager.Instance.RewardSourceEvent = string.Empty;

        _objectiveView.gameObject.SetActive(false);
        _menuContext.SetMainMenuInteractable(true);
        // Removed so that a later Exit does not clear _isShowingReward during some other wait.
        _eventDispatcher.RemoveListener (RewardEvent.Exit, OnRewardViewClosed);
    }

    /// <summary>
    /// Builds and shows the event-over popup, then waits until Claim or End is pressed; both
    /// buttons end the wait and mark the event's reward as claimed.
    /// </summary>
    public IEnumerator DoShowEventOverPopup(GameEvent gameEvent, ServerExtendedUserEvent extendedEvent, bool showForGuild = false)
    {
        _menuContext.SetMainMenuInteractable(false);
        _eventOverView.ClaimButton.onClick.AddListener(()=> {
            _isShowingReward = false;
            gameEvent.IsRewardClaimed = true;
        });

        _eventOverView.EndButton.onClick.AddListener(()=> {
            _isShowingReward = false;
            gameEvent.IsRewardClaimed = true;
        });
        MTGPQ.ArtManager.RequestRawImageSprite(gameEvent.BackgroundSmall, _eventOverView.eventImage, MTGPQ.Constants.kBackgroundSubPath + gameEvent.BackgroundSmall);
        _eventOverView.Title.text = string.Format(Localization.GetString("Event_IsOver_Title"), Localization.GetString(gameEvent.Name));

        // The coalition section appears if the event has any guild competition or guild
        // progression objectives.
        bool hasCoalition = gameEvent.GetGuildCompetitionObjectives(false).Count > 0 || gameEvent.GetGuildProgressionObjectives(false).Count > 0;
        _eventOverView.CoalitionRoot.SetActive(hasCoalition);

        bool hasPlayerCompetition = gameEvent.GetCompetitionObjectives(false).Count > 0;
        bool hasGuildCompetition = false;
        _eventOverView.Rank.transform.parent.gameObject.SetActive(hasPlayerCompetition);

        // With a player leaderboard, rank and score come from its entry; without one, only the
        // score is set, taken from the user event.
        if (extendedEvent.Leaderboard != null)
        {
            if (hasPlayerCompetition)
            {
                _eventOverView.Rank.text = extendedEvent.Leaderboard.Entry.Rank.ToString();
            }
            _eventOverView.Score.text = extendedEvent.Leaderboard.Entry.Score.ToString();
        }
        else
        {
            _eventOverView.Score.text = extendedEvent.UserEvent.Score.ToString();
        }

        if (extendedEvent.GuildLeaderboard != null && extendedEvent.GuildLeaderboard.Entry != null)
        {
            _eventOverView.ScoreCoalition.text = extendedEvent.GuildLeaderboard.Entry.Score.ToString();
            hasGuildCompetition = gameEvent.GetGuildCompetitionObjectives(false).Count > 0;
            _eventOverView.RankCoalition.transform.parent.gameObject.SetActive(hasGuildCompetition);
            if (hasGuildCompetition)
            {
                _eventOverView.RankCoalition.text = extendedEvent.GuildLeaderboard.Entry.Rank.ToString();
            }
        }
        // Claim is offered when a player or guild ranking applies; otherwise End is shown instead,
        // for example for an event with progression objectives only.
        bool eventToClaim = hasGuildCompetition || hasPlayerCompetition;
        _eventOverView.ClaimButton.gameObject.SetActive(eventToClaim);
        _eventOverView.EndButton.gameObject.SetActive(!eventToClaim);
        _eventOverView.gameObject.SetActive(true);

        _popupRoot.gameObject.SetActive(true);

        _isShowingReward = true;
        while (_isShowingReward)
        {
            yield return null;
        }

        _menuContext.SetMainMenuInteractable(true);
        _eventOverView.gameObject.SetActive(false);
        // Listeners are stripped so that closures over this gameEvent do not pile up across
        // popups.
        _eventOverView.ClaimButton.onClick.RemoveAllListeners();
        _eventOverView.EndButton.onClick.RemoveAllListeners();
    }

    /// <summary>
    /// Starts the sequence on this component without waiting for it.
    /// </summary>
    public void ShowObjectiveCompleted(EncounterObjective objectif, List<RewardLog> rewards, GameEvent gameEvent)
    {
        StartCoroutine(DoShowObjectiveCompleted(objectif, rewards, gameEvent));
    }

    /// <summary>
    /// Runs DoShowObjectiveCompleted for each logged objective in turn. With showForGuild true,
    /// only GuildEventLeaderboardRank objectives are shown; with false, every other type is. The
    /// two passes together cover every objective once.
    /// </summary>
    public IEnumerator DoShowAllObjectiveCompleted(List<ObjectiveRewardLog> objectives, GameEvent gameEvent, ServerExtendedUserEvent extendedEvent, bool showForGuild = false)
    {
        for (int i = 0; i < objectives.Count; i++)
        {
            ObjectiveRewardLog completedObjectif = objectives[i];

            // Looks up the event objective definition by the id in the reward log.
            EncounterObjective objectif = gameEvent.Objectives.Find(obj => obj.Id == completedObjectif.ObjectiveId);

            if (showForGuild)
            {
                if (objectif.ObjectiveType == ObjectiveType.GuildEventLeaderboardRank)
                {
                    IEnumerator reward = DoShowObjectiveCompleted(objectif, completedObjectif.RewardLogList, gameEvent);
                    // Stepping the inner enumerator by hand turns each of its steps into one frame
                    // here; the values it yields are discarded.
                    while (reward.MoveNext())
                    {
                        yield return null;
                    }
                }
            }
            else
            {
                if (objectif.ObjectiveType != ObjectiveType.GuildEventLeaderboardRank)
                {
                    IEnumerator reward = DoShowObjectiveCompleted(objectif, completedObjectif.RewardLogList, gameEvent);
                    while (reward.MoveNext())
                    {
                        yield return null;
                    }
                }
            }
        }
    }

    public IEnumerator ShowEndEventRewards()
    {
        if (IsShowingEndEventRewards)
        {
            yield break;
        }
        IsShowingEndEventRewards = true;

        if (EndEventList != null)
        {
            for(int i = 0 ; i  < EndEventList.Count; i++)
            {
                ServiceResponseEndEvent endEvent = EndEventList[i];
                GameEvent gameEvent = null;
                // Matches on the event id converted to string; ended events the user has not
                // joined are skipped.
                int index = ApplicationContextProxy.UserProfile.JoinedEvents.FindIndex(ge => ge.Id == endEvent.Context.ExtendedUserEvent.UserEvent.EventId.ToString());
                if (index >= 0)
                {
                    gameEvent = ApplicationContextProxy.UserProfile.JoinedEvents[index];
                }
                else
                {
                    continue;
                }

                List <ObjectiveRewardLog> objectiveList = endEvent.Context.ObjectiveRewardLogList;
                ServerExtendedUserEvent extendedUserEvent = endEvent.Context.ExtendedUserEvent;

                // Fixed order per event: the summary popup, then the personal objective rewards,
                // then the guild rank rewards.
                IEnumerator showPopup = DoShowEventOverPopup(gameEvent, extendedUserEvent, false);
                while (showPopup.MoveNext())
                {
                    yield return null;
                }

                IEnumerator showRewards = DoShowAllObjectiveCompleted(objectiveList, gameEvent, extendedUserEvent);
                while (showRewards.MoveNext())
                {
                    yield return null;
                }

                // The guild pass runs only if at least one logged objective is a guild leaderboard
                // rank.
                bool hasGuildRewards = false;
                for (int k = 0; k < objectiveList.Count; k++)
                {

                    EncounterObjective objectif = gameEvent.Objectives.Find(obj => obj.Id == objectiveList[k].ObjectiveId);
                    if(objectif.ObjectiveType == ObjectiveType.GuildEventLeaderboardRank)
                    {
                        hasGuildRewards = true;
                    }
                }

                if(hasGuildRewards)
                {
                    showRewards = DoShowAllObjectiveCompleted(objectiveList, gameEvent, extendedUserEvent, true);
                    while (showRewards.MoveNext())
                    {
                        yield return null;
                    }
                }
            }
            // Reset only after every event has been processed; clearing the list stops Update from
            // starting the sequence again.
            IsShowingEndEventRewards = false;
            EndEventList.Clear();
            GameUtility.CheckDuplicates(m_pConvertDuplicatesView);
        }
    }
}
