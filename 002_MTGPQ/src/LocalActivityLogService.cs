/*
 * Builds fixed, locally generated activity-log data in the shape of a service response, for use in
 * place of a remote service. GetActivityLog waits about two seconds of frame time, then fills an
 * ActivityLogResponse with entities of messages, match results, date separators and one custom
 * pack. It unpacks the response through the base class and returns it through InsertStaticWidget
 * as a success status. GetPromotions builds only the pack and returns it at once. Both methods are
 * iterators, so nothing runs until the caller starts enumerating, and the result only arrives in
 * the final yielded status.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using MTGPQ.Data;
using MTGPQ.Model;
using MTGPQ.Service;



using UnityEngine;

/// <summary>
/// Subclass of ActivityLogServiceBase whose two overrides build their data in memory and make no
/// network request.
/// </summary>
public class LocalActivityLogService : ActivityLogServiceBase
{
	/// <summary>
	/// Has no state to set up, because each call builds a new response from scratch.
	/// </summary>
	public LocalActivityLogService()
	{
		
	}
	
	/// <summary>
	/// The caller must step this enumerator once per frame, for example from a coroutine. Each step
	/// before the delay ends yields an Active status, and the last step yields the success status
	/// that carries the log.
	/// </summary>
	public override IEnumerator<ServiceRequestStatus> GetActivityLog(SystemLanguage language, int startIndex)
	{
        // Returns the same Active status object on every waiting step.
        var status = ServiceRequestStatus.Active;
        float t = 0;

        // Builds up Time.deltaTime until two seconds have passed. At 60 frames per second each
        // step adds about 0.0167, so the loop yields roughly 120 times. If the game is paused with
        // a zero time scale, deltaTime stays at zero and the loop never ends.
        while (t<2f)
        {
            t += Time.deltaTime;
            yield return status;
        }
        
        //create response
        ActivityLogResponse response = new ActivityLogResponse();
        // Entries holds each entity in display order. Messages, Results and Dates hold the typed
        // components taken from those entities. Pack starts as an empty placeholder and is
        // replaced further down.
        response.Entries = new List<Entity>();
        response.Messages = new List<ActivityLogMessageData>();
        response.Results = new List<ActivityLogResultData>();
        response.Pack = new ActivityLogCustomPackData();
        response.Dates = new List<ActivityLogDateData>();

        //creat message

        Entity message = new Entity(Guid.NewGuid());
        ActivityLogCustomPackData packData = message.AddComponent<ActivityLogCustomPackData>();

        ActivityLogMessageData data = message.AddComponent<ActivityLogMessageData>();
        data.Title = "Hello !";
        data.Message = "For more MTG : Visit our website and reddit.";
        data.Background = "http://art.example/images/background1.jpg";
        data.CallToAction1 = new CallToActionData();
        data.CallToAction1.Type = CallToActionType.OpenExternalLink;
        data.CallToAction1.TextLocalizationMap = new Dictionary<string, string>();
        // The label goes in only under the current locale, so a lookup with any other locale finds
        // nothing. Each map is new, so this single Add cannot hit a duplicate key.
        data.CallToAction1.TextLocalizationMap.Add(Lorrorio.Localization.Localization.GetLocale(), "Reddit");
        data.CallToAction1.Argument = "https://www.reddit.com/r/magicTCG/";

        data.CallToAction2 = new CallToActionData();
        data.CallToAction2.Type = CallToActionType.OpenExternalLink;
        data.CallToAction2.TextLocalizationMap = new Dictionary<string, string>();
        data.CallToAction2.TextLocalizationMap.Add(Lorrorio.Localization.Localization.GetLocale(), "Website");
        data.CallToAction2.Argument = "http://publisher.example/en/game";

        data.Category = WidgetCategory.Event;

        // Each component goes into its typed list, and its entity goes into Entries, so the two
        // collections stay paired.
        response.Messages.Add(data);
        response.Entries.Add(message);



        message = new Entity(Guid.NewGuid());
        ActivityLogResultData resultData = message.AddComponent<ActivityLogResultData>();
        resultData.Win = true;
        resultData.Message = "You win vs BLABLA";
        response.Results.Add(resultData);
        response.Entries.Add(message);
        

        // This one entity gets four result components. Each one goes into Results, but the entity
        // goes into Entries only once, so Results ends up longer than the number of result
        // entities.
        message = new Entity(Guid.NewGuid());
        resultData = message.AddComponent<ActivityLogResultData>();
        resultData.Win = false;
        resultData.Message = "You lost vs TEST";
        response.Results.Add(resultData);
        resultData = message.AddComponent<ActivityLogResultData>();
        resultData.Win = false;
        resultData.Message = "You lost vs TESTAGAIN";
        response.Results.Add(resultData);
        resultData = message.AddComponent<ActivityLogResultData>();
        resultData.Win = true;
        resultData.Message = "You win vs TESTWIN";
        response.Results.Add(resultData);
        resultData = message.AddComponent<ActivityLogResultData>();
        resultData.Win = false;
        resultData.Message = "You win vs TESTLOSE";
        response.Results.Add(resultData);
        response.Entries.Add(message);

        message = new Entity(Guid.NewGuid());
        ActivityLogDateData date = message.AddComponent<ActivityLogDateData>();
        // Formats the current local time with the current culture's default format, so the text
        // differs between machines.
        date.Date = DateTime.Now.ToString();
        response.Dates.Add(date);
	    response.Entries.Add(message);

        message = new Entity(Guid.NewGuid());
        data = message.AddComponent<ActivityLogMessageData>();
        data.Title = "Hello there 3!";
        data.Message = "Take your reward !";
        data.Picture = "http://i.kinja-img.com/gawker-media/image/upload/s--jzo9EOBO--/c_fit,fl_progressive,q_80,w_636/18bltewilfhi6jpg.jpg";
        // A mostly red solid fill, used here together with a picture.
        data.BackgroundSolidColor = new ColorData(){Red = 0.8f, Green = 0.1f, Blue = 0.1f, Alpha = 1};

        data.CallToAction1 = new CallToActionData();
        data.CallToAction1.Type = CallToActionType.CollectReward;
        data.CallToAction1.TextLocalizationMap = new Dictionary<string, string>();
        data.CallToAction1.TextLocalizationMap.Add(Lorrorio.Localization.Localization.GetLocale(), "Claim");
        RewardData reward1 = new RewardData();
        reward1.RewardType = RewardType.CurrencySoft;
        reward1.Amount = 300;
        RewardData reward2 = new RewardData();
        reward2.RewardType = RewardType.CurrencyHard;
        reward2.Amount = 50;

        data.Category = WidgetCategory.Gift;

        response.Messages.Add(data);
        response.Entries.Add(message);


        // The item list is assigned whole to the pack below, after all three items have been
        // added.
        List<ActivityLogCustomPackItem> items = new List<ActivityLogCustomPackItem>();
        message = new Entity(Guid.NewGuid());
        packData = message.AddComponent<ActivityLogCustomPackData>();
        packData.Id = "com.lorrorio.olympic.starterPack";
        packData.Title = "STARTER PACK";
        packData.Message = "Starter Pack contains many useful items for your journey.";
        packData.Caption = "One Time Purchase Only!";
        packData.SoftCurrency = 10000;
        packData.HardCurrency = 500;
       

        ActivityLogCustomPackItem planeswalkerItem = new ActivityLogCustomPackItem();
        planeswalkerItem.Name = "Planeswalker Nissa";
        items.Add(planeswalkerItem);

        ActivityLogCustomPackItem cardItem = new ActivityLogCustomPackItem();
        cardItem.Name = "Pia and Kiran Nalaar";
        items.Add(cardItem);
        
        ActivityLogCustomPackItem boosterItem = new ActivityLogCustomPackItem();
        boosterItem.Name = "10 Magic the Gathering Origins Booster Packs";
        items.Add(boosterItem);

        packData.Items = items;

        packData.CallToAction1 = new CallToActionData();
        packData.CallToAction1.Type = CallToActionType.GoToStoreFeatured;
        packData.CallToAction1.TextLocalizationMap = new Dictionary<string, string>();
        packData.CallToAction1.TextLocalizationMap.Add(Lorrorio.Localization.Localization.GetLocale(), "Store");
        packData.CallToAction2 = new CallToActionData();
        packData.CallToAction2.Type = CallToActionType.GoToStoreFeatured;
        packData.Size = WidgetSize.big;
        packData.Category = WidgetCategory.CustomPack;
        // Replaces the empty placeholder Pack created at the start. This pack entity is added to
        // Entries but not to Messages.
        response.Pack = packData;

        response.Entries.Add(message);



        // One entity carries three promo message components. Each is added to Messages, while the
        // entity is added to Entries only once, after the third.
        message = new Entity(Guid.NewGuid());
        data = message.AddComponent<ActivityLogMessageData>();
        data.Title = "PROMO";
        data.Message = "Super promo !";
        data.Background = "http://art.example/images/background1.jpg";

        data.CallToAction1 = new CallToActionData();
        data.CallToAction1.Type = CallToActionType.GoToStoreFeatured;
        data.CallToAction1.TextLocalizationMap = new Dictionary<string, string>();
        data.CallToAction1.TextLocalizationMap.Add(Lorrorio.Localization.Localization.GetLocale(), "Store");

        data.Size = WidgetSize.big;
        data.Category = WidgetCategory.Promo;
        response.Messages.Add(data);
        
        data = message.AddComponent<ActivityLogMessageData>();
        data.Title = "PROMO 2";
        data.Message = "Super promo 2 !";
        data.Background = "http://comics.example/images/promo2.jpg";

        data.CallToAction1 = new CallToActionData();
        data.CallToAction1.Type = CallToActionType.GoToStoreFeatured;
        data.CallToAction1.TextLocalizationMap = new Dictionary<string, string>();
        data.CallToAction1.TextLocalizationMap.Add(Lorrorio.Localization.Localization.GetLocale(), "Store");

        data.Size = WidgetSize.big;
        data.Category = WidgetCategory.Promo;
        response.Messages.Add(data);
        
        data = message.AddComponent<ActivityLogMessageData>();
        data.Title = "PROMO 3";
        data.Message = "last promo or story";
        data.Background = "http://media.publisher.example/images/promo3.jpg";

        data.CallToAction1 = new CallToActionData();
        data.CallToAction1.Type = CallToActionType.GoToStoryMode;
        data.CallToAction1.TextLocalizationMap = new Dictionary<string, string>();
        data.CallToAction1.TextLocalizationMap.Add(Lorrorio.Localization.Localization.GetLocale(), "Story");
        data.CallToAction2 = new CallToActionData();
        data.CallToAction2.Type = CallToActionType.GoToStoreFeatured;
        data.CallToAction2.TextLocalizationMap = new Dictionary<string, string>();
        data.CallToAction2.TextLocalizationMap.Add(Lorrorio.Localization.Localization.GetLocale(), "Store");

        data.Size = WidgetSize.big;
        data.Category = WidgetCategory.Promo;
        response.Messages.Add(data);
        response.Entries.Add(message);



        message = new Entity(Guid.NewGuid());
        date = message.AddComponent<ActivityLogDateData>();
        // Subtracts one day from the current time, so this separator falls before the earlier one
        // that holds the current time.
        date.Date = DateTime.Now.AddDays(-1).ToString();
        response.Dates.Add(date);
        response.Entries.Add(message);

        message = new Entity(Guid.NewGuid());
        resultData = message.AddComponent<ActivityLogResultData>();
        resultData.Win = false;
        resultData.Message = "You lost vs xXxBlaBlaxXx";
        response.Results.Add(resultData);
        response.Entries.Add(message);

        message = new Entity(Guid.NewGuid());
        data = message.AddComponent<ActivityLogMessageData>();
        data.Message = "Hello there Solid color!";
        // A mostly blue solid fill with no picture or background image.
        data.BackgroundSolidColor = new ColorData(){Red = 0.1f, Green = 0.1f, Blue = 0.8f, Alpha = 1};

        data.Category = WidgetCategory.Unlock;
        
        response.Messages.Add(data);
        response.Entries.Add(message);

        
        message = new Entity(Guid.NewGuid());
        resultData = message.AddComponent<ActivityLogResultData>();
        resultData.Win = false;
        resultData.Message = "You lost vs TEST";
        response.Results.Add(resultData);
        resultData = message.AddComponent<ActivityLogResultData>();
        resultData.Win = false;
        resultData.Message = "You lost vs TESTAGAIN";
        response.Results.Add(resultData);
        resultData = message.AddComponent<ActivityLogResultData>();
        resultData.Win = true;
        resultData.Message = "You win vs TESTWIN";
        response.Results.Add(resultData);
        resultData = message.AddComponent<ActivityLogResultData>();
        resultData.Win = false;
        resultData.Message = "You win vs TESTLOSE";
        response.Results.Add(resultData);
        response.Entries.Add(message);

        
        // Adds 100 identical achievement entities, which makes the list long. After this loop
        // Entries holds 111 entities, Messages 106 components, Results 10 and Dates 2.
        for (int i = 0; i < 100; i++)
        {
            message = new Entity(Guid.NewGuid());
            data = message.AddComponent<ActivityLogMessageData>();
            data.Message = "Hello there 3!";
            data.Picture = "http://games.example/images/mana_symbol.png";
            data.BackgroundSolidColor = new ColorData(){Red = 0.8f, Green = 0.1f, Blue = 0.1f, Alpha = 1};

            data.Category = WidgetCategory.Achievement;
            response.Messages.Add(data);
            response.Entries.Add(message);
        }

        
        // Unpacking and InsertStaticWidget both run only after the wait loop ends, so the base
        // class sees the full response in one pass.
        var activityLog = UnpackResponse(response);
        InsertStaticWidget(activityLog);
	    // This is the final step. Once it is yielded the enumerator has nothing more to return.
	    yield return ServiceRequestStatus.CreateSuccess(activityLog);
	}
	
	/// <summary>
	/// Has no delay loop, so the first step of enumeration already yields the success status.
	/// </summary>
	public override IEnumerator<ServiceRequestStatus> GetPromotions(SystemLanguage language, int startIndex)
	{
        //create response
        ActivityLogResponse response = new ActivityLogResponse();
        // Every list is set even though only Entries gets anything here, so Messages, Results and
        // Dates reach UnpackResponse empty rather than null.
        response.Entries = new List<Entity>();
        response.Messages = new List<ActivityLogMessageData>();
        response.Results = new List<ActivityLogResultData>();
        response.Pack = new ActivityLogCustomPackData();
        response.Dates = new List<ActivityLogDateData>();

        //creat message

        
        Entity message = new Entity(Guid.NewGuid());
        ActivityLogCustomPackData packData = message.AddComponent<ActivityLogCustomPackData>();
        
        List<ActivityLogCustomPackItem> items = new List<ActivityLogCustomPackItem>();
        // Creates a second entity, so the earlier entity and its pack component are not used in
        // the response.
        message = new Entity(Guid.NewGuid());
        packData = message.AddComponent<ActivityLogCustomPackData>();
        packData.Id = "com.lorrorio.olympic.starterPack";
        packData.Title = "STARTER PACK";
        packData.Message = "Starter Pack contains many useful items for your journey.";
        packData.Caption = "One Time Purchase Only!";
        packData.SoftCurrency = 10000;
        packData.HardCurrency = 500;
       

        ActivityLogCustomPackItem planeswalkerItem = new ActivityLogCustomPackItem();
        planeswalkerItem.Name = "Planeswalker Nissa";
        items.Add(planeswalkerItem);

        ActivityLogCustomPackItem cardItem = new ActivityLogCustomPackItem();
        cardItem.Name = "Pia and Kiran Nalaar";
        items.Add(cardItem);
        
        ActivityLogCustomPackItem boosterItem = new ActivityLogCustomPackItem();
        boosterItem.Name = "10 Magic the Gathering Origins Booster Packs";
        items.Add(boosterItem);

        packData.Items = items;

        packData.CallToAction1 = new CallToActionData();
        packData.CallToAction1.Type = CallToActionType.GoToStoreFeatured;
        packData.CallToAction1.TextLocalizationMap = new Dictionary<string, string>();
        packData.CallToAction1.TextLocalizationMap.Add(Lorrorio.Localization.Localization.GetLocale(), "Store");
        packData.CallToAction2 = new CallToActionData();
        packData.CallToAction2.Type = CallToActionType.GoToStoreFeatured;
        packData.Size = WidgetSize.big;
        packData.Category = WidgetCategory.CustomPack;
        // The pack built here has the same content as the pack in GetActivityLog, but it is a
        // separate instance.
        response.Pack = packData;

        // Entries holds exactly one entity, the pack.
        response.Entries.Add(message);

      
        // Unlike GetActivityLog, this passes the unpacked log straight to the success status, with
        // no InsertStaticWidget call.
        var activityLog = UnpackResponse(response);
	    yield return ServiceRequestStatus.CreateSuccess(activityLog);
	}
}
