using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
using Lorrorio.IAP;
using Lorrorio.Core;
using MTGPQ.Data;
using MTGPQ.Service;
using MTGPQ.Controller;
using MTGPQ.Effects;
using MTGPQ.Model;

namespace MTGPQ.Utilities
{
    public static class GameUtility
    {
        private static readonly Dictionary<string, string> m_dConfigurationValues = new Dictionary<string, string>();

        public static void Clear()
        {
            m_dConfigurationValues.Clear();
        }

        public static float GetConfigurationValueFloat(string sKey, float fDefault)
        {
            float fValue;
            string sValue = GetConfigurationValue(sKey);
            if (sValue == null || !float.TryParse(sValue, NumberStyles.Float, CultureInfo.InvariantCulture, out fValue))
            {
                return fDefault;
            }
            return fValue;
        }

        public static int GetConfigurationValueInt(string sKey, int iDefault = 0)
        {
            int iValue;
            string sValue = GetConfigurationValue(sKey);
            if (sValue == null || !int.TryParse(sValue, NumberStyles.Integer, CultureInfo.InvariantCulture, out iValue))
            {
                return iDefault;
            }
            return iValue;
        }

        // The build info of another server chosen on the device (a developer's choice): its address, and whether to choose one at the next boot
        private const string kCustomBuildInfoKey = "GameUtility.CustomBuildInfo";
        private const string kSelectCustomBuildInfoKey = "GameUtility.SelectCustomBuildInfo";

        public static bool IsCustomBuildInfo()
        {
            return !string.IsNullOrEmpty(GetCustomBuildInfo());
        }

        public static string GetCustomBuildInfo()
        {
            return PlayerPrefs.GetString(kCustomBuildInfoKey, string.Empty);
        }

        public static void SetCustomBuildInfo(string sUrl)
        {
            PlayerPrefs.SetString(kCustomBuildInfoKey, sUrl ?? string.Empty);
            PlayerPrefs.Save();
        }

        public static bool IsSelectCustomBuildInfo()
        {
            return PlayerPrefs.GetInt(kSelectCustomBuildInfoKey, 0) == 1;
        }

        public static void SetSelectCustomBuildInfo(bool bSelect)
        {
            PlayerPrefs.SetInt(kSelectCustomBuildInfoKey, bSelect ? 1 : 0);
            PlayerPrefs.Save();
        }

        public static bool GetConfigurationValueBool(string sKey, bool bDefault = false)
        {
            bool bValue;
            string sValue = GetConfigurationValue(sKey);
            if (sValue == null || !bool.TryParse(sValue, out bValue))
            {
                return bDefault;
            }
            return bValue;
        }

        public static string GetConfigurationValueString(string sKey, string sDefault = "")
        {
            string sValue = GetConfigurationValue(sKey);
            return sValue ?? sDefault;
        }

        // The experience a card earns in fights until it is mastered, by rarity (configuration "card_mastery_xp_<rarity>")
        public static int GetCardRequiredExp(Rarity eRarity)
        {
            int iDefault = eRarity == Rarity.Common ? 100 : eRarity == Rarity.Uncommon ? 200 : eRarity == Rarity.Rare ? 400 : 800;
            return GetConfigurationValueInt("card_mastery_xp_" + eRarity.ToString().ToLowerInvariant(), iDefault);
        }

        // The experience the player earns from iLevel to the next level: a base that grows by a step each level
        public static int GetPlayerRequiredExp(int iLevel)
        {
            return GetConfigurationValueInt("player_level_xp_base", 100) + GetConfigurationValueInt("player_level_xp_step", 50) * (iLevel - 1);
        }

        // A text without its rich text tags (<b>, <color=...>...)
        public static string RemoveTextTags(string sText)
        {
            return System.Text.RegularExpressions.Regex.Replace(sText, "<[^>]*>", string.Empty);
        }

        // The player meets each of the conditions, as the profile's missions judge them (no condition: met)
        public static bool IsPlayerObjectiveUnlocked(UserProfile pUserProfile, List<ObjectiveCondition> lConditions)
        {
            if (lConditions == null)
            {
                return true;
            }
            MTGPQ.Mission.MissionRunner pMissions = new MTGPQ.Mission.MissionRunner();
            return lConditions.TrueForAll(c => pMissions.IsCompleteByProfile(pUserProfile, c));
        }

        private static string GetConfigurationValue(string sKey)
        {
            string sValue;
            if (m_dConfigurationValues.TryGetValue(sKey, out sValue))
            {
                return sValue;
            }

            IGameConfigurationDatabase pDatabase = ApplicationContextProxy.StaticDatabaseLocator.Get<IGameConfigurationDatabase>();
            if (pDatabase == null || !pDatabase.Initialized || pDatabase.GetConfiguration(sKey) == null)
            {
                return null;
            }

            sValue = pDatabase.GetConfigurationValue(sKey);
            m_dConfigurationValues.Add(sKey, sValue);
            return sValue;
        }

        /// <summary>
        /// The effect controllers of the players, creatures, supports and cards of the collections, in their order, each once
        /// </summary>
        public static List<EffectController> GetEffectControllers(params IEnumerable[] lList)
        {
            List<EffectController> lEffectControllers = new List<EffectController>();
            foreach (IEnumerable pCollection in lList)
            {
                foreach (object pItem in pCollection)
                {
                    Component pComponent = pItem as Component;
                    EffectController pEffectController = pComponent != null ? pComponent.GetComponent<EffectController>() : null;
                    if (pEffectController != null && !lEffectControllers.Contains(pEffectController))
                    {
                        lEffectControllers.Add(pEffectController);
                    }
                }
            }
            return lEffectControllers;
        }

        /// <summary>
        /// Adds the effect controllers of the cards a split card's side comes from
        /// </summary>
        public static void AddSplitCardEffectControllers(List<Card> lCards, List<EffectController> lEffectControllers)
        {
            foreach (Card pCard in lCards)
            {
                SplitCard pSplitCard = pCard.GetSplitCard();
                if (pSplitCard != null && pSplitCard.SourceCard != null && pSplitCard.SourceCard != pCard)
                {
                    EffectController pEffectController = pSplitCard.SourceCard.GetEffectController();
                    if (pEffectController != null && !lEffectControllers.Contains(pEffectController))
                    {
                        lEffectControllers.Add(pEffectController);
                    }
                }
            }
        }

        /// <summary>
        /// The line indexes a description pattern names, e.g. "0,2" or "1-3"
        /// </summary>
        public static List<int> DescriptionIndexPatternToIntList(string sPattern)
        {
            List<int> lIndexes = new List<int>();
            foreach (string sPart in sPattern.Split(','))
            {
                string[] vRange = sPart.Split('-');
                int iFrom, iTo;
                if (int.TryParse(vRange[0].Trim(), out iFrom))
                {
                    iTo = vRange.Length > 1 && int.TryParse(vRange[1].Trim(), out iTo) ? iTo : iFrom;
                    for (int i = iFrom; i <= iTo; i++)
                    {
                        lIndexes.Add(i);
                    }
                }
            }
            return lIndexes;
        }

        public static bool IsEvenFilterMatch(int iValue, EvenFilterType eEvenFilterType)
        {
            switch (eEvenFilterType)
            {
                case EvenFilterType.Even: return iValue % 2 == 0;
                case EvenFilterType.Odd: return iValue % 2 != 0;
            }
            return true;
        }

        /// <summary>
        /// The evergreens an objective's list stands for: Protection stands for each protection from a colour
        /// </summary>
        public static List<EvergreenType> GetTargetEvergreen(List<EvergreenType> lEvergreenTypes)
        {
            List<EvergreenType> lTargets = new List<EvergreenType>(lEvergreenTypes);
            if (lTargets.Contains(EvergreenType.Protection))
            {
                lTargets.AddRange(new[] { EvergreenType.ProtectionFromWhite, EvergreenType.ProtectionFromBlue, EvergreenType.ProtectionFromBlack,
                    EvergreenType.ProtectionFromRed, EvergreenType.ProtectionFromGreen, EvergreenType.ProtectionFromColorless });
            }
            return lTargets;
        }

        /// <summary>
        /// The player preference that marks an encounter's tutorial as done, when the encounter doesn't repeat it
        /// </summary>
        public static string GetEncounterTutorialRepeatKey(Encounter pEncounter)
        {
            return "EncounterTutorialCleared_" + pEncounter.Id;
        }

        // A new card of the player built from the card's data file (debug casts and draws, replays of them)
        public static Card CreateCardFromFile(string sCardId, PlayerController pPlayerController)
        {
            Card pCard = CardSerializer.CreateCardFromFile(sCardId);
            if (pCard != null)
            {
                pCard.Controller = pPlayerController;
                pCard.Owner = pPlayerController;
                pCard.OriginalOwner = pPlayerController;
            }
            return pCard;
        }

        // A new card of the player with the same static data, a copy or a token when asked
        public static Card CloneCard(string sStaticId, PlayerController pPlayerController, bool bIsCopy, bool bIsToken)
        {
            Card pCard = CardFactory.CreateCard(sStaticId, pPlayerController);
            if (pCard != null)
            {
                pCard.IsCopy = bIsCopy;
                if (bIsToken)
                {
                    pCard.GetEffectController().GetOrAddEffect<Token>(pPlayerController, pCard, pCard, DurationType.Permanent, 0, false);
                }
            }
            return pCard;
        }

        // Mana of a colour for a card's cost; colorless mana pays the coloured parts of the cost first, then the generic part
        public static void AddManaToCard(Card pCard, ManaColor eColor, int iAmount)
        {
            Mana pMana = pCard.Mana;
            if (eColor != ManaColor.Colorless)
            {
                pMana.AddMana(eColor, iAmount);
                return;
            }
            foreach (ManaColor eCostColor in Mana.BasicColors)
            {
                int iMissing = Mana.GetManaAmount(pMana.Cost, eCostColor) - Mana.GetManaAmount(pMana.Accumulated, eCostColor);
                if (iMissing > 0)
                {
                    iAmount -= pMana.AddMana(eCostColor, Mathf.Min(iMissing, iAmount));
                }
            }
            pMana.AddMana(ManaColor.Colorless, iAmount);
        }

        // The reinforcements a card holds, over all its Reinforced effects
        public static int GetNumberOfReinforcements(Card pCard)
        {
            int iCount = 0;
            Reinforced[] vReinforced = pCard.GetComponents<Reinforced>();
            for (int i = 0; i < vReinforced.Length; i++)
            {
                iCount += vReinforced[i].ReinforceCount;
            }
            return iCount;
        }

        // The group of card sets whose salvage schedule is in force now: the first, when no entry of the schedule covers now
        public static int GetSalvageScheduleIndex()
        {
            return Mathf.Max(0, GetSalvageScheduleItems().FindIndex(IsSalvageScheduleItemInForce));
        }

        // The entries of the salvage schedule of the game configuration (none when it has no schedule)
        private static List<SalvageScheduleItemData> GetSalvageScheduleItems()
        {
            Entity pConfiguration = ApplicationContextProxy.StaticDatabaseLocator.Get<IGameConfigurationDatabase>().GetConfiguration("salvage_schedule_indices");
            SalvageScheduleData pSchedule = pConfiguration != null ? pConfiguration.GetComponent<SalvageScheduleData>() : null;
            return pSchedule != null && pSchedule.Items != null ? pSchedule.Items : new List<SalvageScheduleItemData>();
        }

        private static bool IsSalvageScheduleItemInForce(SalvageScheduleItemData pItem)
        {
            return NetworkTime.IsInDateRangeList(new List<DateRange> { pItem.Date });
        }

        // The protection colours the creatures of these players show, after protections were gained or lost
        public static IEnumerator UpdateProtectionColor(HashSet<PlayerController> lPlayerControllers, bool bAnimate = true)
        {
            foreach (PlayerController pPlayerController in lPlayerControllers)
            {
                pPlayerController.CardController.UpdateView(bAnimate);
            }
            yield break;
        }

        // The player owns a planeswalker of that static id
        public static bool HasPlaneswalkerInInventory(string sStaticId)
        {
            return ApplicationContextProxy.UserProfile.Collection.GetPlaneswalkers(false, false, false, true).Exists(p => p.StaticId == sStaticId);
        }

        // The player owns every card the product's no-duplicate boosters can give
        public static bool ContainsAllCards(Product pProduct)
        {
            Collection pCollection = ApplicationContextProxy.UserProfile.Collection;
            foreach (BoosterProduct pBooster in pProduct.GetBoosterProducts())
            {
                if (!pBooster.HasNoDuplicatedCard())
                {
                    continue;
                }
                foreach (string sCardId in pBooster.GetProbableCards())
                {
                    CollectionCard pCard = pCollection.GetCardByStaticId(sCardId);
                    if (pCard == null || !pCard.Owned)
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        // The vault (booster store) loads its products again
        public static void RefreshVaultItems()
        {
            BoosterController pBoosterController = Object.FindObjectOfType<BoosterController>();
            if (pBoosterController != null)
            {
                pBoosterController.OnBoosterRefreshEvent();
            }
        }

        // A booster is being bought or opened in the vault
        public static bool IsBoosterOpening()
        {
            BoosterController pBoosterController = Object.FindObjectOfType<BoosterController>();
            return pBoosterController != null && (pBoosterController.IsOpeningBox || pBoosterController.IsPurchasingProduct);
        }

        // Asks the app store for the purchases the player made, and has the server validate each again
        public static void ManualRestorePurchases()
        {
            Lorrorio.IAP.IPurchaseService pService = PurchaseService.Instance;
            if (pService == null)
            {
                Debug.Log("[GameUtility] No app store on this platform: no purchase to restore");
                return;
            }
            pService.RestorePurchases(
                eStatus => Debug.Log("[GameUtility] Restore purchases: " + eStatus),
                lPurchases =>
                {
                    foreach (PurchaseInfo pInfo in lPurchases)
                    {
                        CoroutineHelper.Instance.StartCoroutine(RestorePurchase(pInfo));
                    }
                });
        }

        private static IEnumerator RestorePurchase(PurchaseInfo pInfo)
        {
            IEnumerator<MTGPQ.Service.Generic.ServiceRequestStatus<Product>> pGetProduct = NetworkPurchaseService.GetProductBySku(pInfo.Sku);
            while (pGetProduct.MoveNext())
            {
                yield return null;
            }
            IEnumerator<IServiceRequestStatus> pValidate = NetworkPurchaseService.ValidatePurchase(pGetProduct.Current.Payload, pInfo, true);
            while (pValidate.MoveNext())
            {
                yield return null;
            }
        }

        public static bool IsCurrencyReward(RewardType eType)
        {
            return eType == RewardType.CurrencySoft || eType == RewardType.CurrencyHard || eType == RewardType.CurrencyElite
                || eType == RewardType.CurrencyBasic || eType == RewardType.CurrencyPremium;
        }

        // The rewards of a rewards entity of the static data
        public static RewardsData GetEntityRewardsData(string sRewardId)
        {
            Entity pEntity = ApplicationContextProxy.StaticDatabaseLocator.Get<IRewardsDatabase>().GetReward(sRewardId);
            return pEntity != null ? pEntity.GetComponent<RewardsData>() : null;
        }
        // Opens the subscription plans' landing page
        public static void DisplaySubscriptionPlan()
        {
            ApplicationContextProxy.MainMenuEventDispatcher.TriggerEvent(MTGPQ.Events.MainMenuEvents.DisplaySubscriptionPlanInfo);
        }

        // Opens the vault on its VIP membership
        public static void DisplayUpgradeVaultVIP()
        {
            ApplicationContextProxy.MainMenuEventDispatcher.TriggerEvent(MTGPQ.Events.MainMenuEvents.UpgradeVaultMember);
        }

        /// <summary>
        /// Per rarity the booster's weights can give, the chance that iCardCount cards drawn by those weights hold at least one card of it
        /// </summary>
        public static Dictionary<Rarity, float> CalculateDropChance(BoosterProductData pData, int iCardCount)
        {
            ICardDatabase pCardDatabase = ApplicationContextProxy.StaticDatabaseLocator.Get<ICardDatabase>();
            Dictionary<Rarity, double> dWeights = new Dictionary<Rarity, double>();
            double fTotal = 0;
            foreach (CardWeightData pWeight in pData.Weights)
            {
                Entity pCard = pWeight.Weight > 0 ? pCardDatabase.GetCard(pWeight.CardId) : null;
                if (pCard == null)
                {
                    continue;
                }
                Rarity eRarity = pCard.GetComponent<CardData>().Rarity;
                double fWeight;
                dWeights.TryGetValue(eRarity, out fWeight);
                dWeights[eRarity] = fWeight + pWeight.Weight;
                fTotal += pWeight.Weight;
            }

            Dictionary<Rarity, float> dChances = new Dictionary<Rarity, float>();
            foreach (KeyValuePair<Rarity, double> pWeight in dWeights)
            {
                dChances[pWeight.Key] = (float)(1.0 - System.Math.Pow(1.0 - pWeight.Value / fTotal, iCardCount));
            }
            return dChances;
        }

        // Buys the product through the product transactions; once bought, the subscription plans and the vault load again
        public static IEnumerator RefreshAfterTransaction(Product pProduct)
        {
            ProductTransactionRepo pRepo = ApplicationContextProxy.ProductTransactionRepo;
            string sTransactionId = pRepo.CreateProductTransaction(pProduct, 1, string.Empty);
            while (!pRepo.IsProductTransactionCompleted(sTransactionId))
            {
                yield return null;
            }
            if (pRepo.IsProductTransactionSuccessful(sTransactionId))
            {
                SubscriptionPlansController pPlans = Object.FindObjectOfType<SubscriptionPlansController>();
                if (pPlans != null)
                {
                    pPlans.OnFinishedPromotionPurchaseFlow();
                }
                RefreshVaultItems();
            }
        }

        // The time left, its two largest units: days and hours, hours and minutes, or minutes and seconds (minutes only when short)
        public static string GetTimeLeftString(System.TimeSpan pTimeLeft, bool bShort = true)
        {
            if (pTimeLeft < System.TimeSpan.Zero)
            {
                pTimeLeft = System.TimeSpan.Zero;
            }
            if (pTimeLeft.Days > 0)
            {
                return string.Format("{0}d {1}h", pTimeLeft.Days, pTimeLeft.Hours);
            }
            if (pTimeLeft.Hours > 0)
            {
                return string.Format("{0}h {1}m", pTimeLeft.Hours, pTimeLeft.Minutes);
            }
            return bShort ? string.Format("{0}m", pTimeLeft.Minutes) : string.Format("{0}m {1}s", pTimeLeft.Minutes, pTimeLeft.Seconds);
        }

        // The name a reward shows: the product it grants, or its type's localized name
        public static string GetRewardTypeName(RewardType eType, string sProductId)
        {
            if (!string.IsNullOrEmpty(sProductId))
            {
                Entity pProduct = ApplicationContextProxy.StaticDatabaseLocator.Get<IProductDatabase>().GetProduct(sProductId);
                if (pProduct != null)
                {
                    ProductStoreData pStore = pProduct.GetComponent<ProductStoreData>();
                    return pStore != null ? Lorrorio.Localization.Localization.GetString(pStore.NameLocKey) : pProduct.Name;
                }
            }
            return Lorrorio.Localization.Localization.GetString("RewardType_" + eType);
        }

        // The card views
        // The evergreens whose icon shows the other face of a double-sided card
        public static bool IsFlippingEvergreen(EvergreenType eType)
        {
            return eType == EvergreenType.Transform || eType == EvergreenType.DoubleFace || eType == EvergreenType.TransformSuspended;
        }

        // A vanguard ability's change of the support shield as its cost shows it: "+2", "-1", "0"
        public static string GetVanguardShieldCostDisplay(int iShieldChange, string sSuffix)
        {
            return string.Format("{0}{1}{2}", iShieldChange > 0 ? "+" : string.Empty, iShieldChange, sSuffix);
        }

        // The real money the player spent: the revenue of each app store product bought, times how many times
        public static float GetPlayerSpentValue()
        {
            float fSpent = 0.0f;
            IProductDatabase pProductDatabase = ApplicationContextProxy.StaticDatabaseLocator.Get<IProductDatabase>();
            foreach (PurchaseHistoryInfo pPurchase in ApplicationContextProxy.UserProfile.GetPurchaseHistory())
            {
                Entity pProduct = pProductDatabase.GetProduct(pPurchase.Id);
                ProductIAPCostData pCost = pProduct != null ? pProduct.GetComponent<ProductIAPCostData>() : null;
                if (pCost != null)
                {
                    fSpent += (float)pCost.Revenue * pPurchase.QuantityPurchased;
                }
            }
            return fSpent;
        }

        // The bonus a product gives in place of an item the player already owns: its icon and its rewards
        public class DiscountItem
        {
            private readonly string m_sIconPath;
            private readonly string m_sIconName;
            private readonly List<RewardData> m_lRewards;

            public DiscountItem(string sIconPath, string sIconName, List<RewardData> lRewards)
            {
                m_sIconPath = sIconPath;
                m_sIconName = sIconName;
                m_lRewards = lRewards;
            }

            public string GetIconPath()
            {
                return m_sIconPath;
            }

            public string GetIconName()
            {
                return m_sIconName;
            }

            public List<RewardData> GetRewards()
            {
                return m_lRewards;
            }
        }

        // The player profile of another player
        public static void DisplayPlayerProfile(string sProfileId)
        {
            ApplicationContextProxy.ApplicationEventDispatcher.ParameterObject = sProfileId;
            ApplicationContextProxy.ApplicationEventDispatcher.TriggerEvent(MTGPQ.Events.ApplicationEvents.ShowPlayerProfile);
        }

        // The currency a booster of a format is crafted with (its card sets' crafting currency), and the salvage schedule's entry in force

        public static CurrencyType GetFormatCurrency(FormatType eFormat)
        {
            List<CardSetData> lCardSets = ApplicationContextProxy.StaticDatabaseLocator.Get<ICardSetDatabase>().GetCardSetsByFormat(eFormat);
            return lCardSets.Count > 0 ? lCardSets[0].CraftingCurrency : CurrencyType.Basic;
        }

        // The entry of the salvage schedule that covers now, if any
        public static SalvageScheduleItemData GetSalvageScheduleItemData()
        {
            return GetSalvageScheduleItems().Find(IsSalvageScheduleItemInForce);
        }

        // A product shown to the player's segments: the player is in one of them
        public static bool IsProductVisible(Product pProduct)
        {
            return pProduct.VisibleSegments != null && pProduct.VisibleSegments.Count > 0 && ApplicationContextProxy.UserProfile.HasTag(pProduct.VisibleSegments);
        }

        // A product turned off, which the tester mode shows
        public static bool IsProductInactiveBySerie(Product pProduct)
        {
            return !pProduct.Enabled;
        }

        // The activity log loads its entries again
        public static void RefreshActivityLogItems()
        {
            ActivityLogController pActivityLogController = Object.FindObjectOfType<ActivityLogController>();
            if (pActivityLogController != null)
            {
                pActivityLogController.RefreshWidgets();
            }
        }

        // The product's showcase and a planeswalker's info
        // The bonus rewards given in place of the product's items the player owns, with how many times each: the game data of this version gives none
        public static List<int> GetBonusRewardCount(Product pProduct, List<DiscountItem> lDiscountItems)
        {
            return new List<int>();
        }

        // The player owns the card
        public static bool HasCardInInventory(CardData pCard)
        {
            return ApplicationContextProxy.UserProfile.Collection.OwnsCardWithStaticId(pCard.Id);
        }

        // A range ending more than a year from now counts as one with no end: its date is hidden
        public static bool IsHiddenDate(DateRange pDateRange)
        {
            return NetworkTime.UnixTimeStampToDateTime(pDateRange.EndDate) > NetworkTime.UtcTime().AddYears(1);
        }

        // The first rank of each of the planeswalker's abilities
        public static List<PlaneswalkerAbilityData> GetFirstRankAbilityData(Planeswalker pPlaneswalker)
        {
            return pPlaneswalker.GetCurrentAbilites().ConvertAll(lRanks => lRanks[0]);
        }

        // The item a VIP customization item chosen replaces, kept to come back to: the current one, or the one kept already
        // when a VIP item is replaced by another; an item that is no VIP's keeps none (sNone)
        public static string GetNewPreviousItemState(CustomizationItem pNewItem, string sPrevious, string sCurrent, string sNone)
        {
            if (!pNewItem.IsVIP())
            {
                return sNone;
            }
            return string.IsNullOrEmpty(sPrevious) ? sCurrent : sPrevious;
        }

        // After rewards, the cards the player owns more than once are offered to the view that converts them
        public static void CheckDuplicates(UGUIConvertDuplicatesView pView)
        {
            List<CollectionCard> lDuplicates = ApplicationContextProxy.UserProfile.Collection.AllCards.FindAll(c => c.Quantity > 1);
            if (lDuplicates.Count > 0)
            {
                pView.Show(lDuplicates);
            }
        }

        // The index of the last of the dates (Unix timestamps in milliseconds) passed at the time (0: none yet), and the time to the next one (0: after the last)
        public static void CalculateDateIndex(long lTime, List<long> lDates, out int iIndex, out long lRemaining)
        {
            iIndex = lDates.FindAll(lDate => lDate <= lTime).Count;
            lRemaining = iIndex < lDates.Count ? lDates[iIndex] - lTime : 0;
        }

        // A reward joins or leaves a segment: the player's segments are to be asked again
        public static bool IsRewardSegmentUpdateRequired(List<ObjectiveRewardLog> lObjectiveRewardLogs)
        {
            return lObjectiveRewardLogs.Exists(o => o.RewardLogList != null && o.RewardLogList.Exists(r => r.RewardType == RewardType.JoinSegment || r.RewardType == RewardType.LeaveSegment));
        }
    }
}
