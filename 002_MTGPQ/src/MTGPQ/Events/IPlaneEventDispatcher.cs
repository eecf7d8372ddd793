/*
 * Exposes get-only events for selecting or exiting a plane and for selecting a series.
 */
namespace MTGPQ.Events
{
  public interface IPlaneEventDispatcher
  {
    SelectPlaneEvent OnSelectPlaneEvent { get; }

    ExitPlaneEvent OnExitPlaneEvent { get; }

    SelectSeriesEvent OnSelectSeriesEvent { get; }
  }
}
