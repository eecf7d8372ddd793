/*
 * A plain settable pair of a slot id and the card string held in it; both start null.
 */
using MTGPQ.Data;

namespace MTGPQ.Model
{
	public class FieldSlot 
	{
		private string _id;
		private string _card;
		
		public FieldSlot ()
		{
		}

		public string Id
		{
			get
			{
				return _id;
			}
			set
			{
				_id = value;
			}
		}

		public string Card
		{
			get
			{
				return _card;
			}
			set
			{
				_card = value;
			}
		}
	}
}
