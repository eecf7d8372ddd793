/*
 * Exposes get-only events for selecting a target creature, item, player or card, and for canceling
 * selection.
 */
namespace MTGPQ.Events
{
  public interface ITargetSelectionEventDispatcher
  {
    SelectTargetCreatureEvent onSelectTargetCreature { get; }

    SelectTargetItemEvent onSelectTargetItem { get; }

    SelectTargetPlayerEvent onSelectTargetPlayer { get; }

    SelectTargetCardEvent onSelectTargetCard { get; }

    CancelSelectTargetEvent OnCancelSelectTarget { get; }
  }
}
