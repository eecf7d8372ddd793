/*
 * Exposes get-only board events for swapping gems and showing help.
 */
namespace MTGPQ.Events
{
  public interface IBoardEventDispatcher
  {
    SwapGemsEvent OnSwapGems { get; }

    ShowHelpEvent OnShowHelp { get; }
  }
}
