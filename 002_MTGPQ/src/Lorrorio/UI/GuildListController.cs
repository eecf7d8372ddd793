/*
 * Shows a list of guilds. Each GuildListItem row is given its guild, and clicking a row opens that
 * guild's profile through the guild controller.
 */
using UnityEngine;
using UnityEngine.Events;
using MTGPQ.Guilds;

namespace Lorrorio.UI
{
    public class GuildListController : ListViewController<Guild>
    {
        public GuildController _guildController;

        private void Start()
        {
            OnClick.AddListener(ShowGuildProfile);
        }

        protected override void Assign(ListViewItemBase item, int index)
        {
            if (item is GuildListItem)
                (item as GuildListItem).SetData(_data[index]);
        }

        public void ShowGuildProfile(Guild guild, int index)
        {
            _guildController.ShowGuildProfile(guild);
            // The selection is cleared after the profile opens, so no row stays selected.
            ClearSelection();
        }
    }
}
