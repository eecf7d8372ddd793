namespace MTGPQ.Data
{
	// The id of a static entity, read and given as the string it is
	public struct EntityId
	{
		private readonly string _id;

		public EntityId(string id)
		{
			_id = id;
		}

		public static implicit operator EntityId(string id)
		{
			return new EntityId(id);
		}

		public static implicit operator string(EntityId id)
		{
			return id._id;
		}

		public override string ToString()
		{
			return _id;
		}
	}
}
