/*
 * Mutable holder pairing a list of spawn moves with a list of gems; both lists stay null until a
 * caller assigns them.
 */
using System.Collections.Generic;

namespace MTGPQ.Model
{
	public class RefillResult
	{
		#region Member Variables
		
		private List<Move> _spawns;
		private List<Gem> _gems;
		
		#endregion

		public RefillResult()
		{
		}
		
		#region Properties
		
		public List<Move> Spawns
		{
			get
			{
				return _spawns;
			}
			set
			{
				_spawns = value;
			}
		}
		
		public List<Gem> Gems
		{
			get
			{
				return _gems;
			}
			set
			{
				_gems = value;
			}
		}
		#endregion
	}
}
