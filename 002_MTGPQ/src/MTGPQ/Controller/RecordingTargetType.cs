/*
 * Audience for a recording, with values 0, 2 and 4 for none, testers and players.
 */
namespace MTGPQ.Controller
{
    public enum RecordingTargetType
    {
        None = 0,
        Testers = 2,
        Players = 4,
    }
}
