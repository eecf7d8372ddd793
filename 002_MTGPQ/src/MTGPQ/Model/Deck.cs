using MTGPQ.Data;

namespace MTGPQ.Model
{
	public class Deck
	{
		private Entity _entity;
		private DeckInfo _info;

		public Deck ( Entity entity, DeckInfo info)
		{
			_entity = entity;
			_info = info;
		}

		public DeckInfo Info
		{
			get
			{
				return _info;
			}
		}

		public string Id
		{
			get
			{
				return _info.Id;
			}
		}
	}
}
