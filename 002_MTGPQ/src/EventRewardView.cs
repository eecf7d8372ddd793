/*
 * Gathers the scroll areas, toggles and objects of a tabbed event reward screen, all set in the
 * Unity Inspector, and returns them through read-only properties. Scroll areas come in player and
 * guild pairs for progression rewards, competition rewards and the leaderboard, plus one for each
 * of two duel deck modes. No field is read or written here except by its getter, so which area
 * shows for which toggle is decided by the code that uses these references.
 */
using UnityEngine;
using UnityEngine.UI;


public class EventRewardView : MonoBehaviour
{
	/// <summary>
	/// Progression reward lists, one for players and one for guilds; the competition pair below
	/// follows the same order.
	/// </summary>
	[SerializeField] private ScrollRect						_progressionRewardScrollRect;
	[SerializeField] private ScrollRect						_guildProgressionRewardScrollRect;

	[SerializeField] private ScrollRect						_competitionRewardScrollRect;
	[SerializeField] private ScrollRect						_guildCompetitionRewardScrollRect;

	/// <summary>
	/// The leaderboard has its own tab object and, for each side, one rect for players and one for
	/// ranks.
	/// </summary>
	[SerializeField] private GameObject						_leaderboardTab;
	[SerializeField] private ScrollRect						_leaderboardPlayerRect;
	[SerializeField] private ScrollRect						_leaderboardRankRect;
	
	[SerializeField] private ScrollRect						_guildLeaderboardPlayerRect;
	[SerializeField] private ScrollRect						_guildLeaderboardRankRect;

	/// <summary>
	/// Toggles that choose among the progression, competition and leaderboard content.
	/// </summary>
	[SerializeField] private Toggle							_progressionToggle;
	[SerializeField] private Toggle							_competitionToggle;
	[SerializeField] private Toggle							_leaderboardToggle;

	/// <summary>
	/// A second toggle pair, separate from the tab toggles above, for the player side and the
	/// coalition side.
	/// </summary>
	[SerializeField] private Toggle							_playerToggle;
	[SerializeField] private Toggle							_coalitionToggle;

	/// <summary>
	/// Toggle pair for the top and around leaderboard selections.
	/// </summary>
	[SerializeField] private Toggle							_topLeaderboardSelected;
	[SerializeField] private Toggle							_aroundLeaderboardSelected;

	/// <summary>
	/// A button root and a no-leaderboard message object, exposed so callers can show or hide them.
	/// </summary>
	[SerializeField] private GameObject						_buttonRoot;
	[SerializeField] private GameObject						_noLeaderboardMessage;

    /// <summary>
    /// One toggle and one scroll area for each of the two duel deck modes.
    /// </summary>
    [Header("Duel Decks")]
    [SerializeField] private Toggle							m_pDuelDecksPVEToggle = null;
    [SerializeField] private Toggle							m_pDuelDecksPVPToggle = null;
    [SerializeField] private ScrollRect						m_pDuelDecksPVEScrollRect;
    [SerializeField] private ScrollRect						m_pDuelDecksPVPScrollRect;

    /// <summary>
    /// Each getter returns its serialized reference as is, so a field left empty in the Inspector
    /// comes back null and callers must check for it.
    /// </summary>
    public GameObject										NoLeaderboardMessage			{ get { return _noLeaderboardMessage; } }
	public GameObject										ButtonRoot						{ get { return _buttonRoot; } }
	
	public GameObject										LeaderboardTab					{ get { return _leaderboardTab; } }
	public ScrollRect										LeaderboardRankRect				{ get { return _leaderboardRankRect; } }
	public ScrollRect										LeaderboardPlayerRect			{ get { return _leaderboardPlayerRect; } }
	public ScrollRect										GuildLeaderboardRankRect		{ get { return _guildLeaderboardRankRect; } }
	public ScrollRect										GuildLeaderboardPlayerRect		{ get { return _guildLeaderboardPlayerRect; } }

	public Toggle											LeaderboardToggle				{ get { return _leaderboardToggle; } }
	public Toggle											CompetitionToggle				{ get { return _competitionToggle; } }
	public Toggle											ProgressionToggle				{ get { return _progressionToggle; } }

	public Toggle											PlayerToggle					{ get { return _playerToggle; } }
	public Toggle											CoalitionToggle					{ get { return _coalitionToggle; } }

	public ScrollRect										GuildProgressionRewardScrollRect{ get { return _guildProgressionRewardScrollRect; } }

	public ScrollRect										ProgressionRewardScrollRect		{ get { return _progressionRewardScrollRect; } }

	public ScrollRect										CompetitionRewardScrollRect		{ get { return _competitionRewardScrollRect; } }
	public ScrollRect										GuildCompetitionRewardScrollRect{ get { return _guildCompetitionRewardScrollRect; } }

	public Toggle											TopLeaderboardSelected			{ get { return _topLeaderboardSelected; } }
	public Toggle											AroundLeaderboardSelected		{ get { return _aroundLeaderboardSelected; } }
    public Toggle											DuelDecksPVEToggle				{ get { return m_pDuelDecksPVEToggle; } }
    public Toggle											DuelDecksPVPToggle				{ get { return m_pDuelDecksPVPToggle; } }
    public ScrollRect										DuelDecksPVEScrollRect			{ get { return m_pDuelDecksPVEScrollRect; } }
    public ScrollRect										DuelDecksPVPScrollRect			{ get { return m_pDuelDecksPVPScrollRect; } }
}
