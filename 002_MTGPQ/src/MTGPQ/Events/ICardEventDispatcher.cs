/*
 * Exposes card events for casting, swapping slots and exiling from hand.
 */
namespace MTGPQ.Events
{
  public interface ICardEventDispatcher
  {
    CastCardEvent OnCastCard { get; }

    SwapCardSlotsEvent OnSwapCardSlots { get; }

    ExileCardEvent OnExileCardFromHand { get; }
  }
}
