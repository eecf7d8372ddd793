/*
 * Builds the activity hub feed and the promotions feed as coroutines that the caller steps until a
 * final ServiceRequestStatus carries an ActivityLog. GetActivityLog fetches server messages
 * through ProfileService, then UnpackResponse registers their component data in ComponentManager
 * by Id. On devices, it also waits for the support-message manager singleton. InsertStaticWidget
 * then adds locally built entries for events, inbox and static-database widgets, and the list is
 * sorted by Priority. GetPromotions collects the starter pack and promotion products, and
 * CreateActivityLogForPromotions turns each enabled, purchasable one into a widget entity.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Lorrorio.Core;
using Lorrorio.Localization;
using MTGPQ.Data;
using MTGPQ.Model;
using MTGPQ.Service.Generic;
using UnityEngine;

namespace MTGPQ.Service
{
    public static class ActivityLogService
    {
        /// <summary>
        /// Each yield of null means "still working"; only the last yield carries the finished log,
        /// so callers must keep calling MoveNext until it returns false.
        /// </summary>
        public static IEnumerator<ServiceRequestStatus> GetActivityLog(SystemLanguage language, int startIndex)
        {
            // Empty default, so a failed message request still unpacks to an empty log plus the
            // local widgets instead of iterating null lists.
            var response = new ActivityLogResponse
            {
                Entries = new List<Entity>(),
                Messages = new List<ActivityLogMessageData>(),
                Results = new List<ActivityLogResultData>(),
                Pack = new ActivityLogCustomPackData(),
                Dates = new List<ActivityLogDateData>()
            };

            // Steps the nested request to completion, yielding once per step so the frame loop
            // keeps running.
            var request = ProfileService.GetMessages();
            while (request.MoveNext())
            {
                yield return null;
            }
            if (request.Current.State == ServiceRequestStatusState.Success)
            {
                response = ((ServiceRequestStatus)request.Current).Payload as ActivityLogResponse;
            }

            var activityLog = UnpackResponse(response);

            // In the editor the check is skipped, so UpdatedRequests is whatever the manager
            // already holds when InsertStaticWidget reads it.
            var bHelpshiftEnabled = SingletonBehaviour<HelpshiftkManager>.Instance.IsHelpshiftEnabled();
            if (!Application.isEditor && bHelpshiftEnabled)
            {
                var checkMessages = SingletonBehaviour<HelpshiftkManager>.Instance.CheckForMessages();
                while (checkMessages.MoveNext())
                {
                    yield return null;
                }
                // CheckForMessages finishing is not enough; requests it started may still be
                // pending, and InsertStaticWidget needs their final count.
                while (SingletonBehaviour<HelpshiftkManager>.Instance.WaitingForRequests)
                {
                    yield return null;
                }
            }
            InsertStaticWidget(activityLog);

            // Ascending order, so the inbox entry (-1) comes first, then daily and reward entries
            // (0), then the static widget (1). List.Sort is not stable, so entries with equal
            // Priority may not keep insertion order.
            activityLog.Entries.Sort((l, r) => l.GetComponent<ActivityLogEntryData>().Priority.CompareTo(r.GetComponent<ActivityLogEntryData>().Priority));
            yield return ServiceRequestStatus.CreateSuccess(activityLog);
        }

        /// <summary>
        /// The starter pack is queried only while the profile has not bought it, and it is placed
        /// ahead of the other promotions in the resulting list.
        /// </summary>
        public static IEnumerator<ServiceRequestStatus> GetPromotions(SystemLanguage language, int startIndex)
        {
            var productList = new List<Product>();

            if (!ApplicationContextProxy.UserProfile.PurchasedStarterPack())
            {
                var getStarterPack = NetworkPurchaseService.GetStarterPackProduct();
                while (getStarterPack.MoveNext())
                {
                    yield return null;
                }
                // A null payload means no starter pack product, so nothing is added.
                var product = getStarterPack.Current.Payload;
                if (product != null)
                    productList.Add(product);
            }

            var getPromotions = NetworkPurchaseService.GetPromotionProducts();
            while (getPromotions.MoveNext())
            {
                yield return null;
            }
            var promotions = getPromotions.Current.Payload;
            if (promotions != null)
            {
                foreach (var promotion in promotions)
                {
                    productList.Add(promotion);
                }
            }

            var promotionsMessage = CreateActivityLogForPromotions(productList);
            while (promotionsMessage.MoveNext())
            {
                yield return null;
            }
            var promotionLog = promotionsMessage.Current.Payload;

            yield return ServiceRequestStatus.CreateSuccess(promotionLog);
        }

        /// <summary>
        /// Skips products the profile may not buy and disabled products, so the result can be
        /// empty. Each kept product gets a fresh entity with a big CustomPack widget, a BuyProduct
        /// call to action and Priority 5.
        /// </summary>
        private static IEnumerator<ServiceRequestStatus<ActivityLog>> CreateActivityLogForPromotions(List<Product> products)
        {
            var entities = new List<Entity>();
            foreach (var product in products)
            {
                if (!ApplicationContextProxy.UserProfile.IsAuthorizedToPurchase(product.Id))
                {
                    continue;
                }

                var entity = new Entity(Guid.NewGuid());
                var customPack = entity.AddComponent<ActivityLogCustomPackData>();

                if (product.Enabled)
                {
                    customPack.Id = product.Sku;
                    customPack.Title = product.LocalizedName;
                    // Description and caption are localization keys resolved here; LocalizedName
                    // is used as given.
                    customPack.Message = Localization.GetString(product.Description);
                    customPack.Caption = Localization.GetString(product.Caption);
                    customPack.Picture = product.ProductBanner;
                    customPack.CallToAction1 = new CallToActionData();
                    customPack.CallToAction1.Type = CallToActionType.BuyProduct;
                    customPack.Size = WidgetSize.big;
                    customPack.Category = WidgetCategory.CustomPack;
                    customPack.ProductId = product.Id;

                    var activityLogEntry = entity.AddComponent<ActivityLogEntryData>();
                    activityLogEntry.Priority = 5;

                    entities.Add(entity);
                }
            }
            yield return ServiceRequestStatus<ActivityLog>.CreateSuccess(new ActivityLog(entities));
        }

        /// <summary>
        /// Adds to activityLog the entries that are built locally. These are reward-claim entries
        /// for finished events, one daily entity collecting joinable events, an inbox notice when
        /// updated requests exist, and entries listed by the static activity-log database.
        /// </summary>
        private static void InsertStaticWidget(ActivityLog activityLog)
        {
            var activityLogEntityStatic = ApplicationContextProxy.StaticDatabaseLocator.Get<IActivityLogDatabase>().GetStaticActivityLog();

            // Shared daily entity; joinable events and story-mode messages are attached to it as
            // extra components rather than as separate entries.
            var entityDaily = new Entity(Guid.NewGuid());
            var activityLogDaylyEntry = entityDaily.AddComponent<ActivityLogEntryData>();
            activityLogDaylyEntry.Priority = 0;

            if (ApplicationContextProxy.UserProfile.JoinedEvents != null)
            {
                foreach (var joinedEvent in ApplicationContextProxy.UserProfile.JoinedEvents)
                {
                    // Reward only for an expired room with a score, a leaderboard and a reward
                    // defined at the player's rank that has not been claimed.
                    if (joinedEvent.IsRoomExpired
                        && !joinedEvent.IsRewardClaimed
                        && joinedEvent.LeaderboardData != null
                        && joinedEvent.Score > 0
                        && joinedEvent.GetRewardAtRank(joinedEvent.Rank) != null)
                    {
                        var entityRoomReward = new Entity(Guid.NewGuid());
                        var activityRoomReward = entityRoomReward.AddComponent<ActivityLogEntryData>();
                        activityRoomReward.Priority = 0;
                        var activityData = entityRoomReward.AddComponent<ActivityLogDailyEventExpiredData>();
                        activityData.LeaderboardRank = joinedEvent.Rank;
                        activityData.EventId = joinedEvent.Id;
                        activityLog.Entries.Add(entityRoomReward);
                    }
                    // Independent of the check above, so an event meeting both conditions yields
                    // two entries with different data types.
                    if (joinedEvent.IsFinished()
                        && !joinedEvent.IsQuickBattle()
                        && !joinedEvent.IsRewardClaimed)
                    {
                        var entityRoomReward = new Entity(Guid.NewGuid());
                        var activityRoomReward = entityRoomReward.AddComponent<ActivityLogEntryData>();
                        activityRoomReward.Priority = 0;
                        var activityData = entityRoomReward.AddComponent<ActivityLogDailyEventV2ExpiredData>();
                        activityData.LeaderboardRank = joinedEvent.Rank;
                        activityData.Score = Convert.ToInt32(joinedEvent.Score);
                        activityData.EventId = joinedEvent.Id;
                        activityLog.Entries.Add(entityRoomReward);
                    }
                }
            }
            if (ApplicationContextProxy.UserProfile.AllEvents != null)
            {
                // One ActivityLogDailyEventToJoinData per event marked for the log and still
                // joinable, all added to the same entity.
                for (int i = 0; i < ApplicationContextProxy.UserProfile.AllEvents.Count; i++)
                {
                    var activeEvent = ApplicationContextProxy.UserProfile.AllEvents[i];
                    if (activeEvent.ShowInActivityLog && activeEvent.IsJoinable())
                    {
                        var activeEventData = entityDaily.AddComponent<ActivityLogDailyEventToJoinData>();
                        activeEventData.EventId = activeEvent.Id;
                    }
                }
            }

            activityLog.Entries.Add(entityDaily);

            // Collects the purchasable custom packs from the static list. It is added only if it
            // gains components beyond its own ActivityLogEntryData.
            var entityStatic = new Entity(Guid.NewGuid());
            var activityLogStaticEntry = entityStatic.AddComponent<ActivityLogEntryData>();
            activityLogStaticEntry.Priority = 1;
            var activityData_ = activityLogEntityStatic.GetComponent<ActivityLogStaticWidgetsData>();
            // Priority -1 puts this notice at the top after sorting.
            if (SingletonBehaviour<HelpshiftkManager>.Instance.UpdatedRequests > 0)
            {
                var newInbox = new Entity(Guid.NewGuid());
                var activityLogNewInbox = newInbox.AddComponent<ActivityLogEntryData>();
                activityLogNewInbox.Priority = -1;
                var activityInformationData = newInbox.AddComponent<ActivityLogMessageData>();
                activityInformationData.CallToAction1 = new CallToActionData();
                activityInformationData.CallToAction1.Type = CallToActionType.OpenZendesk;
                activityInformationData.CallToAction1.Text = Localization.GetString("activity_hub_Inbox_Message_Zendesk_Btn");
                activityInformationData.Title = Localization.GetString("activity_hub_Inbox_Message_Zendesk_Title");
                activityInformationData.Message = Localization.GetString("activity_hub_Inbox_Message_Zendesk_Text");
                activityInformationData.Category = WidgetCategory.Message;
                activityInformationData.Size = WidgetSize.medium;
                activityInformationData.Background = "https://game-data.example/messages/e7deb7be0fd49b6aa9a841776324655d";
                activityLog.Entries.Add(newInbox);
            }
            foreach (var entryId in activityData_.Entries)
            {
                var activityLogEntry = ApplicationContextProxy.StaticDatabaseLocator.Get<IActivityLogDatabase>().GetActivityLogEntry(entryId);
                var customPack_ = activityLogEntry.GetComponent<ActivityLogCustomPackData>();
                // Requires a non-empty ProductId; packs without one or that the profile may not
                // buy are dropped.
                if (customPack_ != null && !string.IsNullOrEmpty(customPack_.ProductId) && ApplicationContextProxy.UserProfile.IsAuthorizedToPurchase(customPack_.ProductId))
                {
                    entityStatic.AddComponent(customPack_, true);
                }
                var activityMessageData_ = activityLogEntry.GetComponent<ActivityLogMessageData>();
                if (activityMessageData_ != null)
                {
                    // Story-mode messages are cloned into the daily entity, so the static database
                    // entry itself is not modified or added. Other messages add the whole static
                    // entry as its own item.
                    if (activityMessageData_.CallToAction1.Type == CallToActionType.GoToStoryMode)
                    {
                        entityDaily.AddComponent((IComponent)activityMessageData_.Clone(), true);
                    }
                    else
                    {
                        activityLog.Entries.Add(activityLogEntry);
                    }
                }

                // A static entry holding both a message and daily-reward data is added twice.
                var activityLogDailyRewardData_ = activityLogEntry.GetComponent<ActivityLogDailyRewardData>();
                if (activityLogDailyRewardData_ != null)
                {
                    activityLog.Entries.Add(activityLogEntry);
                    var dailyRewardsDB = ApplicationContextProxy.StaticDatabaseLocator.Get<IDailyRewardsDatabase>();
                    var now_ = NetworkTime.UtcTime();
                    // Month is 1-based on DateTime, so March is passed as month 2 together with
                    // the current year.
                    var rewardsDaily = dailyRewardsDB.GetDailyRewards(now_.Year, now_.Month - 1);
                    // Writes the ids onto the component fetched from the static entry, so it is
                    // refreshed on every call.
                    activityLogDailyRewardData_.Entries = rewardsDaily.Select(e => e.Id).ToList();
                }
            }

            // Count 1 means only the ActivityLogEntryData added above, i.e. no pack qualified.
            if (entityStatic.Components.Count > 1)
            {
                activityLog.Entries.Add(entityStatic);
            }
        }

        /// <summary>
        /// Registers each message, result and entry-data component by Id in ComponentManager, first
        /// removing any existing registration so each Id is registered only once. Pack and Dates
        /// from the response are not copied into the log.
        /// </summary>
        private static ActivityLog UnpackResponse(ActivityLogResponse response)
        {
            var activityLog = new ActivityLog();
            activityLog.Entries = new List<Entity>();

            foreach (var messageData in response.Messages)
            {
                if (ComponentManager.Instance.GetComponent(messageData.Id) != null)
                {
                    ComponentManager.Instance.RemoveComponent<ActivityLogMessageData>(messageData.Id);
                }

                ComponentManager.Instance.RegisterComponent(messageData);
            }

            foreach (var results in response.Results)
            {
                if (ComponentManager.Instance.GetComponent(results.Id) != null)
                {
                    ComponentManager.Instance.RemoveComponent<ActivityLogResultData>(results.Id);
                }

                ComponentManager.Instance.RegisterComponent(results);
            }

            // Entry data is registered only when there are entries; with none, EntriesData is
            // ignored.
            if (response.Entries.Count > 0)
            {
                foreach (var entrieData in response.EntriesData)
                {
                    if (ComponentManager.Instance.GetComponent(entrieData.Id) != null)
                    {
                        ComponentManager.Instance.RemoveComponent<ActivityLogEntryData>(entrieData.Id);
                    }

                    ComponentManager.Instance.RegisterComponent(entrieData);
                }
                foreach (var entrie in response.Entries)
                {
                    activityLog.Entries.Add(entrie);
                }
            }
            return activityLog;
        }
    }
}
