/*
 * Plain property holders describing an effect: EffectResult records its source, and EffectTrigger
 * records the player, the source and the source's card type that set it off.
 */
namespace MTGPQ.Model
{
	public class EffectResult
	{
		private string _source;

		public string Source
		{
			get { return _source; }
			set { _source = value; }
		}
	}

	public class EffectTrigger
	{
		private string _player;

		public string Player
		{
			get { return _player; }
			set { _player = value; }
		}


		private string _source;

		public string Source
		{
			get { return _source; }
			set { _source = value; }
		}


		private MTGPQ.Data.CardType _sourceType;

		public MTGPQ.Data.CardType SourceType
		{
			get { return _sourceType; }
			set { _sourceType = value; }
		}
	}
}
