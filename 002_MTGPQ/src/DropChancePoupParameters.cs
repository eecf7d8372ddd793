using MTGPQ.Model;

/// <summary>
/// What the drop chance popup shows: a product and how many of its boosters
/// </summary>
public class DropChancePoupParameters
{
	public Product m_pProduct;
	public int m_iAmount;
}
