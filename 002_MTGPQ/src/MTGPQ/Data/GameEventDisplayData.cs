namespace MTGPQ.Data
{
	// How an event is shown: the layout of its nodes, what ends it, and its background's art name (in Constants.kBackgroundSubPath)
	public class GameEventDisplayData
	{
		public GameEventDisplayType Type { get; set; }
		public EventEndType EventEnd { get; set; }
		public string Background { get; set; }
	}
}
