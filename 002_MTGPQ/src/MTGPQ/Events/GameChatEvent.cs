/*
 * Lists chat events; RefreshNotification is set to 3, so no member takes 2.
 */
namespace MTGPQ.Events
{
    public enum GameChatEvent
    {
        Open,
        Close,
        RefreshNotification = 3
    }
}
