namespace MTGPQ.Service
{
  // The quick battle's calls to the server: an opponent for a fight of the event, the event's leaderboard
  public interface IPvpService : IService
  {
    IServiceRequestFactory GetOpponentFactory(string eventId);

    IServiceRequestFactory GetLeaderboardFactory(string eventId);
  }
}
