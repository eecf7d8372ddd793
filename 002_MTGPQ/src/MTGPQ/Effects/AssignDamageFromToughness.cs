namespace MTGPQ.Effects
{
	/// <summary>
	/// The creature deals its combat damage by its toughness rather than its power
	/// </summary>
	public class AssignDamageFromToughness : EffectBase
	{
	}
}
