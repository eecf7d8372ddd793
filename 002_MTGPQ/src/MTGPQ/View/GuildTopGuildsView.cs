/*
 * Fills a guild leaderboard list with either the top-ranked range or the range around the user,
 * switched by two toggles. When Leaderboards is unset, the list is cleared with null instead. The
 * chosen mode is remembered, so OnRefresh redraws the same range after new data arrives. The
 * bottom buttons show only while the player belongs to a guild.
 */
using Lorrorio.UI;
using MTGPQ.Service;
using UnityEngine;
using UnityEngine.UI;

namespace MTGPQ.View
{
	public class GuildTopGuildsView : GuildViewBase
	{
		[SerializeField]
		private GuildsLeaderboardListController _listController;
		[SerializeField]
		private Toggle _topRank;
		[SerializeField]
		private Toggle _myRank;
		[SerializeField]
		private GameObject _bottomButtons;
		public ServerUserLeaderboard Leaderboards  { get; set; }
		/// <summary>
		/// Starts true, so a refresh before any toggle press shows the top range.
		/// </summary>
		private bool _showingTopGuilds = true;

		private void Awake()
		{
			ShouldBeEnabled[_bottomButtons] = () => !(ApplicationContextProxy.UserProfile.PlayerGuild == null);
		}

		public void ShowTopGuildRank()
		{
			if (Leaderboards != null)
			{
				_listController.SetRangeData(Leaderboards.Top);
			}
			else
			{
				_listController.SetData(null);
			}
			_showingTopGuilds = true;
			// Making the current mode's toggle non-interactable stops it from being pressed again
			// while its range is already shown.
			_topRank.interactable = false;
			_myRank.interactable = true;
		}

		public void ShowMyGuildRank()
		{
			if (Leaderboards != null)
			{
				_listController.SetRangeData(Leaderboards.AroundUser);
			}
			else
			{
				_listController.SetData(null);
			}
			_showingTopGuilds = false;
			_topRank.interactable = true;
			_myRank.interactable = false;
		}

		public void OnRefresh()
		{
			if (_showingTopGuilds)
			{
				ShowTopGuildRank();
			}
			else
			{
				ShowMyGuildRank();
			}
		}
	}
}
