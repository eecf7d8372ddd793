namespace MTGPQ.Model
{
	// A swap of the gems at A and B
	public class GemSwap
	{
		public GemSwap(Point a, Point b)
		{
			A = a;
			B = b;
		}

		public Point A { get; private set; }

		public Point B { get; private set; }
	}
}
