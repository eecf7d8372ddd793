/*
 * Exposes get-only events for the vault flow: buying, opening and claiming a box product, moving
 * to the next booster, finishing, disabling purchase, category info and opening, promotion
 * purchase end, and going to a planeswalker; properties named Box carry Booster event types.
 */
namespace MTGPQ.Events
{
  public interface IUpgradeVaultEventDispatcher
  {
    PurchaseBoosterProductEvent OnPurchaseBoxProductEvent { get; }

    ClaimBoosterProductEvent OnClaimBoxProductEvent { get; }

    OpeningBoosterProductEvent OnOpeningBoxProductEvent { get; }

    NextBoosterEvent OnNextBoosterEvent { get; }

    FinishedBoosterFlowEvent OnFinishedBoxFlowEvent { get; }

    DisablePurchaseButtonEvent OnDisablePurchaseButtonEvent { get; }

    ShowCategoryInformationEvent OnShowCategoryInformationEvent { get; }

    OpenCategoryEvent OnOpenCategoryEvent { get; }
    
    FinishedPromotionPurchaseFlowEvent OnFinishedPromotionPurchaseFlowEvent { get; }
    
    GoToPlaneswalkerEvent GoToPlaneswalkerEvent { get; }
  }
}
