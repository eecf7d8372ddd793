/*
 * Holds one user profile event, RebuildModels, with the value zero.
 */
namespace MTGPQ.Events
{
  public enum UserProfileEvents
  {
    RebuildModels,
  }
}
