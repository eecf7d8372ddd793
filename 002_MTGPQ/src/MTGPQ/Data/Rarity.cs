/*
 * Orders card rarities from Common at zero up to Masterpiece at four.
 */
namespace MTGPQ.Data
{
  public enum Rarity
  {
    Common,
    Uncommon,
    Rare,
    Mythic,
    Masterpiece
  }
}
