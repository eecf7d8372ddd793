/*
 * Lists notification schedules with explicit values, so reordering members keeps each value; no
 * member is zero, so the default value matches none of them.
 */
namespace MTGPQ.Service
{
  public enum NotificationSchedules
  {
    Energy = 1,
    Reward = 2,
    Retention_1 = 3,
    Retention_2 = 4,
    Retention_3 = 5,
    Retention_4 = 6,
    EventFull = 7,
    DailyRewardForgotten = 8,
    VIPRewardForgotten = 9,
    VIPIsNotAutoRenew = 10, // 0x0000000A
    NewVIPPeriodStarted = 11, // 0x0000000B

    GuildLeaderRetention = 990, // 0x000003DE

    /// <summary>
    /// From here the values step by 1000, from 1000 up to 5000.
    /// </summary>
    Booster_Timer = 1000, // 0x000003E8
    EventStart = 2000, // 0x000007D0
    EventEnd = 3000, // 0x00000BB8

    EventStartPhase1 = 4000, // 0x00000FA0

    EventPushNotification = 5000, // 0x00001388
  }
}
