/*
 * Fills and shows the reward showcase panel for a game event. It first destroys the previous
 * entries under the content root and pauses every active activity log widget. Then it builds one
 * entry per showcase element through EventUIFactory and fills in text and art by reward type.
 * Last, it sets the subtitle, wires the external link and activates the panel. Hide reverses the
 * visibility and pause state, so the two calls are meant to be used as a pair.
 */
using Lorrorio.Core;
using Lorrorio.Localization;
using MTGPQ;
using MTGPQ.Data;
using MTGPQ.Model;
using MTGPQ.View;
using UnityEngine;

public class EventRewardShowcaseController : MonoBehaviour
{
    [SerializeField]
    private RewardShowCaseView _rewardShowCaseView;

    public void ShowcaseReward(GameEvent gameEvent)
    {
        var rewardShowcase = gameEvent.RewardShowcase;
        // Copied into a local so the click handler below captures this event's URL rather than
        // reading the event later.
        string url = gameEvent.RewardShowcaseURL;

        // Unity's Destroy is deferred to the end of the frame, so iterating the children while
        // destroying them is fine, but the old entries still exist until then.
        foreach (Transform element in _rewardShowCaseView.ContentRoot)
        {
            Destroy(element.gameObject);
        }

        // FindObjectsOfType returns only active objects, so a widget that becomes active after
        // this call is not paused. Hide searches again, so it unpauses whatever is active at that
        // time.
        ActivityLogWidgetMultipleViewBase[] logs = FindObjectsOfType<ActivityLogWidgetMultipleViewBase>();
        for( int i = 0; i < logs.Length; i++ )
        {
            logs[i].paused = true;
        }

        for( int i = 0; i < rewardShowcase.Count; i++ )
        {
            ShowcaseElementData rsd = rewardShowcase[i];

            // The factory picks the prefab by reward type, and any type without its own prefab,
            // such as currencies and BoxProduct, gets the currency prefab.
            GameObject rewardObject = SingletonBehaviour<EventUIFactory>.Instance.CreateShowcaseEntry( rsd.RewardShowcase.RewardType );
            // Passing false for worldPositionStays keeps the prefab's local layout relative to the
            // content root instead of preserving its world position.
            rewardObject.transform.SetParent( _rewardShowCaseView.ContentRoot, false );
            RewardShowcaseEntryView rewardEntryView = rewardObject.GetComponent<RewardShowcaseEntryView>();

            rewardEntryView.SubtitleTop.text = rsd.ShowcaseSubtitleTop.GetString();
            rewardEntryView.SubtitleMiddle.text = rsd.ShowcaseSubtitleMiddle.GetString();
            rewardEntryView.SubtitleBottom.text = rsd.ShowcaseSubtitleBottom.GetString();

            // The static background is requested for every entry, whatever its reward type, using
            // the element's own background name under the background sub-path.
            ArtManager.RequestRawImageSprite( rsd.Background, rewardEntryView.StaticBackground, Constants.kBackgroundSubPath + rsd.Background );

            // Reward types not handled here leave the Name text as the prefab set it. All three
            // currency cases show only the amount, so an Amount of 500 shows as "500".
            switch( rsd.RewardShowcase.RewardType )
            {
                case RewardType.CurrencySoft:
                    rewardEntryView.Name.text = string.Format( "{0}", rsd.RewardShowcase.Amount.ToString() );
                    break;
                case RewardType.CurrencyHard:
                    rewardEntryView.Name.text = string.Format( "{0}", rsd.RewardShowcase.Amount.ToString() );
                    break;
                case RewardType.CurrencyElite:
                    rewardEntryView.Name.text = string.Format( "{0}", rsd.RewardShowcase.Amount.ToString() );
                    break;
                case RewardType.ClaimableReward:
                    Entity entity = ApplicationContextProxy.StaticDatabaseLocator.Get<IProductDatabase>().GetProduct( rsd.RewardShowcase.ProductId );

                    // A missing product gives an empty name and no dynamic background request,
                    // instead of a lookup on a null entity.
                    if( entity != null )
                    {
                        ProductStoreData store = entity.GetComponent<ProductStoreData>();

                        rewardEntryView.Name.text = store.NameLocKey.GetString();

                        // The booster background is preferred and is loaded from the booster
                        // ingredients path. Only when it is empty does the product banner load
                        // from the background path.
                        if( !string.IsNullOrEmpty( store.BoosterBackground ) )
                        {
                            ArtManager.RequestRawImageSprite( store.BoosterBackground, rewardEntryView.DynamicBackground, Constants.kBoosterIngredientsSubPath + store.BoosterBackground );
                        }
                        else
                        {
                            ArtManager.RequestRawImageSprite( store.ProductBanner, rewardEntryView.DynamicBackground, Constants.kBackgroundSubPath + store.ProductBanner );
                        }
                    }
                    else
                    {
                        rewardEntryView.Name.text = string.Empty;
                    }

                    break;
                case RewardType.BoxProduct:

                    // Box products use the factory's shared random-card texture directly instead
                    // of an art request.
                    rewardEntryView.DynamicBackground.texture = SingletonBehaviour<EventUIFactory>.Instance.RandomCardRewardBG;

                    Entity boxEntity = ApplicationContextProxy.StaticDatabaseLocator.Get<IBoxDatabase>().GetBox( rsd.RewardShowcase.ProductId );
                    // The localization key is the box name with spaces turned into underscores, so
                    // "Mythic Box" resolves the key "Mythic_Box".
                    rewardEntryView.Name.text = boxEntity.Name.Replace( ' ', '_' ).GetString();
                    break;

                case RewardType.UniqueCard:
                    Entity cardEntity = ApplicationContextProxy.StaticDatabaseLocator.Get<ICardDatabase>().GetCard( rsd.RewardShowcase.ProductId );

                    CardData cardData = cardEntity.GetComponent<CardData>();
                    CardArtData cardArt = cardEntity.GetComponent<CardArtData>();

                    // The card art is fitted to the mask's rect size and uses the card's
                    // HandFullRect crop. The path is built from the series name and the art id.
                    ArtManager.RequestRawImageTextureWithMask(cardArt, rewardEntryView.DynamicBackground, rewardEntryView.Mask.rectTransform, rewardEntryView.Mask.rectTransform.sizeDelta, cardArt.HandFullRect, ArtManager.GetCardArtPath(cardData.Series.ToString(), cardArt.ArtId));
                    
                    rewardEntryView.Name.text = cardData.Title.GetString();
                    break;

                case RewardType.Planeswalker:
                    Entity planeswalkerEntity = ApplicationContextProxy.StaticDatabaseLocator.Get<IPlaneswalkerDatabase>().GetPlaneswalker( rsd.RewardShowcase.ProductId );
                    PlaneswalkerData card = planeswalkerEntity.GetComponent<PlaneswalkerData>();

                    // This is the same masked art request as for cards, but the path comes from
                    // the planeswalker art helper and the art data is on the planeswalker
                    // component.
                    ArtManager.RequestRawImageTextureWithMask(card.Art, rewardEntryView.DynamicBackground, rewardEntryView.Mask.rectTransform, rewardEntryView.Mask.rectTransform.sizeDelta, card.Art.HandFullRect, ArtManager.GetPlaneswalkerArtPath(card.Series, card.Art.ArtId));

                    rewardEntryView.Name.text = card.Name.GetString();
                    break;
            }
        }

        _rewardShowCaseView.Subtitle.text = gameEvent.RewardShowcaseSubtitle.GetString();

        // With no URL, the link button is hidden rather than left pointing at a previous event's
        // URL.
        if( string.IsNullOrEmpty( url ) )
        {
            _rewardShowCaseView.ExternalLink.gameObject.SetActive( false );
        }
        else
        {
            _rewardShowCaseView.ExternalLink.gameObject.SetActive( true );
            // Clearing the old listeners first stops handlers from piling up across repeated
            // showcases, so one click opens only the current URL.
            _rewardShowCaseView.ExternalLink.onClick.RemoveAllListeners();
            _rewardShowCaseView.ExternalLink.onClick.AddListener( () =>
            {
                Application.OpenURL( url );
            } );
        }

        // The panel is activated only after all of its content is filled in.
        _rewardShowCaseView.gameObject.SetActive( true );
    }

    /// <summary>
    /// Hides the panel and lifts the pause set by ShowcaseReward on the activity log widgets.
    /// </summary>
    public void Hide()
    {
        _rewardShowCaseView.gameObject.SetActive( false );

        ActivityLogWidgetMultipleViewBase[] logs = FindObjectsOfType<ActivityLogWidgetMultipleViewBase>();
        for( int i = 0; i < logs.Length; i++ )
        {
            logs[i].paused = false;
        }
    }
}
