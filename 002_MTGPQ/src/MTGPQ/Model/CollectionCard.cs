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
		private CardSet _cardSet;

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

		public Entity Entity
		{
			get
			{
				return _entity;
			}
		}

		public CardData Data
		{
			get
			{
				return _entity.GetComponent<CardData>();
			}
		}

		// The player's inventory item of the card; none while the player doesn't own it
		public CardInfo Info
		{
			get
			{
				return _info;
			}
		}

		// The card's cost, whose colours are the card's
		public ManaData ManaData
		{
			get
			{
				return _entity.GetComponent<ManaData>();
			}
		}

		public CardArtData CardArtData
		{
			get
			{
				return _entity.GetComponent<CardArtData>();
			}
		}

		public int Quantity
		{
			get
			{
				return _info != null ? _info.Quantity : 0;
			}
		}

		// The experience the player's card earned in fights (it is mastered once it reaches its rarity's requirement)
		public int Xp
		{
			get
			{
				return _info != null ? _info.Xp : 0;
			}
		}

		public CardSet CardSet
		{
			get
			{
				return _cardSet;
			}
		}

		public void SetCardSet(CardSet cardSet)
		{
			_cardSet = cardSet;
		}
	}
}
