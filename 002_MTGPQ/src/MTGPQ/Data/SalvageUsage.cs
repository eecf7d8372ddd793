/*
 * Tells whether salvage serves crafting or salvaging; zero means Crafting.
 */
namespace MTGPQ.Data
{
  public enum SalvageUsage
  {
    Crafting,
    Salvage
  }
}
