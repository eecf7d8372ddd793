/*
 * Card data family: none, original or full art.
 */
namespace MTGPQ.Data
{
	public enum CardDataFamilyType
	{
		None,
		Original,
		FullArt,
	}
}
