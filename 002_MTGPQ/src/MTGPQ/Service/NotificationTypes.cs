/*
 * Lists notification types 1 to 4; zero, the default value, has no member.
 */
namespace MTGPQ.Service
{
  public enum NotificationTypes
  {
    Energy = 1,
    Reward = 2,
    Retention = 3,
    Event = 4
  }
}
