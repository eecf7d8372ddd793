/*
 * Wraps the backend encounter calls (start, end, statistics and abandon) as enumerators of
 * IServiceRequestStatus that a caller steps through. Each request method calls
 * ApplicationContextProxy.Backend and attaches fulfilled and failed callbacks to the returned
 * promise. Those callbacks overwrite a local status. The method yields that status on every step
 * while it is active, then yields it once more after it settles. On success, starting and ending
 * an encounter push the returned profile and inventory into ProfileService. Ending also totals the
 * rewards of each completed objective from the encounter or game-event database and, outside
 * tutorials, builds card xp progress with CreatePlayerProgressParameters.
 */
using System;
using System.Collections.Generic;
using Magic.Backend;
using MTGPQ.Controller;
using MTGPQ.Model;
using MTGPQ.Utilities;
using UnityEngine;

namespace MTGPQ.Service
{
    public static class GameService
    {
        #region REQUEST
        /// <summary>
        /// Needs an encounter with a non-empty Id. SelectedPlaneswalker and SelectedDeck.Info are
        /// dereferenced without a check. The success value is the raw ServiceResponseStartGame
        /// payload.
        /// </summary>
        public static IEnumerator<IServiceRequestStatus> StartEncounter(Encounter encounter)
        {
            // A null encounter and an empty Id give the same error, and the enumerator ends after
            // that single item without calling the backend.
            if (encounter == null || string.IsNullOrEmpty(encounter.Id))
            {
                yield return ServiceRequestStatus.CreateError("[NetworkGameService] Null encounter");
                yield break;
            }
            bool bIgnorePlaneswalker = encounter.Data.DoNotConsiderPlaneswalker;

            ServiceRequestStatus status = ServiceRequestStatus.Active;

            Backend.ServerPromise<ServiceResponseStartGame> promise = ApplicationContextProxy.Backend.StartEncounter(encounter.Id, encounter.SelectedPlaneswalker.Id,
                encounter.SelectedDeck.Info.Id, bIgnorePlaneswalker);
            // The callbacks run whenever the promise settles and write to the captured local
            // status that the loop below polls. The profile is replaced before the planeswalker
            // inventory is applied.
            promise.AddFulfilled((payload) =>
                {
                    ProfileService.SetProfile(payload.Profile);
                    ProfileService.UpdateInventory(payload.Planeswalker);
                    status = ServiceRequestStatus.CreateSuccess(payload);
                });
            promise.AddFailed((reason) =>
                {
                    Debug.LogError(reason);
                    status = ServiceRequestStatus.CreateError(reason);
                });

            // Yielding the still-active status lets the caller keep polling. The loop ends only
            // after a callback has stored a status whose IsActive is false.
            while (status.IsActive)
            {
                yield return status;
            }
            // The settled status is yielded once after the loop, so the last item the caller reads
            // is the success or error.
            yield return status;
        }

        /// <summary>
        /// completedObjectives must be non-null because its Count is read directly. planeswalker.Id
        /// must parse as an int, otherwise int.Parse throws before any request is sent. The success
        /// value is a built EncounterResult, not the raw payload.
        /// </summary>
        public static IEnumerator<IServiceRequestStatus> EndEncounter(Encounter encounter, Planeswalker planeswalker, List<EncounterObjective> completedObjectives, bool win)
        {
            if (encounter == null)
            {
                yield return ServiceRequestStatus.CreateError("No active encounter");
                yield break;
            }
            // Only the ids go to the backend. The full objectives are kept because the callback
            // needs each RewardRef.
            List<string> completedObjectiveIds = new List<string>();
            for (int i = 0; i < completedObjectives.Count; ++i)
                completedObjectiveIds.Add(completedObjectives[i].Id);

            ServiceRequestStatus status = ServiceRequestStatus.Active;

            Backend.ServerPromise<ServiceResponseEndGame> promise = ApplicationContextProxy.Backend.EndEncounter(encounter.Id, int.Parse(planeswalker.Id), planeswalker.DamageTaken, completedObjectiveIds, win, encounter.PlaneswalkerColors);
            promise.AddFulfilled((payload) =>
                {
                    ProfileService.SetProfile(payload.Profile);
                    EncounterResult encounterResult = new EncounterResult() { MasteredCardIds = payload.MasteredCardIds };

                    // Order on success: the profile is replaced, its models are rebuilt, then the
                    // returned inventory is applied.
                    ApplicationContextProxy.UserProfile.RebuildModels();
                    ProfileService.UpdateInventory(payload.Inventory);
                    encounterResult.SoftCurrencyEarned = 0;
                    encounterResult.HardCurrencyEarned = 0;
                    encounterResult.ExperienceEarned = 0;

                    Data.IEncounterDatabase encounterDatabase = ApplicationContextProxy.StaticDatabaseLocator.Get<Data.IEncounterDatabase>();
                    Data.IGameEventDatabase gameEventDatabase = ApplicationContextProxy.StaticDatabaseLocator.Get<Data.IGameEventDatabase>();
                    // Rewards are summed over all completed objectives. For example, two
                    // objectives that each grant 100 soft currency and 50 Xp give
                    // SoftCurrencyEarned 200 and ExperienceEarned 100. Reward types other than the
                    // four handled below add nothing.
                    foreach (EncounterObjective encounterObj in completedObjectives)
                    {
                        Data.RewardsData rewardsData;
                        // The same RewardRef is resolved against the game-event database for event
                        // encounters and against the encounter database otherwise.
                        if (encounter.IsPartOfAnEvent)
                        {
                            rewardsData = gameEventDatabase.GetGameEventReward(encounterObj.RewardRef);
                        }
                        else
                        {
                            rewardsData = encounterDatabase.GetEncounterReward(encounterObj.RewardRef);
                        }

                        List<Data.RewardData> rewardList = rewardsData.Rewards;

                        foreach (Data.RewardData reward in rewardList)
                        {
                            switch (reward.RewardType)
                            {
                                case Data.RewardType.CurrencySoft:
                                    encounterResult.SoftCurrencyEarned += reward.Amount;
                                    break;
                                case Data.RewardType.CurrencyHard:
                                    encounterResult.HardCurrencyEarned += reward.Amount;
                                    break;
                                case Data.RewardType.CurrencyElite:
                                    encounterResult.EliteCurrencyEarned += reward.Amount;
                                    break;
                                case Data.RewardType.Xp:
                                    encounterResult.ExperienceEarned += reward.Amount;
                                    break;
                            }
                        }
                    }
                    encounterResult.NextEncounter = encounter.Next;

                    // For tutorials PlayerProgressParameters is not assigned, so consumers see its
                    // default.
                    if (!encounter.IsTutorial)
                    {
                        PlayerProgressParameters progressData = CreatePlayerProgressParameters(payload.XpChanges, payload.Inventory);
                        encounterResult.PlayerProgressParameters = progressData;
                    }

                    status = ServiceRequestStatus.CreateSuccess(encounterResult);
                });
            promise.AddFailed((reason) =>
                {
                    Debug.LogError(reason);
                    status = ServiceRequestStatus.CreateError(reason);
                });

            while (status.IsActive)
            {
                yield return status;
            }
            yield return status;
        }

        /// <summary>
        /// Returns null when lExpChanges is null or empty, so callers must handle null. Otherwise
        /// it collects one entry per xp source under "XpSource_CardXp" and adds those amounts to
        /// m_iTotalExp. It then appends mastered-only entries for inventory cards that already have
        /// their required xp.
        /// </summary>
        public static PlayerProgressParameters CreatePlayerProgressParameters(List<ServerExpItem> lExpChanges, List<ServerItem> lInventory)
        {
            PlayerProgressParameters progressData = null;
            if( lExpChanges != null && lExpChanges.Count > 0)
            {           
                progressData = new PlayerProgressParameters();

                foreach(ServerExpItem item in lExpChanges)
                {
                    // Xp changes from any other source id are skipped entirely.
                    if( item.Source_id == "XpSource_CardXp")
                    {
                        List<ServerExpSourceItem> expSources = item.Sources;
                        foreach(ServerExpSourceItem expSourceItem in expSources)
                        {
                            CardsExpData cardProgress = new CardsExpData();
                            ServerExpSourceData expSrcData = expSourceItem.SourceData;
                            int iExpEarned = expSrcData.Xp_received;
                            cardProgress.m_sId = expSrcData.Static_id;
                            cardProgress.m_bMastered = expSrcData.Mastered;
                            cardProgress.m_iExpEarned = iExpEarned;
                            // For example, two sources with Xp_received 30 and 20 give m_iTotalExp
                            // 50 and two card entries.
                            progressData.m_iTotalExp += iExpEarned;
                            progressData.m_lCardsProgress.Add(cardProgress);
                        }
                    }                    
                }                

                // Add cards with enough Xp to be mastered that didn't receive xp
                if(lInventory != null)
                {
                    foreach (ServerItem item in lInventory)
                    {
                        string sStaticId = item.Static_id;
                        // Only inventory items of type "card" are considered. A card already
                        // listed from the xp entries is skipped, so it is not added a second time
                        // here.
                        if(item.Type == "card")
                        {
                            if (progressData.m_lCardsProgress.Exists(obj => obj.m_sId == sStaticId))
                                continue;

                            // The card is read from the local collection by static id and
                            // dereferenced without a null check.
                            CollectionCard pCard = ApplicationContextProxy.UserProfile.Collection.GetCardByStaticId(sStaticId);
                            int iRequiredXp = GameUtility.GetCardRequiredExp(pCard.Data.Rarity);

                            // For example, with a rarity requirement of 100 and a collection xp of
                            // 120, the card is added as mastered. Its m_iExpEarned stays at the
                            // default and it adds nothing to m_iTotalExp.
                            if (pCard.Xp >= iRequiredXp)
                            {
                                CardsExpData cardProgress = new CardsExpData();
                                cardProgress.m_bMastered = true;
                                cardProgress.m_sId = sStaticId;
                                progressData.m_lCardsProgress.Add(cardProgress);
                            }
                        }                        
                    }
                }
            }

            return progressData;
        }

        /// <summary>
        /// Forwards every argument unchanged and touches no local profile state. Success carries
        /// the raw payload, and a failure is logged as a warning rather than an error.
        /// </summary>
        public static IEnumerator<IServiceRequestStatus> SendEncounterStatistics(string sEventId, string sPlayerId, string sOpponentId, bool bIsWinner, int iPlayerTeam, List<string> lPlayerCardIds, List<string> lOpponentCardIds, int iNumRounds, bool bAbandoned, string sPlayerPlaneswalkerStaticId, string sOpponentPlaneswalkerStaticId, int iPlayerPlaneswalkerLevel, int iOpponentPlaneswalkerLevel, int iPlayerTier, GameStats pPlayerGameStats, GameStats pOpponentGameStats, bool bIsEventFinished)
        {
            ServiceRequestStatus status = ServiceRequestStatus.Active;
            Backend.ServerPromise pPromise = ApplicationContextProxy.Backend.SendEncounterStatistics(sEventId, sPlayerId, sOpponentId, bIsWinner, iPlayerTeam, lPlayerCardIds, lOpponentCardIds, iNumRounds, bAbandoned, sPlayerPlaneswalkerStaticId, sOpponentPlaneswalkerStaticId, iPlayerPlaneswalkerLevel, iOpponentPlaneswalkerLevel, iPlayerTier, pPlayerGameStats, pOpponentGameStats, bIsEventFinished);
            pPromise.AddFulfilled((sPayload) =>
            {
                status = ServiceRequestStatus.CreateSuccess(sPayload);
            });
            pPromise.AddFailed((sReason) =>
            {
                status = ServiceRequestStatus.CreateError(sReason);
                Debug.LogWarning("[NetworkProfilesService] Send Encounter Statistics error : " + sReason);
            });

            while (status.IsActive)
            {
                yield return status;
            }
            yield return status;
        }



        /// <summary>
        /// Sends only the damage taken. On success the user profile models are rebuilt before the
        /// status turns to success.
        /// </summary>
        public static IEnumerator<IServiceRequestStatus> AbandonStoryEncounter(int damagesTaken)
        {
            ServiceRequestStatus status = ServiceRequestStatus.Active;


            Backend.ServerPromise promise = ApplicationContextProxy.Backend.AbandonStoryEncounter(damagesTaken);

            promise.AddFulfilled((payload) =>
            {
                ApplicationContextProxy.UserProfile.RebuildModels();
                status = ServiceRequestStatus.CreateSuccess(payload);
            });
            promise.AddFailed((reason) =>
            {
                Debug.LogError(reason);
                status = ServiceRequestStatus.CreateError(reason);
            });


            while (status.IsActive)
            {
                yield return status;
            }
            yield return status;
        }

        #endregion
    }

}
