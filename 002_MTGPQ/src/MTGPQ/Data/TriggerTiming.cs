/*
 * Picks Before or After timing for triggers; zero means Before.
 */
namespace MTGPQ.Data
{
  public enum TriggerTiming
  {
    Before,
    After
  }
}
