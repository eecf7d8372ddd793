/*
 * Plain mutable record for one slot: its id, the card id it holds, its mana, whether it is
 * castable and its state; setters store values as given, with no checks.
 */
using MTGPQ.Data;

namespace MTGPQ.Model
{
	public class CardSlot
	{
		private string _id;
		private string _card;
		private ManaData _mana;
		private bool _castable;
		private CardSlotState _state;

		public string Id
		{
			get { return _id; }
			set { _id = value; }
		}

		public string Card
		{
			get { return _card; }
			set { _card = value; }
		}
		
		public ManaData Mana
		{
			get { return _mana; }
			set { _mana = value; }
		}

		public bool Castable
		{
			get { return _castable; }
			set { _castable = value; }
		}
		
		public CardSlotState State
		{
			get { return _state; }
			set { _state = value; }
		}
	}
}
