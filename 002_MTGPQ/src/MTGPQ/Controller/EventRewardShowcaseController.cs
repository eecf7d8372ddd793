/*
 * Fills and shows the reward showcase panel for one game event, and hides it again. ShowcaseReward
 * clears the panel's content root and pauses the activity log widgets that are active. It then
 * builds one entry per showcase element through the EventUIFactory singleton and fills in each
 * entry's texts and art according to its reward type. Last, it sets the subtitle and the optional
 * external link and activates the panel. Hide deactivates the panel and unpauses the logs, so the
 * two calls go in pairs: while a showcase stays open, the logs stay paused.
 */
using System;
using System.Collections.Generic;
using Lorrorio.Core;
using Lorrorio.Localization;
using MTGPQ.Data;
using MTGPQ.Model;
using MTGPQ.View;
using UnityEngine;

namespace MTGPQ.Controller
{
    public class EventRewardShowcaseController : MonoBehaviour
    {
        /// <summary>
        /// Panel assigned in the inspector. It supplies the content root for entries, the subtitle,
        /// the external link button and the GameObject that is switched on and off.
        /// </summary>
        [SerializeField]
        private RewardShowCaseView _rewardShowCaseView;

        /// <summary>
        /// Rebuilds the panel from scratch on each call, so showing a second event replaces the
        /// first event's entries instead of adding to them.
        /// </summary>
        public void ShowcaseReward(GameEvent gameEvent)
        {
            List<ShowcaseElementData> showcaseRewards = gameEvent.RewardShowcase;
            // The link's click lambda below captures this local, so each listener opens the URL of
            // the event it was built for.
            string showcaseURL = gameEvent.RewardShowcaseURL;

            // Unity defers Destroy to the end of the frame, so destroying children while iterating
            // the transform skips none of them. The old entries still exist until then.
            foreach (Transform node in _rewardShowCaseView.ContentRoot)
            {
                Destroy(node.gameObject);
            }

            // FindObjectsOfType only returns active objects, so a widget that is inactive now is
            // not paused here.
            ActivityLogWidgetMultipleViewBase[] activityLogs = UnityEngine.Object.FindObjectsOfType<ActivityLogWidgetMultipleViewBase>();
            for (int j = 0; j < activityLogs.Length; j++)
            {
                activityLogs[j].paused = true;
            }

            for (int i = 0; i < showcaseRewards.Count; i++)
            {
                ShowcaseElementData entry = showcaseRewards[i];
                // The factory picks the prefab from the reward type, and the entry view fields
                // used below come from that prefab.
                GameObject instance = SingletonBehaviour<EventUIFactory>.Instance.CreateShowcaseEntry(entry.RewardShowcase.RewardType);
                // Passing false for worldPositionStays keeps the prefab's local position, rotation
                // and scale, so the entry lays out under the content root as it was built.
                instance.transform.SetParent(_rewardShowCaseView.ContentRoot, false);

                RewardShowcaseEntryView entryView = instance.GetComponent<RewardShowcaseEntryView>();
                entryView.SubtitleTop.text = Localization.GetString(entry.ShowcaseSubtitleTop);
                entryView.SubtitleMiddle.text = Localization.GetString(entry.ShowcaseSubtitleMiddle);
                entryView.SubtitleBottom.text = Localization.GetString(entry.ShowcaseSubtitleBottom);

                // The static background always comes from the element's own Background name under
                // the background sub-path. The dynamic background is filled per type below.
                ArtManager.RequestRawImageSprite(entry.Background,
                    entryView.StaticBackground,
                    Constants.kBackgroundSubPath + entry.Background);

                // Reward types not listed in this switch keep whatever name text and dynamic
                // background the prefab was created with.
                switch (entry.RewardShowcase.RewardType)
                {
                    // The three currency cases show only the amount: an Amount of 250 becomes the
                    // name "250". They leave the dynamic background untouched.
                    case RewardType.CurrencySoft:
                        entryView.Name.text = string.Format("{0}", entry.RewardShowcase.Amount.ToString());
                        break;

                    case RewardType.CurrencyHard:
                        entryView.Name.text = string.Format("{0}", entry.RewardShowcase.Amount.ToString());
                        break;

                    case RewardType.CurrencyElite:
                        entryView.Name.text = string.Format("{0}", entry.RewardShowcase.Amount.ToString());
                        break;

                    case RewardType.ClaimableReward:
                        // A missing product leaves the name empty and requests no dynamic
                        // background.
                        Entity product = ApplicationContextProxy.StaticDatabaseLocator.Get<IProductDatabase>().GetProduct(entry.RewardShowcase.ProductId);
                        if (product != null)
                        {
                            ProductStoreData productData = product.GetComponent<ProductStoreData>();
                            entryView.Name.text = productData.GetLocalizedName();

                            // The booster background, looked up under the booster ingredients
                            // sub-path, comes first. The product banner under the background
                            // sub-path is used only when the booster background is null or empty.
                            if (!string.IsNullOrEmpty(productData.BoosterBackground))
                            {
                                ArtManager.RequestRawImageSprite(productData.BoosterBackground,
                                    entryView.DynamicBackground,
                                    Constants.kBoosterIngredientsSubPath + productData.BoosterBackground);
                            }
                            else
                            {
                                ArtManager.RequestRawImageSprite(productData.ProductBanner,
                                    entryView.DynamicBackground,
                                    Constants.kBackgroundSubPath + productData.ProductBanner);
                            }
                        }
                        else
                        {
                            entryView.Name.text = string.Empty;
                        }
                        break;

                    case RewardType.BoxProduct:
                        // Box rewards use the factory's shared random-card texture instead of
                        // requested art. The box name, with spaces turned into underscores, is the
                        // localization key: "Ancient Box" becomes "Ancient_Box".
                        entryView.DynamicBackground.texture = SingletonBehaviour<EventUIFactory>.Instance.RandomCardRewardBG;
                        Entity boxProduct = ApplicationContextProxy.StaticDatabaseLocator.Get<IBoxDatabase>().GetBox(entry.RewardShowcase.ProductId);
                        entryView.Name.text = Localization.GetString(boxProduct.Name.Replace(' ', '_'));
                        break;

                    case RewardType.UniqueCard:
                        Entity cardEntity = ApplicationContextProxy.StaticDatabaseLocator.Get<ICardDatabase>().GetCard(entry.RewardShowcase.ProductId);
                        CardData card = cardEntity.GetComponent<CardData>();
                        CardArtData artData = cardEntity.GetComponent<CardArtData>();

                        // The card art is requested into the dynamic background and fitted to the
                        // mask's current size, using the art data's HandFullRect region.
                        ArtManager.RequestRawImageTextureWithMask(artData,
                            entryView.DynamicBackground,
                            entryView.Mask.rectTransform,
                            entryView.Mask.rectTransform.sizeDelta,
                            artData.HandFullRect,
                            ArtManager.GetCardArtPath(card, artData));
                        entryView.Name.text = Localization.GetString(card.Title);
                        break;

                    case RewardType.Planeswalker:
                        Entity planeswalkerEntity = ApplicationContextProxy.StaticDatabaseLocator.Get<IPlaneswalkerDatabase>().GetPlaneswalker(entry.RewardShowcase.ProductId);
                        PlaneswalkerData planeswalkerData = planeswalkerEntity.GetComponent<PlaneswalkerData>();
                        // Planeswalker art goes through the same masked request as cards, with its
                        // path built from the planeswalker's series and art id.
                        ArtManager.RequestRawImageTextureWithMask(planeswalkerData.Art,
                            entryView.DynamicBackground,
                            entryView.Mask.rectTransform,
                            entryView.Mask.rectTransform.sizeDelta,
                            planeswalkerData.Art.HandFullRect,
                            ArtManager.GetPlaneswalkerArtPath(planeswalkerData.Series, planeswalkerData.Art.ArtId));
                        entryView.Name.text = Localization.GetString(planeswalkerData.Name);
                        break;
                }
            }

            _rewardShowCaseView.Subtitle.text = Localization.GetString(gameEvent.RewardShowcaseSubtitle);
            // With no URL the link button is hidden, so only events that have a showcase URL offer
            // the link.
            if (string.IsNullOrEmpty(showcaseURL))
            {
                _rewardShowCaseView.ExternalLink.gameObject.SetActive(false);
            }
            else
            {
                _rewardShowCaseView.ExternalLink.gameObject.SetActive(true);
                // Clearing old listeners first keeps a reused button from opening one URL per
                // earlier call.
                _rewardShowCaseView.ExternalLink.onClick.RemoveAllListeners();
                _rewardShowCaseView.ExternalLink.onClick.AddListener(() => Application.OpenURL(showcaseURL));
            }

            // The panel is activated only after every entry and text has been set.
            _rewardShowCaseView.gameObject.SetActive(true);
        }

        public void Hide()
        {
            // Unpauses whatever widgets are found at this moment, whether or not ShowcaseReward
            // paused them.
            _rewardShowCaseView.gameObject.SetActive(false);

            ActivityLogWidgetMultipleViewBase[] activityLogs = UnityEngine.Object.FindObjectsOfType<ActivityLogWidgetMultipleViewBase>();
            for (int i = 0; i < activityLogs.Length; i++)
            {
                activityLogs[i].paused = false;
            }
        }
    }
}
