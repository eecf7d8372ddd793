namespace MTGPQ.Data
{
	// A reward an event shows off in its showcase: the reward, its background art and its three lines of subtitle (localization keys)
	public class ShowcaseElementData
	{
		public RewardData RewardShowcase { get; set; }
		public string Background { get; set; }
		public string ShowcaseSubtitleTop { get; set; }
		public string ShowcaseSubtitleMiddle { get; set; }
		public string ShowcaseSubtitleBottom { get; set; }
	}
}
