/*
 * Holds a move as two points: where it starts, From, and where it ends, To.
 */
namespace MTGPQ.Model
{

	public class Move
	{
		private Point _from;
		private Point _to;
		public Move()
		{

		}

		public Point From { get => _from; set => _from = value; }
		public Point To { get => _to; set => _to = value; }
	}
}
