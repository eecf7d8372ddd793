// Plain stand-in of a view (no prefab/art/scene): a guild's row of the search list, holding the guild it shows.
using MTGPQ.Guilds;

namespace Lorrorio.UI
{
	public class GuildListItem : ListViewItemBase
	{
		public Guild Guild { get; private set; }

		public void SetData(Guild guild)
		{
			Guild = guild;
		}
	}
}
