/*
 * Lists five sub-rarity tiers, from Tier1 at zero through Tier5 at four.
 */
namespace MTGPQ.Data
{
  public enum SubRarity
  {
    Tier1,
    Tier2,
    Tier3,
    Tier4,
    Tier5
  }
}
