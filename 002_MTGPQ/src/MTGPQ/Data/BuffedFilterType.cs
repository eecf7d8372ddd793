/*
 * Filter on buffed or nerfed state; DoNotFilter is zero and the default value.
 */
namespace MTGPQ.Data
{
	public enum BuffedFilterType
	{
		DoNotFilter = 0,
		Buffed = 1,
		NotBuffed = 2,
		Nerfed = 3,
		NotNerfed = 4,
		None = 5,
	}
}
