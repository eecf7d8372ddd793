using System.Collections.Generic;
using MTGPQ.Data;

namespace MTGPQ.Model
{
	// The cards a collection list shows: of the colours chosen (each colour of the card chosen, Colorless for a card of none;
	// none chosen: any), of one of the types chosen (none: any), whose title holds the text searched
	public class CollectionCardFilter
	{
		private readonly List<CardType> _cardTypes = new List<CardType>();

		public ManaData Colors { get; set; }

		public List<CardType> CardTypes
		{
			get { return _cardTypes; }
		}

		public string Search { get; set; }
	}
}
