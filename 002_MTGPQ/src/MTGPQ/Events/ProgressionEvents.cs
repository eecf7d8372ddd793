/*
 * Lists progression events for experience gain, updates, the end of a view, health and level.
 */
namespace MTGPQ.Events
{
  public enum ProgressionEvents
  {
    EnableExperienceGain,
    DisableExperienceGain,
    CommitExperienceGain,
    ExperienceUpdated,
    UserFinishedView,
    HealthUpdated,
    LevelUpdated,
  }
}
