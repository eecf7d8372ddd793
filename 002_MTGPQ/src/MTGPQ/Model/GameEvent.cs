using MTGPQ.Data;
using MTGPQ.Service;

namespace MTGPQ.Model
{
	/// <summary>
	/// An event of the meta game whose encounters are fought (only what the fight reads of it so far)
	/// </summary>
	public class GameEvent
	{
		private Entity _entity;
		private ServerEvent _serverEvent;

		public GameEvent(Entity staticData, ServerEvent serverEvent)
		{
			_entity = staticData;
			_serverEvent = serverEvent;
		}

		public string Id
		{
			get { return _entity.Id; }
		}
	}
}
