using System.Collections.Generic;
using MTGPQ.Data;

namespace MTGPQ.Model
{
	/// <summary>
	/// The activity log's entries: each an entity whose components are the widget's data (ActivityLogEntryData gives its priority)
	/// </summary>
	public class ActivityLog
	{
		public List<Entity> Entries { get; set; }

		public ActivityLog()
		{
		}

		public ActivityLog(List<Entity> entries)
		{
			Entries = entries;
		}
	}
}
