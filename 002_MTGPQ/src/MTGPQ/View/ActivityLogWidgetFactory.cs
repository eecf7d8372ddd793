using System.Collections.Generic;
using Lorrorio.Core;
using MTGPQ.Data;
using MTGPQ.Events;
using MTGPQ.Model;
using UnityEngine;
using UnityEngine.Events;

namespace MTGPQ.View
{
	// Makes the activity log's widgets, one of its kind for each part of an entry, and the callbacks of their calls to action.
	public class ActivityLogWidgetFactory : SingletonBehaviour<ActivityLogWidgetFactory>
	{
		[SerializeField]
		private ActivityLogEventDispatcher _activityLogEventDispatcher;

		[SerializeField]
		private ActivityLogWidgetMultipleMessageView _messagePrefab;
		[SerializeField]
		private ActivityLogWidgetToJoinEvent _eventToJoinPrefab;
		[SerializeField]
		private AcitvityLogWidgetExpiredEvent _expiredEventPrefab;
		[SerializeField]
		private AcitvityLogWidgetExpiredEventV2 _expiredEventV2Prefab;
		[SerializeField]
		private ActivityLogWidgetSingleResultView _resultPrefab;

		public List<ActivityLogWidgetViewBase> CreateWidgets(Entity entry, Transform parent)
		{
			List<ActivityLogWidgetViewBase> widgets = new List<ActivityLogWidgetViewBase>();
			ActivityLogWidgetMultipleMessageView messageView = null;
			foreach (string componentId in entry.Components)
			{
				IComponent component = ComponentManager.Instance.GetComponent(componentId);
				if (component is ActivityLogMessageData)
				{
					// The messages of one entry take turns in one widget
					if (messageView == null)
					{
						messageView = Create(_messagePrefab, entry, component, parent, widgets);
					}
					messageView.AddMessage((ActivityLogMessageData)component);
				}
				else if (component is ActivityLogDailyEventToJoinData)
				{
					ActivityLogWidgetToJoinEvent view = Create(_eventToJoinPrefab, entry, component, parent, widgets);
					string eventId = ((ActivityLogDailyEventToJoinData)component).EventId;
					view.GameEvent = ApplicationContextProxy.UserProfile.AllEvents.Find(e => e.Id == eventId);
				}
				else if (component is ActivityLogDailyEventExpiredData)
				{
					Create(_expiredEventPrefab, entry, component, parent, widgets);
				}
				else if (component is ActivityLogDailyEventV2ExpiredData)
				{
					Create(_expiredEventV2Prefab, entry, component, parent, widgets);
				}
				else if (component is ActivityLogResultData)
				{
					Create(_resultPrefab, entry, component, parent, widgets);
				}
			}
			return widgets;
		}

		public UnityAction CreateCallToActionCallback(CallToActionData data)
		{
			return CreateCallToActionCallback(data, string.Empty, string.Empty, null, ReferralType.None);
		}

		// The action of a call to action: the screen it leads to through the activity log's or the main menu's events; none for a type that leads nowhere here
		public UnityAction CreateCallToActionCallback(CallToActionData data, string sEventId, string sProductId, Entity pEntity, ReferralType eReferralType)
		{
			if (data == null)
			{
				return null;
			}
			switch (data.Type)
			{
				case CallToActionType.GoToStoryMode:
				case CallToActionType.GoToStoryModeBFZ:
				case CallToActionType.GoToStoryModeHeroic:
				case CallToActionType.InboxGoToStoryMode:
					return () => _activityLogEventDispatcher.TriggerEvent(ActivityLogEvents.StoryMode);
				case CallToActionType.GoToStoreFeatured:
					return () => _activityLogEventDispatcher.TriggerEvent(ActivityLogEvents.UpgradeVaultFeatured);
				case CallToActionType.GoToVaultBooster:
					return () => _activityLogEventDispatcher.TriggerEvent(ActivityLogEvents.UpgradeVaultBooster);
				case CallToActionType.GoToVaultPlaneswalker:
					return () => _activityLogEventDispatcher.TriggerEvent(ActivityLogEvents.UpgradeVaultPlaneswalker);
				case CallToActionType.GoToDeckBuilding:
					return () => _activityLogEventDispatcher.TriggerEvent(ActivityLogEvents.DeckBuilding);
				case CallToActionType.GoToColorMasteryInfoPopup:
					return () => _activityLogEventDispatcher.TriggerEvent(ActivityLogEvents.ColorMasteryInfoPopup);
				case CallToActionType.GoToColorMasteryPlatinumInfoPopup:
					return () => _activityLogEventDispatcher.TriggerEvent(ActivityLogEvents.ColorMasteryPlatinumInfoPopup);
				case CallToActionType.GoToEvent:
					return () => ApplicationContextProxy.MainMenuEventDispatcher.TriggerEvent(MainMenuEvents.Events);
				case CallToActionType.GoToInventory:
					return () => ApplicationContextProxy.MainMenuEventDispatcher.TriggerEvent(MainMenuEvents.Inventory);
				case CallToActionType.GoToSettings:
					return () => ApplicationContextProxy.MainMenuEventDispatcher.TriggerEvent(MainMenuEvents.Settings);
				case CallToActionType.GoToIAPStore:
					return () => ApplicationContextProxy.MainMenuEventDispatcher.TriggerEvent(MainMenuEvents.HardCurrencyStore);
				case CallToActionType.GoToSocial:
					return () => ApplicationContextProxy.MainMenuEventDispatcher.TriggerEvent(MainMenuEvents.Social);
				case CallToActionType.ShowFacebookLoginPopup:
					return () => ApplicationContextProxy.MainMenuEventDispatcher.TriggerEvent(MainMenuEvents.ShowFacebookLoginPopup);
				case CallToActionType.GoToSubscriptionsStore:
					return () => ApplicationContextProxy.MainMenuEventDispatcher.TriggerEvent(MainMenuEvents.OpenSubscriptionPlanPopup);
				case CallToActionType.OpenExternalLink:
					return () => Application.OpenURL(data.Argument);
				default:
					return null;
			}
		}

		private T Create<T>(T prefab, Entity entry, IComponent data, Transform parent, List<ActivityLogWidgetViewBase> widgets) where T : ActivityLogWidgetViewBase
		{
			T view = Instantiate(prefab, parent);
			view.SetEntity(entry);
			view.SetData(data);
			widgets.Add(view);
			return view;
		}
	}
}
