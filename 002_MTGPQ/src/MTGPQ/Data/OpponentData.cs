namespace MTGPQ.Data
{
	// Who an encounter's opponent is: the data's own, one found by matchmaking, or a bot; and the duel decks team it fights for
	public class OpponentData : IComponent
	{
		public string Id { get; set; }
		public OpponentType Type { get; set; }
		public int Team { get; set; }
	}
}
