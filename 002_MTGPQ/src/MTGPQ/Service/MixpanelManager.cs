// Plain stand-in of the game's Mixpanel analytics manager: the Mixpanel SDK is not here, so its tracking calls do nothing.
using System;
using System.Collections.Generic;
using Lorrorio.Core;
using MTGPQ.Analytics;
using MTGPQ.Data;
using MTGPQ.Model;

namespace MTGPQ.Service
{
    /// <summary>
    /// The game's analytics front (Mixpanel). A plain stand-in: no analytics SDK here, the events are dropped
    /// </summary>
    public class MixpanelManager : SingletonBehaviour<MixpanelManager>
    {
        public static readonly DateTime LAUNCH_DATE = new DateTime(2015, 12, 3, 0, 0, 0, DateTimeKind.Utc);

        public enum StoreMethod
        {
            OutOfCoins,
            TopBar,
        }

        public enum NavigationMethod
        {
            QuickLink,
        }

        public enum GameMode
        {
            Story,
            PVP,
        }

        public enum DeckEditAction
        {
            Canceled,
        }

        public enum RateMeType
        {
            Rate_me,
            Contact_us,
        }

        public static bool Initialized { get; private set; }

        public StoreMethod OpenStoreMethod { get; set; }

        public string RewardSource { get; set; }

        public string RewardSourceEvent { get; set; }

        public GameMode LastGameMode { get; set; }

        public void TrackOpenBooster(Product product, List<Card> cards, List<BoosterCard> boosterCards)
        {
        }

        public void TrackTutorialSubStep(string sTutorial, string sStep)
        {
        }

        public void TrackPurchaseState(string sTransactionId, string sReceipt1, string sReceipt2, Product product, string sState, string sError = null)
        {
        }

        public void TrackPrePurchase(string sTransactionId, Product product)
        {
        }

        public void TrackPurchaseIAPAppleTransaction(Product product, string sSku, string sReceipt, string sTransactionId)
        {
        }

        public void TrackPurchaseIAPGoogleTransaction(Product product, string sSku, string sOriginalJson, string sSignature)
        {
        }

        public void TrackPurchaseIAPEditorTransaction(Product product, string sSku, string sReceipt, string sTransactionId)
        {
        }

        public void TrackPurchaseIAP(string sSku, int iHardReward, bool bSuccess, double fRevenue)
        {
        }

        public void TrackPurchaseCustomPack(string sSku, bool bSuccess, int iSoftReward, int iHardReward, int iEliteReward, double fRevenue)
        {
        }

        public void TrackPurchaseCurrencyTransaction(Product product, CurrencyType eCurrency, int iAmount)
        {
        }

        public void TrackPurchaseProduct(string sTracker, int iSoft, int iHard, int iElite, int iBasic, string sType, bool bSale)
        {
        }

        public void TrackRequest(string sMethodType, string sRoute, double fAverageSeconds, double fMinSeconds, double fMaxSeconds, int iCount)
        {
        }

        public void TrackFirstLaunch()
        {
        }

        public void TrackLaunch()
        {
        }

        public void TrackLogin(string sMethod, bool bSuccess, bool bTester, string sAppsig)
        {
        }

        public void TrackPlayerAgreementShow()
        {
        }

        public void TrackPlayerAgreementAcceptance(bool bAccepted)
        {
        }

        public void TrackPlayerRegistration()
        {
        }

        public void UpdatePlayerAgreementRead()
        {
        }

        public void TrackOpenStoreIAP()
        {
        }

        public void TrackPlayerLevelUp(UserProfile pUserProfile)
        {
        }

        public void TrackRegeneratePlaneswalker(string sPlaneswalkerName)
        {
        }

        public void TrackNavigateMenu(string sDestination, string sOrigin, NavigationMethod eMethod)
        {
        }

        public void TrackError(string sType, string sTitle, string sMessage, string sCode, string sAction)
        {
        }

        public void TrackStateDuration(List<StateTrackData> lTrackedData)
        {
        }

        public void TrackRateMe(RateMeType eType, int iStars)
        {
        }

        public void TrackVisualCardAidMode(string sMode)
        {
        }

        public void TrackGuildStatus(string sGuildId, bool bJoined)
        {
        }

        public void TrackDeckEdit(DeckEditAction eAction, string sPlaneswalkerName, int iPlaneswalkerLevel)
        {
        }

        public void TrackTitleSelected(string sTitleType, string sTitle, string sAvatarId)
        {
        }

        public void TrackAvatarSelected(string sAvatarType, string sAvatarKey, string sAvatarId)
        {
        }

        public void TrackPlayerProfileVisited()
        {
        }

        public void TrackPurchaseCraftedBooster(PurchaseResult result, List<DeckInfo> lDeckSnapshots, Dictionary<string, object> pExtraData)
        {
        }

        // The starter pack bought or not
        public void TrackPurchaseCustomPack(string sProductId, bool bSuccess, int iSoftReward, int iHardReward, double fRevenue)
        {
        }
    }
}
