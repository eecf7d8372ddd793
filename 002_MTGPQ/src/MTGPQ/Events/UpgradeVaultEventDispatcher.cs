using Lorrorio.Unity.PresentationManager;
using MTGPQ.Model;
using UnityEngine.Events;

namespace MTGPQ.Events
{
    public class PurchaseBoosterProductEvent : UnityEvent<string> { }

    public class ClaimBoosterProductEvent : UnityEvent<string> { }

    public class OpeningBoosterProductEvent : UnityEvent { }

    public class NextBoosterEvent : UnityEvent { }

    public class FinishedBoosterFlowEvent : UnityEvent { }

    public class DisablePurchaseButtonEvent : UnityEvent<bool> { }

    public class ShowCategoryInformationEvent : UnityEvent<ProductCategory> { }

    public class OpenCategoryEvent : UnityEvent<bool> { }

    public class FinishedPromotionPurchaseFlowEvent : UnityEvent { }

    public class GoToPlaneswalkerEvent : UnityEvent { }

    public class BoosterRefreshEvent : UnityEvent { }

    public class ShowCustomPackEvent : UnityEvent<Product> { }

    // The vault's (booster store's) shared dispatcher: its views raise these events, the BoosterController listens.
    public class UpgradeVaultEventDispatcher : EventDispatcher<UpgradeVaultEvents>, IUpgradeVaultEventDispatcher
    {
        public UpgradeVaultEventDispatcher()
        {
            OnPurchaseBoxProductEvent = new PurchaseBoosterProductEvent();
            OnClaimBoxProductEvent = new ClaimBoosterProductEvent();
            OnOpeningBoxProductEvent = new OpeningBoosterProductEvent();
            OnNextBoosterEvent = new NextBoosterEvent();
            OnFinishedBoxFlowEvent = new FinishedBoosterFlowEvent();
            OnDisablePurchaseButtonEvent = new DisablePurchaseButtonEvent();
            OnShowCategoryInformationEvent = new ShowCategoryInformationEvent();
            OnOpenCategoryEvent = new OpenCategoryEvent();
            OnFinishedPromotionPurchaseFlowEvent = new FinishedPromotionPurchaseFlowEvent();
            GoToPlaneswalkerEvent = new GoToPlaneswalkerEvent();
            OnBoosterRefreshEvent = new BoosterRefreshEvent();
            OnShowCustomPackEvent = new ShowCustomPackEvent();
        }

        public PurchaseBoosterProductEvent OnPurchaseBoxProductEvent { get; private set; }
        public ClaimBoosterProductEvent OnClaimBoxProductEvent { get; private set; }
        public OpeningBoosterProductEvent OnOpeningBoxProductEvent { get; private set; }
        public NextBoosterEvent OnNextBoosterEvent { get; private set; }
        public FinishedBoosterFlowEvent OnFinishedBoxFlowEvent { get; private set; }
        public DisablePurchaseButtonEvent OnDisablePurchaseButtonEvent { get; private set; }
        public ShowCategoryInformationEvent OnShowCategoryInformationEvent { get; private set; }
        public OpenCategoryEvent OnOpenCategoryEvent { get; private set; }
        public FinishedPromotionPurchaseFlowEvent OnFinishedPromotionPurchaseFlowEvent { get; private set; }
        public GoToPlaneswalkerEvent GoToPlaneswalkerEvent { get; private set; }
        public BoosterRefreshEvent OnBoosterRefreshEvent { get; private set; }
        public ShowCustomPackEvent OnShowCustomPackEvent { get; private set; }
    }
}
