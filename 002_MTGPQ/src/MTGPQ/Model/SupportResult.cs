
/*
 * Read-only pairing of a Point position with a Support, both set in the constructor and never
 * changed afterward.
 */
namespace MTGPQ.Model
{
	public class SupportResult
	{
		#region Member Variables
		
		private Point _position;
		private Support _support;
		
		#endregion

		public SupportResult(Point position, Support support)
		{
			_position = position;
			_support = support;
		}

		#region Properties
		
		public Point Position
		{
			get
			{
				return _position;
			}
		}
		
		public Support Support
		{
			get
			{
				return _support;
			}
		}
		#endregion

	}
}
