using System.Collections.Generic;
using Lorrorio.Unity.PresentationManager;
using MTGPQ.Guilds;
using MTGPQ.Service;
using UnityEngine;

public class GuildsContext : PresentationStateContext
{
	[SerializeField]
	[PresentationStateContextField(ContextFields.Game)]
	private GameObject _root;

	[SerializeField]
	private GuildController _controller;

	public GameObject Root
	{
		get { return _root; }
	}

	public GuildController Controller
	{
		get { return _controller; }
	}

	// The top of the guilds' global leaderboard, as the guilds' screen last loaded it
	public static List<ServerLeaderboardItem> TopGuilds { get; set; }

	// The index of the guild's top icon (IconFactory.TopGuildIcons) by its rank in the top guilds; -1 when it has none
	public static int GetGuildTopTextureIndex(Guild guild)
	{
		if (guild == null || TopGuilds == null)
		{
			return -1;
		}
		ServerLeaderboardItem item = TopGuilds.Find(i => i.Name == guild.Name);
		Texture[] icons = IconFactory.Instance.TopGuildIcons;
		if (item == null || icons == null || item.Rank < 1 || item.Rank > icons.Length)
		{
			return -1;
		}
		return item.Rank - 1;
	}
}
