/*
 * Joins the two reward tables of a DailyRewardsDB into one lazy sequence and finds a component by
 * Id in it.
 */
using System.Collections.Generic;
using System.Linq;

namespace MTGPQ.Data.Linq
{
    public static class DailyRewardsDBExtension
    {
        public static IComponent FindComponent(this DailyRewardsDB thisObject, string id)
        {
            // Daily reward entries are searched before reward entries, and no match returns null.
            return thisObject.GetAllComponents().FirstOrDefault(x => x.Id == id);
        }

        public static IEnumerable<IComponent> GetAllComponents(this DailyRewardsDB thisObject)
        {
			var result = new List<IComponent>();

			return result
                .Concat(thisObject.DailyRewardsDataTable.Cast<IComponent>())
                .Concat(thisObject.RewardsDataTable.Cast<IComponent>());
		}
    }
}
