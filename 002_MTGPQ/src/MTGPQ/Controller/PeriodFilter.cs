/*
 * Time periods used for filtering; note that Month comes before Week in value.
 */
namespace MTGPQ.Controller
{
	public enum PeriodFilter
	{
		Today,
		Month,
		Week
	}
}
