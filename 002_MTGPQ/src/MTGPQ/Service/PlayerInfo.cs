using System;

namespace MTGPQ.Service
{
	// A player as the server sends it for a fight against it (a quick battle's opponent, a simulator's bot): its collection and its chosen planeswalker
	[Serializable]
	public class PlayerInfo
	{
		public CollectionInfo Collection { get; set; }
		public string CurrentPlaneswalker { get; set; }
	}
}
