/*
 * Operator for combining conditions: Or, And or Non, with Or as zero and the default.
 */
namespace MTGPQ.Data
{
	public enum BooleanOperator
	{
		Or = 0,
		And = 1,
		Non = 2,
	}
}
