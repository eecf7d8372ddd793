/*
 * Chooses how cards are filtered by readiness to cast, with DoNotFilter at zero.
 */
namespace MTGPQ.Data
{
  public enum ReadyToCastFilterType
  {
    DoNotFilter,
    ReadyToCast,
    NotReadyToCast
  }
}
