using MTGPQ.Data;

namespace MTGPQ.Model
{
	/// <summary>
	/// A card of the player's collection: the card's static entity, with the player's inventory item when the player owns it
	/// </summary>
	public class CollectionCard
	{
		private Entity _entity;
		private CardInfo _info;

		public CollectionCard(Entity entity)
		{
			_entity = entity;
		}

		public CollectionCard(Entity entity, CardInfo info)
		{
			_entity = entity;
			_info = info;
		}

		public string StaticId
		{
			get
			{
				return _info != null ? _info.StaticId : _entity.Id;
			}
		}

		public bool Owned
		{
			get
			{
				return _info != null;
			}
		}
	}
}
