/*
 * Instance filter with DoNotFilter at zero, or This.
 */
namespace MTGPQ.Data
{
	public enum CardInstanceType
	{
		DoNotFilter = 0,
		This = 1,
	}
}
