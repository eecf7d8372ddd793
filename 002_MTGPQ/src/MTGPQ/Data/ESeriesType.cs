namespace MTGPQ.Data
{
	// The name another version of the code gives the series' "no series" (SeriesType.None)
	public static class ESeriesType
	{
		public const SeriesType None = SeriesType.None;
	}
}
