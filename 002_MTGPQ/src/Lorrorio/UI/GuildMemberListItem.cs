// Plain stand-in of a view (no prefab/art/scene): a member's row of the guild's member list, holding what its controller sets.
using MTGPQ.Guilds;

namespace Lorrorio.UI
{
	public class GuildMemberListItem : ListViewItemBase
	{
		public GuildMemberListController ListController { get; private set; }
		public GuildMember Member { get; private set; }
		public int Index { get; private set; }
		public bool IsPlayerLeader { get; private set; }

		public void SetController(GuildMemberListController controller)
		{
			ListController = controller;
		}

		public void SetGuildMember(GuildMember member, int index, bool isPlayerLeader)
		{
			Member = member;
			Index = index;
			IsPlayerLeader = isPlayerLeader;
		}
	}
}
