/*
 * Card stat that a budget refers to: value, toughness or power.
 */
namespace MTGPQ.Data
{
	public enum CardBudgetStatType
	{
		value = 0,
		toughness = 1,
		power = 2
	}
}
