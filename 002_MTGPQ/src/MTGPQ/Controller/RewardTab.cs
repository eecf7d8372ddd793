/*
 * Reward screen tabs with explicit values from 0 to 9, covering player and coalition progression,
 * competitions, leaderboards and duel decks.
 */
namespace MTGPQ.Controller
{
	public enum RewardTab
	{
		PlayerProgression = 0,
		PlayerCompetition = 1,
		CoalitionProgression = 2,
		CoalitionCompetition = 3,
		LeaderboardPlayerTop = 4,
		LeaderboardPlayerAround = 5,
		LeaderboardCoalitionTop = 6,
		LeaderboardCoalitionAround = 7,
		DuelDecksPVEProgression = 8,
		DuelDecksPVPProgression = 9,
	}
}
