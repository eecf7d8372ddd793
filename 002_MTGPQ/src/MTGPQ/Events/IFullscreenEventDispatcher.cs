/*
 * Exposes get-only events for showing a cast card, card slot, creature slot, field slot or
 * creature descriptions fullscreen, and for dismissing it.
 */
namespace MTGPQ.Events
{
  public interface IFullscreenEventDispatcher
  {
    ShowCastedCardFullscreenEvent OnShowCastedCardFullscreenEvent { get; }

    ShowCardSlotFullscreenEvent OnShowCardSlotFullscreenEvent { get; }

    ShowCreatureSlotFullscreenEvent OnShowCreatureSlotFullscreenEvent { get; }

    ShowFieldSlotFullscreenEvent OnShowFieldSlotFullscreenEvent { get; }

    ShowCreaturesDescriptionEvent OnShowCreaturesDescriptionEvent { get; }

    DismissFullscreenEvent OnDismissFullscreenEvent { get; }
  }
}
